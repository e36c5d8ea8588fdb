using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    /// <summary>
    /// Indicate that a tariff item as changed
    /// </summary>
    public class TariffItemViewModelSelectionChangedEvent : CompositePresentationEvent<TariffItemViewModel>
    {
    }
}
