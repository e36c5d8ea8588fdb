/*
 * Drives a ventilation indicator's display from device data. ApplyProperties parses a speed and a
 * maximum speed from incoming key/value text and passes them to the Speed and MaximumSpeed
 * setters. Those setters rebuild a grid of 0/1 opacity properties through
 * ComputeVentilationOpacity, so that exactly one (maximum, speed) cell is 1 when both values are
 * in range. FormatedSpeedString turns the current pair into a localized label. A
 * TimerIndicatorViewModel receives each applied update after the speed data has been handled, and
 * Cleanup releases it. Speed is applied before MaximumSpeed, so the grid ends up computed from the
 * final pair of values.
 */
using System;
using System.Linq.Expressions;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Timers;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac
{
    /// <summary>
    /// Extends the on/off indicator with a speed level, an upper bound on that level, and one Int32
    /// property for each possible (maximum, speed) pair. Maximum speeds 1 to 6 are covered, which
    /// gives 27 properties in all.
    /// </summary>
    public class VentilationIndicatorViewModel : OnOffIndicatorViewModel
    {
        #region Attributes
        /// <summary>
        /// Current speed level. It stays 0 until a parsed "VentilationSpeed" value is applied, and
        /// it changes through Speed so that the opacity grid is rebuilt with it.
        /// </summary>
        private int m_Speed;
        /// <summary>
        /// Number of speed levels. It stays 0 until "MaximumSpeed" metadata is applied, and
        /// ComputeVentilationOpacity sends 0 to its default case.
        /// </summary>
        private int m_MaximumSpeed;

        /// <summary>
        /// Timer sub-indicator for the same urn. Cleanup sets it to null, after which updates are
        /// no longer forwarded to it.
        /// </summary>
        private TimerIndicatorViewModel m_TimerIndicator;

        /// <summary>
        /// Backing fields for the grid, named by maximum speed and then speed.
        /// ComputeVentilationOpacity first sets every one to 0 and then at most one to 1. Example:
        /// maximum 1 with speed 1 leaves m_VentilationOpacityMax1Speed1 at 1 and this field at 0.
        /// </summary>
        private int m_VentilationOpacityMax1Speed0;
        private int m_VentilationOpacityMax1Speed1;

        /// <summary>
        /// Row for a maximum of 2, with one cell each for speeds 0, 1 and 2.
        /// </summary>
        private int m_VentilationOpacityMax2Speed0;
        private int m_VentilationOpacityMax2Speed1;
        private int m_VentilationOpacityMax2Speed2;

        /// <summary>
        /// Row for a maximum of 3, with cells for speeds 0 to 3.
        /// </summary>
        private int m_VentilationOpacityMax3Speed0;
        private int m_VentilationOpacityMax3Speed1;
        private int m_VentilationOpacityMax3Speed2;
        private int m_VentilationOpacityMax3Speed3;

        /// <summary>
        /// Row for a maximum of 4, with cells for speeds 0 to 4.
        /// </summary>
        private int m_VentilationOpacityMax4Speed0;
        private int m_VentilationOpacityMax4Speed1;
        private int m_VentilationOpacityMax4Speed2;
        private int m_VentilationOpacityMax4Speed3;
        private int m_VentilationOpacityMax4Speed4;

        /// <summary>
        /// Row for a maximum of 5, with cells for speeds 0 to 5.
        /// </summary>
        private int m_VentilationOpacityMax5Speed0;
        private int m_VentilationOpacityMax5Speed1;
        private int m_VentilationOpacityMax5Speed2;
        private int m_VentilationOpacityMax5Speed3;
        private int m_VentilationOpacityMax5Speed4;
        private int m_VentilationOpacityMax5Speed5;

        /// <summary>
        /// Row for a maximum of 6, with cells for speeds 0 to 6; each row has one more cell than
        /// its maximum.
        /// </summary>
        private int m_VentilationOpacityMax6Speed0;
        private int m_VentilationOpacityMax6Speed1;
        private int m_VentilationOpacityMax6Speed2;
        private int m_VentilationOpacityMax6Speed3;
        private int m_VentilationOpacityMax6Speed4;
        private int m_VentilationOpacityMax6Speed5;
        private int m_VentilationOpacityMax6Speed6;
        #endregion

        #region Constructors
        /// <summary>
        /// Registers the base as an IndicatorType.Ventilation indicator for this urn. It also
        /// creates the timer indicator before any properties are applied, so the first
        /// ApplyProperties call already forwards to it.
        /// </summary>
        public VentilationIndicatorViewModel(String urn, DeviceType type, Boolean isGroupedMode)
            : base(urn, IndicatorType.Ventilation, isGroupedMode)
        {
            // Initialize Timer indicator
            m_TimerIndicator = new TimerIndicatorViewModel(urn);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Speed 0 gives the stop label, and speed 1 with a maximum of 1 gives the play label. Any
        /// other case puts the speed number into the speed label; for example, speed 3 with maximum
        /// 4 formats VentilationSpeedLabel with "3". Speed 1 with a maximum of 0 also falls through
        /// to the speed label.
        /// </summary>
        public String FormatedSpeedString
        {
            get
            {
                if (Speed == 0)
                {
                    return DevicesResources.VentilationStopLabel;
                }
                else if (Speed == 1 && MaximumSpeed == 1)
                {
                    return DevicesResources.VentilationPlayLabel;
                }
                else
                {
                    return String.Format(DevicesResources.VentilationSpeedLabel, Speed.ToString());
                }
            }
            // Assigning any value stores nothing; the setter only raises change notifications for
            // this label and for Speed, so bindings re-read both.
            set
            {
                this.RaisePropertyChanged(() => FormatedSpeedString);
                this.RaisePropertyChanged(() => Speed);
            }
        }

        public Int32 Speed
        {
            get { return m_Speed; }
            set
            {
                // Returns early when the value is unchanged. Repeating the same speed therefore
                // raises no notification and does not rebuild the grid.
                if (m_Speed == value) { return; }
                m_Speed = value;

                // Rebuilds the grid from the new speed and the current maximum. When MaximumSpeed
                // is applied afterwards, its setter rebuilds the grid again with the final pair.
                ComputeVentilationOpacity(m_Speed, m_MaximumSpeed);
                // The label depends on Speed, so it is notified here.
                this.RaisePropertyChanged(() => FormatedSpeedString);
            }
        }

        /// <summary>
        /// Decimal text of MaximumSpeed. Its change notification is raised by the MaximumSpeed
        /// setter, since this property has no setter of its own.
        /// </summary>
        public String FormatedMaxSpeedString
        {
            get { return MaximumSpeed.ToString(); }
        }

        public Int32 MaximumSpeed
        {
            get { return m_MaximumSpeed; }
            set
            {
                // There is no equality check here. Every assignment rebuilds the grid and raises
                // both notifications, even when the value is unchanged.
                m_MaximumSpeed = value;

                ComputeVentilationOpacity(m_Speed, m_MaximumSpeed);
                this.RaisePropertyChanged(() => MaximumSpeed);
                this.RaisePropertyChanged(() => FormatedMaxSpeedString);
            }
        }

        /// <summary>
        /// Each opacity setter raises its own notification on every assignment, even when the value
        /// is unchanged. So one ComputeVentilationOpacity call raises 27 notifications for the
        /// reset, plus one more when a cell is set to 1.
        /// </summary>
        public Int32 VentilationOpacityMax1Speed0
        {
            get { return m_VentilationOpacityMax1Speed0; }
            set
            {
                m_VentilationOpacityMax1Speed0 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax1Speed0);
            }
        }
        public Int32 VentilationOpacityMax1Speed1
        {
            get { return m_VentilationOpacityMax1Speed1; }
            set
            {
                m_VentilationOpacityMax1Speed1 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax1Speed1);
            }
        }

        public Int32 VentilationOpacityMax2Speed0
        {
            get { return m_VentilationOpacityMax2Speed0; }
            set
            {
                m_VentilationOpacityMax2Speed0 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax2Speed0);
            }
        }
        public Int32 VentilationOpacityMax2Speed1
        {
            get { return m_VentilationOpacityMax2Speed1; }
            set
            {
                m_VentilationOpacityMax2Speed1 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax2Speed1);
            }
        }
        public Int32 VentilationOpacityMax2Speed2
        {
            get { return m_VentilationOpacityMax2Speed2; }
            set
            {
                m_VentilationOpacityMax2Speed2 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax2Speed2);
            }
        }

        public Int32 VentilationOpacityMax3Speed0
        {
            get { return m_VentilationOpacityMax3Speed0; }
            set
            {
                m_VentilationOpacityMax3Speed0 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax3Speed0);
            }
        }
        public Int32 VentilationOpacityMax3Speed1
        {
            get { return m_VentilationOpacityMax3Speed1; }
            set
            {
                m_VentilationOpacityMax3Speed1 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax3Speed1);
            }
        }
        public Int32 VentilationOpacityMax3Speed2
        {
            get { return m_VentilationOpacityMax3Speed2; }
            set
            {
                m_VentilationOpacityMax3Speed2 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax3Speed2);
            }
        }
        public Int32 VentilationOpacityMax3Speed3
        {
            get { return m_VentilationOpacityMax3Speed3; }
            set
            {
                m_VentilationOpacityMax3Speed3 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax3Speed3);
            }
        }

        public Int32 VentilationOpacityMax4Speed0
        {
            get { return m_VentilationOpacityMax4Speed0; }
            set
            {
                m_VentilationOpacityMax4Speed0 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax4Speed0);
            }
        }
        public Int32 VentilationOpacityMax4Speed1
        {
            get { return m_VentilationOpacityMax4Speed1; }
            set
            {
                m_VentilationOpacityMax4Speed1 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax4Speed1);
            }
        }
        public Int32 VentilationOpacityMax4Speed2
        {
            get { return m_VentilationOpacityMax4Speed2; }
            set
            {
                m_VentilationOpacityMax4Speed2 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax4Speed2);
            }
        }
        public Int32 VentilationOpacityMax4Speed3
        {
            get { return m_VentilationOpacityMax4Speed3; }
            set
            {
                m_VentilationOpacityMax4Speed3 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax4Speed3);
            }
        }
        public Int32 VentilationOpacityMax4Speed4
        {
            get { return m_VentilationOpacityMax4Speed4; }
            set
            {
                m_VentilationOpacityMax4Speed4 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax4Speed4);
            }
        }

        public Int32 VentilationOpacityMax5Speed0
        {
            get { return m_VentilationOpacityMax5Speed0; }
            set
            {
                m_VentilationOpacityMax5Speed0 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax5Speed0);
            }
        }
        public Int32 VentilationOpacityMax5Speed1
        {
            get { return m_VentilationOpacityMax5Speed1; }
            set
            {
                m_VentilationOpacityMax5Speed1 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax5Speed1);
            }
        }
        public Int32 VentilationOpacityMax5Speed2
        {
            get { return m_VentilationOpacityMax5Speed2; }
            set
            {
                m_VentilationOpacityMax5Speed2 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax5Speed2);
            }
        }
        public Int32 VentilationOpacityMax5Speed3
        {
            get { return m_VentilationOpacityMax5Speed3; }
            set
            {
                m_VentilationOpacityMax5Speed3 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax5Speed3);
            }
        }
        public Int32 VentilationOpacityMax5Speed4
        {
            get { return m_VentilationOpacityMax5Speed4; }
            set
            {
                m_VentilationOpacityMax5Speed4 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax5Speed4);
            }
        }
        public Int32 VentilationOpacityMax5Speed5
        {
            get { return m_VentilationOpacityMax5Speed5; }
            set
            {
                m_VentilationOpacityMax5Speed5 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax5Speed5);
            }
        }

        public Int32 VentilationOpacityMax6Speed0
        {
            get { return m_VentilationOpacityMax6Speed0; }
            set
            {
                m_VentilationOpacityMax6Speed0 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax6Speed0);
            }
        }
        public Int32 VentilationOpacityMax6Speed1
        {
            get { return m_VentilationOpacityMax6Speed1; }
            set
            {
                m_VentilationOpacityMax6Speed1 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax6Speed1);
            }
        }
        public Int32 VentilationOpacityMax6Speed2
        {
            get { return m_VentilationOpacityMax6Speed2; }
            set
            {
                m_VentilationOpacityMax6Speed2 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax6Speed2);
            }
        }
        public Int32 VentilationOpacityMax6Speed3
        {
            get { return m_VentilationOpacityMax6Speed3; }
            set
            {
                m_VentilationOpacityMax6Speed3 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax6Speed3);
            }
        }
        public Int32 VentilationOpacityMax6Speed4
        {
            get { return m_VentilationOpacityMax6Speed4; }
            set
            {
                m_VentilationOpacityMax6Speed4 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax6Speed4);
            }
        }
        public Int32 VentilationOpacityMax6Speed5
        {
            get { return m_VentilationOpacityMax6Speed5; }
            set
            {
                m_VentilationOpacityMax6Speed5 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax6Speed5);
            }
        }
        public Int32 VentilationOpacityMax6Speed6
        {
            get { return m_VentilationOpacityMax6Speed6; }
            set
            {
                m_VentilationOpacityMax6Speed6 = value;
                this.RaisePropertyChanged(() => VentilationOpacityMax6Speed6);
            }
        }

        /// <summary>
        /// ApplyProperties and Cleanup act on whatever instance is stored here when they run.
        /// </summary>
        public TimerIndicatorViewModel TimerIndicator
        {
            get { return m_TimerIndicator; }
            set
            {
                m_TimerIndicator = value;
                this.RaisePropertyChanged(() => TimerIndicator);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Runs the base cleanup first, then cleans up the timer and drops it. Because of the null
        /// check, a second Cleanup call skips the timer.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (m_TimerIndicator != null)
            {
                m_TimerIndicator.Cleanup();
                // Cleared so that later ApplyProperties calls skip forwarding rather than reach a
                // timer that has already been cleaned up.
                m_TimerIndicator = null;
            }
        }

        /// <summary>
        /// Reads the current speed from the Properties map and the maximum from Metadata. Each
        /// value is applied only when its key is present and its text parses as an Int32; otherwise
        /// the previous value stays. Example: Properties VentilationSpeed "2" and Metadata
        /// MaximumSpeed "3" set Speed to 2, with the grid computed against the old maximum.
        /// MaximumSpeed then becomes 3, leaving only VentilationOpacityMax3Speed2 at 1.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties)
        {
            // The base applies the on/off state before the speed data is read.
            base.ApplyProperties(properties);

            int vSpeed;
            // ContainsKey is checked first so that a missing key never reaches the indexer.
            // TryParse rejects text such as "2.5" or "fast", which leaves Speed unchanged.
            if (properties.Properties.ContainsKey("VentilationSpeed") && Int32.TryParse(properties.Properties["VentilationSpeed"], out vSpeed))
            {
                // Goes through the setter so that the grid and the label update; an unchanged
                // value stops there.
                Speed = vSpeed;
            }

            Int32 vMaximumSpeed;
            // Applied after Speed, so the last grid rebuild uses the new maximum together with the
            // new speed.
            if (properties.Metadata.ContainsKey("MaximumSpeed") && Int32.TryParse(properties.Metadata["MaximumSpeed"], out vMaximumSpeed))
            {
                MaximumSpeed = vMaximumSpeed;
            }

            // Forwarded last, after the speed data, and skipped once Cleanup has cleared the
            // timer.
            if (m_TimerIndicator != null)
            {
                m_TimerIndicator.ApplyProperties(properties);
            }
        }

        /// <summary>
        /// Follows the same sequence as the DeviceProperties overload, but both keys come from the
        /// one metadata collection. A "VentilationSpeed" entry in metadata therefore also sets the
        /// speed.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            base.ApplyProperties(metadata);

            int vSpeed;
            if (metadata.ContainsKey("VentilationSpeed") && Int32.TryParse(metadata["VentilationSpeed"], out vSpeed))
            {
                Speed = vSpeed;
            }

            Int32 vMaximumSpeed;
            if (metadata.ContainsKey("MaximumSpeed") && Int32.TryParse(metadata["MaximumSpeed"], out vMaximumSpeed))
            {
                MaximumSpeed = vMaximumSpeed;
            }

            if (m_TimerIndicator != null)
            {
                m_TimerIndicator.ApplyProperties(metadata);
            }
        }

        /// <summary>
        /// Resets all 27 cells to 0 and then sets at most one of them to 1. With a maximum of 1 to
        /// 6 and a speed from 0 up to that maximum, the matching cell becomes 1. Example: maximum 5
        /// with speed 4 sets VentilationOpacityMax5Speed4.
        /// </summary>
        private void ComputeVentilationOpacity(Int32 speed, Int32 maximumSpeed)
        {
            // Reset max 1
            VentilationOpacityMax1Speed0 = 0;
            VentilationOpacityMax1Speed1 = 0;

            // Reset max 2
            VentilationOpacityMax2Speed0 = 0;
            VentilationOpacityMax2Speed1 = 0;
            VentilationOpacityMax2Speed2 = 0;

            // Reset max 3
            VentilationOpacityMax3Speed0 = 0;
            VentilationOpacityMax3Speed1 = 0;
            VentilationOpacityMax3Speed2 = 0;
            VentilationOpacityMax3Speed3 = 0;

            // Reset max 4
            VentilationOpacityMax4Speed0 = 0;
            VentilationOpacityMax4Speed1 = 0;
            VentilationOpacityMax4Speed2 = 0;
            VentilationOpacityMax4Speed3 = 0;
            VentilationOpacityMax4Speed4 = 0;

            // Reset max 5
            VentilationOpacityMax5Speed0 = 0;
            VentilationOpacityMax5Speed1 = 0;
            VentilationOpacityMax5Speed2 = 0;
            VentilationOpacityMax5Speed3 = 0;
            VentilationOpacityMax5Speed4 = 0;
            VentilationOpacityMax5Speed5 = 0;

            // Reset max 6
            VentilationOpacityMax6Speed0 = 0;
            VentilationOpacityMax6Speed1 = 0;
            VentilationOpacityMax6Speed2 = 0;
            VentilationOpacityMax6Speed3 = 0;
            VentilationOpacityMax6Speed4 = 0;
            VentilationOpacityMax6Speed5 = 0;
            VentilationOpacityMax6Speed6 = 0;

            // affect valid one
            switch (maximumSpeed)
            {
                // Each branch returns right after setting its cell. The break lines are reached
                // only when the speed lies outside 0 to the maximum, for example maximum 2 with
                // speed 5, and then every cell stays 0.
                case 1:
                    if (speed == 0)
                    {
                        VentilationOpacityMax1Speed0 = 1;
                        return;
                    }
                    else if (speed == 1)
                    {
                        VentilationOpacityMax1Speed1 = 1;
                        return;
                    }
                    break;
                case 2:
                    if (speed == 0)
                    {
                        VentilationOpacityMax2Speed0 = 1;
                        return;
                    }
                    else if (speed == 1)
                    {
                        VentilationOpacityMax2Speed1 = 1;
                        return;
                    }
                    else if (speed == 2)
                    {
                        VentilationOpacityMax2Speed2 = 1;
                        return;
                    }
                    break;
                case 3:
                    if (speed == 0)
                    {
                        VentilationOpacityMax3Speed0 = 1;
                        return;
                    }
                    else if (speed == 1)
                    {
                        VentilationOpacityMax3Speed1 = 1;
                        return;
                    }
                    else if (speed == 2)
                    {
                        VentilationOpacityMax3Speed2 = 1;
                        return;
                    }
                    else if (speed == 3)
                    {
                        VentilationOpacityMax3Speed3 = 1;
                        return;
                    }
                    break;
                case 4:
                    if (speed == 0)
                    {
                        VentilationOpacityMax4Speed0 = 1;
                        return;
                    }
                    else if (speed == 1)
                    {
                        VentilationOpacityMax4Speed1 = 1;
                        return;
                    }
                    else if (speed == 2)
                    {
                        VentilationOpacityMax4Speed2 = 1;
                        return;
                    }
                    else if (speed == 3)
                    {
                        VentilationOpacityMax4Speed3 = 1;
                        return;
                    }
                    else if (speed == 4)
                    {
                        VentilationOpacityMax4Speed4 = 1;
                        return;
                    }
                    break;
                case 5:
                    if (speed == 0)
                    {
                        VentilationOpacityMax5Speed0 = 1;
                        return;
                    }
                    else if (speed == 1)
                    {
                        VentilationOpacityMax5Speed1 = 1;
                        return;
                    }
                    else if (speed == 2)
                    {
                        VentilationOpacityMax5Speed2 = 1;
                        return;
                    }
                    else if (speed == 3)
                    {
                        VentilationOpacityMax5Speed3 = 1;
                        return;
                    }
                    else if (speed == 4)
                    {
                        VentilationOpacityMax5Speed4 = 1;
                        return;
                    }
                    else if (speed == 5)
                    {
                        VentilationOpacityMax5Speed5 = 1;
                        return;
                    }
                    break;
                case 6:
                    if (speed == 0)
                    {
                        VentilationOpacityMax6Speed0 = 1;
                        return;
                    }
                    else if (speed == 1)
                    {
                        VentilationOpacityMax6Speed1 = 1;
                        return;
                    }
                    else if (speed == 2)
                    {
                        VentilationOpacityMax6Speed2 = 1;
                        return;
                    }
                    else if (speed == 3)
                    {
                        VentilationOpacityMax6Speed3 = 1;
                        return;
                    }
                    else if (speed == 4)
                    {
                        VentilationOpacityMax6Speed4 = 1;
                        return;
                    }
                    else if (speed == 5)
                    {
                        VentilationOpacityMax6Speed5 = 1;
                        return;
                    }
                    else if (speed == 6)
                    {
                        VentilationOpacityMax6Speed6 = 1;
                        return;
                    }
                    break;
                // Taken for any maximum other than 1 to 6, including the initial 0, 7 and negative
                // values. The speed is ignored here, so maximum 0 with speed 3 still sets
                // Max1Speed0.
                default:
                    VentilationOpacityMax1Speed0 = 1;
                    break;
            }
        }
        #endregion
    }
}
