/*
 * Handles an RGB variable on/off device action. Red, green, blue, hue and saturation values arrive
 * from the device through ApplyProperties, and the property setters turn them into SelectedColor
 * and SelectedHsvColor and pass the current color on to six color presets. User commands go out
 * through DeviceService on Urn as SetHSVTarget, per-component, PlayPreset and SetPreset actions.
 * Preset play and replace requests come in as EventAggregator events that are subscribed in the
 * constructor and dropped in Cleanup. Edit mode is state shared by this view model, each preset
 * and the can-execute check of EditPresetCommand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Controls.ColorPickers;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Modules.Equipments.Events;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contracts;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Color = System.Windows.Media.Color;
using Microsoft.Practices.ObjectBuilder2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff
{
   public class RgbVariableOnOffActionViewModel : VariableOnOffActionViewModel
   {
      #region Fields

      /// <summary>
      /// Display color worked out by UpdateColor: it starts as White, becomes Transparent when all
      /// three components are zero, and CanEditPreset reads it.
      /// </summary>
      private Color m_SelectedColor;

      /// <summary>
      /// Component levels that UpdateColor treats as 0 to 100, because it scales each one by 2.55
      /// into a byte.
      /// </summary>
      private int m_RedValue;
      private int m_GreenValue;
      private int m_BlueValue;

      private int m_HueValue;
      /// <summary>
      /// When this is zero, UpdateColor shows White whatever the component values are.
      /// </summary>
      private int m_SaturationValue;

      private bool m_IsInEditMode;
      /// <summary>
      /// Starts true, so the wheel picker is shown first until ToggleColorPickerMode flips it.
      /// </summary>
      private bool m_IsColorWheelPickerMode = true;

      private HsvColor m_SelectedHsvColor;

      /// <summary>
      /// Holds six entries with ids 1 to 6. ApplyProperties reaches them by index 0 to 5 for keys
      /// RGBPreset1 to RGBPreset6, so the count and order must not change.
      /// </summary>
      private readonly ObservableCollection<ColorPresetViewModel> m_Presets;
      /// <summary>
      /// Id of a dialog that is closed after a preset is replaced. When it is null the close is
      /// skipped.
      /// </summary>
      private Guid? m_PopUpKey;

      private DelegateCommand m_SetHueValueCommand;

      private DelegateCommand m_SetRedColorCommand;
      private DelegateCommand m_SetGreenColorCommand;
      private DelegateCommand m_SetBlueColorCommand;
      private DelegateCommand m_SetWhiteColorCommand;
      private DelegateCommand m_ToggleColorPickerModeCommand;
      private DelegateCommand m_ReplacePresetCommand;

      #endregion

      #region Constructor

      public RgbVariableOnOffActionViewModel(string urn) : this(urn, ActionType.RgbVariableOnOff)
      {
      }

      /// <summary>
      /// Used for rgb type (with long OnOff)
      /// </summary>
      protected RgbVariableOnOffActionViewModel(string urn, ActionType type) : base(urn, type, DeviceType.RGBVariableOnOff)
      {
         // White is the starting color, and the HSV copy is built from it so that both views agree
         // before any device data arrives.
         m_SelectedColor = Colors.White;

         m_SelectedHsvColor = new HsvColor(m_SelectedColor);

         m_Presets = new ObservableCollection<ColorPresetViewModel>
                        {
                           new ColorPresetViewModel(1),
                           new ColorPresetViewModel(2),
                           new ColorPresetViewModel(3),
                           new ColorPresetViewModel(4),
                           new ColorPresetViewModel(5),
                           new ColorPresetViewModel(6)
                        };


         // Both events are global, so the handlers ignore presets that are not in this instance's
         // Presets. Cleanup removes these two subscriptions.
         EventAggregator.GetEvent<ReplaceColorPresetEvent>().Subscribe(OnReplaceColorPresetEvent);
         EventAggregator.GetEvent<ShowColorPresetEvent>().Subscribe(OnShowColorPresetEvent);
      }

      #endregion

      #region Public Properties

      public DelegateCommand SetHueValueCommand
      {
         get
         {
            // Each command is created on first read and then cached, so bindings and
            // RaiseCanExecuteChanged calls always reach the same instance.
            return m_SetHueValueCommand ?? (m_SetHueValueCommand = new DelegateCommand(SetHueValue));

         }
      }

      public DelegateCommand SetRedColorCommand
      {
         get
         {
            return m_SetRedColorCommand ??
                   (m_SetRedColorCommand = new DelegateCommand(SetRedColor));
         }
      }

      public DelegateCommand SetGreenColorCommand
      {
         get
         {
            return m_SetGreenColorCommand ??
                   (m_SetGreenColorCommand = new DelegateCommand(SetGreenColor));
         }
      }

      public DelegateCommand SetBlueColorCommand
      {
         get
         {
            return m_SetBlueColorCommand ??
                   (m_SetBlueColorCommand = new DelegateCommand(SetBlueColor));
         }
      }
      
      public DelegateCommand SetWhiteColorCommand
      {
         get
         {
            return m_SetWhiteColorCommand ??
                   (m_SetWhiteColorCommand = new DelegateCommand(SetWhiteColor));
         }
      }

      public DelegateCommand ToggleColorPickerModeCommand
      {
         get
         {
            return m_ToggleColorPickerModeCommand ??
                  (m_ToggleColorPickerModeCommand =
                        new DelegateCommand(ToggleColorPickerMode));
         }
      }

      public DelegateCommand EditPresetCommand
      {
         get
         {
            return m_ReplacePresetCommand ??
                  (m_ReplacePresetCommand =
                        new DelegateCommand(() => EditPreset(true), CanEditPreset));
         }
      }

      public ObservableCollection<ColorPresetViewModel> Presets
      {
         get
         {
            return m_Presets;
         }
      }

      public Color SelectedColor
      {
         get
         {
            return m_SelectedColor;
         }
         set
         {
            // Equal values return early, so an unchanged color raises no notification and does not
            // re-evaluate the command.
            if (m_SelectedColor == value)
               return;

            m_SelectedColor = value;

            RaisePropertyChanged(() => SelectedColor);

            // CanEditPreset depends on SelectedColor, so the command's enabled state is refreshed
            // on every change.
            EditPresetCommand.RaiseCanExecuteChanged();
         }
      }

      public HsvColor SelectedHsvColor
      {
         get
         {
            return m_SelectedHsvColor;
         }
         set
         {
            if (m_SelectedHsvColor == value)
               return;

            m_SelectedHsvColor = value;

            RaisePropertyChanged(() => SelectedHsvColor);

            EditPresetCommand.RaiseCanExecuteChanged();
         }
      }

      public int RedValue
      {
         get
         {
            return m_RedValue;
         }
         set
         {
            if (m_RedValue == value)
               return;

            m_RedValue = value;

            RaisePropertyChanged(() => RedValue);

            // Each component setter recomputes SelectedColor. Applying red, green and blue one
            // after another therefore recomputes it three times, and only the last result stays.
            UpdateColor();
         }
      }

      public int SaturationValue
      {
         get
         {
            return m_SaturationValue;
         }
         set
         {
            if (m_SaturationValue == value)
               return;

            m_SaturationValue = value;

            RaisePropertyChanged(() => SaturationValue);

            // UpdateColor runs first with the new saturation. The raw integer is then written
            // unchanged into SelectedHsvColor.Saturation.
            UpdateColor();

            SelectedHsvColor.Saturation = value;

            // Changing the instance in place raises nothing, so a Copy is passed back through the
            // setter to announce the new value.
            SelectedHsvColor = SelectedHsvColor.Copy();
         }
      }

      public int BlueValue
      {
         get
         {
            return m_BlueValue;
         }
         set
         {
            if (m_BlueValue == value)
               return;

            m_BlueValue = value;

            RaisePropertyChanged(() => BlueValue);

            UpdateColor();
         }
      }

      public int GreenValue
      {
         get
         {
            return m_GreenValue;
         }
         set
         {
            if (m_GreenValue == value)
               return;

            m_GreenValue = value;

            RaisePropertyChanged(() => GreenValue);

            UpdateColor();
         }
      }

      public int HueValue
      {
         get
         {
            return m_HueValue;
         }
         set
         {
            if (m_HueValue == value)
               return;

            m_HueValue = value;

            RaisePropertyChanged(() => HueValue);

            SelectedHsvColor.Hue = value;
            // Saturation becomes 0 only for hue 0 with equal components. For example, hue 0 with
            // RGB 50,50,50 gives 0, while hue 0 with 100,0,0 or hue 120 with any components gives
            // 1.
            SelectedHsvColor.Saturation = value == 0 && RedValue == GreenValue && RedValue == BlueValue
                                             ? 0
                                             : 1;

            SelectedHsvColor = SelectedHsvColor.Copy();
         }
      }

      public bool IsColorWheelPickerMode
      {
         get
         {
            return m_IsColorWheelPickerMode;
         }
         set
         {
            if (m_IsColorWheelPickerMode == value)
               return;

            m_IsColorWheelPickerMode = value;

            RaisePropertyChanged(() => IsColorWheelPickerMode);
         }
      }

      public bool IsInEditMode
      {
         get
         {
            return m_IsInEditMode;
         }
         set
         {
            if (m_IsInEditMode == value)
               return;

            m_IsInEditMode = value;

            RaisePropertyChanged(() => IsInEditMode);

            // Each preset gets the new edit state and the current color, so the presets show the
            // color they would be replaced with.
            Presets.ForEach(p => 
            {
               p.IsInEditMode = value;

               p.ReplaceColorValue = SelectedColor;
            });

            // CanEditPreset requires edit mode to be off, so the button is re-evaluated here.
            EditPresetCommand.RaiseCanExecuteChanged();
         }
      }

      #endregion
      public override void Cleanup()
      {
         base.Cleanup();

         // These undo the two subscriptions made in the constructor.
         EventAggregator.GetEvent<ReplaceColorPresetEvent>().Unsubscribe(OnReplaceColorPresetEvent);
         EventAggregator.GetEvent<ShowColorPresetEvent>().Unsubscribe(OnShowColorPresetEvent);
      }

      #region Private Properties

      /// <summary>
      /// Scales each 0 to 100 level to a byte. For example, 50 × 2.55 = 127.5, which Convert.ToByte
      /// rounds to 128, and 100 gives 255. Values above 100 or below 0 fall outside the byte range,
      /// and Convert.ToByte throws OverflowException.
      /// </summary>
      private void UpdateColor()
      {
         byte redComponent = Convert.ToByte(m_RedValue * 2.55);
         byte greenComponent = Convert.ToByte(m_GreenValue * 2.55);
         byte blueComponent = Convert.ToByte(m_BlueValue * 2.55);

         // All components at zero show as Transparent, and that also disables EditPresetCommand.
         if (redComponent == blueComponent &&
            blueComponent == greenComponent &&
            redComponent == 0)
         {
            SelectedColor = Colors.Transparent;
         }
         else
         {
            // Zero saturation overrides the components. For example, red 100 with green and blue
            // at 0 still shows White.
            SelectedColor = m_SaturationValue == 0
                              ? Colors.White
                              : Color.FromRgb(redComponent, greenComponent, blueComponent);
         }

         // Presets always get the latest color, even when edit mode is off.
         Presets.ForEach(p => p.ReplaceColorValue = SelectedColor);
      }

      #endregion

      #region Commands

      private void SetHueValue()
      {
         // With no HSV color set there is nothing to send.
         if (SelectedHsvColor == null)
            return;

         // If the color is White, only the Saturation parameter is set. Hue can be anything
         if (SelectedHsvColor.Color == Colors.White)
         {
            SetWhiteColor();
            return;
         }

         // Arguments are keyed by position 0 to 2. The hue goes first, with 100 and -1 in the
         // other positions, and the (int) cast drops any fractional hue.
         DeviceService.SendDeviceActionAsync(Urn, "SetHSVTarget",
                                             new Dictionary<int, string>
                                           {
                                              {0, Serializer.Serialize((int)SelectedHsvColor.Hue)},
                                              {1, Serializer.Serialize(100)},
                                              {2, Serializer.Serialize(-1)}
                                           });
      }
      
      private void SetRedColor()
      {
         // Sends the stored 0 to 100 level as it is, not the scaled byte used for display.
         SetColorComponent("SetRedValueTarget", Serializer.Serialize(RedValue));
      }

      private void SetGreenColor()
      {
         SetColorComponent("SetGreenValueTarget", Serializer.Serialize(GreenValue));
      }

      private void SetBlueColor()
      {
         SetColorComponent("SetBlueValueTarget", Serializer.Serialize(BlueValue));
      }

      /// <summary>
      /// Used by SetWhiteColorCommand and also by SetHueValue when the HSV color is white.
      /// </summary>
      private void SetWhiteColor()
      {
         // for white, set the HSV value = (-1, 0, 100).
         DeviceService.SendDeviceActionAsync(Urn, "SetHSVTarget",
                                             new Dictionary<int, string>
                                           {
                                              {0, Serializer.Serialize(-1)},
                                              {1, Serializer.Serialize(0)},
                                              {2, Serializer.Serialize(100)}
                                           });
      }

      private void ToggleColorPickerMode()
      {
         // While a preset is being edited, the toggle first cancels edit mode and leaves the
         // picker mode unchanged.
         if (IsInEditMode)
         {
            IsInEditMode = false;
            return;
         }

         IsColorWheelPickerMode = !IsColorWheelPickerMode;
      }

      #endregion

      #region Helpers

      /// <summary>
      /// Sends a single-argument action at position 0 to the device identified by Urn.
      /// </summary>
      private void SetColorComponent(string property, string colorValue)
      {
         DeviceService.SendDeviceActionAsync(Urn, property,
                                             new Dictionary<int, string>
                                           {
                                              {0, colorValue}
                                           });
      }

      #endregion

      public override void ApplyProperties(DeviceProperties properties)
      {
         // Each key is optional, and a missing key leaves the current value as it is.
         base.ApplyProperties(properties);

         if (properties.Properties.ContainsKey("RedValue"))
            RedValue = Serializer.Deserialize<int>(properties.Properties["RedValue"]);

         if (properties.Properties.ContainsKey("GreenValue"))
            GreenValue = Serializer.Deserialize<int>(properties.Properties["GreenValue"]);

         if (properties.Properties.ContainsKey("BlueValue"))
            BlueValue = Serializer.Deserialize<int>(properties.Properties["BlueValue"]);

         if (properties.Properties.ContainsKey("SaturationValue"))
            SaturationValue = Serializer.Deserialize<int>(properties.Properties["SaturationValue"]);

         // Presets
         if (properties.Metadata.ContainsKey("RGBPreset1"))
            Presets[0].UpdatePresetColorValue(properties.Metadata["RGBPreset1"]);

         // Presets[n-1] receives RGBPresetn, in line with the ids 1 to 6 given in the constructor.
         if (properties.Metadata.ContainsKey("RGBPreset2"))
            Presets[1].UpdatePresetColorValue(properties.Metadata["RGBPreset2"]);

         if (properties.Metadata.ContainsKey("RGBPreset3"))
            Presets[2].UpdatePresetColorValue(properties.Metadata["RGBPreset3"]);

         if (properties.Metadata.ContainsKey("RGBPreset4"))
            Presets[3].UpdatePresetColorValue(properties.Metadata["RGBPreset4"]);

         if (properties.Metadata.ContainsKey("RGBPreset5"))
            Presets[4].UpdatePresetColorValue(properties.Metadata["RGBPreset5"]);
         
         if (properties.Metadata.ContainsKey("RGBPreset6"))
            Presets[5].UpdatePresetColorValue(properties.Metadata["RGBPreset6"]);

         // Hue is applied last because its setter reads RedValue, GreenValue and BlueValue to
         // choose the saturation, so those must already be up to date.
         if (properties.Properties.ContainsKey("HueValue"))
            HueValue = Serializer.Deserialize<int>(properties.Properties["HueValue"]);
      }

      /// <summary>
      /// Handles metadata-only updates with the same preset mapping and no color values.
      /// </summary>
      public override void ApplyProperties(MetadataCollection metadata)
      {
         base.ApplyProperties(metadata);

         if (metadata.ContainsKey("RGBPreset1"))
            Presets[0].UpdatePresetColorValue(metadata["RGBPreset1"]);

         if (metadata.ContainsKey("RGBPreset2"))
            Presets[1].UpdatePresetColorValue(metadata["RGBPreset2"]);

         if (metadata.ContainsKey("RGBPreset3"))
            Presets[2].UpdatePresetColorValue(metadata["RGBPreset3"]);

         if (metadata.ContainsKey("RGBPreset4"))
            Presets[3].UpdatePresetColorValue(metadata["RGBPreset4"]);

         if (metadata.ContainsKey("RGBPreset5"))
            Presets[4].UpdatePresetColorValue(metadata["RGBPreset5"]);
        
         if (metadata.ContainsKey("RGBPreset6"))
            Presets[5].UpdatePresetColorValue(metadata["RGBPreset6"]);
      }

      #region Preset Edition

      private void EditPreset(bool isEditionMode)
      {
         // Turning edit mode on spreads it to every preset through the IsInEditMode setter.
         IsInEditMode = isEditionMode;
      }

      private bool CanEditPreset()
      {
         // Editing is blocked while already editing and while the color is Transparent, which
         // happens when all components are zero.
         return
            IsInEditMode == false &&
            SelectedColor != Colors.Transparent;
      }

      // Callbacks

      private void OnShowColorPresetEvent(ColorPresetViewModel preset)
      {
         // The event is shared, so presets that belong to another view model are ignored.
         if (Presets.Contains(preset) == false)
            return;

         // Playing a preset sends only its id.
         DeviceService.SendDeviceActionAsync(Urn, "PlayPreset",
                                             new Dictionary<int, string>
                                           {
                                              {0, Serializer.Serialize(preset.PresetId)}
                                           });
      }

      private void OnReplaceColorPresetEvent(ColorPresetViewModel preset)
      {
         if (Presets.Contains(preset) == false)
            return;

         // The preset is stored with the current 0 to 100 levels from RedValue, GreenValue and
         // BlueValue, not with the display bytes.
         DeviceService.SendDeviceActionAsync(Urn, "SetPreset",
                                             new Dictionary<int, string>
                                           {
                                              {0, Serializer.Serialize(preset.PresetId)},
                                              {1, Serializer.Serialize(RedValue)},
                                              {2, Serializer.Serialize(GreenValue)},
                                              {3, Serializer.Serialize(BlueValue)}
                                           });

         // Leaving edit mode after the send also re-enables EditPresetCommand and updates every
         // preset.
         IsInEditMode = false;

         if (m_PopUpKey.HasValue == false)
            return;

         // The key is cleared after closing so that a later replace does not close the same dialog
         // again.
         DialogBoxService.CloseDialogById(m_PopUpKey.Value, false);

         m_PopUpKey = null;
      }

      #endregion
   }
}
