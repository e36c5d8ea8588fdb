using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;

namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The time program configuration as the clients read and change it: calendar definition, time
    /// program items and immediate actions.
    /// </summary>
    public interface ITimeProgramConfiguration
    {
        /// <summary>
        /// Fired when time program items are added, updated or deleted.
        /// </summary>
        event Action<ChangeActionEvent, List<ITimeProgramBO>> TimeProgramItemsChanged;

        GetCalendarDefinitionResultBO GetCalendarDefinition();

        GetTimeProgramItemsResultBO GetTimeProgramItems(List<GetTimeProgramItemsBO> timeProgramItems);

        UpdateTimeProgramItemsResultBO UpdateTimeProgramItems(List<TimeProgramOperationBO> timeProgramOperations);

        SendActionsResult SendActions(List<TimeProgramActionBO> actions);
    }
}
