namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers
{
    using System.Data.SqlServerCe;
    using System.Xml.Linq;

    /// <summary>
    /// Base class for Deserializers
    /// </summary>
    internal abstract class ADeserializer : IDeserializer
    {
        /// <summary>
        /// deserialize method
        /// </summary>
        /// <param name="conn">sql ce connection</param>
        /// <param name="content">xml content</param>
        /// <param name="dataPath">folder data path</param>
        /// <returns>true if succeed</returns>
        public abstract bool Deserialize(SqlCeConnection conn, XElement content, string dataPath);

        /// <summary>
        /// Removes the auto increment constraint.
        /// </summary>
        /// <param name="conn">connection to database</param>
        /// <param name="tableName">name of the table from which we want to remove the constraint</param>
        protected void RemoveAutoIncrementConstraint(SqlCeConnection conn, string tableName)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = conn;
                // Lets rows keep the ids from the archive. SQL Server Compact allows this on one
                // table at a time. The table name is concatenated, so only constants should be
                // passed.
                cmd.CommandText = "SET IDENTITY_INSERT " + tableName + " ON";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Re-Adds the auto increment constraint.
        /// </summary>
        /// <param name="conn">connection to database</param>
        /// <param name="tableName">name of the table from which we want to add the constraint</param>
        /// <param name="seed">the last id in the archive + 1</param>
        protected void AddAutoIncrementConstraintAndSetSeed(SqlCeConnection conn, string tableName, int seed)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = conn;
                cmd.CommandText = "SET IDENTITY_INSERT " + tableName + " OFF";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.ExecuteNonQuery();

                // With seed 41 the next generated id is 42, one past the largest imported id. The
                // column must be named id.
                cmd.CommandText = "ALTER TABLE " + tableName + " ALTER COLUMN id IDENTITY(" + (seed + 1) + ",1)";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
