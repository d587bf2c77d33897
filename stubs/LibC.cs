// Stand-in for the C runtime, Winsock and Win32 calls that the native core made: each member
// hands on to this machine's libc (through DllImport) or does the same small job in managed code.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
	[DllImport("libc", EntryPoint = "memset")] static extern unsafe void* c_memset(void* p, int c, UIntPtr n);
	[DllImport("libc", EntryPoint = "memcpy")] static extern unsafe void* c_memcpy(void* d, void* s, UIntPtr n);
	[DllImport("libc", EntryPoint = "malloc")] static extern unsafe void* c_malloc(UIntPtr n);
	[DllImport("libc", EntryPoint = "calloc")] static extern unsafe void* c_calloc(UIntPtr n, UIntPtr size);
	[DllImport("libc", EntryPoint = "realloc")] static extern unsafe void* c_realloc(void* p, UIntPtr n);
	[DllImport("libc", EntryPoint = "free")] internal static extern unsafe void free(void* p);
	[DllImport("libc", EntryPoint = "strdup")] internal static extern unsafe sbyte* strdup(sbyte* s);
	[DllImport("libc", EntryPoint = "strlen")] static extern unsafe UIntPtr c_strlen(sbyte* s);
	[DllImport("libc", EntryPoint = "strcmp")] internal static extern unsafe int strcmp(sbyte* a, sbyte* b);
	[DllImport("libc", EntryPoint = "vsprintf")] internal static extern unsafe int vsprintf(sbyte* buf, sbyte* fmt, sbyte* ap);
	[DllImport("libc", EntryPoint = "vsnprintf")] static extern unsafe int c_vsnprintf(sbyte* buf, UIntPtr n, sbyte* fmt, sbyte* ap);
	[DllImport("libc", EntryPoint = "open")] static extern unsafe int c_open(sbyte* path, int flags, int mode);
	[DllImport("libc", EntryPoint = "write")] static extern unsafe IntPtr c_write(int fd, void* buf, UIntPtr n);
	[DllImport("libc", EntryPoint = "close")] internal static extern int close(int fd);
	[DllImport("libc", EntryPoint = "inet_addr")] internal static extern unsafe uint inet_addr(sbyte* cp);
	[DllImport("libc", EntryPoint = "htons")] internal static extern ushort htons(ushort v);
	[DllImport("libc", EntryPoint = "shutdown")] internal static extern int shutdown(uint s, int how);
	[DllImport("libc", EntryPoint = "send")] static extern unsafe IntPtr c_send(int s, sbyte* buf, UIntPtr n, int flags);
	[DllImport("libc", EntryPoint = "pthread_mutex_init")] static extern unsafe int pthread_mutex_init(_RTL_CRITICAL_SECTION* m, void* attr);
	[DllImport("libc", EntryPoint = "pthread_mutex_lock")] static extern unsafe int pthread_mutex_lock(_RTL_CRITICAL_SECTION* m);
	[DllImport("libc", EntryPoint = "pthread_mutex_unlock")] static extern unsafe int pthread_mutex_unlock(_RTL_CRITICAL_SECTION* m);
	[DllImport("libc", EntryPoint = "pthread_mutex_destroy")] static extern unsafe int pthread_mutex_destroy(_RTL_CRITICAL_SECTION* m);

	internal static unsafe void* memset(void* p, int c, uint n) { return c_memset(p, c, (UIntPtr)n); }
	internal static unsafe void* memcpy(void* d, void* s, uint n) { return c_memcpy(d, s, (UIntPtr)n); }
	internal static unsafe void* malloc(uint n) { return c_malloc((UIntPtr)n); }
	internal static unsafe void* calloc(uint n, uint size) { return c_calloc((UIntPtr)n, (UIntPtr)size); }
	internal static unsafe void* realloc(void* p, uint n) { return c_realloc(p, (UIntPtr)n); }
	internal static unsafe uint strlen(sbyte* s) { return (uint)c_strlen(s); }
	internal static unsafe int _vscprintf(sbyte* fmt, sbyte* ap) { return c_vsnprintf(null, UIntPtr.Zero, fmt, ap); }
	internal static unsafe int write(int fd, void* buf, uint n) { return (int)c_write(fd, buf, (UIntPtr)n); }
	internal static unsafe int send(uint s, sbyte* buf, int len, int flags) { return (int)c_send((int)s, buf, (UIntPtr)(uint)len, flags); }
	internal static int closesocket(uint s) { return close((int)s); }

	/// <summary>
	/// MSVC flags (1 write, 2 read-write, 0x8 append, 0x100 create, 0x200 truncate, 0x400
	/// exclusive) become Linux open flags.
	/// </summary>
	internal static unsafe int _open(sbyte* filename, int oflag, int pmode)
	{
		int flags = oflag & 3;
		if ((oflag & 0x8) != 0) flags |= 0x400;
		if ((oflag & 0x100) != 0) flags |= 0x40;
		if ((oflag & 0x200) != 0) flags |= 0x200;
		if ((oflag & 0x400) != 0) flags |= 0x80;
		return c_open(filename, flags, pmode);
	}

	/// <summary>
	/// Default attributes make this mutex non-recursive, so entering twice on one thread is
	/// undefined; a Win32 critical section lets its owner enter again.
	/// </summary>
	internal static unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* cs) { pthread_mutex_init(cs, null); }
	internal static unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs) { pthread_mutex_lock(cs); }
	internal static unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs) { pthread_mutex_unlock(cs); }
	internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* cs) { pthread_mutex_destroy(cs); }

	/// <summary>Thread handles: a number that names a managed thread.</summary>
	internal static readonly Dictionary<int, Thread> g_threadHandles = new Dictionary<int, Thread>();

	internal static uint WaitForSingleObject(int hHandle, uint dwMilliseconds)
	{
		Thread t;
		lock (g_threadHandles)
			g_threadHandles.TryGetValue(hHandle, out t);
		// A handle that names no thread counts as signalled (0) here, whereas Win32 gives
		// WAIT_FAILED for an invalid handle.
		if (t == null || t.Join((int)dwMilliseconds))
			return 0u;
		return 258u;
	}

	internal static int CloseHandle(int hObject)
	{
		lock (g_threadHandles)
			return g_threadHandles.Remove(hObject) ? 1 : 0;
	}

	/// <summary>There is no COM on this machine, so there is nothing to uninitialize.</summary>
	internal static void CoUninitialize()
	{
	}
}

/// <summary>Room for a pthread mutex, which backs the critical section here.</summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct _RTL_CRITICAL_SECTION
{
}
