/*
 * Declares reading and writing a PeriodViewMode per group id.
 */
using Braroren.Domovea.Business.History.Enums;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IGroupPeriodWrapperService
    {
        PeriodViewMode GetPeriodViewModeFromGroup(string groupId);
        void SetPeriodViewModeToGroup(string groupId, PeriodViewMode period);
    }
}
