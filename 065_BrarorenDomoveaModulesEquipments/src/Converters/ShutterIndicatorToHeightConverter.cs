/*
 * Turns a ShutterState into one of four settable double heights, so a shutter indicator can be
 * sized by state. Unlike the neighbouring converters, it has no null path: it always returns a
 * boxed double, or throws on bad input.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    public class ShutterIndicatorToHeightConverter  : IValueConverter
    {
        public Double IntermediateStateHeight { get; set; }
        public Double OpenedStateHeight { get; set; }
        public Double ClosedStateHeight { get; set; }
        public Double UnknownStateHeight { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture)
        {
            // Defaulting to UnknownStateHeight means an enum value outside the four cases still
            // gets the unknown height.
            Double height = UnknownStateHeight;
            // Unboxing requires a boxed ShutterState, so a null value or any other type throws
            // here instead of falling back.
            var state = (ShutterState)value;

            switch (state)
            {
                case ShutterState.Intermediate:
                    height = IntermediateStateHeight;
                    break;
                case ShutterState.Opened:
                    height = OpenedStateHeight;
                    break;
                case ShutterState.Closed:
                    height = ClosedStateHeight;
                    break;
                case ShutterState.Unknown:
                    height = UnknownStateHeight;
                    break;
            }

            return height;
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IValueConverter Members
    }
}
