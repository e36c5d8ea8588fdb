// Stand-in for System.Data.SqlServerCe (SQL Server Compact, Windows only): connection, transaction,
// engine, exceptions and enums, handing on to Mono.Data.Sqlite. The SQL CE file becomes a sqlite file.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption { DeleteCorruptedRows = 0, RecoverCorruptedRows = 1 }

    [Flags]
    public enum ResultSetOptions { None = 0, Updatable = 1, Scrollable = 2 }

    /// <summary>A SQL CE error; NativeError carries the SQL CE number the callers map.</summary>
    public class SqlCeException : DbException
    {
        public SqlCeException(string message, int nativeError, Exception inner = null) : base(message, inner) { NativeError = nativeError; }

        public int NativeError { get; }

        /// <summary>Turns a sqlite error into the SQL CE error of the same meaning.</summary>
        internal static SqlCeException From(SqliteException e)
        {
            int native;
            switch (e.ErrorCode)
            {
                case SQLiteErrorCode.Constraint:
                    native = e.Message.IndexOf("CHECK", StringComparison.OrdinalIgnoreCase) >= 0 ? 25920 // too long for the column
                        : e.Message.IndexOf("UNIQUE", StringComparison.OrdinalIgnoreCase) >= 0 || e.Message.IndexOf("PRIMARY", StringComparison.OrdinalIgnoreCase) >= 0 ? 25016 // duplicate value
                        : 25025; // foreign key / not null
                    break;
                case SQLiteErrorCode.Perm: case SQLiteErrorCode.Auth: case SQLiteErrorCode.ReadOnly: native = 25009; break;
                case SQLiteErrorCode.CantOpen: native = 25046; break;
                case SQLiteErrorCode.NotADatabase: case SQLiteErrorCode.Corrupt: return new SqlCeInvalidDatabaseFormatException(e.Message, e);
                default: native = 25000 + (int)e.ErrorCode; break;
            }
            return new SqlCeException(e.Message, native, e);
        }
    }

    public class SqlCeInvalidDatabaseFormatException : SqlCeException
    {
        public SqlCeInvalidDatabaseFormatException(string message, Exception inner = null) : base(message, 25017, inner) { }
    }

    public sealed class SqlCeConnection : IDisposable
    {
        static SqlCeConnection() { SqliteFunction.RegisterFunction(typeof(SqlCeCollation)); }

        internal SqliteConnection Inner;
        internal SqlCeTransaction Current;

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }

        /// <summary>The file named by Data Source, backslashes turned into real separators.</summary>
        public string DataSource { get { return FilePath(ConnectionString); } }

        public ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

        internal static string FilePath(string connectionString)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString ?? "" };
            object source;
            if (!b.TryGetValue("Data Source", out source)) b.TryGetValue("DataSource", out source);
            return Convert.ToString(source).Replace('\\', '/');
        }

        public void Open()
        {
            string path = DataSource;
            if (!File.Exists(path)) throw new SqlCeException("The database file cannot be found: " + path, 25046);
            // Only Data Source is read from the connection string, so a password, encryption or
            // Mode setting that SQL CE would apply has no effect.
            Inner = new SqliteConnection("Data Source=" + path + ";Version=3;Pooling=False");
            try
            {
                Inner.Open();
                using (var c = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master", Inner)) c.ExecuteScalar();
            }
            catch (SqliteException e)
            {
                Inner.Dispose();
                Inner = null;
                throw SqlCeException.From(e);
            }
        }

        public void Close()
        {
            if (Inner != null) Inner.Dispose();
            Inner = null;
            Current = null;
        }

        public void Dispose() { Close(); }

        public SqlCeTransaction BeginTransaction() { return BeginTransaction(IsolationLevel.ReadCommitted); }

        /// <summary>SQL CE nests transactions on one connection; sqlite has one, so inner ones join it.</summary>
        public SqlCeTransaction BeginTransaction(IsolationLevel level)
        {
            // level is ignored. An inner transaction gets no sqlite transaction of its own, so its
            // Rollback undoes nothing, unlike SQL CE; only the outermost Commit or Rollback
            // settles the work.
            var outer = Current != null && Current.Connection != null ? Current : null;
            return Current = new SqlCeTransaction(this, outer == null ? Inner.BeginTransaction() : null, outer);
        }
    }

    public sealed class SqlCeTransaction : IDisposable
    {
        private readonly SqliteTransaction m_Inner;
        private readonly SqlCeTransaction m_Outer;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner, SqlCeTransaction outer)
        {
            Connection = connection;
            m_Inner = inner;
            m_Outer = outer;
        }

        /// <summary>Null once committed or rolled back.</summary>
        public SqlCeConnection Connection { get; private set; }

        public void Commit() { End(true); }

        public void Rollback() { End(false); }

        public void Dispose()
        {
            if (Connection != null) End(false);
        }

        private void End(bool commit)
        {
            if (Connection == null) throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            try
            {
                if (m_Inner != null)
                {
                    if (commit) m_Inner.Commit(); else m_Inner.Rollback();
                }
            }
            catch (SqliteException e) { throw SqlCeException.From(e); }
            finally
            {
                if (Connection.Current == this) Connection.Current = m_Outer;
                Connection = null;
            }
        }
    }

    /// <summary>Creates, compacts and checks database files.</summary>
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine() { }
        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }

        public string LocalConnectionString { get; set; }

        public void CreateDatabase()
        {
            string path = SqlCeConnection.FilePath(LocalConnectionString);
            if (File.Exists(path)) throw new SqlCeException("The database file already exists: " + path, 25114);
            Run(path, "PRAGMA user_version = 1");
        }

        /// <summary>Gives the free pages back to the file system.</summary>
        public void Shrink() { Run(SqlCeConnection.FilePath(LocalConnectionString), "VACUUM"); }

        /// <summary>There is one file format here: rewriting the file is all an upgrade can do.</summary>
        public void Upgrade() { Shrink(); }

        /// <summary>Rewrites the file, then fails unless sqlite finds it sound.</summary>
        public void Repair(string connectionString, RepairOption option)
        {
            // option is ignored, whereas SQL CE either deletes or tries to recover corrupted rows
            // according to it.
            string path = SqlCeConnection.FilePath(connectionString ?? LocalConnectionString);
            Run(path, "VACUUM");
            if (!"ok".Equals(Run(path, "PRAGMA integrity_check")))
                throw new SqlCeException("The database file cannot be repaired: " + path, 25017);
        }

        private static object Run(string path, string sql)
        {
            try
            {
                using (var c = new SqliteConnection("Data Source=" + path + ";Version=3;Pooling=False"))
                {
                    c.Open();
                    using (var cmd = new SqliteCommand(sql, c)) return cmd.ExecuteScalar();
                }
            }
            catch (SqliteException e) { throw SqlCeException.From(e); }
        }

        public void Dispose() { }
    }

    /// <summary>SQL CE compares text case-insensitively; text columns are declared with this collation.</summary>
    [SqliteFunction(Name = "SQLCE", FuncType = FunctionType.Collation)]
    internal sealed class SqlCeCollation : SqliteFunction
    {
        public override int Compare(string param1, string param2)
        {
            return string.Compare(param1, param2, StringComparison.OrdinalIgnoreCase);
        }
    }
}
