/*
 * Picks one of five caller-supplied WPF Styles for a SequenceState value, so that a control's
 * style can follow a sequence's current state through a binding. Convert only reads the style
 * properties and keeps no other state.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    public class SequenceStateToStyleConverter : IValueConverter
    {
        public Style PlayStyle { get; set; }
        public Style PauseStyle { get; set; }
        public Style StopStyle { get; set; }
        public Style RecordStyle { get; set; }
        public Style SkipnextStyle { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // PlayStyle is the fallback. A null value, a value that is not a SequenceState, or a
            // SequenceState member with no case below all yield it.
            var textToReturn = PlayStyle;
            if (value is SequenceState)
            {
                switch ((SequenceState)value)
                {
                    case SequenceState.Play: textToReturn = PlayStyle; break;
                    case SequenceState.Pause: textToReturn = PauseStyle; break;
                    case SequenceState.Stop: textToReturn = StopStyle; break;
                    case SequenceState.Record: textToReturn = RecordStyle; break;
                    case SequenceState.SkipNext: textToReturn = SkipnextStyle; break;
                }
            }
            return textToReturn;
        }


        /// <summary>
        /// Only source-to-target conversion is supported, so a binding that writes back through
        /// this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
