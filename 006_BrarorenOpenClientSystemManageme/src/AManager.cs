using System;
using System.ComponentModel;

namespace Braroren.Open.Client.SystemManagement.Common
{
    /// <summary>
    /// Base class of the managers (system, energy, network)
    /// </summary>
    public abstract class AManager : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Set by Init, cleared by Dispose
        /// </summary>
        protected bool m_Initialized;

        /// <summary>
        /// Id of the manager, used as the source of its events
        /// </summary>
        public abstract string ManagerId { get; }

        /// <summary>
        /// Initialized status
        /// </summary>
        public bool Initialized
        {
            get { return m_Initialized; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise the property changed event
        /// </summary>
        /// <param name="propertyName"></param>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Initialize the manager
        /// </summary>
        public virtual void Init()
        {
            m_Initialized = true;
        }

        /// <summary>
        /// Read again the managed values
        /// </summary>
        public virtual void Refresh()
        {
        }

        public virtual void Dispose()
        {
            m_Initialized = false;
        }
    }

    /// <summary>
    /// Event raised by a manager
    /// </summary>
    public class AManagerEventArgs : EventArgs
    {
        /// <summary>
        /// Id of the manager that raised the event
        /// </summary>
        public string Source { get; private set; }

        public AManagerEventArgs(string source)
        {
            this.Source = source;
        }
    }

    /// <summary>
    /// Error raised by a manager
    /// </summary>
    public class AManagerErrorEventArgs : AManagerEventArgs
    {
        /// <summary>
        /// Error type
        /// </summary>
        public EErrorTypes ErrorType { get; private set; }

        /// <summary>
        /// Error message
        /// </summary>
        public string Message { get; private set; }

        public AManagerErrorEventArgs(string source, EErrorTypes errorType, string message)
            : base(source)
        {
            this.ErrorType = errorType;
            this.Message = message;
        }
    }
}
