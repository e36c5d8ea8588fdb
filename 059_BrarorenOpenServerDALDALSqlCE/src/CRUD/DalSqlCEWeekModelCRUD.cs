/*
 * Maps week models, each with a name, an optional description and an integer color, to the
 * WeekModel table, on top of an entity base class that supplies ID_PROPERTY. PROPERTIES lists the
 * non-id columns. AddParameters declares matching command parameters, and SetParametersValues
 * validates an item and then fills those parameters. ReadItem builds a WeekModelDO from a reader
 * row, including the id column.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.DAL.DALExceptions;

namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    public class DalSqlCEWeekModelCRUD : ADalSqlCEEntityCRUD<WeekModelDO>, IWeekModelCRUD
    {
        #region Constants

        private const string TABLE_NAME = "WeekModel";

        #region Properties

        private const string NAME_PROPERTY = "Name";
        private const string DESCRIPTION_PROPERTY = "Description";
        private const string COLOR_PROPERTY = "Color";

        /// <summary>
        /// Listed in the same order as the parameters declared in AddParameters.
        /// </summary>
        private static readonly List<string> PROPERTIES = new List<string>() { NAME_PROPERTY,
                                                                                DESCRIPTION_PROPERTY,
                                                                                COLOR_PROPERTY};

        #endregion Properties

        #endregion Constants

        #region Constructors

        public DalSqlCEWeekModelCRUD(SqlCeConnection connection)
            : base(connection)
        {
        }

        public DalSqlCEWeekModelCRUD(SqlCeConnection connection, bool isCacheEnabled)
            : base(connection, isCacheEnabled)
        {
        }

        #endregion Constructors

        #region Properties

        protected override string TableName
        {
            get
            {
                return TABLE_NAME;
            }
        }

        protected override List<string> PropertiesName
        {
            get
            {
                return PROPERTIES;
            }
        }

        #endregion Properties

        #region Commands

        /// <summary>
        /// Name and Description are NVarChar and Color is Int; no id parameter is declared here.
        /// </summary>
        protected override void AddParameters(SqlCeCommand command)
        {
            DalSqlCEHelper.AddCommandParameter(command, NAME_PROPERTY, System.Data.SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, DESCRIPTION_PROPERTY, System.Data.SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, COLOR_PROPERTY, System.Data.SqlDbType.Int);
        }
 
        /// <summary>
        /// Name is required and may be at most 50 characters: a 51-character name throws
        /// DALExceptionTooLongParameter, while a 50-character one passes. Description may be null,
        /// but when present it may be at most 250 characters.
        /// </summary>
        protected override void SetParametersValues(SqlCeCommand command, WeekModelDO item)
        {
            if (item.Name == null)
            {
                throw new DALExceptionInvalidParameter("SetParametersValues invalid parameter name NULL");
            }

            if (item.Name.Length > 50)
            {
                throw new DALExceptionTooLongParameter("SetParametersValues too long parameter name");
            }

            // A null description skips the length check and is passed on with the extra true
            // argument of SetCommandParameterValue.
            if (item.Description != null && item.Description.Length > 250)
            {
                throw new DALExceptionTooLongParameter("SetParametersValues too long parameter description");
            }

            DalSqlCEHelper.SetCommandParameterValue(command, NAME_PROPERTY, item.Name);
            DalSqlCEHelper.SetCommandParameterValue(command, DESCRIPTION_PROPERTY, item.Description, true);
            DalSqlCEHelper.SetCommandParameterValue(command, COLOR_PROPERTY, item.Color);
        }           

        protected override WeekModelDO ReadItem(SqlCeDataReader reader)
        {
            int id = Convert.ToInt32(reader[ID_PROPERTY]);
            string name = reader[NAME_PROPERTY].ToString();
            // A database NULL comes back as an empty string here, because DBNull.ToString returns
            // "", so a description stored as null is not read back as null.
            string description = reader[DESCRIPTION_PROPERTY].ToString();
            int color = Convert.ToInt32(reader[COLOR_PROPERTY]);

            var item = new WeekModelDO
						   {
							   Id = id,
							   Name = name,
							   Description = description,
							   Color = color
						   };

            return item;
        }

        #endregion Commands
    }
}
