/*
 * On creation, subscribes to unhandled exceptions on the current application's dispatcher, marks
 * each one handled so WPF does not end the application, and logs its message and exception through
 * the base class Logger under LoggerType.Exception.
 */
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Braroren.Domovea.ViewModels
{
    public class ShellViewModel : BrarorenViewModelBase
    {
        public ShellViewModel()
        {
            Application.Current.Dispatcher.UnhandledException += OnDispatcherUnhandledException;
        }

        private void OnMainWindowClosing(object sender, CancelEventArgs e)
        {
        }

        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            var ex = e.Exception;
            e.Handled = true;
            Logger.Error(ex.Message, ex, LoggerType.Exception);
        }
    }
}
