/*
 * Maps a boxed ECSState value directly to one of three templates, so the bound item must be the
 * enum value itself, not a view model. States without a case and any other item go to the base
 * selector, which in WPF returns null. Design mode returns null up front.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.Design;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class EcsStateTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AutomaticTemplate { get; set; }
        public DataTemplate PriorityOffTemplate { get; set; }
        public DataTemplate SkippedOnTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }
            DataTemplate returnTemplate = null;
            // A null item fails this type test and takes the else branch.
            if (item is ECSState)
            {
                var state = (ECSState)item;

                switch (state)
                {
                    case ECSState.Auto:
                        returnTemplate = AutomaticTemplate;
                        break;

                    case ECSState.PriorityOff:
                        returnTemplate = PriorityOffTemplate;
                        break;

                    case ECSState.SkippedOn:
                        returnTemplate = SkippedOnTemplate;
                        break;

                    // The remaining ECSState values get the base result. A matched state whose
                    // template property was never set likewise yields null.
                    default:
                        returnTemplate = base.SelectTemplate(item, container);
                        break;
                }
            }
            else
                returnTemplate = base.SelectTemplate(item, container);

            return returnTemplate;
        }
    }
}
