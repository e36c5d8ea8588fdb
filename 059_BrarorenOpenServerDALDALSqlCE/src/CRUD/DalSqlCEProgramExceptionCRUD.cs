namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Globalization;
    using System.Linq;
    using Braroren.Open.Server.DAL.DALExceptions;
    using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
    using Braroren.Open.Common.Enumerations;

    #endregion
    /// <summary>
    ///   Represents the DALSqlCE implementation of the IProgramExceptionCRUD
    ///   <para/>
    ///   As this calss is a component of Dal SqlComapctEdtion there is no
    ///   need to check parameters, but it is important to keep in mind that
    ///   the SqlCommand will throw SqlExceptions when necessary, such as 
    ///   when trying to add null (but not DBNull) value to a field that
    ///   has a Not Null property.
    ///   <para/>
    ///   No transactions are used as a single insert or update is performed.
    /// </summary>
    public class DalSqlCEProgramExceptionCRUD : ADalSqlCEEntityCRUD<ProgramExceptionDO>, IProgramExceptionCRUD
    {
        #region construction
        /// <summary>
        ///   Initializes a new instance of the DalSqlCEProgramExceptionCRUD class.
        /// </summary>
        /// <param name="connection">
        ///   The connection to the underlying datastore.
        /// </param>
        public DalSqlCEProgramExceptionCRUD(SqlCeConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the DalSqlCEProgramExceptionCRUD class.
        /// </summary>
        /// <param name="connection">
        ///   The connection to the underlying datastore.
        /// </param>
        /// <param name="isCacheEnabled">
        ///   True to enable the cache , false otherwise.
        /// </param>
        public DalSqlCEProgramExceptionCRUD(SqlCeConnection connection, bool isCacheEnabled)
            : base(connection, isCacheEnabled)
        {
        }
        #endregion

        #region properties
        /// <summary>
        ///   Gets the name of the Table
        /// </summary>
        protected override string TableName
        {
            // Table name used by the base class. SELECT_QUERY repeats it literally, so the two
            // must stay in step.
            get { return TABLE_NAME; }
        }

        /// <summary>
        ///   Gets the Properties list 
        /// </summary>
        protected override List<string> PropertiesName
        {
            // Column list the base class uses for this entity. Its order matches the parameters
            // added in AddParameters.
            get { return PROPERTIES; }
        }
        #endregion

        #region public method
        /// <summary>
        ///   Executes the GetByDay operation.
        ///   <para/>
        ///   If the cache is disable, it will ignore this call and execute the base function
        /// </summary>
        /// <param name="day">
        ///   The day for which to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input day
        /// </returns>
        public List<ProgramExceptionDO> GetByDay(DateTime day)
        {
            // When the cache is enabled, filtering runs in memory through the base Filter method,
            // and the database is not queried.
            if (IsCacheEnabled)
            {
                // The cached predicate IsByDay uses the same inclusive bounds as DAY_CLAUSE.
                return Filter(programException => IsByDay(programException, day));
            }
            return GetByDayDAL(day);
        }

        /// <summary>
        ///   Executes the GetByDayAndAutomationTypes operation.
        ///   <para/>
        ///   If one of the inputs has null reference, returns an empty list.
        ///   <para/>
        ///   If the cache is disable, it will ignore this call and execute the base function
        /// </summary>
        /// <param name="day">
        ///   The day for which to search matching items.
        /// </param>
        /// <param name="automationTypes">
        ///   The list of automation types to match.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        public List<ProgramExceptionDO> GetByDayAndAutomationTypes(DateTime day, List<TimeProgramType> automationTypes)
        {
            // A null or empty type list gives an empty result without touching the cache or the
            // database. In the database path this also keeps the SQL IN list from being empty.
            if (automationTypes == null || automationTypes.Count == 0)
            {
                return new List<ProgramExceptionDO>();
            }
            if (IsCacheEnabled)
            {
                // Combines the inclusive day test with membership in the requested types,
                // equivalent to DAY_CLAUSE joined to the IN clause.
                return Filter(
                programException => IsByDay(programException, day) && automationTypes.Contains(programException.Type));
            }
            return GetByDayAndAutomationTypesDAL(day, automationTypes);
        }

        /// <summary>
        ///   Executes the GetByAutomationTypes operation.
        ///   <para/>
        ///   If one of the inputs has null reference, returns an empty list.
        ///   <para/>
        ///   If the cache is disable, it will ignore this call and execute the base function
        /// </summary>
        /// <param name="automationTypes">
        ///   The list of automation type for which to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        public List<ProgramExceptionDO> GetByAutomationTypes(List<TimeProgramType> automationTypes)
        {
            // Same guard as GetByDayAndAutomationTypes: nothing can match an empty set of types,
            // so the method returns early.
            if (automationTypes == null || automationTypes.Count == 0)
            {
                return new List<ProgramExceptionDO>();
            }

            if (IsCacheEnabled)
            {
                return Filter(programException => automationTypes.Contains(programException.Type));
            }
            return GetByAutomationTypesDAL(automationTypes);
        }

        /// <summary>
        ///   Executes the GetFromBeginDateToEndDate operation.
        ///   <para/>
        ///   If the cache is disable, it will ignore this call and execute the base function
        /// </summary>
        /// <param name="beginDate">
        ///   The begin date for which to search matching items.
        /// </param>
        /// <param name="endDate">
        ///   The end date for which to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        public List<ProgramExceptionDO> GetFromBeginDateToEndDate(DateTime beginDate, DateTime endDate)
        {
            // Both paths select items that overlap the range, not only items contained in it.
            if (IsCacheEnabled)
            {
                return Filter(
                programException => IsFromBeginDateToEndDate(programException, beginDate, endDate));
            }
            return GetFromBeginDateToEndDateDAL(beginDate, endDate);
        }

        /// <summary>
        ///   Executes the GetFromBeginDateToEndDateByAutomationTypes operation.
        ///   <para/>
        ///   If one of the inputs has null reference, returns an empty list.
        ///   <para/>
        ///   If the cache is disable, it will ignore this call and execute the base function
        /// </summary>
        /// <param name="beginDate">
        ///   The begin date for which to search matching items.
        /// </param>
        /// <param name="endDate">
        ///   The end date for which to search matching items.
        /// </param>
        /// <param name="automationTypes">
        ///   The list of automation types to match.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        public List<ProgramExceptionDO> GetFromBeginDateToEndDateByAutomationTypes(
                                        DateTime beginDate, 
                                        DateTime endDate, 
                                        List<TimeProgramType> automationTypes)
        {
            // Same early return for a null or empty type list, before either the cache or the
            // database path.
            if (automationTypes == null || automationTypes.Count == 0)
            {
                return new List<ProgramExceptionDO>();
            }
            if (IsCacheEnabled)
            {
                return Filter(
                    programException => IsFromBeginDateToEndDate(programException, beginDate, endDate) &&
                                        automationTypes.Contains(programException.Type));
            }
            return GetFromBeginDateToEndDateByAutomationTypesDAL(beginDate, endDate, automationTypes);
        }

        /// <summary>
        ///   Executes the GetByTarget operation.
        ///   <para/>
        ///   If one of the inputs has null reference, returns an empty list.
        ///   <para/>
        ///   If the cache is disable, it will ignore this call and execute the base function
        /// </summary>
        /// <param name="automationType">
        ///   The automation type for which to search matching items.
        /// </param>
        /// <param name="target">
        ///   The target for which to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        public List<ProgramExceptionDO> GetByTarget(TimeProgramType automationType, string target)
        {
            // A null target returns an empty list instead of querying. Target = NULL would match
            // no row in SQL anyway.
            if (target == null)
            {
                return new List<ProgramExceptionDO>();
            }
            if (IsCacheEnabled)
            {
                // In the cache, targets are compared with ordinal string equality. The database
                // path compares through TARGET_CLAUSE.
                return Filter(programException => programException.Type == automationType &&
                                                  programException.Target == target);
            }
            return GetByTargetDAL(automationType, target);
        }

        /// <summary>
        ///   Executes the RemoveByTarget operation.
        /// </summary>
        /// <param name="automationType">
        ///   The automation type for which to remove matching items.
        /// </param>
        /// <param name="target">
        ///   The target for which to remove matching items.
        /// </param>
        public void RemoveByTarget(TimeProgramType automationType, string target)
        {
            // A null target removes nothing and returns quietly, matching GetByTarget, which
            // returns an empty list for null.
            if (target == null)
            {
                return;
            }
            // Reuses GetByTarget, so removal follows the cache when it is enabled and the database
            // otherwise. Only the ids are passed on to RemoveByIds. An empty match gives an empty
            // id list.
            var exceptions = GetByTarget(automationType, target);
            RemoveByIds(exceptions.Select(exception => exception.Id).ToList());
        }

        /// <summary>
        ///   Executes the RemoveByEndDate operation.
        /// </summary>
        /// <param name="date">
        ///   The date for which to search matching items.
        /// </param>
        public void RemoveByEndDate(DateTime date)
        {
            // Removes every exception whose end date falls on or before the given day, including
            // ones ending on that same day.
            var exceptions = GetByEndDate(date);
            RemoveByIds(exceptions.Select(exception => exception.Id).ToList());
        }
        #endregion
        #region protected method
        /// <summary>
        ///   Add the parameters to the command
        /// </summary>
        /// <param name="command">
        ///   The command to fill.
        /// </param>
        protected override void AddParameters(SqlCeCommand command)
        {
            // Parameter names and types here must match the columns in PROPERTIES and the
            // SqlDbType values used by the select builders: Int for dates, NVarChar for Target,
            // TinyInt for AutomationType.
            DalSqlCEHelper.AddCommandParameter(command, BEGIN_DATE_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, END_DATE_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, TARGET_PROPERTY, SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, AUTOMATION_TYPE_PROPERTY, SqlDbType.TinyInt);
        }

        /// <summary>
        ///   Set the parameters values to the command with the values of the item.
        /// </summary>
        /// <param name="command">
        ///   The command to set with the item's values
        /// </param>
        /// <param name="item">
        ///   The item to set.
        /// </param>
        protected override void SetParametersValues(SqlCeCommand command, ProgramExceptionDO item)
        {
            // Target is checked here because the Target column is used for lookups by GetByTarget,
            // and a null value could never be matched through TARGET_CLAUSE.
            if (item.Target == null)
            {
                throw new DALExceptionInvalidParameter("SetParametersValues invalid parameter target NULL");
            }
            // Targets longer than 50 characters are rejected with a typed DAL exception before the
            // command runs.
            if (item.Target.Length > 50)
            {
                throw new DALExceptionTooLongParameter("SetParametersValues too long parameter target");
            }
            // Both dates must pass DalSqlCEHelper.IsDateValid before ConvertFromDate turns them
            // into the Int values stored in the BeginDate and EndDate columns.
            if (!DalSqlCEHelper.IsDateValid(item.BeginDate))
            {
                throw new DALExceptionInvalidParameter("SetParametersValues invalid parameter begindate");
            }
            if (!DalSqlCEHelper.IsDateValid(item.EndDate))
            {
                throw new DALExceptionInvalidParameter("SetParametersValues invalid parameter enddate");
            }
            // Dates are stored as integers via ConvertFromDate. ReadItem reverses this with
            // ConvertToDate, so the two conversions must stay paired.
            DalSqlCEHelper.SetCommandParameterValue(command, BEGIN_DATE_PROPERTY, DalSqlCEHelper.ConvertFromDate(item.BeginDate));
            DalSqlCEHelper.SetCommandParameterValue(command, END_DATE_PROPERTY, DalSqlCEHelper.ConvertFromDate(item.EndDate));
            DalSqlCEHelper.SetCommandParameterValue(command, TARGET_PROPERTY, item.Target);
            // The enum is written as its integer value into a TinyInt parameter, so
            // TimeProgramType values must fit that column type. ReadItem casts the stored integer
            // back to the enum.
            DalSqlCEHelper.SetCommandParameterValue(command, AUTOMATION_TYPE_PROPERTY, (int)item.Type);
        }

        /// <summary>
        ///   Read the item values from the reader and create a new 
        ///   item with the values.
        /// </summary>
        /// <param name="reader">
        ///   The reader providing access to item's values.
        /// </param>
        /// <returns>
        ///   The result of the operation.
        /// </returns>
        protected override ProgramExceptionDO ReadItem(SqlCeDataReader reader)
        {
            var id = Convert.ToInt32(reader[ID_PROPERTY]);

            // Stored dates are integers and are turned back into DateTime with ConvertToDate, the
            // inverse of ConvertFromDate used when writing.
            var beginDate =
                    DalSqlCEHelper.ConvertToDate(Convert.ToInt32(reader[BEGIN_DATE_PROPERTY]));

            var endDate =
                    DalSqlCEHelper.ConvertToDate(Convert.ToInt32(reader[END_DATE_PROPERTY]));

            // Target is read with ToString on the raw column value. SetParametersValues never
            // writes a null target, so a value is expected here.
            var target =
                    reader[TARGET_PROPERTY].ToString();

            // The stored integer is cast straight to the enum without a range check.
            var automationType =
                (TimeProgramType)Convert.ToInt32(reader[AUTOMATION_TYPE_PROPERTY]);

            return new ProgramExceptionDO
            {
               Id = id,
               BeginDate = beginDate, 
               EndDate = endDate, 
               Target = target, 
               Type = automationType
            };
        }
        #endregion
        #region private method
        private IEnumerable<ProgramExceptionDO> GetByEndDate(DateTime date)
        {
            // Selects by the day-only end-date rule in both the cache and the database path, so
            // RemoveByEndDate behaves the same either way.
            if (IsCacheEnabled)
            {
                return Filter(programException => IsByEndDate(programException, date));
            }
            return GetByEndDateDAL(date);
        }

        /// <summary>
        ///   Executes the GetByEndDate operation.
        /// </summary>
        /// <param name="date">
        ///   The date for which to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        private List<ProgramExceptionDO> GetByEndDateDAL(DateTime date)
        {
            // The select runs through the base ExecuteSelect, which receives a factory for the
            // command instead of a built command.
            return ExecuteSelect("GetByEndDateDAL", () => CreateSelectByEndDateCommand(date));
        }

        /// <summary>
        ///   Executes the GetByDay operation.
        /// </summary>
        /// <param name="day">
        ///   The day for which to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input day
        /// </returns>
        private List<ProgramExceptionDO> GetByDayDAL(DateTime day)
        {
            return ExecuteSelect("GetByDayDAL", () => CreateSelectByDayCommand(day));
        }

        /// <summary>
        ///   Executes the GetByAutomationTypesDAL operation.
        /// </summary>
        /// <param name="automationTypes">
        ///   The list of automation type for which to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        private List<ProgramExceptionDO> GetByAutomationTypesDAL(IEnumerable<TimeProgramType> automationTypes)
        {
            return ExecuteSelect("GetByAutomationTypesDAL", () => CreateSelectByAutomationTypesCommand(automationTypes));
            
        }

        /// <summary>
        ///   Executes the GetByDayAndAutomationTypes operation.
        /// </summary>
        /// <param name="day">
        ///   The day for which to search matching items.
        /// </param>
        /// <param name="automationTypes">
        ///   The list of automation types to match.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        private List<ProgramExceptionDO> GetByDayAndAutomationTypesDAL(DateTime day, IEnumerable<TimeProgramType> automationTypes)
        {
            return ExecuteSelect("GetByDayAndAutomationTypesDAL",
                () => CreateSelectByDayCommandAndAutomationTypesCommand(day, automationTypes));
        }
        
        /// <summary>
        ///   Executes the GetFromBeginDateToEndDateDAL operation.
        /// </summary>
        /// <param name="beginDate">
        ///   The begin date for which to search matching items.
        /// </param>
        /// <param name="endDate">
        ///   The end date for which to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        private List<ProgramExceptionDO> GetFromBeginDateToEndDateDAL(DateTime beginDate, DateTime endDate)
        {
            return ExecuteSelect("GetFromBeginDateToEndDateDAL",
                () => CreateSelectFromBeginDateToEndDateComand(beginDate, endDate));
        }

        /// <summary>
        ///   Executes the GetFromBeginDateToEndDateByAutomationTypesDAL operation.
        /// </summary>
        /// <param name="beginDate">
        ///   The begin date for which to search matching items.
        /// </param>
        /// <param name="endDate">
        ///   The end date for which to search matching items.
        /// </param>
        /// <param name="automationTypes">
        ///   The list of automation types to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        private List<ProgramExceptionDO> GetFromBeginDateToEndDateByAutomationTypesDAL(
                                                            DateTime beginDate, 
                                                            DateTime endDate, 
                                                            IEnumerable<TimeProgramType> automationTypes)
        {
            return ExecuteSelect("GetFromBeginDateToEndDateByAutomationTypesDAL",
                () => CreateSelectFromBeginDateToEndDateAndAutomationTypesComand(beginDate, endDate, automationTypes));
        }

        /// <summary>
        ///   Executes the GetByTargetDAL operation.
        /// </summary>
        /// <param name="automationType">
        ///   The automation type for which to search matching items.
        /// </param>
        /// <param name="target">
        ///   The target for which to search matching items.
        /// </param>
        /// <returns>
        ///   The item that match the input
        /// </returns>
        private List<ProgramExceptionDO> GetByTargetDAL(TimeProgramType automationType, string target)
        {
            return ExecuteSelect("GetByTargetDAL",
                () => CreateSelectByTargetCommand(automationType, target));
        }

        /// <summary>
        ///   Create a new select command to select all item whose end date is on or
        ///   before the given date.
        /// </summary>
        /// <param name="date">
        ///   The end date to match.
        /// </param>
        /// <returns></returns>
        private SqlCeCommand CreateSelectByEndDateCommand(DateTime date)
        {
            string commandText = SELECT_QUERY + END_DATE_CLAUSE;

            var command = new SqlCeCommand(commandText, Connection);
            DalSqlCEHelper.AddCommandParameter(command, DATE_PROPERTY, SqlDbType.Int);
            // Parameters are declared before Prepare and given values after it. Every select
            // builder in this class keeps this order.
            command.Prepare();

            // date.Date drops the time of day before conversion, so the database lookup uses the
            // same day-only rule as IsByEndDate in the cached path.
            DalSqlCEHelper.SetCommandParameterValue(command, DATE_PROPERTY, DalSqlCEHelper.ConvertFromDate(date.Date));
            return command;
        }

        /// <summary>
        ///   Create a new select command to select all item matching the target and the 
        ///   automation type.
        /// </summary>
        /// <param name="automationType">
        ///   The automation type to match.
        /// </param>
        /// <param name="target">
        ///   The target to match.
        /// </param>
        /// <returns></returns>
        private SqlCeCommand CreateSelectByTargetCommand(TimeProgramType automationType, string target)
        {
            string commandText = SELECT_QUERY + TARGET_CLAUSE;

            var command = new SqlCeCommand(commandText, Connection);
            DalSqlCEHelper.AddCommandParameter(command, TARGET_PROPERTY, SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, AUTOMATION_TYPE_PROPERTY, SqlDbType.TinyInt);
            command.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(command, TARGET_PROPERTY, target);
            DalSqlCEHelper.SetCommandParameterValue(command, AUTOMATION_TYPE_PROPERTY, (int)automationType);
            return command;
        }

        /// <summary>
        ///   Create a new select command to select all item matching the input day.
        /// </summary>
        /// <param name="day">
        ///   The day to match.
        /// </param>
        /// <returns>
        ///   A new SqlCeCommand with the CommandText set to select where BeginDate and
        ///   EndDate match the input day.
        /// </returns>
        private SqlCeCommand CreateSelectByDayCommand(DateTime day)
        {
            string commandText = SELECT_QUERY + DAY_CLAUSE;

            // DAY_CLAUSE uses @Day twice, but one parameter named Day feeds both places.
            var command = new SqlCeCommand(commandText,Connection);
            DalSqlCEHelper.AddCommandParameter(command, DAY_PARAMETER_NAME, SqlDbType.Int);
            command.Prepare();

            // Unlike CreateSelectByEndDateCommand, the day is converted without first taking
            // .Date, so any time part is passed to ConvertFromDate as given.
            DalSqlCEHelper.SetCommandParameterValue(command, DAY_PARAMETER_NAME, DalSqlCEHelper.ConvertFromDate(day));
            return command;
        }

        /// <summary>
        ///   Create a new SqlCeCommand to select all item having there automation type
        ///   in the list of automation types.
        /// </summary>
        /// <param name="automationTypes">
        ///   The automationTypes to match.
        /// </param>
        /// <returns></returns>
        private SqlCeCommand CreateSelectByAutomationTypesCommand(IEnumerable<TimeProgramType> automationTypes)
        {
            // Types are written into the SQL text as their integer enum values with the invariant
            // culture, so the digits never depend on the thread culture. For example, types with
            // values 1 and 3 give "1, 3", which becomes "AutomationType IN (1, 3)". The only
            // callers are the public methods, which return early on a null or empty list, so the
            // IN list here always has at least one value.
            string types = string.Join(", ",
                                        automationTypes.Select(
                                            type =>
                                            ((int)type).ToString(CultureInfo.InvariantCulture)).ToArray());

            // AUTOMATION_TYPES_CLAUSE_FORMAT holds the {0} placeholder filled by string.Format
            // below, so it must be the only format placeholder in the combined text.
            string commandText = SELECT_QUERY + AUTOMATION_TYPES_CLAUSE_FORMAT;

            string formattedCommandText = string.Format(commandText, types);

            // The type list is inlined into the text and no parameters are added, so this command
            // is returned without Prepare.
            var command = new SqlCeCommand(formattedCommandText, Connection);

            return command;
        }

        /// <summary>
        ///   Create a new SqlCeCommand to select all item matching day and having 
        ///   there automation type in the list of automation types.
        /// </summary>
        /// <param name="day">
        ///   The day to match.
        /// </param>
        /// <param name="automationTypes">
        ///   The automationTypes to match.
        /// </param>
        /// <returns>
        ///   A new SqlCeCommand with the CommandText set to select where BeginDate and
        ///   EndDate match the input day and are of one of the type in the list of types.
        /// </returns>
        private SqlCeCommand CreateSelectByDayCommandAndAutomationTypesCommand(DateTime day, IEnumerable<TimeProgramType> automationTypes)
        {
            // Same inlining as in CreateSelectByAutomationTypesCommand: integer enum values in the
            // invariant culture, joined with ", ".
            string types = string.Join(", ",
                                        automationTypes.Select(
                                            type => 
                                            ((int)type).ToString(CultureInfo.InvariantCulture)).ToArray());

            string commandText = SELECT_QUERY + DAY_CLAUSE + AND_OPERATOR + AUTOMATION_TYPES_CLAUSE_FORMAT;

            // Format runs on the whole combined text, so DAY_CLAUSE and SELECT_QUERY must not
            // contain braces, or string.Format would treat them as placeholders.
            string formattedCommandText = string.Format(commandText, types);

            var command = new SqlCeCommand(formattedCommandText,Connection);
            // The @Day parameter is added after formatting and before Prepare. Values are set only
            // after Prepare, the same order used by every command builder here.
            DalSqlCEHelper.AddCommandParameter(command, DAY_PARAMETER_NAME, SqlDbType.Int);
            command.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(command, DAY_PARAMETER_NAME, DalSqlCEHelper.ConvertFromDate(day));
            return command;
        }

        /// <summary>
        ///   Create a new SqlCeCommand to select all item matching the input begin date
        ///   and end date.
        /// </summary>
        /// <param name="beginDate">
        ///   The begin date to match.
        /// </param>
        /// <param name="endDate">
        ///   The end date to match.
        /// </param>
        /// <returns>
        ///   The SqlCeCommand 
        /// </returns>
        private SqlCeCommand CreateSelectFromBeginDateToEndDateComand(DateTime beginDate, DateTime endDate)
        {
            // BETWEEN_DATES_CLAUSE pairs @EndDate with the item's BeginDate and @BeginDate with
            // the item's EndDate, which is what makes this an overlap test.
            string commandText = SELECT_QUERY + BETWEEN_DATES_CLAUSE;

            var selectCommand = new SqlCeCommand(commandText, Connection);

            DalSqlCEHelper.AddCommandParameter(selectCommand, BEGIN_DATE_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(selectCommand, END_DATE_PROPERTY, SqlDbType.Int);
            selectCommand.Prepare();

            // The parameter named BeginDate carries the query's begin date, which the clause
            // compares with the stored EndDate column.
            DalSqlCEHelper.SetCommandParameterValue(selectCommand, BEGIN_DATE_PROPERTY, DalSqlCEHelper.ConvertFromDate(beginDate));
            DalSqlCEHelper.SetCommandParameterValue(selectCommand, END_DATE_PROPERTY, DalSqlCEHelper.ConvertFromDate(endDate));
            return selectCommand;
        }

        /// <summary>
        ///   Create a new SqlCeCommand to select all item matching the input begin date
        ///   and end date an having there automation type in the list of automation types.
        /// </summary>
        /// <param name="beginDate">
        ///   The begin date to match.
        /// </param>
        /// <param name="endDate">
        ///   The end date to match.
        /// </param>
        /// <param name="automationTypes">
        ///   The list of automation type to match.
        /// </param>
        /// <returns>
        ///   The SqlCeCommand 
        /// </returns>
        private SqlCeCommand CreateSelectFromBeginDateToEndDateAndAutomationTypesComand(
                                                    DateTime beginDate, 
                                                    DateTime endDate, 
                                                    IEnumerable<TimeProgramType> automationTypes)
        {
            string types = string.Join(", ",
                                        automationTypes.Select(
                                            type =>
                                            ((int)type).ToString(CultureInfo.InvariantCulture)).ToArray());

            string commandText = SELECT_QUERY + BETWEEN_DATES_CLAUSE + AND_OPERATOR + AUTOMATION_TYPES_CLAUSE_FORMAT;

            // As with the day variant, the date clauses go through string.Format along with the
            // type list, so they must stay free of brace characters.
            string formattedCommandText = string.Format(commandText, types);

            var selectCommand = new SqlCeCommand(formattedCommandText, Connection);

            DalSqlCEHelper.AddCommandParameter(selectCommand, BEGIN_DATE_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(selectCommand, END_DATE_PROPERTY, SqlDbType.Int);
            selectCommand.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(selectCommand, BEGIN_DATE_PROPERTY, DalSqlCEHelper.ConvertFromDate(beginDate));
            DalSqlCEHelper.SetCommandParameterValue(selectCommand, END_DATE_PROPERTY, DalSqlCEHelper.ConvertFromDate(endDate));
            return selectCommand;
        }
        #endregion
        #region private static method
        /// <summary>
        ///   Test if the given item is by day
        /// </summary>
        /// <param name="programException">
        ///   The item to test 
        /// </param>
        /// <param name="day">
        ///   The day to test
        /// </param>
        /// <returns>
        ///   True if the item is by day, false otherwise.
        /// </returns>
        private static bool IsByDay(ProgramExceptionDO programException, DateTime day)
        {
            // Inclusive on both ends, mirroring DAY_CLAUSE. In the cache this compares full
            // DateTime values including time of day, while the database compares the integers
            // produced by DalSqlCEHelper.ConvertFromDate.
            return programException.BeginDate <= day && day <= programException.EndDate;
        }

        /// <summary>
        ///   Test if the given item is from beginDate to endDate
        /// </summary>
        /// <param name="programException">
        ///   The item to test 
        /// </param>
        /// <param name="beginDate">
        ///   The begin date to test
        /// </param>
        /// <param name="endDate">
        ///   The end date to test
        /// </param>
        /// <returns>
        ///   True if the item is from beginDate to endDate, false otherwise.
        /// </returns>
        private static bool IsFromBeginDateToEndDate(ProgramExceptionDO programException, 
                                                    DateTime beginDate, 
                                                    DateTime endDate)
        {
            // Overlap test, inclusive at both ends. An item matches when its span shares at least
            // one instant with [beginDate, endDate], not only when it lies fully inside. For
            // example, an item running from the 3rd to the 10th matches a query from the 8th to
            // the 15th, and an item ending exactly on beginDate also matches. This mirrors
            // BETWEEN_DATES_CLAUSE, so cached and database lookups select by the same rule.
            return programException.BeginDate <= endDate && programException.EndDate >= beginDate;
        }

        /// <summary>
        ///   Test if the given item end date is on or before the given date.
        /// </summary>
        /// <param name="programException">
        ///   The item to test 
        /// </param>
        /// <param name="date">
        ///   The date to test to the item en Date.
        /// </param>
        /// <returns>
        ///   True if the item ends on or before the date, false otherwise.
        /// </returns>
        private static bool IsByEndDate(ProgramExceptionDO programException, DateTime date)
        {
            // Only the date parts are compared. An item ending on the 5th at 23:00 counts as ended
            // for any date value on the 5th, such as 08:00. This matches
            // CreateSelectByEndDateCommand, which also strips the time before converting.
            return programException.EndDate.Date <= date.Date;
        }
        #endregion
        #region private static field
        /// <summary>
        ///   Contains the definitions of the table name.
        /// </summary>
        private const string TABLE_NAME = "ProgramException";

        /// <summary>
        /// These constants serve as both column names and parameter names, so renaming one changes
        /// both the SQL text and the parameter binding.
        /// </summary>
        private const string BEGIN_DATE_PROPERTY = "BeginDate";

        private const string END_DATE_PROPERTY = "EndDate";

        private const string TARGET_PROPERTY = "Target";

        private const string AUTOMATION_TYPE_PROPERTY = "AutomationType";

        /// <summary>
        ///   Contains the definitions of the fields.
        /// </summary>
        private static readonly List<string> PROPERTIES = new List<string>
            {
                BEGIN_DATE_PROPERTY,
                END_DATE_PROPERTY,
                TARGET_PROPERTY,
                AUTOMATION_TYPE_PROPERTY
            };

        /// <summary>
        /// The query text ends with WHERE, so every clause appended to it must be a complete
        /// predicate. Column order here is what ReadItem reads by name.
        /// </summary>
        private const string SELECT_QUERY = "SELECT Id,BeginDate,EndDate,Target,AutomationType FROM ProgramException WHERE ";

        /// <summary>
        /// {0} receives the comma-separated integer type values built in the command builders.
        /// </summary>
        private const string AUTOMATION_TYPES_CLAUSE_FORMAT = "AutomationType IN ({0})";

        /// <summary>
        /// Both bounds are inclusive. The name Day must match DAY_PARAMETER_NAME.
        /// </summary>
        private const string DAY_CLAUSE = "BeginDate <= @Day AND EndDate >= @Day";

        /// <summary>
        /// Overlap condition: the item starts no later than the range end and ends no earlier than
        /// the range start.
        /// </summary>
        private const string BETWEEN_DATES_CLAUSE = "BeginDate <= @EndDate AND EndDate >= @BeginDate";

        /// <summary>
        /// Target and AutomationType parameter names reuse the column-name constants
        /// TARGET_PROPERTY and AUTOMATION_TYPE_PROPERTY.
        /// </summary>
        private const string TARGET_CLAUSE = "Target = @Target AND AutomationType = @AutomationType";

        /// <summary>
        /// Inclusive, so an item ending exactly on the given day is selected for removal.
        /// </summary>
        private const string END_DATE_CLAUSE = "EndDate <= @Date";

        private const string DATE_PROPERTY = "Date";

        private const string DAY_PARAMETER_NAME = "Day";
        #endregion
    }
}
