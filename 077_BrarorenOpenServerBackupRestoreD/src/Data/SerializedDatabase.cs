namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Data
{
    using Braroren.Open.Common.DataBaseArchive;

    /// <summary>
    /// Serialized database content
    /// </summary>
    internal class SerializedDatabase
    {
        /// <summary>
        /// Despite its name, the constructor documents this as the creation script.
        /// </summary>
        private string m_Database;
        private string m_Schema;

        /// <summary>
        /// Gets the database creation script.
        /// </summary>
        public string Database
        {
            get
            {
                return this.m_Database;
            }
        }

        /// <summary>
        /// Gets the database schema.
        /// </summary>
        public string Schema
        {
            get
            {
                return this.m_Schema;
            }
        }

        /// <summary>
        /// Initializes a new instance of the SerializedDatabase class.
        /// </summary>
        /// <param name="database">The creation script corresponding to this schema and data</param>
        /// <param name="schema">The schema of database</param>
        internal SerializedDatabase(string database, string schema)
        {
            this.m_Database = database;
            this.m_Schema = schema;
        }
    }
}
