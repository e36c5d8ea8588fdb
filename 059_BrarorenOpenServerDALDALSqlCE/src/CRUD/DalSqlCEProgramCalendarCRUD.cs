/*
 * Maps the program calendar table onto ProgramCalendarDO objects through the SQL CE entity base
 * class, which drives the generic operations through the overridden table name, field list,
 * parameter and row-reading hooks. UpdateCalendar takes the first calendar that Get returns,
 * leaves it alone when nothing differs, and otherwise changes its values and writes it back with
 * Set. Before a write, SetParametersValues checks both week ids and then fills the parameters that
 * AddParameters declared, under the same field names. ReadItem turns a row, including its Id
 * column, back into a calendar object.
 */
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;

namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    /// <summary>
    /// DAO implementation for ProgramCalendar with SQL CE.
    /// </summary>
    public class DalSqlCEProgramCalendarCRUD
        : ADalSqlCEEntityCRUD<ProgramCalendarDO>
        , IProgramCalendarCRUD
    {
        #region Constants

        /// <summary>
        /// The name of the program calendar table.
        /// </summary>
        private const string TABLE_NAME = "ProgramCalendar";

        /// <summary>
        /// The name of the state field.
        /// </summary>
        private const string STATE_PROPERTY = "State";

        /// <summary>
        /// The name of the current week field.
        /// </summary>
        private const string CURRENT_WEEK_ID_PROPERTY = "CurrentWeekId";

        /// <summary>
        /// The name of the default week field.
        /// </summary>
        private const string DEFAULT_WEEK_ID_PROPERTY = "DefaultWeekId";

        /// <summary>
        /// Field names.
        /// </summary>
        private static readonly List<string> PROPERTIES = new List<string>
        {
            STATE_PROPERTY,
            CURRENT_WEEK_ID_PROPERTY,
            DEFAULT_WEEK_ID_PROPERTY
        };

        #endregion Constants

        #region Attribute

        /// <see cref="IProgramCalendarCRUD"/>
        protected override string TableName
        {
            get { return TABLE_NAME; }
        }

        /// <see cref="ADalCRUD{T}"/>
        protected override List<string> PropertiesName
        {
            // Id is not in this list; ReadItem reads it separately through ID_PROPERTY.
            get { return PROPERTIES; }
        }

        #endregion Attribute

        #region Constructors

        /// <summary>
        /// Creates an instance of <see cref="DalSqlCEProgramCalendarCRUD"/>.
        /// </summary>
        public DalSqlCEProgramCalendarCRUD(SqlCeConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="DalSqlCEProgramCalendarCRUD"/>.
        /// </summary>
        public DalSqlCEProgramCalendarCRUD(SqlCeConnection connection, bool isCacheEnabled) : base(connection, isCacheEnabled)
        {
        }

        #endregion Constructors

        #region Methods

        /// <see cref="IProgramCalendarCRUD"/>
        public void UpdateCalendar(int currentWeek, int defaultWeek, CalendarState state)
        {
            // Only the first calendar returned by Get is updated; any further ones are left as
            // they are.
            ProgramCalendarDO programCalendarDO = Get().FirstOrDefault();

            if (programCalendarDO == null)
            {
                // With no calendar stored there is nothing to update, so the call fails rather
                // than creating one.
                throw new DALExceptionRequestFailed("UpdateCalendar failed : no calendar to update");
            }

            // Skips the write when all three values already match, e.g. stored CurrentWeek 3,
            // DefaultWeek 1 and the same state, called with 3, 1 and that state, returns without
            // touching the database.
            if (programCalendarDO.CurrentWeek == currentWeek
                && programCalendarDO.DefaultWeek == defaultWeek
                && programCalendarDO.State == state)
            {
                return;
            }

            programCalendarDO.CurrentWeek = currentWeek;
            programCalendarDO.DefaultWeek = defaultWeek;
            programCalendarDO.State = state;

            // The object from Get is changed in place before this call; a currentWeek or
            // defaultWeek of 0 passed in reaches SetParametersValues here and throws
            // DALExceptionInvalidParameter.
            this.Set(new List<ProgramCalendarDO> { programCalendarDO });
        }

        /// <see cref="ADalSqlCEEntityCRUD{T}"/>
        protected override void AddParameters(SqlCeCommand command)
        {
            // State is stored as TinyInt and turned back into CalendarState in ReadItem.
            DalSqlCEHelper.AddCommandParameter(command, STATE_PROPERTY, SqlDbType.TinyInt);
            DalSqlCEHelper.AddCommandParameter(command, CURRENT_WEEK_ID_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, DEFAULT_WEEK_ID_PROPERTY, SqlDbType.Int);
        }

        /// <see cref="ADalSqlCEEntityCRUD{T}"/>
        protected override void SetParametersValues(SqlCeCommand command, ProgramCalendarDO item)
        {
            // Week ids must be positive: CurrentWeek 0 or -1 throws before any parameter value is
            // set on the command.
            if (item.CurrentWeek <= 0)
            {
                throw new DALExceptionInvalidParameter("SetParametersValues invalid parameter currentWeek NULL");
            }

            if (item.DefaultWeek <= 0)
            {
                throw new DALExceptionInvalidParameter("SetParametersValues invalid parameter defaultWeek NULL");
            }

            // State gets no range check, so any CalendarState value is written as given.
            DalSqlCEHelper.SetCommandParameterValue(command, STATE_PROPERTY, item.State);
            DalSqlCEHelper.SetCommandParameterValue(command, CURRENT_WEEK_ID_PROPERTY, item.CurrentWeek);
            DalSqlCEHelper.SetCommandParameterValue(command, DEFAULT_WEEK_ID_PROPERTY, item.DefaultWeek);
        }

        /// <see cref="ADalSqlCEEntityCRUD{T}"/>
        protected override ProgramCalendarDO ReadItem(SqlCeDataReader reader)
        {
            int id = Convert.ToInt32(reader[ID_PROPERTY]);
            // The TinyInt is widened to int before the enum cast; a number with no matching
            // CalendarState member still casts without an error.
            CalendarState state = (CalendarState)Convert.ToInt32(reader[STATE_PROPERTY]);
            int currentWeek = Convert.ToInt32(reader[CURRENT_WEEK_ID_PROPERTY]);
            int defaultWeek = Convert.ToInt32(reader[DEFAULT_WEEK_ID_PROPERTY]);

            return new ProgramCalendarDO()
            {
                Id = id,
                State = state,
                CurrentWeek = currentWeek,
                DefaultWeek = defaultWeek
            };
        }

        #endregion Methods
    }
}
