/*
 * Declares modal pop-ups. View types derived from ControlViewBase are registered under string
 * keys. Dialogs are shown by kind or key, and each show call returns a Guid. Dialogs are closed by
 * that Guid, by a module view-model Guid, or all together. ActivePopUps and HasActivePopUp expose
 * what is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Infrastructure.ViewModels.Dialog;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IDialogBoxService
    {
        List<ControlViewBase> ActivePopUps { get; }
        bool HasActivePopUp { get; }
        /// <summary>
        /// The popUpKey registered here is the string that ShowDialog takes to choose the view
        /// type.
        /// </summary>
        void RegisterPopUp<TPopUp>(string popUpKey) where TPopUp : ControlViewBase;
        void UnregisterPopUp(string popUpKey);

        Guid ShowError(string caption, string content, Action<CustomDialogResult> callback);
        /// <summary>
        /// Overload that adds a wait time in seconds.
        /// </summary>
        Guid ShowInformation(string caption, string content, int secondsToWait, Action<CustomDialogResult> callback);
        Guid ShowInformation(string caption, string content, Action<CustomDialogResult> callback = null);
        Guid ShowWarning(string caption, string content, Action<CustomDialogResult> callback = null);
        Guid ShowYesNo(string caption, string content, Action<CustomDialogResult> callback);
        Guid ShowOkCancel(string caption, string content, Action<CustomDialogResult> callback);
        Guid ShowMessageDialog(MessageBoxViewModel messageBox, Action<CustomDialogResult> callback);
        Guid ShowDialog(string popUpKey,DialogType dialogType, string caption, object viewModel, Action callback = null);
        /// <summary>
        /// Typed overload over ListPickerItem&lt;T&gt; entries. The overload below takes an untyped
        /// IEnumerable plus a DataTemplate, and its T must also have a parameterless constructor.
        /// </summary>
        Guid ShowListPickerDialog<T>(string caption, IEnumerable<ListPickerItem<T>> itemsSource, T initialSelectedItem, Action<T> selectionCallback) where T : class;
        Guid ShowListPickerDialog<T>(string caption, IEnumerable itemsSource, T initialSelectedItem, DataTemplate itemTemplate, Action<T> selectionCallback) where T : class, new();
        void CloseDialogById(Guid popupId, bool isSilentClose = false);
        /// <summary>
        /// forcedResult defaults to CustomDialogResult.None, and isSilentClose defaults to false.
        /// </summary>
        void CloseDialogByModuleViewModelId(Guid viewModelId, bool isSilentClose = false, CustomDialogResult forcedResult = CustomDialogResult.None);
        void CloseAll();
        void Cleanup();
    }
}
