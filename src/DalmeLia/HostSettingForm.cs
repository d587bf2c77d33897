using System;
using System.Windows.Forms;

namespace DalmeLia
{
    public class HostSettingForm : Form
    {
        public HostSettingForm(String deviceID)
        {
        }
    }
}
