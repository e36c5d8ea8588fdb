using System;
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Enums;

namespace Braroren.Evtarix.Modules.Programs.Selectors
{
    /// <summary>
    /// Picks a template from a string of the form "ActionType|DeviceCategory", where both parts
    /// must parse as the named enum values.
    /// </summary>
    public class AggregationTypeTemplateSelector : DataTemplateSelector
    {

        /// <summary>
        /// Template used to display a set of lights item
        /// </summary>
        public DataTemplate LightTemplate { get; set; }

        /// <summary>
        /// Template used to display a set of shutters item
        /// </summary>
        public DataTemplate ShutterTemplate { get; set; }

        /// <summary>
        /// Template used to display a set of sockets item
        /// </summary>
        public DataTemplate SocketTemplate { get; set; }


        /// <summary>
        /// Template used to display a set of commands item
        /// </summary>
        public DataTemplate CommandTemplate { get; set; }

        /// <summary>
        /// Template used to display a set of hvac item
        /// </summary>
        public DataTemplate HvacTemplate { get; set; }

        /// <summary>
        /// Template used to display a set of Knx scene
        /// </summary>
        public DataTemplate KnxSceneTemplate { get; set; }

        /// <summary>
        /// Template used to display a set of security item
        /// </summary>
        public DataTemplate SecurityTemplate { get; set; }

        /// <summary>
        /// Template used to display a set of other item
        /// </summary>
        public DataTemplate OtherTemplate { get; set; }

        /// <summary>
        /// Template used to display a group item
        /// </summary>
        public DataTemplate GroupTemplate { get; set; }

        /// <summary>
        /// Template used to display a sequence item.
        /// </summary>
        public DataTemplate SequenceTemplate { get; set; }

        #region overrides
        /// <summary>
        /// Template choice according to value type
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Null is returned for anything that is not such a string, so the default presenter
            // shows the item.
            DataTemplate template = null;
            var att = item as string;
            if(att != null)
            {
                // At least two parts are needed even for Sequence and Group, whose second part is
                // ignored; "Group" alone yields no template.
                var tab = att.Split(new char[] {'|'});
                if(tab.Length >= 2)
                {
                    StepActionType type;
                    // Enum.TryParse is case sensitive here and also accepts numeric text, so
                    // "0|Light" parses to the action with value zero.
                    if (Enum.TryParse(tab[0], out type))
                    {
                        switch (type)
                        {
                            case StepActionType.Device:
                                DeviceCategory category;
                                // An unknown category leaves the template null rather than falling
                                // back to OtherTemplate.
                                if (Enum.TryParse(tab[1], out category))
                                {
                                    template = GetDeviceTemplate(category);
                                }
                                break;
                            case StepActionType.Sequence:
                                template = SequenceTemplate;
                                break;
                            case StepActionType.Group:
                                template = GroupTemplate;
                                break;
                        }
                    }
                }
            }
            return template;
        }
        #endregion

        /// <summary>
        /// Categories without a case here return null.
        /// </summary>
        private DataTemplate GetDeviceTemplate(DeviceCategory category)
        {
            DataTemplate template = null;
            switch (category)
            {
                case DeviceCategory.Light:
                    template = LightTemplate;
                    break;
                case DeviceCategory.Socket:
                    template = SocketTemplate;
                    break;
                case DeviceCategory.MyCommand:
                    template = CommandTemplate;
                    break;
                case DeviceCategory.Shutter:
                    template = ShutterTemplate;
                    break;
                case DeviceCategory.Hvac:
                    template = HvacTemplate;
                    break;
                case DeviceCategory.Security:
                    template = SecurityTemplate;
                    break;
                case DeviceCategory.KnxScene:
                    template = KnxSceneTemplate;
                    break;
                case DeviceCategory.Other:
                    template = OtherTemplate;
                    break;
            }
            return template;
        }
    }
}
