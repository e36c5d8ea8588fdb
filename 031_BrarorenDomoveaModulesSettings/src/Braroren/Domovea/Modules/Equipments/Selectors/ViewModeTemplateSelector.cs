/*
 * Maps a view-mode enum value to one of five settable templates, falling back to the base
 * selector's choice when no match is found. Each of GroupView, CameraView and SequenceView has its
 * own branch, and these branches share templates. For example, GroupView.List and CameraView.List
 * both yield ListTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.Profiles.Enums;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class ViewModeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RibbonTemplate { get; set; }

        public DataTemplate ListTemplate { get; set; }

        public DataTemplate SquareTemplate { get; set; }

        public DataTemplate CalendarTemplate { get; set; }

        public DataTemplate MosaicTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;

            // Enum values with no case in a branch leave template null. An item of any other type
            // also leaves it null, as does a template property that was never set.
            if (item is GroupView)
            {
                switch ((GroupView)item)
                {
                    case GroupView.Ribbon:
                        template = RibbonTemplate;
                        break;
                    case GroupView.List:
                        template = ListTemplate;
                        break;
                }
            }
            else if (item is CameraView)
            {
                switch ((CameraView)item)
                {
                    case CameraView.List:
                        template = ListTemplate;
                        break;
                    case CameraView.Mosaic:
                        template = MosaicTemplate;
                        break;
                }
            }
            else if (item is SequenceView)
            {
                switch ((SequenceView)item)
                {
                    case SequenceView.Ribbon:
                        template = RibbonTemplate;
                        break;
                    case SequenceView.Calendar:
                        template = CalendarTemplate;
                        break;
                }
            }

            // A null template, for whatever reason, is handed to the base selector.
            if (template == null)
            {
                template = base.SelectTemplate(item, container);
            }

            return template;
        }
    }
}
