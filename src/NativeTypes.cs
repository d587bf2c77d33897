using System.Runtime.InteropServices;

/// <summary>
/// Socket forwarder state in its native layout: the callback table, two critical sections, the
/// listen and target addresses, three sockets (-1 when closed), the worker thread (0 when none),
/// the idle timeout and a context pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct CSocketForward
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct CALLBACK_TABLE
	{
		public int recvLogCallback;
		public int sendLogCallback;
	}

	public CALLBACK_TABLE cb;
	public _RTL_CRITICAL_SECTION mu;
	public _RTL_CRITICAL_SECTION muSockets;
	public sockaddr_in sAddrListen;
	public sockaddr_in sAddrForward;
	public int sClient;
	public int sLocal;
	public int sForward;
	public int hThread;
	public uint idleTimeoutSec;
	public int pCtx;
}

[StructLayout(LayoutKind.Sequential)]
internal struct in_addr
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct S_un_t
	{
		public uint S_addr;
	}

	public S_un_t S_un;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct sockaddr_in
{
	public short sin_family;
	public ushort sin_port;
	public in_addr sin_addr;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct FixedBuffer32
{
}

/// <summary>Command parameter: a result at 0, the keep days at 4 and a 128-byte path at 8.</summary>
[StructLayout(LayoutKind.Sequential, Size = 136)]
internal struct CMD_PARAM_SET_KEEP_DAY
{
}

/// <summary>Command parameter: the device limit at 0 and the count in use at 4.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CMD_PARAM_GET_DONGLE_LIMIT
{
}

/// <summary>A window handle as the native side sees it.</summary>
internal struct HWND__
{
	public int unused;
}

/// <summary>
/// The 952-byte account record whose layout Module1.InitBufferState fixes: the ID at 4 (65 UTF-16
/// characters), the password at 134 (33) and the hint at 266 (65).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 952)]
internal unsafe struct BufferState
{
	[FieldOffset(4)] public fixed char ID[65];
	[FieldOffset(134)] public fixed char Password[33];
	[FieldOffset(266)] public fixed char Hint[65];
}
