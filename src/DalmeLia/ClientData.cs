namespace DalmeLia
{
    /// <summary>
    /// Plain data holder; fields stay null or 0 until assigned.
    /// </summary>
    public class ClientData
    {
        public string deviceID;

        public uint loginCount;

        public uint deviceSystemID;
    }
}
