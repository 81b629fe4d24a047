using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Threading;
using Finisar.SQLite;
using Reestr;

namespace EasyDigitalPhotoEditor
{
    public partial class DataModel_Local1
    {
        public string connectionString_Local;

        /// <summary>
        /// Opens the catalogue database Catalog1\catalog1.db under the current My Pictures folder,
        /// beside the thumbnail database, and creates its tables when the file is new.
        /// </summary>
        public DataModel_Local1()
        {
            connectionString_Local = String.Format("Data Source={0}; Version=3", MainForm.Instance.GetCurrentMyPicturesFolder() + @"\Catalog1\catalog1.db");
            connection_Local = new SQLiteConnection(this.connectionString_Local);
            connection_Local.Open();
            CreateSchemaIfNew(connection_Local, "catalogue");
        }

        /// <summary>
        /// Runs the part of the shipped schema (Catalog1.sql) named by database ("catalogue" or
        /// "thumbnails") on a database that has no tables yet; a database with tables is left as it is.
        /// </summary>
        public static void CreateSchemaIfNew(SQLiteConnection connection, string database)
        {
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'", connection);
            long tables = (long)command.ExecuteScalar();
            command.Dispose();
            if (tables > 0)
            {
                return;
            }

            string sql;
            using (Stream stream = typeof(DataModel_Local1).Assembly.GetManifestResourceStream("Catalog1.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                sql = reader.ReadToEnd();
            }
            int start = sql.IndexOf("-- database: " + database);
            int end = sql.IndexOf("-- database: ", start + 1);
            if (end < 0)
            {
                end = sql.Length;
            }

            SQLiteTransaction transaction = connection.BeginTransaction();
            command = new SQLiteCommand(sql.Substring(start, end - start), connection);
            command.ExecuteNonQuery();
            command.Dispose();
            transaction.Commit();
            transaction.Dispose();
        }

        /// <summary>
        /// Returns the IdFolders of the folder node with the given global Guid, or -2 when there is
        /// none (as GetKeywordNodeIdByGuid does for keywords).
        /// </summary>
        public int GetFolderNodeIdByGuid(Guid in_guid)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            int res = -2;
            SQLiteCommand command = new SQLiteCommand("SELECT IdFolders FROM Folders WHERE IdFolders_Global = @IdFolders_Global", connection_Local);
            command.Parameters.Add("@IdFolders_Global", in_guid);
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                res = reader.GetInt32(reader.GetOrdinal("IdFolders"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);
            return res;
        }
    }
}
