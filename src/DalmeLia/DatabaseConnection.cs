using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace DalmeLia
{
    /// <summary>
    /// The server database SVR.db3 in the working directory. Opening it the first time creates the
    /// file from the SVR.sql schema shipped beside the program.
    /// </summary>
    public class DatabaseConnection : IDisposable
    {
        public const String FileName = "SVR.db3";

        private readonly SQLiteConnection m_conn;

        public DatabaseConnection()
        {
            bool bCreate = !File.Exists(FileName);
            m_conn = new SQLiteConnection("Data Source=" + FileName);
            m_conn.Open();
            if (bCreate)
            {
                using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SVR.sql")), m_conn))
                    cmd.ExecuteNonQuery();
            }
        }

        public SQLiteConnection Connection
        {
            get { return m_conn; }
        }

        public String GetSetting(String group, String name)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("select Value from Setting where GroupName=@group and Name=@name", m_conn))
            {
                cmd.Parameters.AddWithValue("@group", group);
                cmd.Parameters.AddWithValue("@name", name);
                object value = cmd.ExecuteScalar();
                return value == null ? "" : (String)value;
            }
        }

        public void SetSetting(String group, String name, String value)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("insert or replace into Setting(GroupName, Name, Value) values(@group, @name, @value)", m_conn))
            {
                cmd.Parameters.AddWithValue("@group", group);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@value", value);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The names and values of a group's settings, in name order.</summary>
        public List<KeyValuePair<String, String>> GetSettings(String group)
        {
            List<KeyValuePair<String, String>> settings = new List<KeyValuePair<String, String>>();
            using (SQLiteCommand cmd = new SQLiteCommand("select Name, Value from Setting where GroupName=@group order by Name", m_conn))
            {
                cmd.Parameters.AddWithValue("@group", group);
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                        settings.Add(new KeyValuePair<String, String>(r.GetString(0), r.GetString(1)));
                }
            }
            return settings;
        }

        /// <summary>A device's custom file transfer switch and folder; off and "" when it has no row.</summary>
        public bool GetHostSetting(String deviceID, out String path)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("select CustomFileTransfer, FileTransferPath from HostSetting where DeviceID=@id", m_conn))
            {
                cmd.Parameters.AddWithValue("@id", deviceID);
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    bool found = r.Read();
                    path = found ? r.GetString(1) : "";
                    return found && r.GetInt64(0) != 0;
                }
            }
        }

        public void SetHostSetting(String deviceID, bool bCustom, String path)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("insert or replace into HostSetting(DeviceID, CustomFileTransfer, FileTransferPath) values(@id, @custom, @path)", m_conn))
            {
                cmd.Parameters.AddWithValue("@id", deviceID);
                cmd.Parameters.AddWithValue("@custom", bCustom ? 1 : 0);
                cmd.Parameters.AddWithValue("@path", path);
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            m_conn.Dispose();
        }
    }
}
