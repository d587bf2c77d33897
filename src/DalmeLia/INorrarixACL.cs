using System;
using System.Data.SQLite;
using System.Runtime.InteropServices;

namespace DalmeLia
{
    /// <summary>
    /// The account list, kept in the Account table of the server database. It is a native block
    /// made by Create and released by Release; it holds the database connection by a GC handle.
    /// </summary>
    internal unsafe struct INorrarixACL
    {
        private IntPtr m_db;

        public static INorrarixACL* Create()
        {
            INorrarixACL* p = (INorrarixACL*)Module1.malloc((uint)sizeof(INorrarixACL));
            p->m_db = GCHandle.ToIntPtr(GCHandle.Alloc(new DatabaseConnection()));
            return p;
        }

        public static void Release(INorrarixACL* p)
        {
            GCHandle h = GCHandle.FromIntPtr(p->m_db);
            ((DatabaseConnection)h.Target).Dispose();
            h.Free();
            Module1.delete(p);
        }

        private SQLiteConnection Connection
        {
            get { return ((DatabaseConnection)GCHandle.FromIntPtr(m_db).Target).Connection; }
        }

        public int GetAccountCount()
        {
            using (SQLiteCommand cmd = new SQLiteCommand("select count(*) from Account", Connection))
                return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>Fills the record's ID, password and hint; false when the ID is unknown.</summary>
        public bool ReadAccount(String id, BufferState* pAccount)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("select ID, Password, Hint from Account where ID=@id", Connection))
            {
                cmd.Parameters.AddWithValue("@id", id);
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read())
                        return false;
                    FillAccount(pAccount, r.GetString(0), r.GetString(1), r.GetString(2));
                    return true;
                }
            }
        }

        /// <summary>Adds the record's account or replaces the one with the same ID.</summary>
        public void WriteAccount(BufferState* pAccount)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("insert or replace into Account(ID, Password, Hint) values(@id, @pw, @hint)", Connection))
            {
                cmd.Parameters.AddWithValue("@id", new String(pAccount->ID));
                cmd.Parameters.AddWithValue("@pw", new String(pAccount->Password));
                cmd.Parameters.AddWithValue("@hint", new String(pAccount->Hint));
                cmd.ExecuteNonQuery();
            }
        }

        public bool CheckAccount(String id, String password)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("select count(*) from Account where ID=@id and Password=@pw", Connection))
            {
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@pw", password);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>Copies at most size - 1 characters and a terminator.</summary>
        public static void CopyString(String s, char* dest, int size)
        {
            int n = Math.Min(s.Length, size - 1);
            for (int i = 0; i < n; i++)
                dest[i] = s[i];
            dest[n] = '\0';
        }

        /// <summary>Sets the record's ID, password and hint.</summary>
        public static void FillAccount(BufferState* pAccount, String id, String password, String hint)
        {
            CopyString(id, pAccount->ID, 65);
            CopyString(password, pAccount->Password, 33);
            CopyString(hint, pAccount->Hint, 65);
        }

        /// <summary>A new record from the native heap, laid out by Module1.InitBufferState.</summary>
        public static BufferState* NewAccount()
        {
            return Module1.InitBufferState((BufferState*)Module1.malloc((uint)sizeof(BufferState)));
        }
    }
}
