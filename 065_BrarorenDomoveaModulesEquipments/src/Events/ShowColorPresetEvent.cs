using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    /// <summary>
    /// Event to show/hide the color preset dialog box
    /// </summary>
    public class ShowColorPresetEvent : CompositePresentationEvent<ColorPresetViewModel>
    {
    }
}
