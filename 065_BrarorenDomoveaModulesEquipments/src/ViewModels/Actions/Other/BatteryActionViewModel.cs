/*
 * Shows a device's battery state. ApplyProperties reads the numeric State property into a
 * BatteryState, and StateString turns that into localized text for display. Metadata updates are
 * ignored.
 */
using System;
using System.Windows;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contracts;
using Braroren.Open.Common.Enumerations;
using Microsoft.Practices.Prism;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Other
{
   public class BatteryActionViewModel : DeviceActionViewModelBase
   {
      # region Fields

      private BatteryState m_State;

      #endregion

      #region Constructor

      public BatteryActionViewModel(string urn) : base(urn, ActionType.Battery)
      {
      }

      #endregion

      #region Public Properties

      public BatteryState State
      {
         get
         {
            return m_State;
         }
         set
         {
            // There is no equality guard, so setting the same state still raises both
            // notifications.
            m_State = value;
            RaisePropertyChanged(() => State);
            // StateString is computed from m_State, so it has to be announced together with State.
            RaisePropertyChanged(() => StateString);
         }
      }

      public string StateString
      {
         get
         {
            // Any value not listed below, such as an unmapped integer cast in by ApplyProperties,
            // returns this empty string.
            string state = string.Empty;

            switch (m_State)
            {
                  case BatteryState.NotDefined:
                      // NotDefined shows a fixed placeholder instead of a localized string.
                      state = "---";
                  break;
               case BatteryState.Disconected:
                  state = DevicesResources.BatteryDisconected;
                  break;
               case BatteryState.Loading:
                  state = DevicesResources.BatteryLoading;
                  break;
               case BatteryState.Loaded:
                  state = DevicesResources.BatteryLoaded;
                  break;
               case BatteryState.DriveBattery:
                  state = DevicesResources.BatteryDriving;
                  break;
            }

            return state;
         }
      }

      #endregion

      public override void Cleanup()
      {
         base.Cleanup();
      }

      public override void ApplyProperties(DeviceProperties properties)
      {
         base.ApplyProperties(properties);

         int intValue;

         if (properties.Properties.ContainsKey("State"))
         {
            // Text that does not parse as an integer leaves State unchanged. A number that parses
            // is cast directly, even if no enum member has that value.
            if (Int32.TryParse(properties.Properties["State"], out intValue))
               State = (BatteryState)intValue;
         }
      }

      /// <summary>
      /// Empty and does not call the base, so metadata never changes this action.
      /// </summary>
      public override void ApplyProperties(MetadataCollection metadata)
      {
      }
   }
}
