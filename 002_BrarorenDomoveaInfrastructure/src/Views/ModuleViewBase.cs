/*
 * Adds a bindable Title dependency property to the base control view, for views hosted as modules.
 */
using System.Windows;
using Braroren.Domovea.Infrastructure.Interfaces;
using CommonServiceLocator;

namespace Braroren.Domovea.Infrastructure.Views
{
    public class ModuleViewBase : ControlViewBase
    {

        /// <summary>
        /// The default metadata makes an unset title read as an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title",
                                                       typeof(string),
                                                       typeof(ModuleViewBase),
                                                       new PropertyMetadata(string.Empty));


        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); } 
        }

        public ModuleViewBase()
        {
        }

    }
}
