/*
 * Keeps six notification filter checkboxes in two groups that exclude each other: severity (low,
 * medium, high) and notification kind (simple, doorphone, security). IsFilterSetOnSeverity records
 * which group is active. Checking any box moves that flag to its own group, and the flag's setter
 * unchecks every box of the other group. As long as changes go through these setters, checked
 * boxes only ever come from one group. HasFilter reads all six boxes to tell whether any filter is
 * set.
 */
#region Using Directives

using Braroren.Domovea.Infrastructure.ViewModels;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Filters
{
    /// <summary>
    /// NotificationFilterViewModel
    /// </summary>
    public class NotificationFilterViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// LowSeverity filter is checked or not 
        /// </summary>
        private bool m_IsLowSeverityChecked;
        /// <summary>
        /// MediumSeverity filter is checked or not 
        /// </summary>
        private bool m_IsMediumSeverityChecked;
        /// <summary>
        /// HighSeverity filter is checked or not 
        /// </summary>
        private bool m_IsHighSeverityChecked;
        /// <summary>
        /// SimpleNotification filter is checked or not 
        /// </summary>
        private bool m_IsSimpleNotificationChecked;
        /// <summary>
        /// DoorphoneNotification filter is checked or not 
        /// </summary>
        private bool m_IsDoorphoneNotificationChecked;
        /// <summary>
        /// SecurityNotification filter is checked or not 
        /// </summary>
        private bool m_IsSecurityNotificationChecked;
        /// <summary>
        /// Filter on severity filter is checked or not 
        /// </summary>
        private bool m_IsFilterSetOnSeverity;
  
        /// <summary>
        /// Computed on every read from the six public properties. For example, all six false gives
        /// false, and only Doorphone checked gives true. It raises no change notification of its
        /// own.
        /// </summary>
        public bool HasFilter
        {
            get
            {
                return IsLowSeverityChecked || IsMediumSeverityChecked || IsHighSeverityChecked ||
                    IsSimpleNotificationChecked || IsDoorphoneNotificationChecked || IsSecurityNotificationChecked;
            }
        }
        
        /// <summary>
        /// Filter on severity filter is set or not 
        /// </summary>
        public bool IsFilterSetOnSeverity
        {
            get
            {
                return m_IsFilterSetOnSeverity;
            }
            set
            {
                if (m_IsFilterSetOnSeverity != value)
                {
                    m_IsFilterSetOnSeverity = value;
                    // Switching the flag clears the opposite group through its public setters, so
                    // each box that was checked raises its own change notification; the flag
                    // itself raises none. Those setters receive false, which never writes the flag
                    // again, so there is no recursion.
                    if (m_IsFilterSetOnSeverity)
                    {
                        IsSimpleNotificationChecked = false;
                        IsDoorphoneNotificationChecked = false;
                        IsSecurityNotificationChecked = false;
                    }
                    else
                    {
                        IsLowSeverityChecked = false;
                        IsMediumSeverityChecked = false;
                        IsHighSeverityChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// LowSeverity filter is checked or not 
        /// </summary>
        public bool IsLowSeverityChecked
        { 
            get
            {
                return m_IsLowSeverityChecked;
            }
            set
            {
                if (m_IsLowSeverityChecked != value)
                {
                    m_IsLowSeverityChecked = value;
                    // Only checking a box moves the flag. Unchecking Low leaves it set, so the
                    // kind boxes stay cleared until one of them is checked.
                    if (m_IsLowSeverityChecked)
                    {
                        // Example: with Simple checked and the flag false, checking Low sets the
                        // flag to true, which unchecks Simple, Doorphone and Security before Low's
                        // own notification is raised below. Listeners therefore see the other
                        // group already cleared.
                        IsFilterSetOnSeverity = true;
                    }
                    RaisePropertyChanged(() => IsLowSeverityChecked);
                }
            }
        }

        /// <summary>
        /// MediumSeverity filter is checked or not 
        /// </summary>
        public bool IsMediumSeverityChecked
        {
            get
            {
                return m_IsMediumSeverityChecked;
            }
            set
            {
                if (m_IsMediumSeverityChecked != value)
                {
                    m_IsMediumSeverityChecked = value;
                    if (m_IsMediumSeverityChecked)
                    {
                        IsFilterSetOnSeverity = true;
                    }
                    RaisePropertyChanged(() => IsMediumSeverityChecked);
                }
            }
        }

        /// <summary>
        /// HighSeverity filter is checked or not 
        /// </summary>
        public bool IsHighSeverityChecked
        {
            get
            {
                return m_IsHighSeverityChecked;
            }
            set
            {
                if (m_IsHighSeverityChecked != value)
                {
                    m_IsHighSeverityChecked = value;
                    if (m_IsHighSeverityChecked)
                    {
                        IsFilterSetOnSeverity = true;
                    }
                    RaisePropertyChanged(() => IsHighSeverityChecked);
                }
            }
        }

        /// <summary>
        /// SimpleNotification filter is checked or not 
        /// </summary>
        public bool IsSimpleNotificationChecked
        {
            get
            {
                return m_IsSimpleNotificationChecked;
            }
            set
            {
                if (m_IsSimpleNotificationChecked != value)
                {
                    m_IsSimpleNotificationChecked = value;
                    if (m_IsSimpleNotificationChecked)
                    {
                        // Mirror of the severity setters: checking a kind box sets the flag to
                        // false, which unchecks Low, Medium and High. If the flag is already
                        // false, its setter returns early and nothing else is cleared.
                        IsFilterSetOnSeverity = false;
                    }
                    RaisePropertyChanged(() => IsSimpleNotificationChecked);
                }
            }
        }

        /// <summary>
        /// DoorphoneNotification filter is checked or not 
        /// </summary>
        public bool IsDoorphoneNotificationChecked
        {
            get
            {
                return m_IsDoorphoneNotificationChecked;
            }
            set
            {
                if (m_IsDoorphoneNotificationChecked != value)
                {
                    m_IsDoorphoneNotificationChecked = value;
                    if (m_IsDoorphoneNotificationChecked)
                    {
                        IsFilterSetOnSeverity = false;
                    }
                    RaisePropertyChanged(() => IsDoorphoneNotificationChecked);
                }
            }
        }

        /// <summary>
        /// SecurityNotification filter is checked or not 
        /// </summary>
        public bool IsSecurityNotificationChecked
        {
            get
            {
                return m_IsSecurityNotificationChecked;
            }
            set
            {
                if (m_IsSecurityNotificationChecked != value)
                {
                    m_IsSecurityNotificationChecked = value;
                    if (m_IsSecurityNotificationChecked)
                    {
                        // Same rule as Simple and Doorphone. Checking Security after any severity
                        // box clears that box first, so Security and a severity level are never
                        // both checked through these setters.
                        IsFilterSetOnSeverity = false;
                    }
                    RaisePropertyChanged(() => IsSecurityNotificationChecked);
                }
            }
        }

        #endregion
    }
}
