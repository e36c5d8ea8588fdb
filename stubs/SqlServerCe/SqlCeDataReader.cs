// Stand-in for System.Data.SqlServerCe (SQL Server Compact, Windows only): reader, updatable result
// set and data adapter over Mono.Data.Sqlite, handing values back in the types SQL CE gives.
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader m_Inner;
        private readonly SqliteCommand m_Command;

        internal SqlCeDataReader(SqliteDataReader inner, SqliteCommand command)
        {
            m_Inner = inner;
            m_Command = command;
        }

        public int FieldCount { get { return m_Inner.FieldCount; } }
        public bool HasRows { get { return m_Inner.HasRows; } }
        public object this[int ordinal] { get { return GetValue(ordinal); } }
        public object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public bool Read() { return SqlCeCommand.Run(() => m_Inner.Read()); }
        public string GetName(int ordinal) { return m_Inner.GetName(ordinal); }
        public int GetOrdinal(string name) { return m_Inner.GetOrdinal(name); }
        public bool IsDBNull(int ordinal) { return m_Inner.IsDBNull(ordinal); }
        public Type GetFieldType(int ordinal) { return ClrType(m_Inner.GetDataTypeName(ordinal)) ?? m_Inner.GetFieldType(ordinal); }

        /// <summary>The value in the type its SQL CE column has; COUNT, SUM and other expressions give int.</summary>
        public object GetValue(int ordinal)
        {
            object v = m_Inner.GetValue(ordinal);
            if (v == null || v is DBNull) return DBNull.Value;
            Type t = ClrType(m_Inner.GetDataTypeName(ordinal));
            if (t == null)
                return v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue ? (int)(long)v : v;
            if (t.IsInstanceOfType(v)) return v;
            if (t == typeof(Guid)) return v is byte[] ? new Guid((byte[])v) : new Guid(v.ToString());
            if (t == typeof(DateTime)) return DateTime.Parse(v.ToString(), CultureInfo.InvariantCulture);
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This converts whatever GetValue gives, so a long or a numeric string would pass, whereas
        /// SQL CE's GetInt32 does no conversion and throws unless the column already holds an int.
        /// </summary>
        public int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public string GetString(int ordinal) { return (string)GetValue(ordinal); }
        public DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public Guid GetGuid(int ordinal) { return (Guid)GetValue(ordinal); }

        /// <summary>Identity columns are the ones kept as INTEGER PRIMARY KEY AUTOINCREMENT.</summary>
        internal bool IsIdentity(int ordinal) { return m_Inner.GetDataTypeName(ordinal) == "INTEGER"; }

        public void Close() { m_Inner.Close(); }

        public void Dispose()
        {
            m_Inner.Dispose();
            m_Command.Dispose();
        }

        /// <summary>The .NET type of a SQL CE column type; INTEGER is how identity columns are kept. Null: an expression.</summary>
        internal static Type ClrType(string declared)
        {
            string t = (declared ?? "").ToLowerInvariant();
            int p = t.IndexOf('(');
            switch ((p < 0 ? t : t.Substring(0, p)).Trim())
            {
                case "integer": case "int": return typeof(int);
                case "bigint": return typeof(long);
                case "smallint": return typeof(short);
                case "tinyint": return typeof(byte);
                case "bit": return typeof(bool);
                case "float": return typeof(double);
                case "real": return typeof(float);
                case "numeric": case "decimal": case "money": return typeof(decimal);
                case "uniqueidentifier": return typeof(Guid);
                case "datetime": return typeof(DateTime);
                case "nvarchar": case "nchar": case "ntext": return typeof(string);
                case "image": case "varbinary": case "binary": return typeof(byte[]);
                default: return null;
            }
        }
    }

    /// <summary>Rows of one table, to which new records are added.</summary>
    public sealed class SqlCeResultSet : SqlCeDataReader
    {
        private readonly string m_Table;
        private readonly SqlCeConnection m_Connection;

        internal SqlCeResultSet(SqliteDataReader inner, SqliteCommand command, string table, SqlCeConnection connection) : base(inner, command)
        {
            m_Table = table;
            m_Connection = connection;
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            var names = new string[FieldCount];
            for (int i = 0; i < names.Length; i++) names[i] = GetName(i);
            return new SqlCeUpdatableRecord(names);
        }

        /// <summary>Inserts the fields set on the record; the others take their defaults.</summary>
        public void Insert(SqlCeUpdatableRecord record)
        {
            var columns = new List<string>();
            var values = new List<string>();
            var command = new SqlCeCommand(null, m_Connection);
            for (int i = 0; i < record.Names.Length; i++)
            {
                if (!record.IsSet[i]) continue;
                columns.Add("[" + record.Names[i] + "]");
                values.Add("@p" + i);
                command.Parameters.Add("@p" + i, record.Values[i]);
            }
            command.CommandText = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", m_Table, string.Join(", ", columns), string.Join(", ", values));
            command.ExecuteNonQuery();
        }
    }

    public sealed class SqlCeUpdatableRecord
    {
        internal readonly string[] Names;
        internal readonly object[] Values;
        internal readonly bool[] IsSet;

        internal SqlCeUpdatableRecord(string[] names)
        {
            Names = names;
            Values = new object[names.Length];
            IsSet = new bool[names.Length];
        }

        public object this[int ordinal] { get { return Values[ordinal]; } set { SetValue(ordinal, value); } }
        public object this[string name] { get { return Values[IndexOf(name)]; } set { SetValue(IndexOf(name), value); } }

        public void SetValue(int ordinal, object value)
        {
            Values[ordinal] = value;
            IsSet[ordinal] = true;
        }

        public void SetInt32(int ordinal, int value) { SetValue(ordinal, value); }
        public void SetString(int ordinal, string value) { SetValue(ordinal, value); }

        internal int IndexOf(string name)
        {
            int i = Array.FindIndex(Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }
    }

    /// <summary>Fills a DataSet from a query: the schema with the SQL CE types, identity columns as keys.</summary>
    public sealed class SqlCeDataAdapter : IDisposable
    {
        private readonly SqlCeCommand m_Select;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection) { m_Select = new SqlCeCommand(selectCommandText, connection); }

        public MissingSchemaAction MissingSchemaAction { get; set; } = MissingSchemaAction.Add;

        /// <summary>
        /// schemaType is ignored here and the table is always named srcTable as given, whereas
        /// ADO.NET adapters apply the table mappings when it is SchemaType.Mapped.
        /// </summary>
        public DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType, string srcTable)
        {
            using (var r = m_Select.ExecuteReader()) return new[] { Schema(dataSet, srcTable, r) };
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            int count = 0;
            using (var r = m_Select.ExecuteReader())
            {
                DataTable table = Schema(dataSet, srcTable, r);
                var values = new object[r.FieldCount];
                for (; r.Read(); count++)
                {
                    for (int i = 0; i < values.Length; i++) values[i] = r.GetValue(i);
                    table.LoadDataRow(values, true);
                }
            }
            return count;
        }

        private DataTable Schema(DataSet dataSet, string name, SqlCeDataReader r)
        {
            DataTable table = dataSet.Tables[name] ?? dataSet.Tables.Add(name);
            for (int i = 0; i < r.FieldCount; i++)
            {
                // Columns are added whatever MissingSchemaAction says, so Error and Ignore act
                // like Add here; ADO.NET adapters throw on a missing column for Error and leave it
                // out for Ignore.
                if (table.Columns.Contains(r.GetName(i))) continue;
                DataColumn column = table.Columns.Add(r.GetName(i), r.GetFieldType(i));
                if (r.IsIdentity(i))
                {
                    column.AutoIncrement = true;
                    if (MissingSchemaAction == MissingSchemaAction.AddWithKey) table.PrimaryKey = new[] { column };
                }
            }
            return table;
        }

        public void Dispose() { m_Select.Dispose(); }
    }
}
