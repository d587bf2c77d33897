using System;

namespace DalmeLia
{
    public class CWebServer
    {
        public bool IsStarted()
        {
            return false;
        }

        public ushort GetListenPort()
        {
            return 0;
        }
    }
}
