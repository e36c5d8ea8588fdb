using System.Collections.Generic;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;

namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The time programs that run for each house status.
    /// </summary>
    public interface ITimeProgramRuntime
    {
        List<HouseStatusProgramsWithDataBO> GetAllHouseStatuses(bool withData);

        List<HouseStatusProgramsWithDataBO> GetHouseStatusesByIds(List<int> ids, bool withData);
    }
}
