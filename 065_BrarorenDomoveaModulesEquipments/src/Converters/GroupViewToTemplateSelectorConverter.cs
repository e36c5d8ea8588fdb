/*
 * Chooses a DataTemplateSelector for items from a bound GroupView value, returning whichever of
 * the three selector properties matches List, Ribbon or Mosaic. The selectors are plain settable
 * properties read on every call, so reassigning one affects only later conversions. Conversion
 * runs one way only.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Braroren.Domovea.Business.Profiles.Enums;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    public class GroupViewToTemplateSelectorConverter : IValueConverter
    {
        public DataTemplateSelector RibbonTemplateSelector { get; set; }

        public DataTemplateSelector ListTemplateSelector { get; set; }

        public DataTemplateSelector MosaicTemplateSelector { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture)
        {
            DataTemplateSelector datatemplateselector = null;
            // A null or non-GroupView value never enters the switch and falls through to the null
            // initial result, leaving the target with no selector.
            if (value is GroupView)
            {
                var syncOpen = (GroupView)value;

                switch (syncOpen)
                {
                    case GroupView.List:
                        datatemplateselector = ListTemplateSelector;
                        break;
                    case GroupView.Ribbon:
                        datatemplateselector = RibbonTemplateSelector;
                        break;
                    case GroupView.Mosaic:
                        datatemplateselector = MosaicTemplateSelector;
                        break;
                }
            }

            return datatemplateselector;
        }

        /// <summary>
        /// Reverse conversion is not supported and throws if a TwoWay binding attempts it.
        /// </summary>
        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IValueConverter Members
    }
}
