using System;
using System.Data.SQLite;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace DalmeLia
{
    /// <summary>
    /// The web server: bound to 127.0.0.1 on the port it is started with, it serves at "/" an HTML
    /// page of the newest rows of the Event table in the data database.
    /// </summary>
    public class CWebServer
    {
        private readonly String m_dataDBPath;
        private HttpListener m_listener;
        private ushort m_port;

        public CWebServer(String dataDBPath)
        {
            m_dataDBPath = dataDBPath;
        }

        public bool IsStarted()
        {
            return m_listener != null;
        }

        public ushort GetListenPort()
        {
            return m_port;
        }

        public void Start(ushort port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            m_listener = listener;
            m_port = port;
            new Thread(() => Serve(listener)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_listener.Close();
            m_listener = null;
        }

        private void Serve(HttpListener listener)
        {
            try
            {
                while (true)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    byte[] page = Encoding.UTF8.GetBytes(ctx.Request.Url.AbsolutePath == "/" ? EventPage() : "Not found");
                    ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/" ? 200 : 404;
                    ctx.Response.ContentType = "text/html; charset=utf-8";
                    ctx.Response.OutputStream.Write(page, 0, page.Length);
                    ctx.Response.Close();
                }
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private String EventPage()
        {
            StringBuilder html = new StringBuilder("<html><head><title>Backup Center Events</title></head><body><h1>Events</h1><table border=\"1\"><tr><th>Time</th><th>Device ID</th><th>Device</th><th>IP</th><th>Action</th><th>Status</th><th>User</th></tr>");
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + m_dataDBPath + ";Read Only=True"))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select Time, DeviceID, Device, IP, Action, Status, User from Event order by rowid desc limit 100", conn))
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        html.Append("<tr>");
                        for (int i = 0; i < r.FieldCount; i++)
                            html.Append("<td>").Append(HttpUtility.HtmlEncode(r.IsDBNull(i) ? "" : r.GetString(i))).Append("</td>");
                        html.Append("</tr>");
                    }
                }
            }
            return html.Append("</table></body></html>").ToString();
        }
    }
}
