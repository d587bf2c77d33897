// Stand-in for the native backup server core (the data service). A TCP server with a line
// protocol of its own: "LOGIN <deviceID> <name>" logs a device in, a closed connection logs it
// out, "FILE <name> <size>" followed by that many bytes stores a file in the device's folder.
// Each line is answered "OK" or "ERR". Its callbacks reach the main window as MSG_LOGIN and
// MSG_LOGIN_EX messages carrying a native _DATA_CALLBACK_EVENT that the window frees.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DalmeLia;

public class DataService
{
	private class Device
	{
		public String id;
		public String name;
		public String ip;
	}

	private readonly TcpListener m_listener;
	private readonly Func<String, String> m_folderOf;
	private readonly List<Device> m_devices = new List<Device>();
	private readonly List<IAsyncResult> m_posted = new List<IAsyncResult>();
	private readonly List<TcpClient> m_clients = new List<TcpClient>();
	private long m_sent, m_recv, m_written;

	/// <param name="folderOf">The folder for a device's received files.</param>
	public DataService(int port, Func<String, String> folderOf)
	{
		m_listener = new TcpListener(IPAddress.Any, port);
		m_folderOf = folderOf;
	}

	public int SocketCount { get { lock (m_clients) return m_clients.Count; } }
	public long BytesSent { get { return Interlocked.Read(ref m_sent); } }
	public long BytesReceived { get { return Interlocked.Read(ref m_recv); } }
	public long BytesWritten { get { return Interlocked.Read(ref m_written); } }

	/// <summary>Callbacks posted to the window and not yet handled there.</summary>
	public int QueuedEventCount
	{
		get
		{
			lock (m_posted)
			{
				m_posted.RemoveAll(r => r.IsCompleted);
				return m_posted.Count;
			}
		}
	}

	public void Start()
	{
		m_listener.Start();
		new Thread(AcceptLoop) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		m_listener.Stop();
		lock (m_clients)
			foreach (TcpClient c in m_clients)
				c.Close();
	}

	/// <summary>The logged-in devices as a native array that the caller frees with Module1.delete.</summary>
	public unsafe _DEVICE_NAME_ENTRY* GetDeviceNameList(out uint count)
	{
		lock (m_devices)
		{
			count = (uint)m_devices.Count;
			_DEVICE_NAME_ENTRY* list = (_DEVICE_NAME_ENTRY*)Module1.calloc(count + 1, (uint)sizeof(_DEVICE_NAME_ENTRY));
			for (int i = 0; i < m_devices.Count; i++)
			{
				INorrarixACL.CopyString(m_devices[i].id, list[i].deviceID, 40);
				INorrarixACL.CopyString(m_devices[i].name, list[i].deviceName, 50);
			}
			return list;
		}
	}

	private void AcceptLoop()
	{
		try
		{
			while (true)
			{
				TcpClient c = m_listener.AcceptTcpClient();
				lock (m_clients)
					m_clients.Add(c);
				new Thread(() => Serve(c)) { IsBackground = true }.Start();
			}
		}
		catch (SocketException)
		{
		}
		catch (ObjectDisposedException)
		{
		}
	}

	private void Serve(TcpClient client)
	{
		Device dev = null;
		NetworkStream s = client.GetStream();
		try
		{
			String line;
			while ((line = ReadLine(s)) != null)
			{
				String[] words = line.Split(new[] { ' ' }, 3);
				bool ok = false;
				long size;
				if (words[0] == "LOGIN" && words.Length == 3 && dev == null)
				{
					dev = new Device { id = words[1], name = words[2], ip = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString() };
					lock (m_devices)
						m_devices.Add(dev);
					Post(CALLBACK_MSG.MSG_LOGIN, DATA_EVENT_TYPE.Login, dev, "", 0);
					ok = true;
				}
				else if (words[0] == "FILE" && words.Length == 3 && dev != null && long.TryParse(words[2], out size) && size >= 0)
				{
					String name = Path.GetFileName(words[1]);
					String folder = m_folderOf(dev.id);
					Directory.CreateDirectory(folder);
					using (FileStream f = File.Create(Path.Combine(folder, name)))
						ok = Copy(s, f, size);
					if (ok)
						Post(CALLBACK_MSG.MSG_LOGIN_EX, DATA_EVENT_TYPE.FileReceived, dev, name, size);
				}
				byte[] answer = Encoding.ASCII.GetBytes(ok ? "OK\n" : "ERR\n");
				s.Write(answer, 0, answer.Length);
				Interlocked.Add(ref m_sent, answer.Length);
			}
		}
		catch (IOException)
		{
		}
		catch (ObjectDisposedException)
		{
		}
		finally
		{
			client.Close();
			lock (m_clients)
				m_clients.Remove(client);
			if (dev != null)
			{
				lock (m_devices)
					m_devices.Remove(dev);
				Post(CALLBACK_MSG.MSG_LOGIN, DATA_EVENT_TYPE.Logout, dev, "", 0);
			}
		}
	}

	private String ReadLine(Stream s)
	{
		List<byte> bytes = new List<byte>();
		int b;
		while ((b = s.ReadByte()) != -1 && b != '\n')
			bytes.Add((byte)b);
		if (b == -1 && bytes.Count == 0)
			return null;
		Interlocked.Add(ref m_recv, bytes.Count + 1);
		return Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r');
	}

	private bool Copy(Stream from, Stream to, long size)
	{
		byte[] buf = new byte[8192];
		while (size > 0)
		{
			int n = from.Read(buf, 0, (int)Math.Min(buf.Length, size));
			if (n <= 0)
				return false;
			to.Write(buf, 0, n);
			size -= n;
			Interlocked.Add(ref m_recv, n);
			Interlocked.Add(ref m_written, n);
		}
		return true;
	}

	private unsafe void Post(CALLBACK_MSG msg, DATA_EVENT_TYPE type, Device dev, String fileName, long size)
	{
		_DATA_CALLBACK_EVENT* p = (_DATA_CALLBACK_EVENT*)Module1.calloc(1, (uint)sizeof(_DATA_CALLBACK_EVENT));
		p->type = type;
		INorrarixACL.CopyString(dev.id, p->deviceID, 40);
		INorrarixACL.CopyString(dev.name, p->deviceName, 50);
		INorrarixACL.CopyString(dev.ip, p->ip, 16);
		INorrarixACL.CopyString(fileName, p->fileName, 260);
		p->fileSize = size;
		IAsyncResult r = Module1.PostMessage(Module1.g_mainHWND, (uint)msg, (IntPtr)p, IntPtr.Zero);
		if (r == null)
		{
			Module1.delete(p);
			return;
		}
		lock (m_posted)
			m_posted.Add(r);
	}
}
