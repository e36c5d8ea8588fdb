/*
 * Picks one of two ItemsPanelTemplate properties from a bound GroupView value, so an items panel
 * can change layout with the view mode; the templates must be assigned before the first
 * conversion, and conversion runs one way only.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Braroren.Domovea.Business.Profiles.Enums;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    public class GroupViewToItemsPanelConverter : IValueConverter
    {
        public ItemsPanelTemplate ListTemplate { get; set; }

        public ItemsPanelTemplate RibbonTemplate { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture)
        {
            ItemsPanelTemplate itempanelTemplate = null;
            // A null or non-GroupView input skips the switch and yields null, as does any
            // GroupView other than List or Ribbon, such as Mosaic.
            if (value is GroupView)
            {
                var syncOpen = (GroupView)value;

                switch (syncOpen)
                {
                    case GroupView.List:
                        itempanelTemplate = ListTemplate;
                        break;
                    case GroupView.Ribbon:
                        itempanelTemplate = RibbonTemplate;
                        break;
                }
            }

            return itempanelTemplate;
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IValueConverter Members
    }
}
