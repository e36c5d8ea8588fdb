/*
 * Holds the display state of one front in the front-selection list: its description text, whether
 * it is selected and whether it is shown. Each setter raises a change notification only when the
 * value really changes, so repeated assignments do not refresh bindings.
 */
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Actions.Shutter
{
    public class FrontViewModel : BrarorenViewModelBase
    {
        private string m_Description;
        private bool m_Status;
        private bool m_Selected;
        private bool m_Visible;

        /// <summary>
        /// The name is written to the field directly, while the initial selection goes through
        /// Selected, so a new front starts hidden (Visible false) until its owner sets visibility.
        /// </summary>
        public FrontViewModel(string name, bool activated)
        {
            this.m_Description = name;
            this.Selected = activated;
        }

        public string Description
        {
            get { return m_Description; }
            set
            {
                if (m_Description == value)
                    return;
                m_Description = value;
                RaisePropertyChanged(() => this.Description);
            }
        }

        public bool Selected
        {
            get { return m_Selected; }
            set
            {
                if (m_Selected == value)
                    return;
                m_Selected = value;
                RaisePropertyChanged(() => this.Selected);
            }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                if (m_Visible == value)
                    return;
                m_Visible = value;
                RaisePropertyChanged(() => this.Visible);
            }
        }
    }
}
