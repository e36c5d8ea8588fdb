// Stand-in for System.Data.SqlServerCe (SQL Server Compact, Windows only): command and parameters.
// The SQL CE dialect the callers issue is translated for sqlite here; the given SQL stays as written.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter
    {
        private SqlDbType m_SqlDbType = SqlDbType.NVarChar;

        public SqlCeParameter() { }
        public SqlCeParameter(string name, SqlDbType type) { ParameterName = name; SqlDbType = type; }
        public SqlCeParameter(string name, SqlDbType type, int size) : this(name, type) { Size = size; }
        public SqlCeParameter(string name, object value) { ParameterName = name; Value = value; }

        public string ParameterName { get; set; }
        public object Value { get; set; }
        public int Size { get; set; }
        public bool IsNullable { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public SqlDbType SqlDbType { get { return m_SqlDbType; } set { m_SqlDbType = value; } }

        /// <summary>The value as sqlite stores it: Guids as text, enums and booleans as numbers.</summary>
        internal object SqliteValue
        {
            get
            {
                object v = Value;
                if (v == null || v is DBNull) return DBNull.Value;
                if (v is Guid) return v.ToString();
                if (v is Enum || v is bool) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
                return v;
            }
        }
    }

    public sealed class SqlCeParameterCollection : IEnumerable
    {
        private readonly List<SqlCeParameter> m_List = new List<SqlCeParameter>();

        public int Count { get { return m_List.Count; } }
        public SqlCeParameter this[int index] { get { return m_List[index]; } }
        public SqlCeParameter this[string name] { get { return m_List[IndexOf(name)]; } }

        public SqlCeParameter Add(SqlCeParameter parameter) { m_List.Add(parameter); return parameter; }
        public SqlCeParameter Add(string name, SqlDbType type) { return Add(new SqlCeParameter(name, type)); }
        public SqlCeParameter Add(string name, SqlDbType type, int size) { return Add(new SqlCeParameter(name, type, size)); }
        public SqlCeParameter Add(string name, object value) { return Add(new SqlCeParameter(name, value)); }
        public SqlCeParameter AddWithValue(string name, object value) { return Add(new SqlCeParameter(name, value)); }
        public void AddRange(Array values) { foreach (SqlCeParameter p in values) Add(p); }
        public void Clear() { m_List.Clear(); }
        public bool Contains(string name) { return IndexOf(name) >= 0; }

        /// <summary>SQL CE parameter names are case-insensitive and the @ is optional.</summary>
        public int IndexOf(string name)
        {
            string key = SqlCeCommand.Key(name);
            return m_List.FindIndex(p => SqlCeCommand.Key(p.ParameterName) == key);
        }

        public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText) { Connection = connection; }
        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction) : this(commandText, connection) { Transaction = transaction; }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public int CommandTimeout { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeTransaction Transaction { get; set; }
        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        /// <summary>The identity seed statement's table and seed, passed to sqlite as parameters.</summary>
        private Match m_Seed = Match.Empty;

        /// <summary>Statements are compiled when run.</summary>
        public void Prepare() { }

        public int ExecuteNonQuery()
        {
            string sql = Translate();
            if (sql == null) return -1;
            using (var c = Build(sql)) return Run(() => c.ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            using (var r = ExecuteReader())
            {
                if (!r.Read() || r.FieldCount == 0) return null;
                object v = r.GetValue(0);
                // SQL CE hands @@IDENTITY back as numeric.
                return v is int && CommandText.IndexOf("@@IDENTITY", StringComparison.OrdinalIgnoreCase) >= 0 ? (decimal)(int)v : v;
            }
        }

        public SqlCeDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        public SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            var c = Build(Translate());
            return new SqlCeDataReader(Run(() => c.ExecuteReader(behavior)), c);
        }

        /// <summary>A reader over one table that can also add rows to it.</summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            // options is ignored, unlike SQL CE, where only ResultSetOptions.Updatable allows a
            // result set to change rows; the table is the first name after FROM in the translated
            // SQL.
            string sql = Translate();
            var c = Build(sql);
            var m = Regex.Match(sql, @"\bFROM\s+\[?(\w+)\]?", RegexOptions.IgnoreCase);
            return new SqlCeResultSet(Run(() => c.ExecuteReader()), c, m.Groups[1].Value, Connection);
        }

        public void Dispose() { }

        internal static string Key(string name)
        {
            name = (name ?? "").ToLowerInvariant();
            return name.StartsWith("@") ? name : "@" + name;
        }

        internal static T Run<T>(Func<T> action)
        {
            try { return action(); }
            catch (SqliteException e) { throw SqlCeException.From(e); }
        }

        private SqliteCommand Build(string sql)
        {
            if (Connection == null || Connection.Inner == null) throw new InvalidOperationException("The connection is not open.");
            var c = new SqliteCommand(sql, Connection.Inner);
            if (m_Seed.Success)
            {
                c.Parameters.Add(new SqliteParameter("@seed_table", m_Seed.Groups[1].Value));
                // SQL CE gives the next row the seed itself, while sqlite's seq holds the last
                // value used, so IDENTITY(100, 1) stores 99 and the next AUTOINCREMENT row gets
                // 100. The increment is never captured, and sqlite always steps by one.
                c.Parameters.Add(new SqliteParameter("@seed_value", long.Parse(m_Seed.Groups[2].Value) - 1));
            }
            foreach (SqlCeParameter p in Parameters)
                if (sql.IndexOf(Key(p.ParameterName), StringComparison.Ordinal) >= 0)
                    c.Parameters.Add(new SqliteParameter(Key(p.ParameterName), p.SqliteValue));
            return c;
        }

        /// <summary>
        /// The SQL CE dialect for sqlite: TOP becomes LIMIT, @@IDENTITY and @@ERROR their sqlite forms,
        /// IDENTITY_INSERT is needless (null: nothing to run), the identity seed moves sqlite_sequence,
        /// table definitions get identity keys, case-insensitive text and checked lengths.
        /// </summary>
        internal string Translate()
        {
            string sql = CommandType == CommandType.TableDirect ? "SELECT * FROM [" + CommandText + "]" : CommandText.Trim();
            if (Regex.IsMatch(sql, @"^SET\s+IDENTITY_INSERT\b", RegexOptions.IgnoreCase)) return null;
            m_Seed = Regex.Match(sql, @"^ALTER\s+TABLE\s+\[?(\w+)\]?\s+ALTER\s+COLUMN\s+\[?\w+\]?\s+IDENTITY\s*\(\s*(\d+)", RegexOptions.IgnoreCase);
            if (m_Seed.Success)
                return "DELETE FROM sqlite_sequence WHERE name = @seed_table; INSERT INTO sqlite_sequence (name, seq) VALUES (@seed_table, @seed_value)";
            if (Regex.IsMatch(sql, @"^(CREATE|ALTER)\s+TABLE\b", RegexOptions.IgnoreCase))
            {
                sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
                sql = Regex.Replace(sql, @"(\[?\w+\]?)\s+(nvarchar|nchar)\s*\(\s*(\d+)\s*\)", "$1 $2($3) COLLATE SQLCE CHECK (length($1) <= $3)", RegexOptions.IgnoreCase);
                sql = Regex.Replace(sql, @"\bntext\b", "ntext COLLATE SQLCE", RegexOptions.IgnoreCase);
            }
            // Outside quoted text: parameter names in one case, the @@ variables, TOP.
            var parts = sql.Split('\'');
            for (int i = 0; i < parts.Length; i += 2)
            {
                parts[i] = Regex.Replace(parts[i], "@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
                parts[i] = Regex.Replace(parts[i], "@@ERROR", "0", RegexOptions.IgnoreCase);
                parts[i] = Regex.Replace(parts[i], @"@\w+", m => m.Value.ToLowerInvariant());
            }
            return Limit(string.Join("'", parts));
        }

        /// <summary>SELECT TOP (n) ... becomes SELECT ... LIMIT n at the end of the same (sub)query.</summary>
        private static string Limit(string sql)
        {
            Match m;
            // SQL CE runs TOP itself. Here SELECT TOP (5) a FROM (SELECT TOP 2 b FROM u) loses
            // each TOP and becomes SELECT a FROM (SELECT b FROM u LIMIT 2 ) LIMIT 5, because the
            // scan for the end of each query stops at its first unmatched closing parenthesis.
            while ((m = Regex.Match(sql, @"\bTOP\s*(?:\(\s*(@?\w+)\s*\)|(\d+))", RegexOptions.IgnoreCase)).Success)
            {
                string count = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                var sb = new StringBuilder(sql.Remove(m.Index, m.Length));
                int depth = 0, end = m.Index;
                bool quoted = false;
                for (; end < sb.Length; end++)
                {
                    char ch = sb[end];
                    if (ch == '\'') quoted = !quoted;
                    else if (!quoted && ch == '(') depth++;
                    else if (!quoted && ch == ')' && --depth < 0) break;
                }
                sql = sb.Insert(end, " LIMIT " + count + " ").ToString();
            }
            return sql;
        }
    }
}
