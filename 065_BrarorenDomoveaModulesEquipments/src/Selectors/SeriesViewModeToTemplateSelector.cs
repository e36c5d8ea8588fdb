/*
 * Maps a SeriesViewMode value to the chart series template used to draw it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class SeriesViewModeToTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LineSeriesTemplate { get; set; }

        public DataTemplate RangeBarSeriesTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is SeriesViewMode)
            {
                SeriesViewMode type = (SeriesViewMode)item;
                switch (type)
                {
                    // Array is drawn as a line series, and every other mode as a range bar series.
                    // Items that are not a SeriesViewMode go to the base selector.
                    case SeriesViewMode.Array:
                        return LineSeriesTemplate;
                    default:
                        return RangeBarSeriesTemplate;
                   
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
