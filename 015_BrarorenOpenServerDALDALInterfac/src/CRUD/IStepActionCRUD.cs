namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using System.Collections.Generic;

    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    #endregion

    /// <summary>
    /// Represents a CRUD for the step action table.
    /// </summary>
    public interface IStepActionCRUD : IDalEntityCRUD<StepActionDO>
    {
        /// <summary>
        /// Gets a dictionary of lists of step actions by stepId.
        /// </summary>
        /// <param name="stepIds">The stepId list.</param>
        /// <returns>Dictionary of lists of step actions by stepId.</returns>
        Dictionary<int, List<StepActionDO>> GetByStepIds(List<int> stepIds);

        /// <summary>
        /// Gets the count of step actions by stepId.
        /// </summary>
        /// <param name="stepIds">The stepId list.</param>
        /// <returns>The count of step actions by stepId.</returns>
        Dictionary<int, int> GetCountByStepIds(List<int> stepIds);

        /// <summary>
        /// Gets a dictionary of lists of step actions by stepId and state.
        /// </summary>
        /// <param name="stepIds">The stepId list.</param>
        /// <param name="state">The state</param>
        /// <returns>Dictionary of lists of step actions by stepId.</returns>
        Dictionary<int, List<StepActionDO>> GetByStepIdsAndState(List<int> stepIds, StepActionState state);

        /// <summary>
        /// Gets the step actions by target.
        /// </summary>
        /// <param name="type">The item type.</param>
        /// <param name="target">The target.</param>
        /// <returns>List of StepActionDO</returns>
        List<StepActionDO> GetByTarget(ItemType type, string target);

        /// <summary>
        /// Removes the step actions by target.
        /// </summary>
        /// <param name="type">The item type.</param>
        /// <param name="target">The target.</param>
        void RemoveByTarget(ItemType type, string target);

        /// <summary>
        /// Removes the step actions by step id list.
        /// </summary>
        /// <param name="stepIds">The step id list.</param>
        void RemoveByStepIds(List<int> stepIds);
    }
}
