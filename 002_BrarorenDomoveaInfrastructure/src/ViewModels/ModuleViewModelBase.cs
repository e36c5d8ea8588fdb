/*
 * Base view model for modules that adds a title, which raises a change notification only when set
 * to a different string.
 */
namespace Braroren.Domovea.Infrastructure.ViewModels
{
    public class ModuleViewModelBase : BrarorenViewModelBase
    {
        private string _title;

        public string Title
        {
            get { return _title; }
            set
            {
                if (value == _title) return;
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }
    }
}
