namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using System.Collections.Generic;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    #endregion

    /// <summary>
    /// Represents a CRUD for the timeprogram rdevice table.
    /// </summary>
    public interface ITimeProgramRDeviceCRUD : IDalEntityCRUD<TimeProgramRDeviceDO>
    {
        /// <summary>
        /// Gets a list of TimeProgramRecordDevice by time program id list.
        /// </summary>
        /// <param name="programIds">Id list.</param>
        /// <returns>List of TimeProgramRecordDevice</returns>
        List<TimeProgramRDeviceDO> GetByTimeProgramIds(List<int> programIds);
    }
}
