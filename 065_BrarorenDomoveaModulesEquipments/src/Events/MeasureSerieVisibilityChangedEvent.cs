using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    /// <summary>
    /// Indicate that a measure serie visibility changed
    /// </summary>
    public class MeasureSerieVisibilityChangedEvent<T> : CompositePresentationEvent<MesureSeriesViewModelBase<T>> where T : ExtremaDataItemViewModel
    {
    }
}
