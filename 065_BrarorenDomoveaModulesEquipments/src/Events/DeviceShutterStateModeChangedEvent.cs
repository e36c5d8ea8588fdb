using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    /// <summary>
    /// Device shutter state mode changed
    /// </summary>
    public class DeviceShutterStateModeChangedEvent : CompositePresentationEvent<DeviceViewModelBase>
    {
    }
}
