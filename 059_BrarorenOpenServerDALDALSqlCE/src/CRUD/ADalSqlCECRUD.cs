namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.Linq;
    using log4net;
    using Braroren.Open.Server.DAL.DALExceptions;
    using Braroren.Open.Server.DAL.DALInterfaces.CRUD;

    /// <summary>
    /// The base abstract class to implement DAL CRUD internally.
    /// </summary>
    /// <remarks>
    /// This implementation uses Microsoft SQL Server Compact Edition (SQL CE) as database.
    /// </remarks>
    public abstract class ADalSqlCECRUD<T> : ADalCRUD<T> where T : class, IDalDataObject
    {
        #region Constants

        /// <summary>
        /// The SQL query to count all rows.
        /// </summary>
        /// <remarks>
        /// "{0}" corresponds to the table name.
        /// </remarks>
        protected const string COUNT_QUERY = "SELECT COUNT(*) FROM {0}";

        /// <summary>
        /// The SQL format with a variable part of the query to select all items in a table.
        /// </summary>
        /// <remarks>
        /// "{0}" corresponds to the selected parameters.
        /// "{1}" corresponds to the table name.
        /// </remarks>
        protected const string SELECT_ALL_QUERY_FORMAT = "SELECT {0} FROM {1}";

        /// <summary>
        /// The SQL format with a variable part of the query to insert a new item in a table.
        /// </summary>
        /// <remarks>
        /// "{0}" corresponds to the table name.
        /// "{1}" corresponds to the items properties.
        /// "{2}" corresponds to the items property parameters.
        /// </remarks>
        protected const string INSERT_QUERY_FORMAT = "INSERT INTO {0} ({1}) VALUES ({2})";

        /// <summary>
        /// The "AND" operator for SQL query.
        /// </summary>
        protected const string AND_OPERATOR = " AND ";

        /// <summary>
        /// The "=" operator for SQL query.
        /// </summary>
        protected const string EQUAL = " = ";

        /// <summary>
        /// The prefix of a SQL parameter name.
        /// </summary>
        protected const string AT_CHAR = "@";

        #endregion

        #region Fields

        /// <summary>
        /// The connection to the database.
        /// </summary>
        private readonly SqlCeConnection m_Connection;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the connection to the database.
        /// </summary>
        protected SqlCeConnection Connection { get { return m_Connection; } }

        /// <summary>
        /// Gets the table name corresponding to the data type.
        /// </summary>
        protected abstract string TableName { get; }

        /// <summary>
        /// Gets the name of the properties which define the data type.
        /// </summary>
        protected abstract List<string> PropertiesName { get; }

        /// <inheritdoc/>
        protected abstract bool CanUpdate { get; }

        #endregion

        #region Methods

        /// <exception cref="ArgumentNullException"/>
        protected ADalSqlCECRUD(SqlCeConnection connection)
            : this(connection, true)
        {
        }

        /// <exception cref="ArgumentNullException"/>
        protected ADalSqlCECRUD(SqlCeConnection connection, bool isCacheEnabled) : base(isCacheEnabled)
        {
            // The connection is only stored here, never opened or disposed, so the caller keeps
            // ownership of its lifetime and state.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            m_Connection = connection;
        }

        /// <inheritdoc/>
        /// <exception cref="DALExceptionSensorNotFound"/>
        /// <exception cref="DALExceptionRequestFailed"/>
        /// <exception cref="DALExceptionAccess"/>
        /// <exception cref="DALExceptionDatabaseConnection"/>
        /// <exception cref="DALException"/>
        protected override List<T> GetDAL()
        {
            // The select-all command is passed as a factory so ExecuteSelect owns its creation,
            // disposal and error mapping.
            return ExecuteSelect("GetDAL", CreateSelectAllCommand);
        }

        /// <inheritdoc/>
        /// <exception cref="DALExceptionSensorNotFound"/>
        /// <exception cref="DALExceptionRequestFailed"/>
        /// <exception cref="DALExceptionAccess"/>
        /// <exception cref="DALExceptionDatabaseConnection"/>
        /// <exception cref="DALException"/>
        protected override int GetCountDAL()
        {
            int result = 0;

            // COUNT(*) always yields a single integer row, so the scalar can be cast directly to
            // int.
            using (SqlCeCommand command = CreateCountCommand())
            {
                if (LOGGER.IsDebugEnabled)
                {
                    LOGGER.DebugFormat(GetType().Name + " - Count items with command \"{0}\"", command.CommandText);
                }

                try
                {
                    result = (int)command.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    // FireException always throws, so when a failure occurs the zero default below
                    // is never returned.
                    DalSqlCEHelper.FireException(LOGGER, ex, "GetCountDAL error");
                }
            }

            return result;
        }

        /// <inheritdoc/>
        /// <exception cref="DALExceptionRequestFailed"/>
        /// <exception cref="DALExceptionAccess"/>
        /// <exception cref="DALExceptionDatabaseConnection"/>
        /// <exception cref="DALException"/>
        protected override List<T> AddDAL(List<T> items)
        {
            // A null or empty list is treated as a no-op and yields a fresh empty list rather than
            // an error.
            if (items == null || items.Count == 0)
            {
                return new List<T>();
            }

            List<T> result = new List<T>();

            // Items are inserted one at a time without a transaction, so a failure part-way leaves
            // the earlier rows in the table and stops the rest.
            items.ForEach(item =>
            {
                using (SqlCeCommand command = CreateAddCommand(item))
                {
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.DebugFormat(GetType().Name + " - Insert item with command \"{0}\"", command.CommandText);
                    }

                    int numOfRowAffected = 0;

                    try
                    {
                        numOfRowAffected = command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        DalSqlCEHelper.FireException(LOGGER, ex, "AddDAL error");
                    }

                    // Exactly one row must be inserted per item; any other count, including zero,
                    // is reported as a failed request.
                    if (numOfRowAffected != 1)
                    {
                        throw new DALExceptionRequestFailed("AddDAL Failed Command : " + command.CommandText);
                    }
                }

                // The key is refreshed after the command is disposed and before the item is
                // returned, so entity callers get the generated id back on the same object.
                UpdateKeyAfterAdd(item);
                result.Add(item);
            });

            return result;
        }

        /// <inheritdoc/>
        /// <exception cref="DALExceptionRequestFailed"/>
        /// <exception cref="DALExceptionAccess"/>
        /// <exception cref="DALExceptionDatabaseConnection"/>
        /// <exception cref="DALException"/>
        protected override List<T> SetDAL(List<T> items)
        {
            // The update permission is checked before the empty-list shortcut, so a table that
            // forbids updates rejects even an empty call.
            if (!CanUpdate)
            {
                throw new DALExceptionRequestFailed("SetDAL error, update not authorized for the table " + TableName);
            }

            if (items == null || items.Count == 0)
            {
                return new List<T>();
            }

            List<T> result = new List<T>();

            items.ForEach(item =>
            {
                using (SqlCeCommand command = CreateUpdateCommand(item))
                {
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.DebugFormat(GetType().Name + " - Update item with command \"{0}\"", command.CommandText);
                    }

                    int numOfRowAffected = 0;
                    try
                    {
                        numOfRowAffected = command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        DalSqlCEHelper.FireException(LOGGER, ex, "SetDAL error");
                    }

                    // An update that matches no row, because the key is unknown, ends up here as a
                    // failed request rather than a silent no-op.
                    if (numOfRowAffected != 1)
                    {
                        throw new DALExceptionRequestFailed("SetDAL Failed Command : " + command.CommandText);
                    }

                    result.Add(item);
                }
            });

            return result;
        }

        /// <inheritdoc/>
        /// <exception cref="DALExceptionRequestFailed"/>
        /// <exception cref="DALExceptionAccess"/>
        /// <exception cref="DALExceptionDatabaseConnection"/>
        /// <exception cref="DALException"/>
        protected override List<T> RemoveDAL(List<T> items)
        {
            if (items == null || items.Count == 0)
            {
                return new List<T>();
            }

            List<T> result = new List<T>();

            // Removal runs row by row like insert, so rows removed before a failure stay removed.
            items.ForEach(item =>
            {
                using (SqlCeCommand command = CreateRemoveCommand(item))
                {
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.DebugFormat(GetType().Name + " - Remove items with command \"{0}\"", command.CommandText);
                    }

                    int numOfRowAffected = 0;
                    try
                    {
                        numOfRowAffected = command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        DalSqlCEHelper.FireException(LOGGER, ex, "RemoveDAL error");
                    }

                    // Removing an item whose key is no longer in the table affects zero rows and
                    // is reported as a failure.
                    if (numOfRowAffected != 1)
                    {
                        throw new DALExceptionRequestFailed("RemoveDAL Failed Command : " + command.CommandText);
                    }

                    result.Add(item);
                }
            });

            return result;
        }

        /// <summary>
        /// Execute a select command and retrieve all items.
        /// </summary>
        protected List<T> ExecuteSelect(string callerMethod, Func<SqlCeCommand> createCommandCallback)
        {
            List<T> results = new List<T>();

            // The callback builds the command; the using block disposes it even when reading or
            // mapping throws.
            using (SqlCeCommand command = createCommandCallback.Invoke())
            {
                try
                {
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.DebugFormat(GetType().Name + " - ExecuteSelect with command \"{0}\"", command.CommandText);
                    }

                    // Every row is materialized into the list before returning, so the reader is
                    // closed before the caller sees any data.
                    using (SqlCeDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // read all row and column
                            T item = ReadItem(reader);
                            results.Add(item);
                        }
                    }
                }
                catch (InvalidOperationException ex)
                {
                    // Only these two exception types are converted to DAL exceptions; anything
                    // else thrown, for example from ReadItem, propagates unchanged.
                    DalSqlCEHelper.FireException(LOGGER, ex, callerMethod + " error");
                }
                catch (SqlCeException ex)
                {
                    DalSqlCEHelper.FireException(LOGGER, ex, callerMethod + " error");
                }
            }

            return results;
        }

        /// <summary>
        /// Build the SQL query to insert a new item.
        /// </summary>
        protected string BuildInsertQuery()
        {
            string properties = string.Join(", ", PropertiesName.ToArray());
            // Column order and parameter order both come from PropertiesName, so the n-th column
            // always binds to the n-th @parameter. For "A","B": INSERT INTO T (A, B) VALUES (@A,
            // @B).
            string parameters = string.Join(", ", PropertiesName.Select(param => DalSqlCEHelper.ToParameter(param)).ToArray());

            return string.Format(INSERT_QUERY_FORMAT, TableName, properties, parameters);
        }

        /// <summary>
        /// Creates the command to select all items in the table.
        /// </summary>
        /// <returns></returns>
        protected SqlCeCommand CreateSelectAllCommand()
        {
            string query = BuildSelectAllQuery();
            return new SqlCeCommand(query, m_Connection);
        }

        /// <summary>
        /// Creates the command to count all items in the table.
        /// </summary>
        /// <returns></returns>
        protected SqlCeCommand CreateCountCommand()
        {
            string query = string.Format(COUNT_QUERY, TableName);
            return new SqlCeCommand(query, m_Connection);
        }

        /// <summary>
        /// Creates the command to add a new item.
        /// </summary>
        protected SqlCeCommand CreateAddCommand(T item)
        {
            string query = BuildInsertQuery();

            SqlCeCommand command = new SqlCeCommand(query, Connection);

            // Parameters must be declared before Prepare, and values are set after it, because the
            // prepared statement binds to the declared parameter list.
            AddKeyParameters(command);
            AddDataParameters(command);

            // Prepare is run on every call because a new command is built for each item.
            command.Prepare();

            SetKeyParametersValues(command, item);
            SetDataParametersValues(command, item);

            return command;
        }

        /// <summary>
        /// Creates the command to update an item.
        /// </summary>
        protected SqlCeCommand CreateUpdateCommand(T item)
        {
            string query = BuildUpdateQuery();

            SqlCeCommand command = new SqlCeCommand(query, Connection);

            AddKeyParameters(command);
            AddDataParameters(command);

            command.Prepare();

            SetKeyParametersValues(command, item);
            SetDataParametersValues(command, item);

            return command;
        }

        /// <summary>
        /// Creates the command to remove an item.
        /// </summary>
        protected SqlCeCommand CreateRemoveCommand(T item)
        {
            string query = BuildRemoveQuery();

            SqlCeCommand command = new SqlCeCommand(query, Connection);

            // Only key parameters are declared since the delete condition uses nothing else.
            AddKeyParameters(command);

            command.Prepare();

            SetKeyParametersValues(command, item);

            return command;
        }

        /// <summary>
        /// Build the SQL query string to select all items in the database table.
        /// </summary>
        protected abstract string BuildSelectAllQuery();

        /// <summary>
        /// Build the SQL query to update an item.
        /// </summary>
        protected abstract string BuildUpdateQuery();

        /// <summary>
        /// Build the SQL query to remove an item.
        /// </summary>
        protected abstract string BuildRemoveQuery();

        /// <summary>
        /// Add to command all parameters for data item.
        /// </summary>
        protected abstract void AddDataParameters(SqlCeCommand command);

        /// <summary>
        /// Add to command all parameters for item key.
        /// </summary>
        protected abstract void AddKeyParameters(SqlCeCommand command);

        /// <summary>
        /// Sets the command parameters values with the item.
        /// </summary>
        /// <param name="command">The command</param>
        /// <param name="item">The item</param>
        protected abstract void SetDataParametersValues(SqlCeCommand command, T item);

        /// <summary>
        /// Sets the command parameters values with the item key.
        /// </summary>
        /// <param name="command">The command</param>
        /// <param name="item">The item</param>
        protected abstract void SetKeyParametersValues(SqlCeCommand command, T item);

        /// <summary>
        /// Reads an item from a reader.
        /// </summary>
        /// <remarks>
        /// The reader cursor has to be on the item to be read.
        /// The reader cursor will not be changed after the item has been read.
        /// </remarks>
        /// <param name="reader">The reader with the values of the item</param>
        protected abstract T ReadItem(SqlCeDataReader reader);

        /// <summary>
        /// Updates the item key after an add command is called.
        /// </summary>
        /// <remarks>
        /// This method can be used by childrens after an add command has been processed.
        /// Typically the attribute identity has to be updated by getting the last identity.
        /// </remarks>
        /// <param name="item">The item which key has to be updated</param>
        protected abstract void UpdateKeyAfterAdd(T item);

        #endregion
    }
}
