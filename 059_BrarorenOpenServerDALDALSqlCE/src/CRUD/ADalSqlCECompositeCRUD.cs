namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.Linq;
    using Braroren.Open.Server.DAL.DALInterfaces.CRUD;

    /// <summary>
    /// The base abstract class to implement DAL CRUD internally.
    /// </summary>
    /// <remarks>
    /// This implementation uses Microsoft SQL Server Compact Edition (SQL CE) as database.
    /// </remarks>
    public abstract class ADalSqlCECompositeCRUD<T> : ADalSqlCECRUD<T>, IDalCompositeCRUD<T> where T : class, ICompositeDataObject
    {
        #region Constants

        /// <summary>
        /// The SQL format with a variable part of the query to update items in a table.
        /// </summary>
        /// <remarks>
        /// "{0}" corresponds to the table name.
        /// "{1}" corresponds to the couple field-value list coma separated.
        /// "{2}" corresponds to the couple field-value list with AND operator.
        /// </remarks>
        protected const string UPDATE_QUERY_FORMAT = "UPDATE {0} SET {1} WHERE {2}";

        /// <summary>
        /// The SQL format with a variable part of the query to remove items in a table.
        /// </summary>
        /// <remarks>
        /// "{0}" corresponds to the table name.
        /// "{1}" corresponds to the couple field-value list with AND operator.
        /// </remarks>
        protected const string DELETE_QUERY_FORMAT = "DELETE FROM {0} WHERE {1}";

        #endregion

        #region Fields

        /// <summary>
        /// The items data properties names cache.
        /// </summary>
        private List<string> m_PropertiesName;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the items properties names.
        /// </summary>
        protected override List<string> PropertiesName
        {
            get
            {
                if (m_PropertiesName == null)
                {
                    if (DataPropertiesName == null || DataPropertiesName.Count == 0)
                    {
                        // With no data properties the key columns alone make up the row.
                        m_PropertiesName = KeyPropertiesName;
                    }
                    else
                    {
                        // Key columns come first, then data columns; this order fixes both the
                        // insert column list and the select column order.
                        m_PropertiesName = KeyPropertiesName.Concat(DataPropertiesName).ToList();
                    }
                }

                // The combined list is built once and cached, so changes to KeyPropertiesName or
                // DataPropertiesName after the first access are not seen.
                return m_PropertiesName;
            }
        }

        /// <summary>
        /// If there is at least a data properties, update can be done.
        /// </summary>
        protected override bool CanUpdate
        {
            get
            {
                // Rows made only of key columns have nothing to SET, so updates are refused
                // instead of building an empty SET clause.
                return (DataPropertiesName != null && DataPropertiesName.Count > 0);
            }
        }

        /// <summary>
        /// Gets the name of the properties which define the item key.
        /// </summary>
        protected abstract List<string> KeyPropertiesName { get; }

        /// <summary>
        /// Gets the name of the properties which define the item data.
        /// </summary>
        protected abstract List<string> DataPropertiesName { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Passes the connection to the base class, which throws ArgumentNullException when it is
        /// null.
        /// </summary>
        protected ADalSqlCECompositeCRUD(SqlCeConnection connection) : base(connection)
        {
        }

        protected ADalSqlCECompositeCRUD(SqlCeConnection connection, bool isCacheEnabled) : base(connection, isCacheEnabled)
        {
        }

        /// <summary>
        /// In case of a composite key there is no autoincrement so nothing to do after an add command is called.
        /// </summary>
        protected override void UpdateKeyAfterAdd(T item)
        {
        }

        /// <summary>
        /// Composite items have no Id: they match when the data object says they are equal.
        /// </summary>
        protected override bool IsItemMatch(T source, T item)
        {
            return source.Equals(item);
        }

        /// <summary>
        /// Build the SQL query string to select all items in the database table.
        /// </summary>
        protected override string BuildSelectAllQuery()
        {
            // Unlike entity tables, no Id column is added; the key columns from PropertiesName
            // come first.
            string properties = string.Join(",", PropertiesName.ToArray());
            return string.Format(SELECT_ALL_QUERY_FORMAT, properties, TableName);
        }

        /// <summary>
        /// Build the SQL query to update a sensors list item.
        /// </summary>
        protected override string BuildUpdateQuery()
        {
            // build the list of key properties values
            List<string> keyProperties = KeyPropertiesName.Select(property => string.Format("{0} = {1}", property, DalSqlCEHelper.ToParameter(property))).ToList();
            // build the coma separated list of data properties values
            List<string> dataProperties = DataPropertiesName.Select(property => string.Format("{0} = {1}", property, DalSqlCEHelper.ToParameter(property))).ToList();

            // build the fields to update
            string keys = string.Join(AND_OPERATOR, keyProperties.ToArray());
            // Data columns go in SET and key columns in WHERE. For key K1,K2 and data D: UPDATE T
            // SET D = @D WHERE K1 = @K1 AND K2 = @K2.
            string fields = string.Join(", ", dataProperties.ToArray());

            return string.Format(UPDATE_QUERY_FORMAT, TableName, fields, keys);
        }

        /// <summary>
        /// Build the SQL query to remove a sensors list item.
        /// </summary>
        protected override string BuildRemoveQuery()
        {
            // build the list of key properties values
            List<string> keyProperties = KeyPropertiesName.Select(property => string.Format("{0} = {1}", property, DalSqlCEHelper.ToParameter(property))).ToList();

            // build the key condition
            string keys = string.Join(AND_OPERATOR, keyProperties.ToArray());

            // The WHERE clause joins every key column with AND, so one row is matched only when
            // all key values are equal.
            return string.Format(DELETE_QUERY_FORMAT, TableName, keys);
        }

        #endregion
    }
}
