/*
 * Extends the shutter position control with slat inclination. The step commands send "StepUp" and
 * "StepDown", and SetInclinationCommand sends "SetInclinationTarget" with the Inclination value.
 * Inclination is shown on a scale from 0 to EndInclination, which is 100 in percentage mode and
 * 180 in 360 mode, and InvertedInclination is kept as EndInclination minus Inclination.
 * ApplyProperties first lets the base class set Mode, then converts the device's inclination into
 * that scale and chooses the range and the capability flags the view uses to show blind controls.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.Events;
using System.Linq;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Modules.Equipments.Models;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Shutter
{
    public class PositionAndInclinationActionViewModel : PositionActionViewModel
    {
        private int m_CurrentInclination;
        /// <summary>
        /// Starts at 100 to pair with an Inclination of 0 on the default 0 to 100 range.
        /// </summary>
        private int m_CurrentInvertedInclination = 100;
        private bool m_HasBlindCapability;
        private bool m_HasExtendedBlindCapability;
        private int m_StartInclination;
        private int m_EndInclination = 100;

        public PositionAndInclinationActionViewModel(string urn, DeviceType shutterType)
            : base(urn, ActionType.PositionAndInclination, shutterType)
        {
            // At construction, blind capability depends on the device type alone:
            // ExtendedShutterWithAWI, SimpleShutterWithWeatherIndicator and Shutter get it, and
            // ApplyProperties may later change it when the metadata has a mode entry.
            m_HasBlindCapability = shutterType == DeviceType.ExtendedShutterWithAWI || shutterType == DeviceType.SimpleShutterWithWeatherIndicator || shutterType == DeviceType.Shutter;

            // For the two weather-indicator types the extended flag is copied from
            // m_HasBlindCapability, which is true for both, so these types start with extended
            // blind controls.
            if (shutterType == DeviceType.SimpleShutterWithWeatherIndicator || shutterType == DeviceType.ExtendedShutterWithAWI)
            {
                HasExtendedBlindCapability = m_HasBlindCapability;
                EndInclination = 100;
            }
        }

        #region Command

        private DelegateCommand m_InclinationStepUpCommand;

        public DelegateCommand InclinationStepUpCommand
        {
            get
            {
                return m_InclinationStepUpCommand ?? (m_InclinationStepUpCommand = new DelegateCommand(InclinationStepUp, CanInclinationStepUp));
            }
        }

        private bool CanInclinationStepUp()
        {
            return true;
        }

        private void InclinationStepUp()
        {
            // The inclination steps use the plain "StepUp" and "StepDown" action names, distinct
            // from the base class's "PositionStepUp" and "PositionStepDown".
            DeviceService.SendDeviceActionAsync(Urn, "StepUp");
        }

        private DelegateCommand m_InclinationStepDownCommand;

        public DelegateCommand InclinationStepDownCommand
        {
            get
            {
                return m_InclinationStepDownCommand ?? (m_InclinationStepDownCommand = new DelegateCommand(InclinationStepDown, CanInclinationStepDown));
            }
        }

        private bool CanInclinationStepDown()
        {
            return true;
        }

        private void InclinationStepDown()
        {
            DeviceService.SendDeviceActionAsync(Urn, "StepDown");
        }

        private DelegateCommand m_SetInclinationCommand;

        public DelegateCommand SetInclinationCommand
        {
            get
            {
                return m_SetInclinationCommand ?? (m_SetInclinationCommand = new DelegateCommand(SetInclination, CanSetInclination));
            }
        }

        private bool CanSetInclination()
        {
            return true;
        }

        private void SetInclination()
        {
            // In 360 mode this converts the displayed 0 to 180 value back to the device's 0 to 100
            // scale; for example, 90 becomes 90 * 100 / 180 = 50, and integer division drops any
            // remainder. Other modes send Inclination unchanged.
            int value = Mode == PositionInclinationMode.PositionInclinationIn360 ? Inclination * 100 / 180 : Inclination;

            DeviceService.SendDeviceActionAsync(Urn, "SetInclinationTarget", parameters: new System.Collections.Generic.Dictionary<int, string>
            {
                {0, Serializer.Serialize(value)}
            });
        }
        #endregion

        #region Properties

        public int Inclination
        {
            get { return m_CurrentInclination; }
            set
            {
                if (m_CurrentInclination == value)
                {
                    return;
                }
                m_CurrentInclination = value;
                RaisePropertyChanged(() => Inclination);

                // Uses the current range end, so with EndInclination 180 an Inclination of 45
                // gives InvertedInclination 135.
                m_CurrentInvertedInclination = EndInclination - value;
                RaisePropertyChanged(() => InvertedInclination);
            }
        }

        public int InvertedInclination
        {
            get { return m_CurrentInvertedInclination; }
            set
            {
                if (m_CurrentInvertedInclination == value)
                {
                    return;
                }
                m_CurrentInvertedInclination = value;
                RaisePropertyChanged(() => InvertedInclination);

                // Writes the field, not the property, so the two setters don't call each other.
                m_CurrentInclination = EndInclination - value;
                RaisePropertyChanged(() => Inclination);
            }
        }

        public bool HasBlindCapability
        {
            get { return m_HasBlindCapability; }
            set
            {
                if (m_HasBlindCapability == value)
                {
                    return;
                }
                m_HasBlindCapability = value;
                RaisePropertyChanged(() => HasBlindCapability);
            }
        }

        public bool HasExtendedBlindCapability
        {
            get { return m_HasExtendedBlindCapability; }
            set
            {
                if (m_HasExtendedBlindCapability == value)
                {
                    return;
                }
                m_HasExtendedBlindCapability = value;
                RaisePropertyChanged(() => HasExtendedBlindCapability);
            }
        }

        public int StartInclination
        {
            get { return m_StartInclination; }
            set
            {
                if (m_StartInclination == value)
                {
                    return;
                }
                m_StartInclination = value;
                RaisePropertyChanged(() => StartInclination);
            }
        }

        public int EndInclination
        {
            get { return m_EndInclination; }
            // Raises Inclination and InvertedInclination so that bound controls re-read them
            // against the new range. The stored inverted value is recomputed against the new range.
            set
            {
                if (m_EndInclination == value)
                {
                    return;
                }
                m_EndInclination = value;
                // Keeps Inclination and recomputes only the inverted value; for example,
                // Inclination 30 with a new end of 180 gives InvertedInclination 150.
                m_CurrentInvertedInclination = value - m_CurrentInclination;
                RaisePropertyChanged(() => EndInclination);
                RaisePropertyChanged(() => Inclination);
                RaisePropertyChanged(() => InvertedInclination);
            }
        }
        #endregion

        public override void ApplyProperties(DeviceProperties properties)
        {
            // Set the (Inverted)Position value
            base.ApplyProperties(properties);
            // base.ApplyProperties has already set Mode from the same data, so the scale check
            // below sees the new mode; for example, a device value of 50 in 360 mode becomes
            // Convert.ToInt32(50 * 1.8) = 90.
            int iInclination = 0;
            if (properties.Properties.ContainsKey("CurrentInclination") &&
                int.TryParse(properties.Properties["CurrentInclination"], out iInclination))
            {
                Inclination = Mode == PositionInclinationMode.PositionInclinationIn360 ? Convert.ToInt32(iInclination * 1.8) : iInclination;
            }

            // Set the EndInclination value
            if (properties.Metadata.ContainsKey("PositionInclinationMode"))
            {
                // Weather-indicator simple shutters keep blind capability in PositionOnly mode,
                // but without extended controls; every other case enables blind controls exactly
                // when the mode is not PositionOnly.
                if (ShutterType == DeviceType.SimpleShutterWithWeatherIndicator && Mode == PositionInclinationMode.PositionOnly)
                {
                    // SHR issue : On modification, it's not possible to update the Mode from PositionInclinationMode.PositionInclinationInPercentages to PositionInclinationMode.PositionOnly
                    HasBlindCapability = true;
                    HasExtendedBlindCapability = false;
                }
                else
                {
                    HasBlindCapability = Mode != PositionInclinationMode.PositionOnly;
                }
                // Inclination was set above against the previous range end, so the EndInclination
                // setter recomputes InvertedInclination against the new end; PositionOnly leaves
                // the range and the extended flag as they were.
                if (Mode == PositionInclinationMode.PositionInclinationInPercentages)
                {
                    EndInclination = 100;
                    HasExtendedBlindCapability = true;
                }
                if (Mode == PositionInclinationMode.PositionInclinationIn360)
                {
                    EndInclination = 180;
                    HasExtendedBlindCapability = true;
                }
            }
            // Raised once more so that bindings re-read InvertedInclination even when none of the
            // setters above changed anything.
            RaisePropertyChanged(() => InvertedInclination);
        }
    }
}
