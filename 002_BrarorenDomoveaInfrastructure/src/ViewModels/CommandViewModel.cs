/*
 * Pairs a display title with a command so a view can render a labelled button, and notifies
 * bindings only when either value actually changes.
 */
using System.Linq.Expressions;
using System.Windows.Input;

namespace Braroren.Domovea.Infrastructure.ViewModels
{
    public class CommandViewModel : BrarorenViewModelBase
    {
        private ICommand m_Command;
        private string m_Title;

        public CommandViewModel()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor and assigns the fields directly, so construction
        /// raises no change notifications.
        /// </summary>
        public CommandViewModel(string title, ICommand command)
            : this()
        {
            m_Command = command;
            m_Title = title;
        }

        public string Title
        {
            get { return m_Title; }
            set
            {
                if (m_Title == value) return;
                m_Title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public ICommand Command
        {
            get { return m_Command; }
            set
            {
                if (m_Command == value) return;
                m_Command = value;
                RaisePropertyChanged(() => Command);
            }
        }
    }
}
