using System;

namespace DalmeLia
{
    /// <summary>A control (or any object with a Text property) and the id of its text.</summary>
    public class LANG_CONTROL_MAP
    {
        public object control;

        public String strID;

        public LANG_CONTROL_MAP(object control, String strID)
        {
            this.control = control;
            this.strID = strID;
        }
    }

    public interface IMultiLanguage
    {
        void SetUILanguage();
    }
}
