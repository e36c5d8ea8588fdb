/*
 * Holds the camera archive's period filter as a single string field, shared by the
 * PeriodFilterMode property and four boolean views of it (today, last ten days, last month, all)
 * that a view can bind to, for example as radio buttons. Each boolean reads true when the field
 * matches its constant, and setting it to true writes that constant into the field. Three separate
 * flags, each starting true, record whether the today, ten-day and last-month modes are offered.
 */
using Braroren.Domovea.Infrastructure.Names;
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Cameras
{
    public class CameraArchiveFilterManagerViewModel : BrarorenViewModelBase
    {
        #region Properties

        /// <summary>
        /// Shared backing store for PeriodFilterMode and all four boolean mode properties below.
        /// </summary>
        private string m_CameraPeriodFilterMode = "All";
        public string PeriodFilterMode
        {
            get { return m_CameraPeriodFilterMode; }
            set
            {
                // A repeated value returns here without raising a notification.
                if (m_CameraPeriodFilterMode == value)
                {
                    return;
                }

                // A value rejected by IsValid leaves the field unchanged, but the notification
                // below still fires, so a bound control re-reads the stored mode.
                if (CameraPeriodFilterMode.IsValid(value))
                {
                    m_CameraPeriodFilterMode = value;
                }

                RaisePropertyChanged(() => PeriodFilterMode);
            }
        }

        #region PeriodFilterMode

        public bool IsTodayViewMode
        {
            get { return m_CameraPeriodFilterMode == CameraPeriodFilterMode.Today; }
            // Writes the shared field directly and raises only this property's name, so listeners
            // of PeriodFilterMode or the sibling flags get no notification from this setter.
            set
            {
                // Assigning false does not clear the mode: the field keeps its current value.
                if (value)
                {
                    m_CameraPeriodFilterMode = CameraPeriodFilterMode.Today;
                }

                RaisePropertyChanged(() => IsTodayViewMode);
            }
        }


        public bool IsLast10DaysViewMode
        {
            get { return m_CameraPeriodFilterMode == CameraPeriodFilterMode.Last10Days; }
            set
            {
                if (value)
                {
                    m_CameraPeriodFilterMode = CameraPeriodFilterMode.Last10Days;
                }

                RaisePropertyChanged(() => IsLast10DaysViewMode);
            }
        }

        public bool IsLastMonthViewMode
        {
            get { return m_CameraPeriodFilterMode == CameraPeriodFilterMode.LastMonth; }
            set
            {
                if (value)
                {
                    m_CameraPeriodFilterMode = CameraPeriodFilterMode.LastMonth;
                }

                RaisePropertyChanged(() => IsLastMonthViewMode);
            }
        }

        public bool IsAllDaysViewMode
        {
            get { return m_CameraPeriodFilterMode == CameraPeriodFilterMode.All; }
            set
            {
                if (value)
                {
                    m_CameraPeriodFilterMode = CameraPeriodFilterMode.All;
                }

                RaisePropertyChanged(() => IsAllDaysViewMode);
            }

        }
        #endregion

        #region ViewMode (availability)

        /// <summary>
        /// Availability flags only raise a notification when the value actually changes, and they
        /// are never checked by the mode setters in this class.
        /// </summary>
        private bool m_IsTodayViewModeAvailable = true;
        public bool IsTodayViewModeAvailable
        {
            get { return m_IsTodayViewModeAvailable; }
            set
            {
                if (value == m_IsTodayViewModeAvailable)
                {
                    return;
                }

                m_IsTodayViewModeAvailable = value;
                RaisePropertyChanged(() => IsTodayViewModeAvailable);
            }
        }

        private bool m_IsLast10DaysViewModeAvailable = true;
        public bool IsLast10DaysViewModeAvailable
        {
            get { return m_IsLast10DaysViewModeAvailable; }
            set
            {
                if (value == m_IsLast10DaysViewModeAvailable)
                {
                    return;
                }

                m_IsLast10DaysViewModeAvailable = value;
                RaisePropertyChanged(() => IsLast10DaysViewModeAvailable);
            }
        }


        private bool m_IsLastMonthViewModeAvailable = true;
        public bool IsLastMonthViewModeAvailable
        {
            get { return m_IsLastMonthViewModeAvailable; }
            set
            {
                if (value == m_IsLastMonthViewModeAvailable)
                {
                    return;
                }

                m_IsLastMonthViewModeAvailable = value;
                RaisePropertyChanged(() => IsLastMonthViewModeAvailable);
            }
        }

        #endregion

        #endregion // Properties

        #region Methods
        /// <summary>
        /// Adds nothing to the base cleanup.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
        }
        #endregion
    }
}
