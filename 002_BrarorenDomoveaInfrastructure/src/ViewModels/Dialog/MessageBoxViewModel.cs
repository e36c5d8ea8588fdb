/*
 * Builds a message dialog whose buttons are CommandViewModel entries in Commands, in the order
 * they are added. Each button's command sets a specific DialogResult, and the base class raises
 * CloseEvent on that change. Single-OK layouts given a positive delay also start a dispatcher
 * timer; when it elapses it executes the OK command, so the dialog closes itself with an Ok
 * result. Cleanup stops that timer if the dialog goes away first.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Threading;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Localization;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Infrastructure.ViewModels.Dialog
{
    public class MessageBoxViewModel : DialogBoxViewModel
    {
        private ObservableCollection<CommandViewModel> m_Commands;
        private DispatcherTimer m_Timer;
        private CustomDialogIcon m_Icon;
        private ICommand m_NoCommand;
        private ICommand m_OkCommand;
        private ICommand m_YesCommand;
        private ICommand m_CancelCommand;

        public MessageBoxViewModel(CustomDialogButton dialogButtons, CustomDialogIcon icon, string caption, string content, int secondsToWait = -1)
            : base(caption, content)
        {
            m_Icon = icon;
            // Buttons get localized labels, and an enum value not matched below adds no buttons.
            // Only the Ok layout honours secondsToWait: Ok with 5 closes itself after five
            // seconds, while OkCancel with 5 ignores the delay.
            switch (dialogButtons)
            {
                case CustomDialogButton.Ok:
                    Commands.Add(new CommandViewModel(OthersResources.PopupOk, OkCommand));
                    if (secondsToWait > 0) StartTimer(secondsToWait);
                    break;
                case CustomDialogButton.OkCancel:
                    Commands.Add(new CommandViewModel(OthersResources.PopupOk, OkCommand));
                    Commands.Add(new CommandViewModel(OthersResources.PopupCancel, CancelCommand));
                    break;
                case CustomDialogButton.YesNo:
                    Commands.Add(new CommandViewModel(OthersResources.PopupYes, YesCommand));
                    Commands.Add(new CommandViewModel(OthersResources.PopupNo, NoCommand));
                    break;
                case CustomDialogButton.YesNoCancel:
                    Commands.Add(new CommandViewModel(OthersResources.PopupYes, YesCommand));
                    Commands.Add(new CommandViewModel(OthersResources.PopupNo, NoCommand));
                    Commands.Add(new CommandViewModel(OthersResources.PopupCancel, CancelCommand));
                    break;
            }
        }

        public MessageBoxViewModel(string okTitle, CustomDialogIcon icon, string caption, string content, int secondsToWait = -1)
            : base(caption, content)
        {
            m_Icon = icon;
            Commands.Add(new CommandViewModel(okTitle, OkCommand));
            if (secondsToWait > 0) StartTimer(secondsToWait);
        }

        /// <summary>
        /// This two-button form takes no delay, so it never closes on its own.
        /// </summary>
        public MessageBoxViewModel(string okTitle, string cancelTitle, CustomDialogIcon icon, string caption, string content)
            : base(caption, content)
        {
            m_Icon = icon;
            Commands.Add(new CommandViewModel(okTitle, OkCommand));
            Commands.Add(new CommandViewModel(cancelTitle, CancelCommand));
        }

        public CustomDialogIcon Icon
        {
            get { return m_Icon; }
            set
            {
                if (m_Icon == value) return;
                m_Icon = value;
                RaisePropertyChanged(() => Icon);
            }
        }

        public ObservableCollection<CommandViewModel> Commands
        {
            // Created on first access; the constructors depend on this when they call Add.
            get { return m_Commands ?? (m_Commands = new ObservableCollection<CommandViewModel>()); }
        }

        public ICommand OkCommand
        {
            get
            {
                // Each result command is built once and reused, so every CommandViewModel holding
                // it invokes the same instance.
                return m_OkCommand ?? (m_OkCommand = new DelegateCommand(()
                             => { DialogResult = CustomDialogResult.Ok; }));
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(()
                             => { DialogResult = CustomDialogResult.Cancel; }));
            }
        }

        public ICommand YesCommand
        {
            get
            {
                return m_YesCommand ?? (m_YesCommand = new DelegateCommand(()
                             => { DialogResult = CustomDialogResult.Yes; }));
            }
        }

        public ICommand NoCommand
        {
            get
            {
                return m_NoCommand ?? (m_NoCommand = new DelegateCommand(()
                             => { DialogResult = CustomDialogResult.No; }));
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // A null timer means none was started or it has already fired. Otherwise, stopping and
            // unhooking it keeps a later tick from setting Ok on a dialog that is being torn down.
            if (m_Timer == null) return;
            m_Timer.Stop();
            m_Timer.Tick -= OnTimerTick;
            m_Timer = null;
        }

        private void StartTimer(int secondsToWait)
        {
            // With secondsToWait of 3 the interval is three seconds, and the first tick closes the
            // dialog.
            if (secondsToWait > -1)
            {
                m_Timer = new DispatcherTimer
                              {
                                  Interval = TimeSpan.FromSeconds(secondsToWait)
                              };
                m_Timer.Tick += OnTimerTick;
                m_Timer.Start();
            }
        }

        protected void OnTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped and released before OK runs, so it fires only once, and Cleanup
            // later finds it null and returns early.
            m_Timer.Stop();
            m_Timer.Tick -= OnTimerTick;
            m_Timer = null;
            OkCommand.Execute(null);
        }
    }
}
