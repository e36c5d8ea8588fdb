/*
 * Drives an alarm keypad dialog. Digits typed through SetInputKeyCommand build Code.
 * ValidateCodeCommand then either sends an on/off alarm target for the whole device or for one
 * zone, or runs a three-step code change: verify the current code, enter a new code, repeat it.
 * Every request goes through DeviceService with OnSecurityDeviceActionCompleted as callback, which
 * updates the step flags, resets or closes the dialog, and then calls UpdateComputedTexts. The
 * title, prompt and notification properties are computed from those flags and from DeviceService
 * attempt and lock state, and a SecurityStatusChangedEvent subscription closes the dialog once
 * when security devices become locked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Security;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Microsoft.Practices.Prism.Commands;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Localization;


namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Security
{
  /// <summary>
  /// This view model is used for setting the current alarm state (switch on or off) or modifying the current security code.
  /// </summary>
  public class CodeChooserViewModel : DeviceActionViewModelBase
  {
    #region Member variables
    /// <summary>
    /// Guards m_ClosedWithLockedMsg, which both the status-change handler and the action callback
    /// test and set, so the locked message appears at most once per subscription.
    /// </summary>
    private readonly object m_Locker = new object();
    /// <summary>
    /// Set only by the zone constructor; it selects SetAlarmGroupTarget instead of SetAlarmTarget
    /// and adds the device name to InputText.
    /// </summary>
    private readonly bool m_IsAlarmZoneMode;
    private readonly string m_SecurityDeviceName;
    private readonly int m_ZoneId;
    private string m_ZoneName;
    private string m_Code;
    /// <summary>
    /// Edit-mode step flags: the original code is confirmed by a valid CheckCode reply, then the
    /// new code is entered, then it is confirmed when the repeat matches; Reset clears them all.
    /// </summary>
    private bool m_IsInEditMode;
    private bool m_IsNewSecurityCodeConfirmationFailed;
    private bool m_IsNewSecurityCodeConfirmed;
    private bool m_IsNewSecurityCodeEntered;
    private bool m_IsOriginalSecurityCodeConfirmed;
    private bool m_IsSwitchOnRequested;
    /// <summary>
    /// Last CheckCode reply; it is null after Reset and whenever the reply is another result type,
    /// such as a ChangeCode result.
    /// </summary>
    private CheckCodeMethodResult m_LastCheckCodeResult;
    /// <summary>
    /// First entry of the new code, against which the repeat entry is compared.
    /// </summary>
    private string m_NewCode;
    private string m_NotificationText;
    /// <summary>
    /// Current code the device accepted through CheckCode; it is sent as entry 0 of ChangeCode.
    /// </summary>
    private string m_OldCode;
    private bool m_ClosedWithLockedMsg;
    #endregion
    #region Properties
    public CheckCodeMethodResult LastCheckCodeMethodResult
    {
      get { return m_LastCheckCodeResult; }
    }
    /// <summary>
    /// The code
    /// </summary>
    public string Code
    {
      get { return m_Code; }
      set
      {
        // Equal values are skipped to avoid redundant notifications; both commands are refreshed
        // because each is enabled only while Code is non-empty.
        if (Equals(m_Code, value))
          return;
        m_Code = value;
        RaisePropertyChanged(() => Code);
        ClearCodeCommand.RaiseCanExecuteChanged();
        ValidateCodeCommand.RaiseCanExecuteChanged();
      }
    }
    /// <summary>
    /// The generated title based on the security action
    /// </summary>
    public string Title
    {
      get
      {
        if (m_IsInEditMode)
          return SettingsResources.AlarmKeyPadTitleEditGlobalCode;
        // Example: with switch-on requested in zone mode, this gives the on-state text, a space
        // and the zone name; outside zone mode the device name takes the zone name's place.
        return string.Format("{0} {1}", m_IsSwitchOnRequested ? DevicesResources.AlarmKeyPadTitleStateOn : DevicesResources.AlarmKeyPadTitleStateOff, m_IsAlarmZoneMode ? m_ZoneName : m_SecurityDeviceName);
      }
    }
    /// <summary>
    /// The generated security input text
    /// </summary>
    public string InputText
    {
      get
      {
        // Edit mode walks three prompts: the current code, then the new code, then the repeat once
        // m_IsNewSecurityCodeEntered is set.
        if (m_IsInEditMode)
        {
          if (m_IsOriginalSecurityCodeConfirmed)
          {
            if (m_IsNewSecurityCodeEntered)
              return DevicesResources.AlarmKeyPadMessageCodeEditNewConfirmed;
            return DevicesResources.AlarmKeyPadMessageCodeEditNew;
          }
          return DevicesResources.AlarmKeyPadMessageCodeEditOld;
        }
        if (m_IsAlarmZoneMode)
          return string.Format("{0} ({1})", DevicesResources.AlarmKeyPadMessageCodeInput, m_SecurityDeviceName);
        return DevicesResources.AlarmKeyPadMessageCodeInput;
      }
    }
    /// <summary>
    /// The generated security notification text
    /// </summary>
    public string NotificationText
    {
      get
      {
        // Computed lazily and cached until UpdateComputedTexts clears it. With 3 attempts left it
        // formats the remaining-attempts text with 3; with 1 or fewer it uses the single-attempt
        // text; at 5 or more it stays null, so no attempt warning appears.
        if (string.IsNullOrEmpty(m_NotificationText) && DeviceService.NumberOfAttempts < 5)
          m_NotificationText = DeviceService.NumberOfAttempts > 1 ? string.Format(DevicesResources.AlarmKeyPadMessageRemainingAttempts, DeviceService.NumberOfAttempts) : DevicesResources.AlarmKeyPadMessageRemainingSingleAttempt;
        return m_NotificationText;
      }
    }
    /// <summary>
    /// The generated security notification title text
    /// </summary>
    public string NotificationTitleText
    {
      get
      {
        if (m_IsInEditMode)
        {
          if (m_IsOriginalSecurityCodeConfirmed)
          {
            // The confirm error shows only after a repeat entry failed to match; the failure flag
            // stays set until Reset.
            if (m_IsNewSecurityCodeEntered && !m_IsNewSecurityCodeConfirmed && m_IsNewSecurityCodeConfirmationFailed)
              return DevicesResources.AlarmKeyPadMessageErrorConfirm;
            return string.Empty;
          }
          // Before the current code is verified, the error title follows the attempt warning and
          // appears whenever NotificationText is non-empty.
          if (string.IsNullOrEmpty(NotificationText))
            return string.Empty;
          return DevicesResources.AlarmKeyPadMessageError;
        }
        // Outside edit mode, the error title shows only after a CheckCode reply that was not
        // valid.
        if (m_LastCheckCodeResult != null && !m_LastCheckCodeResult.IsValid)
          return DevicesResources.AlarmKeyPadMessageError;
        return string.Empty;
      }
    }
    /// <summary>
    /// Determines if this view model has a notification
    /// </summary>
    public bool HasNotification
    {
      get { return !string.IsNullOrEmpty(NotificationText) || !string.IsNullOrEmpty(NotificationTitleText); }
    }
    /// <summary>
    /// Determines if this view model has a notification title
    /// </summary>
    public bool HasNotificationTitle
    {
      get { return !string.IsNullOrEmpty(NotificationTitleText); }
    }
    /// <summary>
    /// The zone name
    /// </summary>
    /// <value>The zone name.</value>
    public string ZoneName
    {
      get { return m_ZoneName; }
      set
      {
        if (Equals(m_ZoneName, value))
          return;
        m_ZoneName = value;
      }
    }
    #endregion
    #region Commands
    private DelegateCommand<string> m_SetInputKeyCommand;
    /// <summary>
    /// The input key command
    /// </summary>
    public DelegateCommand<string> SetInputKeyCommand
    {
      // Each command is created on first access and reused afterwards, so CanExecute refreshes
      // reach the same instance the view is bound to.
      get { return m_SetInputKeyCommand ?? (m_SetInputKeyCommand = new DelegateCommand<string>(SetInputKey)); }
    }
    private DelegateCommand m_ClearCodeCommand;
    /// <summary>
    /// The clear code command
    /// </summary>
    public DelegateCommand ClearCodeCommand
    {
      get { return m_ClearCodeCommand ?? (m_ClearCodeCommand = new DelegateCommand(ClearCode, CanClearCode)); }
    }
    private DelegateCommand m_EditCodeCommand;
    /// <summary>
    /// The edit code command
    /// </summary>
    public DelegateCommand EditCodeCommand
    {
      get { return m_EditCodeCommand ?? (m_EditCodeCommand = new DelegateCommand(EditCode, CanEditCode)); }
    }
    private DelegateCommand m_ValidateCodeCommand;
    /// <summary>
    /// The validate code command
    /// </summary>
    public DelegateCommand ValidateCodeCommand
    {
      get { return m_ValidateCodeCommand ?? (m_ValidateCodeCommand = new DelegateCommand(ValidateCode, CanValidateCode)); }
    }
    #endregion
    #region Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="urn">The URN.</param>
    /// <param name="isSwitchOnRequested">if set to <c>true</c> [is switch on requested].</param>
    /// <param name="securityDeviceName">The security device name.</param>
    public CodeChooserViewModel(string urn, bool isSwitchOnRequested, string securityDeviceName)
      : base(urn, ActionType.ChooseCode)
    {
      m_SecurityDeviceName = securityDeviceName;
      m_IsSwitchOnRequested = isSwitchOnRequested;
    }
    /// <summary>
    /// Also targets one zone by id; that id becomes the key of the SetAlarmGroupTarget map.
    /// </summary>
    public CodeChooserViewModel(string urn, bool isSwitchOnRequested, string securityDeviceName, string zoneName, int zoneId)
      : this(urn, isSwitchOnRequested, securityDeviceName)
    {
      m_IsAlarmZoneMode = true;
      m_ZoneId = zoneId;
      m_ZoneName = zoneName;
    }
    #endregion
    #region overloaded methods
    public override void Cleanup()
    {
      // Drops the status subscription so the event no longer calls into this instance once it is
      // cleaned up.
      EventAggregator.GetEvent<SecurityStatusChangedEvent>().Unsubscribe(OnSecurityStatusChanged);
      base.Cleanup();
    }
    #endregion overloaded methods
    #region Public methods
    /// <summary>
    /// Resets this view model.
    /// </summary>
    public void Reset()
    {
      // Fields are written directly, so no change notifications are raised here; the action
      // callback follows Reset with UpdateComputedTexts.
      m_Code = null;
      m_OldCode = null;
      m_NewCode = null;
      m_NotificationText = null;
      m_IsInEditMode = false;
      m_IsNewSecurityCodeEntered = false;
      m_IsNewSecurityCodeConfirmed = false;
      m_IsOriginalSecurityCodeConfirmed = false;
      m_LastCheckCodeResult = null;
      m_IsNewSecurityCodeConfirmationFailed = false;
    }
    /// <summary>
    /// Resets this view model and sets the requested switch state.
    /// </summary>
    public void ToggleSwitchState(bool isSwitchOnRequested)
    {
      Reset();
      // Reset leaves the switch state, zone and device name untouched, so the new state is
      // assigned afterwards.
      m_IsSwitchOnRequested = isSwitchOnRequested;
    }
    #endregion
    #region Command methods
    private void SetInputKey(string key)
    {
      // String concatenation treats a null Code as empty, so the first key after Reset works. For
      // example, Code "12" plus key "3" gives "123".
      Code += key;
    }
    private bool CanClearCode()
    {
      return !string.IsNullOrEmpty(Code);
    }
    private void ClearCode()
    {
      Code = string.Empty;
      ClearCodeCommand.RaiseCanExecuteChanged();
    }
    private bool CanEditCode()
    {
      // Disabled once editing starts; EditCode raises the change itself because the flag is not a
      // bound property.
      return !m_IsInEditMode;
    }
    private void EditCode()
    {
      // Starts the code-change sequence at the verify-current-code prompt with empty buffers, then
      // refreshes the texts for that prompt.
      m_IsInEditMode = true;
      Code = string.Empty;
      m_OldCode = string.Empty;
      m_NewCode = string.Empty;
      m_IsNewSecurityCodeConfirmed = false;
      EditCodeCommand.RaiseCanExecuteChanged();
      UpdateComputedTexts();
    }
    private bool CanValidateCode()
    {
      return !string.IsNullOrEmpty(Code);
    }
    #endregion
    #region Methods
    /// <summary>
    /// Updates the culture.
    /// </summary>
    /// <param name="culture">The culture.</param>
    public override void UpdateCulture(
        CultureInfo culture)
    {
      base.UpdateCulture(culture);
      // Rebuilds the localized texts, so the cached notification is formatted again from the
      // resources.
      UpdateComputedTexts();
    }
    /// <summary>
    /// Clearing m_NotificationText forces the next read to format it from the current attempt
    /// count; every computed property is then announced so bindings read the new values.
    /// </summary>
    private void UpdateComputedTexts()
    {
      // Reset computed text
      m_NotificationText = null;
      // Update computed properties
      RaisePropertyChanged(() => Title); ;
      RaisePropertyChanged(() => InputText);
      RaisePropertyChanged(() => NotificationText);
      RaisePropertyChanged(() => NotificationTitleText);
      RaisePropertyChanged(() => HasNotification);
      RaisePropertyChanged(() => HasNotificationTitle);
    }
    private void ValidateCode()
    {
      if (m_IsInEditMode)
      {
        if (!m_IsOriginalSecurityCodeConfirmed)
        {
          // Step 1 sends the entered code as entry 0 of CheckCode. If the reply is valid, the
          // callback sets m_IsOriginalSecurityCodeConfirmed and stores the code as m_OldCode.
          DeviceService.SendDeviceActionAsync(Urn, "CheckCode", new Dictionary<int, string> { { 0, Code } }, OnSecurityDeviceActionCompleted, true);
          return;
        }
        if (!m_IsNewSecurityCodeEntered)
        {
          // Step 2 keeps the new code and clears the keypad for the repeat entry.
          m_NewCode = Code;
          Code = string.Empty;
          m_IsNewSecurityCodeEntered = true;
          UpdateComputedTexts();
          return;
        }
        // Step 3: a matching repeat sends ChangeCode with the verified old code at 0 and the new
        // code at 1. Example: new "1234" then repeat "1243" sets the failure flag, clears the
        // keypad and stays on this step, so the next entry is compared with "1234" again.
        m_IsNewSecurityCodeConfirmed = m_NewCode == Code;
        if (m_IsNewSecurityCodeConfirmed)
          DeviceService.SendDeviceActionAsync(Urn, "ChangeCode",
                                                                new Dictionary<int, string>
                                                                  {
                                                                      {0, m_OldCode},
                                                                      {1, Code}},
                                                                OnSecurityDeviceActionCompleted, true);
        else
        {
          m_IsNewSecurityCodeConfirmationFailed = true;
          Code = string.Empty;
          UpdateComputedTexts();
        }
      }
      else if (m_IsAlarmZoneMode)
      {
        // Zone mode passes the code on its own, plus a map from zone id to the requested state,
        // for example zone 2 mapped to true to switch it on.
        DeviceService.SendAlarmGroupTargetDeviceActionAsync(Urn, "SetAlarmGroupTarget", Code, new Dictionary<int, bool> { { m_ZoneId, m_IsSwitchOnRequested } }, OnSecurityDeviceActionCompleted, true);
      }
      else
      {
        // Whole-device mode passes the code at 0 and the serialized requested state at 1.
        DeviceService.SendDeviceActionAsync(Urn, "SetAlarmTarget", new Dictionary<int, string>
                                                                                  {
                                                                                      {0, Code},
                                                                                      {1, Serializer.Serialize(m_IsSwitchOnRequested)}
                                                                                  }, OnSecurityDeviceActionCompleted, true);
      }
    }
    /// <summary>
    /// Device property and metadata updates are ignored; the keypad changes only through user
    /// input, action replies and status events.
    /// </summary>
    public override void ApplyProperties(DeviceProperties properties)
    {
    }
    public override void ApplyProperties(Business.HouseConfig.Models.MetadataCollection metadata)
    {
      
    }
    #endregion
    #region Event handler
    public void SubscribeToSecurityChanges()
    {
      EventAggregator.GetEvent<SecurityStatusChangedEvent>().Subscribe(OnSecurityStatusChanged);
      // Re-arms the one-time locked message for this subscription.
      m_ClosedWithLockedMsg = false;
    }
    public void UnsubscribeToSecurityChanges()
    {
      EventAggregator.GetEvent<SecurityStatusChangedEvent>().Unsubscribe(OnSecurityStatusChanged);
    }
    private void OnSecurityStatusChanged(object obj)
    {
      // Marshalled to the UI thread because it closes dialogs and raises bound property changes.
      ThreadingHelper.ExecuteOnUiThread(
        () =>
        {
          if (DeviceService.SecurityDevicesLocked)
          {
            lock (m_Locker)
            {
              // The flag is read and set under m_Locker, so a second close-and-inform is skipped
              // when both this handler and the action callback see the lock.
              if (!m_ClosedWithLockedMsg)
              {
                m_ClosedWithLockedMsg = true;
                DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, default(CustomDialogResult));
                DialogBoxService.ShowInformation(DevicesResources.CategoryGroupSecurity, DevicesResources.SecurityDevicesLocked, ret => { });
              }
            }
          }
          else
            UpdateComputedTexts();
        }, false);
    }
    private void OnSecurityDeviceActionCompleted(
        GenericAsyncServiceResult<MethodResult> response)
    {
      // On a failed request the step flags and Code stay as they were; only the texts are
      // refreshed.
      if (response.IsFaulted)
      {
        UpdateComputedTexts();
        return;
      }
      if (m_IsInEditMode)
      {
        // In edit mode the reply is either a CheckCode result (step 1) or a ChangeCode result
        // (step 3), told apart by casting.
        m_LastCheckCodeResult = response.Result as CheckCodeMethodResult;
        if (m_LastCheckCodeResult != null)
        {
          m_IsOriginalSecurityCodeConfirmed = m_LastCheckCodeResult.IsValid;
          // m_OldCode is copied from Code before Code is cleared below; reversing these steps
          // would leave an empty old code for ChangeCode.
          if (m_LastCheckCodeResult.IsValid)
            m_OldCode = Code;
        }
        else
        {
          var changeCodeResult = response.Result as ChangeCodeMethodResult;
          if (changeCodeResult != null)
          {
            // Only Success is handled: it resets the keypad, closes the dialog and shows the
            // success message. Any other result only clears the keypad.
            switch ((ChangeCodeResult)changeCodeResult.ChangeCodeResult)
            {
              case ChangeCodeResult.Success:
                Reset();
                ThreadingHelper.ExecuteOnUiThread(
                    () =>
                    {
                      DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, default(CustomDialogResult));
                      DialogBoxService.ShowInformation(
                          DevicesResources.CategoryGroupSecurity,
                          DevicesResources.AlarmKeyPadMessageGlobalChangeSuccess,
                          r => { });
                    }, true);
                break;
            }
          }
        }
        // Cleared after every non-faulted edit-mode reply, so the next prompt starts empty.
        Code = string.Empty;
      }
      else
      {
        m_LastCheckCodeResult = response.Result as CheckCodeMethodResult;
        if (m_LastCheckCodeResult != null)
        {
          // A valid code means the target was accepted, so the keypad is reset and the dialog
          // closed.
          if (m_LastCheckCodeResult.IsValid)
          {
            Reset();
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, default(CustomDialogResult));
          }
          else
          {
            // An invalid code while devices are locked closes the dialog with the locked message,
            // at most once; otherwise only the keypad is cleared for another try.
            if (DeviceService.SecurityDevicesLocked)
            {
              Reset();
              lock (m_Locker)
              {
                if (!m_ClosedWithLockedMsg)
                {
                  m_ClosedWithLockedMsg = true;
                  ThreadingHelper.ExecuteOnUiThread(
                    () =>
                    {
                      DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, default(CustomDialogResult));
                      DialogBoxService.ShowInformation(DevicesResources.CategoryGroupSecurity, DevicesResources.SecurityDevicesLocked, ret => { });
                    }, true);
                }
              }
            }
            else
            {
              Code = string.Empty;
            }
          }
        }
      }
      // Runs for every non-faulted reply, refreshing titles and attempt warnings after the flag
      // changes above.
      UpdateComputedTexts();
    }
    #endregion
  }
}
