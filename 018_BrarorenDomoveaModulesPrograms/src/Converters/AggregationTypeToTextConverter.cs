/*
 * Turns an aggregation key string of the form ActionType|Category into a localized group title for
 * display. The first part is parsed as a StepActionType. Device keys take their title from the
 * DeviceCategory named by the second part, while Sequence and Group keys ignore that part. Input
 * that is not a string, has fewer than two parts, or names an unhandled action type gives an empty
 * string. The conversion works one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.Converters
{
    public class AggregationTypeToTextConverter : IValueConverter
    {
        #region Properties

        public DataTemplate LightTemplate { get; set; }
        public DataTemplate ShutterTemplate { get; set; }
        public DataTemplate SocketTemplate { get; set; }
        public DataTemplate CommandTemplate { get; set; }
        public DataTemplate HvacTemplate { get; set; }
        public DataTemplate KnxSceneTemplate { get; set; }
        public DataTemplate SecurityTemplate { get; set; }
        public DataTemplate OtherTemplate { get; set; }
        public DataTemplate GroupTemplate { get; set; }
        public DataTemplate SequenceTemplate { get; set; }

        #endregion

        /// <summary>
        /// Maps each listed category to its localized group name; any other value returns null.
        /// </summary>
        private static string GetDeviceCategoryName(DeviceCategory category)
        {
            string res = null;

            switch (category)
            {
                case DeviceCategory.Light:
                    res = DevicesResources.CategoryGroupLight;
                    break;
                case DeviceCategory.Output:
                    res = DevicesResources.CategoryGroupOutput;
                    break;
                case DeviceCategory.Command:
                    res = DevicesResources.CategoryGroupCommand;
                    break;
                case DeviceCategory.Shutter:
                    res = DevicesResources.CategoryGroupShutter;
                    break;
                case DeviceCategory.Security:
                    res = DevicesResources.CategoryGroupSecurity;
                    break;
                case DeviceCategory.Hvac:
                    res = DevicesResources.CategoryGroupHVAC;
                    break;
                case DeviceCategory.KnxScene:
                    res = DevicesResources.CategoryGroupScene;
                    break;
                case DeviceCategory.Other:
                    res = DevicesResources.CategoryGroupOther;
                    break;
            }

            return res;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string aggregationType = value as string;

            var aggregationTypeText = string.Empty;

            if (aggregationType != null)
            {
                // Example: 'Device|Light' splits into Device and Light and yields the light group
                // title; parts after the second are ignored.
                var parsedAggregationType = aggregationType.Split(new[] {'|'});

                StepActionType actionType;

                // Both parts are required even for Sequence and Group, so 'Sequence' alone yields
                // an empty string. Enum.TryParse here is case-sensitive and also accepts numeric
                // strings.
                if (parsedAggregationType.Length >= 2  && Enum.TryParse(parsedAggregationType[0], out actionType))
                {
                    switch (actionType)
                    {
                        case StepActionType.Device:
                            DeviceCategory result;

                            if (Enum.TryParse(parsedAggregationType[1], out result))
                            {
                                // A category outside the mapped ones makes this null, so the
                                // converter then returns null rather than an empty string.
                                aggregationTypeText = GetDeviceCategoryName(result);
                            }

                            break;
                        case StepActionType.Sequence:
                            aggregationTypeText = DevicesResources.CategoryGroupSequence;
                            break;
                        case StepActionType.Group:
                            aggregationTypeText = DevicesResources.Group;
                            break;
                    }
                }
            }

            return aggregationTypeText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only source-to-target conversion is supported.
            throw new NotSupportedException();
        }
    }
}
