namespace DalmeLia
{
    /// <summary>Window messages that carry the data service's callbacks.</summary>
    public enum CALLBACK_MSG
    {
        MSG_LOGIN = 0x8001,
        MSG_LOGIN_EX = 0x8002,
        MSG_MAIL_SENDCOMPLETED = 0x8003
    }

    public enum DATA_EVENT_TYPE
    {
        Login,
        Logout,
        FileReceived
    }

    /// <summary>One data service event, allocated natively; the window frees it.</summary>
    public unsafe struct _DATA_CALLBACK_EVENT
    {
        public DATA_EVENT_TYPE type;
        public fixed char deviceID[40];
        public fixed char deviceName[50];
        public fixed char ip[16];
        public fixed char fileName[260];
        public long fileSize;
        public uint deviceSystemID;
    }

    /// <summary>184 bytes: the device ID at 0, its name at 80 and its system ID at 180.</summary>
    public unsafe struct _DEVICE_NAME_ENTRY
    {
        public fixed char deviceID[40];
        public fixed char deviceName[50];
        public int systemID;
    }
}
