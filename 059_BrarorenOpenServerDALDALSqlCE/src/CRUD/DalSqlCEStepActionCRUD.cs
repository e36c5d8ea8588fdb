/*
 * Reads, counts, removes and validates StepAction rows in a SQL Server Compact database, building
 * on a generic entity CRUD base that this class supplies with the table name, column list,
 * parameter setup, validation and row mapping. Lookups by step ids, by step ids plus state, and by
 * target either pass a predicate to the inherited Filter when IsCacheEnabled is set, or build a
 * SqlCeCommand and hand it to ExecuteSelect. Results keyed by step are grouped into dictionaries
 * from step id to actions. Removals first find the actions through the same lookup paths, then
 * pass their ids to RemoveByIds.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    /// <summary>
    /// Maps StepActionDO onto the StepAction table and adds the step- and target-keyed queries
    /// declared by IStepActionCRUD.
    /// </summary>
    public class DalSqlCEStepActionCRUD : ADalSqlCEEntityCRUD<StepActionDO>,
        IStepActionCRUD
    {
        #region Constants

        private const string TABLE_NAME = "StepAction";

        private const string TARGET_PROPERTY = "Target";

        private const string METHOD_PROPERTY = "Method";

        private const string PARAM_PROPERTY = "Param";

        private const string TYPE_PROPERTY = "Type";

        private const string STATE_PROPERTY = "State";

        private const string STEP_ID_PROPERTY = "StepId";

        /// <summary>
        /// Counts one step per command. COUNT(*) yields 0 for a step with no actions, so on the
        /// database path every requested id gets an entry.
        /// </summary>
        private const string COUNT_BY_STEP_ID_QUERY_FORMAT = "SELECT COUNT(*) FROM StepAction WHERE StepId = @StepId";

        /// <summary>
        /// Lists the column names other than Id, in the same order AddParameters declares its
        /// parameters, and is exposed through PropertiesName.
        /// </summary>
        private static readonly List<string> PROPERTIES = new List<string>
        {
            TARGET_PROPERTY,
            METHOD_PROPERTY,
            PARAM_PROPERTY,
            TYPE_PROPERTY,
            STATE_PROPERTY,
            STEP_ID_PROPERTY
        };

        /// <summary>
        /// Ends in "WHERE " so every query built from it must append a clause. ReadItem reads
        /// columns by name, so the column order here does not affect mapping.
        /// </summary>
        private const string SELECT_QUERY =
            "SELECT Id,Target,Method,Param,Type,State,StepId FROM StepAction WHERE ";

        /// <summary>
        /// The placeholder receives the comma-separated id list built in the Create...Command
        /// methods.
        /// </summary>
        private const string BY_STEP_IDS_CLAUSE_FORMAT = "StepId IN ({0})";

        private const string BY_STATE_CLAUSE = "State = @State";

        /// <summary>
        /// A target only matches actions of the given item type as well, so equal target strings
        /// under different types stay apart.
        /// </summary>
        private const string BY_TARGET_CLAUSE = "Target = @Target AND Type = @Type";

        #endregion
        #region Constructors

        public DalSqlCEStepActionCRUD(SqlCeConnection connection)
            : base(connection)
        {
        }

        public DalSqlCEStepActionCRUD(SqlCeConnection connection, bool isCacheEnabled)
            : base(connection, isCacheEnabled)
        {
        }

        #endregion
        #region Properties

        protected override string TableName
        {
            get { return TABLE_NAME; }
        }

        protected override List<string> PropertiesName
        {
            get { return PROPERTIES; }
        }

        #endregion
        #region Methods

        #region public

        /// <summary>
        /// Null or empty input returns an empty dictionary without touching the cache or the
        /// database. Steps that have no actions do not appear as keys.
        /// </summary>
        public Dictionary<int, List<StepActionDO>> GetByStepIds(List<int> stepIds)
        {
            if (stepIds == null ||
                 stepIds.Count == 0)
            {
                return new Dictionary<int, List<StepActionDO>>();
            }

            IEnumerable<StepActionDO> stepActions = GetByStepIdsFlat(stepIds);

            return GroupByStepId(stepActions);
        }

        public Dictionary<int, int> GetCountByStepIds(List<int> stepIds)
        {
            if (stepIds == null ||
                 stepIds.Count == 0)
            {
                return new Dictionary<int, int>();
            }

            // The cache path counts by grouping, so steps without actions are absent. For ids [3,
            // 7], where step 3 has two actions and step 7 has none, the result is {3: 2}. The
            // database path gives {3: 2, 7: 0}.
            if (IsCacheEnabled)
            {
                return GetByStepIds(stepIds)
                    .ToDictionary(pair => pair.Key, pair => pair.Value.Count);
            }

            return GetCountByStepIdsDAL(stepIds);
        }
        
        public Dictionary<int, List<StepActionDO>> GetByStepIdsAndState(List<int> stepIds, StepActionState state)
        {
            if (stepIds == null ||
                 stepIds.Count == 0)
            {
                return new Dictionary<int, List<StepActionDO>>();
            }

            IEnumerable<StepActionDO> stepActions = GetByStepIdsAndStateFlat(stepIds, state);

            return GroupByStepId(stepActions);
        }

        /// <summary>
        /// Only a null target short-circuits. An empty string is still looked up. The cache
        /// predicate compares with string ==, which is ordinal and case-sensitive.
        /// </summary>
        public List<StepActionDO> GetByTarget(ItemType type, string target)
        {
            if (target == null)
            {
                return new List<StepActionDO>();
            }

            if (IsCacheEnabled)
            {
                return Filter(
                    step => step.Type == type &&
                    step.Target == target);
            }

            return GetByTargetDAL(type, target);
        }

        public void RemoveByTarget(ItemType type, string target)
        {
            if (target == null)
            {
                return;
            }

            // Uses GetByTarget, so it follows the same cache or database choice. If no action
            // matches, RemoveByIds receives an empty list.
            List<StepActionDO> stepActions = GetByTarget(type, target);

            RemoveByIds(
                stepActions.Select(
                    stepAction => stepAction.Id).ToList());
        }

        public void RemoveByStepIds(List<int> stepIds)
        {
            if (stepIds == null ||
                 stepIds.Count == 0)
            {
                return;
            }

            // Collects the matching actions first, so only their ids reach RemoveByIds.
            IEnumerable<StepActionDO> stepActions = GetByStepIdsFlat(stepIds);

            RemoveByIds(
                stepActions.Select(stepAction => stepAction.Id).ToList());
        }
        #endregion
        #region Private

        #region common

        /// <summary>
        /// GroupBy keeps input order inside each group. Actions with StepId 5, 5 and 9 become {5:
        /// [first, second], 9: [third]}.
        /// </summary>
        private static Dictionary<int, List<StepActionDO>> GroupByStepId(IEnumerable<StepActionDO> stepActions)
        {
            return stepActions.GroupBy(stepAction => stepAction.StepId)
                .ToDictionary(g => g.Key, g => g.ToList());
        }

        private IEnumerable<StepActionDO> GetByStepIdsFlat(List<int> stepIds)
        {
            // This guard means GetByStepIdsDAL is never reached with an empty list, which would
            // otherwise produce "StepId IN ()".
            if (stepIds == null ||
                 stepIds.Count == 0)
            {
                return new List<StepActionDO>();
            }

            if (IsCacheEnabled)
            {
                // List.Contains scans stepIds for each action tested, so the cost grows with both
                // counts.
                return
                    Filter(stepAction => stepIds.Contains(stepAction.StepId));
            }

            return GetByStepIdsDAL(stepIds);
        }
        #endregion

        #region DAL

        private IEnumerable<StepActionDO> GetByStepIdsDAL(IEnumerable<int> stepIds)
        {
            return ExecuteSelect(
                "GetByStepIdsDAL",
                () => CreateGetByStepIdsCommand(stepIds));
        }

        /// <summary>
        /// Runs one scalar command per id instead of a single grouped query. A repeated id makes
        /// result.Add throw ArgumentException, which neither catch clause handles.
        /// </summary>
        private Dictionary<int, int> GetCountByStepIdsDAL(List<int> stepIds)
        {
            var result = new Dictionary<int, int>();

            stepIds.ForEach(
                stepId =>
                {
                    using (SqlCeCommand command = CreateGetCountByStepIdCommand(stepId))
                    {
                        try
                        {
                            // ExecuteScalar returns object. The cast assumes the count arrives
                            // boxed as int.
                            var count = (int)command.ExecuteScalar();

                            result.Add(stepId, count);
                        }
                        catch (InvalidOperationException exception)
                        {
                            // If FireException returns instead of throwing, this id gets no entry
                            // in the result.
                            DalSqlCEHelper.FireException(
                                LOGGER,
                                exception,
                                "GetCountByStepIdsDAL error");
                        }
                        catch (SqlCeException exception)
                        {
                            DalSqlCEHelper.FireException(
                                LOGGER,
                                exception,
                                "GetCountByStepIdsDAL error");
                        }
                    }
                });

            return result;
        }
        
        /// <summary>
        /// The cache and database paths both require the state and the step id to match. Empty
        /// input returns an empty list, so the DAL query never gets an empty IN list.
        /// </summary>
        private IEnumerable<StepActionDO> GetByStepIdsAndStateFlat(
            List<int> stepIds, 
            StepActionState state)
        {
            if (stepIds == null ||
                 stepIds.Count == 0)
            {
                return new List<StepActionDO>();
            }

            if (IsCacheEnabled)
            {
                return
                    Filter(
                        step => step.State == state &&
                         stepIds.Contains(step.StepId));
            }

            return GetByStepIdsAndStateDAL(stepIds, state);
        }

        private List<StepActionDO> GetByStepIdsAndStateDAL(
            IEnumerable<int> stepIds, 
            StepActionState state)
        {
            return ExecuteSelect(
                "GetByStepIdsAndStateDAL",
                () => CreateGetByStepIdAndStateCommand(stepIds, state));
        }

        private List<StepActionDO> GetByTargetDAL(ItemType type, string target)
        {
            return ExecuteSelect(
                "GetByTargetDAL",
                () => CreateGetByTargetCommand(type, target));
        }

        #endregion

        #region ADO

        private SqlCeCommand CreateGetByStepIdsCommand(IEnumerable<int> stepIds)
        {
            // Warning, this is not great from a SQL injection perspective, however we have int param list internally, so it is Ok
            string joined = string.Join(", ", stepIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());
            string query = SELECT_QUERY + string.Format(BY_STEP_IDS_CLAUSE_FORMAT, joined);

            return new SqlCeCommand(query, Connection);
        }

        private SqlCeCommand CreateGetCountByStepIdCommand(int stepId)
        {
            // Unlike the IN-list queries, the single step id here travels as a typed Int
            // parameter.
            var command = new SqlCeCommand(COUNT_BY_STEP_ID_QUERY_FORMAT, Connection);
            DalSqlCEHelper.AddCommandParameter(command, STEP_ID_PROPERTY, System.Data.SqlDbType.Int);
            // The parameter type is declared before Prepare and the value is set after it. The
            // command is returned unexecuted, and the caller's using block disposes it.
            command.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(
                command, STEP_ID_PROPERTY, stepId);

            return command;
        }

        private SqlCeCommand CreateGetByStepIdAndStateCommand(IEnumerable<int> stepIds, StepActionState state)
        {
            // Warning, this is not great from a SQL injection perspective, however we have int param list internally, so it is Ok
            string joined = string.Join(", ", stepIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());
            // The ids are inlined into the text, while the state is the only bound parameter, sent
            // as TinyInt.
            string query = SELECT_QUERY + string.Format(BY_STEP_IDS_CLAUSE_FORMAT, joined) + AND_OPERATOR + BY_STATE_CLAUSE;

            var command = new SqlCeCommand(query, Connection);

            DalSqlCEHelper.AddCommandParameter(command, STATE_PROPERTY, System.Data.SqlDbType.TinyInt);
            command.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(
                command, STATE_PROPERTY, state);

            return command;
        }

        private SqlCeCommand CreateGetByTargetCommand(ItemType type, string target)
        {
            // Both filter values are bound parameters: target as NVarChar and the item type as
            // TinyInt.
            string query = SELECT_QUERY + BY_TARGET_CLAUSE;

            var command = new SqlCeCommand(query, Connection);

            DalSqlCEHelper.AddCommandParameter(command, TARGET_PROPERTY, System.Data.SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, TYPE_PROPERTY, System.Data.SqlDbType.TinyInt);
            command.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(
                command, TARGET_PROPERTY, target);

            DalSqlCEHelper.SetCommandParameterValue(
                command, TYPE_PROPERTY, type);

            return command;
        }

        /// <summary>
        /// Declares six typed parameters in the same order as PROPERTIES. Id is not among them.
        /// </summary>
        protected override void AddParameters(SqlCeCommand command)
        {
            DalSqlCEHelper.AddCommandParameter(command, TARGET_PROPERTY, System.Data.SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, METHOD_PROPERTY, System.Data.SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, PARAM_PROPERTY, System.Data.SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, TYPE_PROPERTY, System.Data.SqlDbType.TinyInt);
            DalSqlCEHelper.AddCommandParameter(command, STATE_PROPERTY, System.Data.SqlDbType.TinyInt);
            DalSqlCEHelper.AddCommandParameter(command, STEP_ID_PROPERTY, System.Data.SqlDbType.Int);
        }

        protected override void SetParametersValues(SqlCeCommand command, StepActionDO item)
        {
            // All checks run before any value is set, so a rejected item leaves the command's
            // values untouched.
            if (item.Target == null)
            {
                throw new DALExceptionInvalidParameter(
                    "SetParametersValues invalid parameter target NULL");
            }

            // Target allows at most 54 characters and Method at most 50. Both are required. Param
            // is optional, with at most 100 characters when present.
            if (item.Target.Length > 54)
            {
                throw new DALExceptionTooLongParameter(
                    "SetParametersValues too long parameter target");
            }

            if (item.Method == null)
            {
                throw new DALExceptionInvalidParameter(
                    "SetParametersValues invalid parameter method NULL");
            }

            if (item.Method.Length > 50)
            {
                throw new DALExceptionTooLongParameter(
                    "SetParametersValues too long parameter method");
            }

            if (item.Param != null && item.Param.Length > 100)
            {
                throw new DALExceptionTooLongParameter(
                    "SetParametersValues too long parameter param");
            }

            // A StepId of 0 or below is rejected, so an action must belong to a step with a
            // positive id.
            if (item.StepId <= 0)
            {
                throw new DALExceptionInvalidParameter(
                    "SetParametersValues invalid parameter stepId invalid");
            }

            DalSqlCEHelper.SetCommandParameterValue(
                command, TARGET_PROPERTY, item.Target);

            DalSqlCEHelper.SetCommandParameterValue(
                command, METHOD_PROPERTY, item.Method);

            // Param is the only field that may be null at this point, because the checks above
            // allow it.
            DalSqlCEHelper.SetCommandParameterValue(
                command, PARAM_PROPERTY, item.Param, true);

            DalSqlCEHelper.SetCommandParameterValue(
                command, TYPE_PROPERTY, item.Type);

            DalSqlCEHelper.SetCommandParameterValue(
                command, STATE_PROPERTY, item.State);

            DalSqlCEHelper.SetCommandParameterValue(
                command, STEP_ID_PROPERTY, item.StepId);
        }

        protected override StepActionDO ReadItem(SqlCeDataReader reader)
        {
            // Reads each column by its name and converts with Convert.ToInt32, so any integer
            // column type the provider returns is accepted.
            int id = Convert.ToInt32(
                reader[ID_PROPERTY]);
            string target = reader[TARGET_PROPERTY].ToString();
            string method = reader[METHOD_PROPERTY].ToString();
            // A NULL Param column comes back as DBNull, whose ToString gives an empty string, so a
            // null Param is read back as "".
            string param = reader[PARAM_PROPERTY].ToString();
            // Casting an int to an enum does no range check, so a stored number outside ItemType
            // or StepActionState still produces a value.
            var type = (ItemType)Convert.ToInt32(
                reader[TYPE_PROPERTY]);
            var state = (StepActionState)Convert.ToInt32(
                reader[STATE_PROPERTY]);
            int stepId = Convert.ToInt32(
                reader[STEP_ID_PROPERTY]);

            return new StepActionDO
            {
                Id = id,
                Target = target,
                Method = method,
                Param = param,
                Type = type,
                State = state,
                StepId = stepId
            };
        }
        #endregion
        #endregion

        #endregion
    }
}
