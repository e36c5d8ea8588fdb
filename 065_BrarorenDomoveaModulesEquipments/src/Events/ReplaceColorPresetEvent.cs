using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    /// <summary>
    /// Event to replace existing color preset with the same name
    /// </summary>
    public class ReplaceColorPresetEvent : CompositePresentationEvent<ColorPresetViewModel>
    {
    }
}
