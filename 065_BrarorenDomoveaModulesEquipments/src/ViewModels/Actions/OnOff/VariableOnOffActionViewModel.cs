/*
 * Handles a variable on/off (dimmer) device action. It holds the Brightness reported as LoadLevel
 * and sends level commands on Urn through DeviceService. The preset commands and
 * SendCurrentBrightness all end up in SetBrightness, which sends SetLoadLevelTarget with one
 * value, while Increase and Decrease send StepUp and StepDown with no arguments. Every can-execute
 * check returns true, so these commands are always enabled.
 */
using System.Collections.Generic;
using System.Windows;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Contracts;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff
{
   public class VariableOnOffActionViewModel : OnOffActionViewModel
   {
      #region Fields

      private int m_Brightness;
      private DelegateCommand m_DecreaseCommand;
      private DelegateCommand m_IncreaseCommand;
      private DelegateCommand m_Preset100Command;
      private DelegateCommand m_Preset25Command;
      private DelegateCommand m_Preset50Command;
      private DelegateCommand m_Preset75Command;
      private DelegateCommand m_SendCurrentBrightnessCommand;

      #endregion

      #region Constructor

      /// <summary>
      /// The public path fixes the action type to VariableOnOff. The protected constructors let
      /// derived actions choose their own action type and, for RGB, their own device type.
      /// </summary>
      public VariableOnOffActionViewModel(string urn) : this(urn, ActionType.VariableOnOff)
      {
      }

      /// <summary>
      /// Used for 2 variable types actions 
      /// </summary>
      protected VariableOnOffActionViewModel(string urn, ActionType type) : base(urn, type, Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.VariableOnOff)
      {
      }

      /// <summary>
      /// Used for rgb type (with long OnOff)
      /// </summary>
      protected VariableOnOffActionViewModel(string urn, ActionType type, Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType deviceType) : base(urn, type, deviceType)
      {
      }

      #endregion

      #region Public Properties

      public DelegateCommand SendCurrentBrightnessCommand
      {
         get
         {
            return m_SendCurrentBrightnessCommand ??
                  (m_SendCurrentBrightnessCommand =
                        new DelegateCommand(SendCurrentBrightness, CanSendCurrentBrightness));
         }
      }

      public DelegateCommand Preset75Command
      {
         get { return m_Preset75Command ?? (m_Preset75Command = new DelegateCommand(Preset75, CanPreset75)); }
      }

      public DelegateCommand Preset50Command
      {
         get { return m_Preset50Command ?? (m_Preset50Command = new DelegateCommand(Preset50, CanPreset50)); }
      }

      public DelegateCommand Preset100Command
      {
         get { return m_Preset100Command ?? (m_Preset100Command = new DelegateCommand(Preset100, CanPreset100)); }
      }

      public DelegateCommand Preset25Command
      {
         get { return m_Preset25Command ?? (m_Preset25Command = new DelegateCommand(Preset25, CanPreset25)); }
      }

      public DelegateCommand IncreaseCommand
      {
         get
         {
            return m_IncreaseCommand ?? (m_IncreaseCommand = new DelegateCommand(Increase, CanIncrease));
         }
      }

      public DelegateCommand DecreaseCommand
      {
         get
         {
            return m_DecreaseCommand ?? (m_DecreaseCommand = new DelegateCommand(Decrease, CanDecrease));
         }
      }

      /// <summary>
      /// Last level reported by the device. Setting it only notifies bindings and sends nothing
      /// until SendCurrentBrightness runs.
      /// </summary>
      public int Brightness
      {
         get
         {
            return m_Brightness;
         }
         set
         {
            // Equal values return early, so a repeated LoadLevel raises no notification.
            if (m_Brightness == value)
               return;

            m_Brightness = value;

            RaisePropertyChanged(() => Brightness);
         }
      }



      #endregion

      public override void Cleanup()
      {
         base.Cleanup();
      }

      #region Presets

      private bool CanPreset25()
      {
         return true;
      }

      private void Preset25()
      {
         SetBrightness(25);
      }
      
      private void Preset50()
      {
         SetBrightness(50);
      }

      private void Preset75()
      {
         SetBrightness(75);
      }
      
      private void Preset100()
      {
         SetBrightness(100);
      }

      private void SetBrightness(int brigthness)
      {
         // The level is serialized into argument position 0 and sent without any range check. For
         // example, Preset25 sends 25.
         DeviceService.SendDeviceActionAsync(Urn, "SetLoadLevelTarget",
                                      new Dictionary<int, string>
                                       {
                                          {0, Serializer.Serialize(brigthness)}
                                       });
      }

      #endregion
      #region Inc/Dec

      public void SendCurrentBrightness()
      {
         // Sends whatever Brightness holds at that moment, either the last device value or a value
         // set through bindings.
         SetBrightness(Brightness);
      }

      public bool CanSendCurrentBrightness()
      {
         return true;
      }

      #endregion

      private bool CanPreset50()
      {
         return true;
      }

      private bool CanPreset75()
      {
         return true;
      }

      private bool CanPreset100()
      {
         return true;
      }

      #region Inc/Dec

      private bool CanDecrease()
      {
         return true;
      }

      private void Decrease()
      {
         // Step commands carry no arguments, so null is passed in place of a dictionary.
         DeviceService.SendDeviceActionAsync(Urn, "StepDown", null);
      }

      private bool CanIncrease()
      {
         return true;
      }

      private void Increase()
      {
         DeviceService.SendDeviceActionAsync(Urn, "StepUp", null);
      }

      #endregion

      public override void ApplyProperties(DeviceProperties properties)
      {
         base.ApplyProperties(properties);

         // A missing LoadLevel key leaves Brightness unchanged.
         if (properties.Properties.ContainsKey("LoadLevel"))
            Brightness = Serializer.Deserialize<int>(properties.Properties["LoadLevel"]);
      }
   }
}
