/*
 * Backs the position control of a shutter. Its commands send "PositionStepUp", "PositionStepDown"
 * or "SetPositionTarget" with the current Position, and ApplyProperties updates Position,
 * IsPositionEnabled and Mode from device data. Position and InvertedPosition are two views of one
 * value that always add up to 100, so a control bound to either stays in step with the other.
 * ShutterType, fixed at construction, lets the metadata-only overload decide whether positioning
 * is available when the data carries no device type. PositionAndInclinationActionViewModel derives
 * from this class and relies on its ApplyProperties to set Mode first.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.Events;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Modules.Equipments.Models;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Shutter
{
    public class PositionActionViewModel : DeviceActionViewModelBase
    {
        private PositionInclinationMode m_PositionInclinationMode;
        private int m_CurrentPosition;
        /// <summary>
        /// Starts at 100 to match a Position of 0, keeping the pair's sum at 100 before any value
        /// arrives.
        /// </summary>
        private int m_CurrentInvertedPosition = 100;

        /// <summary>
        /// The public constructor fixes the action type to Position; the protected one lets a
        /// subclass supply another.
        /// </summary>
        public PositionActionViewModel(string urn, DeviceType shutterType)
            : this(urn, ActionType.Position, shutterType)
        {
        }

        #region Constructor

        /// <summary>
        /// Read by ApplyProperties(MetadataCollection) here and by the inclination subclass when it
        /// applies device data.
        /// </summary>
        protected readonly DeviceType ShutterType;

        protected PositionActionViewModel(string urn, ActionType actionType, DeviceType shutterType)
            : base(urn, actionType)
        {
            ShutterType = shutterType;
        }

        #endregion

        #region Command

        private DelegateCommand m_PositionStepUpCommand;

        public DelegateCommand PositionStepUpCommand
        {
            get
            {
                return m_PositionStepUpCommand ?? (m_PositionStepUpCommand = new DelegateCommand(PositionStepUp, CanPositionStepUp));
            }
        }

        private bool CanPositionStepUp()
        {
            return true;
        }

        /// <summary>
        /// The step commands only send an action; Position is not changed locally and follows the
        /// next CurrentPosition applied through ApplyProperties.
        /// </summary>
        private void PositionStepUp()
        {
            DeviceService.SendDeviceActionAsync(Urn, "PositionStepUp");
        }

        private DelegateCommand m_PositionStepDownCommand;

        public DelegateCommand PositionStepDownCommand
        {
            get
            {
                return m_PositionStepDownCommand ?? (m_PositionStepDownCommand = new DelegateCommand(PositionStepDown, CanPositionStepDown));
            }
        }

        private bool CanPositionStepDown()
        {
            return true;
        }

        private void PositionStepDown()
        {
            DeviceService.SendDeviceActionAsync(Urn, "PositionStepDown");
        }

        private DelegateCommand m_SetPositionCommand;

        public DelegateCommand SetPositionCommand
        {
            get
            {
                return m_SetPositionCommand ?? (m_SetPositionCommand = new DelegateCommand(SetPosition, CanSetPosition));
            }
        }

        private bool CanSetPosition()
        {
            return true;
        }

        private void SetPosition()
        {
            // Sends Position as it stands when the command runs, with its serialized form as
            // parameter 0, so a value set through either Position or InvertedPosition is what
            // reaches the device.
            DeviceService.SendDeviceActionAsync(Urn, "SetPositionTarget", parameters: new System.Collections.Generic.Dictionary<int, string>
            {
                {0, Serializer.Serialize(Position)}
            });
        }
        #endregion

        #region Properties

        public int Position
        {
            get { return m_CurrentPosition; }
            set
            {
                if (m_CurrentPosition == value)
                {
                    return;
                }

                m_CurrentPosition = value;
                RaisePropertyChanged(() => Position);

                // Writes the backing field rather than the InvertedPosition property, so the two
                // setters don't call each other; for example, Position 30 makes InvertedPosition
                // 70.
                m_CurrentInvertedPosition = 100 - value;
                RaisePropertyChanged(() => InvertedPosition);
            }
        }

        public int InvertedPosition
        {
            get { return m_CurrentInvertedPosition; }
            set
            {
                if (m_CurrentInvertedPosition == value)
                {
                    return;
                }

                m_CurrentInvertedPosition = value;
                RaisePropertyChanged(() => InvertedPosition);

                // Mirror of the Position setter: InvertedPosition 70 gives Position 30.
                m_CurrentPosition = 100 - value;
                RaisePropertyChanged(() => Position);
            }
        }

        private bool m_IsPositionEnabled;

        public bool IsPositionEnabled
        {
            get { return m_IsPositionEnabled; }
            // Protected setter, so availability is decided only by ApplyProperties here or in a
            // subclass, not by the view.
            protected set
            {
                if (m_IsPositionEnabled == value)
                {
                    return;
                }
                m_IsPositionEnabled = value;
                RaisePropertyChanged(() => IsPositionEnabled);
            }
        }

        public PositionInclinationMode Mode
        {
            get { return m_PositionInclinationMode; }
            set
            {
                if (m_PositionInclinationMode == value)
                {
                    return;
                }
                m_PositionInclinationMode = value;
                RaisePropertyChanged(() => Mode);
            }
        }
        #endregion

        public override void ApplyProperties(DeviceProperties properties)
        {
            // Set the Position value
            base.ApplyProperties(properties);
            int iPosition = 0;            
            // A missing or non-integer "CurrentPosition" leaves Position at its previous value.
            if (properties.Properties.ContainsKey("CurrentPosition") &&
                int.TryParse(properties.Properties["CurrentPosition"], out iPosition))
            {
                Position = iPosition;
            }


            // For device types other than the two extended shutters, IsPositionEnabled follows the
            // "PositionEnabled" metadata flag only when that flag parses as a boolean; otherwise
            // the previous state stays.
            bool isPositionEnabled;
            // Position is always enable for architecture shutter
            if(properties.DeviceType == (int)DeviceType.ExtendedShutter ||  properties.DeviceType == (int)DeviceType.ExtendedShutterWithAWI)
            {
                IsPositionEnabled = true;
            }
            else if (properties.Metadata.ContainsKey("PositionEnabled") && bool.TryParse(properties.Metadata["PositionEnabled"], out isPositionEnabled))
            {
                IsPositionEnabled = isPositionEnabled;
            }


            // Set the Mode value
            if (!properties.Metadata.ContainsKey("PositionInclinationMode"))
            {
                // Without a mode entry, the availability chosen above is final.
                return;
            }
            PositionInclinationMode positionInclinationMode;
            if (Enum.TryParse(properties.Metadata["PositionInclinationMode"], out positionInclinationMode))
            {
                Mode = positionInclinationMode;
            }
            // Runs after the checks above, so whenever the mode entry is present it overrides
            // them: any mode other than PositionOnly enables positioning.
            IsPositionEnabled = positionInclinationMode != PositionInclinationMode.PositionOnly;
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            // Uses the constructor's ShutterType because a bare metadata collection carries no
            // device type; the rest mirrors the DeviceProperties overload.
            if(ShutterType == DeviceType.ExtendedShutterWithAWI || ShutterType == DeviceType.ExtendedShutter)
            {
                IsPositionEnabled = true;
            }
            else
            {
                bool isPositionEnabled;
                if (metadata.ContainsKey("PositionEnabled") && bool.TryParse(metadata["PositionEnabled"], out isPositionEnabled))
                {
                    IsPositionEnabled = isPositionEnabled;
                 }
            }

            // Set the Mode value
            if (!metadata.ContainsKey("PositionInclinationMode"))
            {
                return;
            }
            PositionInclinationMode positionInclinationMode;
            if (Enum.TryParse(metadata["PositionInclinationMode"], out positionInclinationMode))
            {
                Mode = positionInclinationMode;
            }
            IsPositionEnabled = positionInclinationMode != PositionInclinationMode.PositionOnly;
        }
    }
}
