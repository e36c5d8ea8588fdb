/*
 * Base UserControl for views. It gives each view a Guid id and a logger that is resolved on first
 * use, and it reports on a data context that implements IViewLoadedAware through its IsViewLoaded
 * flag. Loaded sets that flag and Unloaded clears it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using CommonServiceLocator;

namespace Braroren.Domovea.Infrastructure.Views
{
    public class ControlViewBase : UserControl
    {
        
        public ControlViewBase()
        {
            // Subscribing in the base constructor makes every derived view report its state;
            // overrides of the handlers must call base to keep the flag updated.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        ~ControlViewBase()
        {
        }

        /// <summary>
        /// Each instance gets a fresh Guid unless the setter replaces it.
        /// </summary>
        private Guid m_UniqueId = Guid.NewGuid();
        public Guid UniqueId
        {
            get
            {
                return m_UniqueId;
            }
            set
            {
                m_UniqueId = value;
            }
        }

        private ILoggerService m_LoggerService;
        protected ILoggerService Logger
        {
            get
            {
                // Resolved from ServiceLocator on first access, so the locator must be configured
                // before any view logs.
                return m_LoggerService ??
                       (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerService>());
            }
        }


        public virtual void Cleanup()
        {
        }

        public virtual void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // DataContext is read when the event fires, so whichever context is current at that
            // moment is notified; other contexts are ignored.
            IViewLoadedAware viewLoadedAwareViewModel = DataContext as IViewLoadedAware;

            if (viewLoadedAwareViewModel != null)
            {
                viewLoadedAwareViewModel.IsViewLoaded = false;
            }
        }

        public virtual void OnLoaded(object sender, RoutedEventArgs e)
        {
            IViewLoadedAware viewLoadedAwareViewModel = DataContext as IViewLoadedAware;

            if (viewLoadedAwareViewModel != null)
            {
                viewLoadedAwareViewModel.IsViewLoaded = true;
            }
        }
    }
}
