/*
 * Base model for dialogs that holds a caption, arbitrary content and a dialog result, and signals
 * closing through CloseEvent. In this class CloseEvent is raised only by the DialogResult setter,
 * after the property change. CloseCommand, and the buttons of the derived dialogs, simply assign a
 * result and rely on that setter to close. The size service is resolved from the service locator
 * on first read and cached.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Braroren.Domovea.Business.DialogService;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

namespace Braroren.Domovea.Infrastructure.ViewModels.Dialog
{
    public class DialogBoxViewModel : BrarorenViewModelBase
    {
        private ISizeService m_SizeService;
        private string m_Caption;
        private ICommand m_CloseCommand;
        private object m_Content;
        private CustomDialogResult m_DialogResult;
        public event EventHandler CloseEvent;

        public DialogBoxViewModel()
        {
        }

        public DialogBoxViewModel(string caption)
            : this()
        {
            m_Caption = caption;
        }

        public DialogBoxViewModel(string caption, object content)
            : this(caption)
        {
            m_Content = content;
        }

        public CustomDialogResult DialogResult
        {
            get
            {
                return m_DialogResult;
            }
            // CloseEvent fires only when the result changes. Assigning the current value again is
            // ignored, and assigning the enum's zero-valued member before any other result raises
            // nothing, because the field starts at that default.
            set
            {
                if (m_DialogResult == value) return;
                m_DialogResult = value;
                RaisePropertyChanged(() => DialogResult);
                if (CloseEvent != null) CloseEvent(this, new EventArgs());
            }
        }

        public ISizeService SizeService
        {
            get
            {
                // Resolved lazily, so dialogs that never read the size service do not touch the
                // locator.
                if (m_SizeService == null)
                {
                    m_SizeService = ServiceLocator.Current.GetInstance<ISizeService>();
                }

                return m_SizeService;
            }
        }

        public object Content
        {
            get { return m_Content; }
            set
            {
                if (m_Content == value) return;
                m_Content = value;
                RaisePropertyChanged(() => Content);
            }
        }

        public virtual string Caption
        {
            get { return m_Caption; }
            set
            {
                if (m_Caption == value) return;
                m_Caption = value;
                RaisePropertyChanged(() => Caption);
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return m_CloseCommand ?? (m_CloseCommand = new DelegateCommand(()
                             => { DialogResult = CustomDialogResult.Close; }));
            }
        }
    }
}
