/*
 * Window base class that gives each window a Guid identifier, generated at construction and
 * replaceable, and a logger resolved from the service locator on first use, then cached. Cleanup
 * is an empty virtual hook for subclasses.
 */
using System;
using System.Windows;
using Braroren.Domovea.Infrastructure.Interfaces;
using CommonServiceLocator;

namespace Braroren.Domovea.Infrastructure.Views
{
    public class WindowViewBase : Window
    {
        ~WindowViewBase()
        {
        }

        private Guid m_UniqueId = Guid.NewGuid();
        public Guid UniqueId
        {
            get { return m_UniqueId; }
            set { m_UniqueId = value; }
        }

        private ILoggerService m_LoggerService;
        protected ILoggerService Logger
        {
            get { return m_LoggerService ?? (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerService>()); }
        }

        public virtual void Cleanup()
        {
        }
    }
}
