// Stand-in for the outside ADO.NET provider Finisar.SQLite (SQLite.NET.dll), which no registry serves.
// Only the members the program calls; each one hands the work on to Mono's Mono.Data.Sqlite provider.
// Values go to the database in the text forms the program's SQL compares with: a Guid as its "D" string,
// a DateTime as "yyyy-MM-dd HH:mm:ss" (so strftime works on it). Readers give Int64 for INTEGER, string
// for TEXT, DateTime for DATETIME and byte[] for BLOB columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
    public sealed class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection inner;

        /// <summary>Takes "Data Source=&lt;file&gt;; Version=3"; a '\' in the file name becomes the platform separator.</summary>
        public SQLiteConnection(string connectionString)
        {
            string file = null;
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                // Only Data Source is kept. Every other key in the string is dropped, and Version
                // is always 3.
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    file = part.Substring(eq + 1).Trim().Replace('\\', Path.DirectorySeparatorChar);
            }
            inner = new SqliteConnection("Data Source=" + file + ";Version=3");
        }

        public ConnectionState State { get { return inner.State; } }
        public void Open() { inner.Open(); }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
        public SQLiteTransaction BeginTransaction() { return new SQLiteTransaction(inner.BeginTransaction()); }
    }

    public sealed class SQLiteTransaction : IDisposable
    {
        private readonly SqliteTransaction inner;
        internal SQLiteTransaction(SqliteTransaction transaction) { inner = transaction; }
        public void Commit() { inner.Commit(); }
        public void Dispose() { inner.Dispose(); }
    }

    public sealed class SQLiteCommand : IDisposable
    {
        private readonly SqliteCommand inner;
        private readonly SQLiteParameterCollection parameters = new SQLiteParameterCollection();

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            inner = new SqliteCommand(commandText, connection.inner);
        }

        public SQLiteParameterCollection Parameters { get { return parameters; } }

        private void Bind()
        {
            inner.Parameters.Clear();
            // A parameter's DbType is never passed on. Only its name and converted value reach the
            // provider.
            foreach (SQLiteParameter p in parameters.list)
                inner.Parameters.Add(new SqliteParameter(p.ParameterName, ToDbValue(p.Value)));
        }

        private static object ToDbValue(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is Guid) return ((Guid)value).ToString("D");
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            return value;
        }

        public int ExecuteNonQuery() { Bind(); return inner.ExecuteNonQuery(); }
        public SQLiteDataReader ExecuteReader() { Bind(); return new SQLiteDataReader(inner.ExecuteReader()); }
        public object ExecuteScalar() { Bind(); return inner.ExecuteScalar(); }
        public void Dispose() { inner.Dispose(); }
    }

    public sealed class SQLiteParameterCollection
    {
        internal readonly List<SQLiteParameter> list = new List<SQLiteParameter>();

        public SQLiteParameter this[string name]
        {
            get { foreach (SQLiteParameter p in list) if (p.ParameterName == name) return p; return null; }
        }

        public SQLiteParameter Add(SQLiteParameter param)
        {
            SQLiteParameter present = this[param.ParameterName];
            if (present != null) { present.Value = param.Value; return present; }
            list.Add(param);
            return param;
        }

        /// <summary>A second Add of a name already present sets that parameter's value.</summary>
        public SQLiteParameter Add(string parameterName, object val)
        {
            SQLiteParameter param = new SQLiteParameter(parameterName, DbType.Object);
            param.Value = val;
            return Add(param);
        }

        public SQLiteParameter Add(string parameterName, DbType dbType)
        {
            SQLiteParameter present = this[parameterName];
            return present ?? Add(new SQLiteParameter(parameterName, dbType));
        }
    }

    public sealed class SQLiteParameter
    {
        public SQLiteParameter(string name, DbType type) { ParameterName = name; DbType = type; }
        public string ParameterName { get; private set; }
        public DbType DbType { get; private set; }
        public object Value { get; set; }
    }

    public sealed class SQLiteDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;
        internal SQLiteDataReader(SqliteDataReader reader) { inner = reader; }

        public bool Read() { return inner.Read(); }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
        public object this[string name] { get { return inner[name]; } }
        public int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public int GetInt32(int i) { return Convert.ToInt32(inner.GetValue(i)); }
        public string GetString(int i) { return Convert.ToString(inner.GetValue(i)); }
        public DateTime GetDateTime(int i) { return Convert.ToDateTime(inner.GetValue(i)); }

        public Guid GetGuid(int i)
        {
            object value = inner.GetValue(i);
            if (value is Guid) return (Guid)value;
            if (value is byte[]) return new Guid((byte[])value);
            return new Guid(Convert.ToString(value));
        }
    }
}
