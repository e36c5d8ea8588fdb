namespace Braroren.Domovea.Services
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Braroren.Domovea.Business.DialogService;
    using Braroren.Domovea.Helpers.Threading;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Infrastructure.ViewModels.Dialog;
    using Braroren.Domovea.Infrastructure.Views;
    using Braroren.Domovea.Views;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Prism.ViewModel;
    using Unity;

    /// <summary>
    /// The main class implementing <see cref="IDialogBoxService" />
    /// </summary>
    public class DialogBoxService : NotificationObject, IDialogBoxService
    {
        #region Fields

        /// <summary>
        /// The visualization manager
        /// </summary>
        private readonly IRegionManager m_RegionManager;

        /// <summary>
        /// The unity container
        /// </summary>
        private readonly IUnityContainer m_Container;

        /// <summary>
        /// The active window
        /// </summary>
        private WindowViewBase m_ActiveWindow;

        /// <summary>
        /// The active popup windows
        /// </summary>
        private readonly List<ControlViewBase> m_ActivePopUps = new List<ControlViewBase>();

        /// <summary>
        /// The dictionary of registered popups
        /// </summary>
        private readonly Dictionary<string, Type> m_RegisteredPopUps = new Dictionary<string, Type>();

        /// <summary>
        /// The locker
        /// </summary>
        private readonly object m_Locker = new object();

        /// <summary>
        /// The creation request to be executed
        /// </summary>
        private readonly List<Guid> m_CreationRequestsById = new List<Guid>();

        /// <summary>
        /// The closing request to be executed
        /// </summary>
        private readonly List<Guid> m_ClosingRequestsById = new List<Guid>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogBoxService"/> class.
        /// </summary>
        /// <param name="regionManager">The view manager.</param>
        /// <param name="container">The container.</param>
        public DialogBoxService(IRegionManager regionManager, IUnityContainer container)
        {
            if (regionManager == null)
            {
                throw new ArgumentNullException("regionManager");
            }

            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            this.m_RegionManager = regionManager;
            this.m_Container = container;
        }

        #endregion

        #region IDialogBoxService Members

        /// <summary>
        /// Gets the collection of active popups.
        /// </summary>
        /// <value>
        /// The active pop ups.
        /// </value>
        public List<ControlViewBase> ActivePopUps => this.m_ActivePopUps;

        /// <summary>
        /// Gets a value indicating whether [has active pop up] is currently open or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [has active pop up]; otherwise, <c>false</c>.
        /// </value>
        public bool HasActivePopUp => this.m_ActivePopUps.Count != 0;

        /// <summary>
        /// Gets a value indicating whether [has active window] is currently open or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [has active window]; otherwise, <c>false</c>.
        /// </value>
        public bool HasActiveWindow => this.m_ActiveWindow != null;

        /// <summary>
        /// Registers the pop up.
        /// </summary>
        /// <typeparam name="TPopUp">The type of the pop up.</typeparam>
        /// <param name="popUpKey">The pop up key.</param>
        public void RegisterPopUp<TPopUp>(string popUpKey) where TPopUp : ControlViewBase
        {
            this.m_RegisteredPopUps[popUpKey] = typeof(TPopUp);
        }

        /// <summary>
        /// Unregisters the pop up.
        /// </summary>
        /// <param name="popUpKey">The pop up key.</param>
        public void UnregisterPopUp(string popUpKey)
        {
            if (this.m_RegisteredPopUps.ContainsKey(popUpKey))
            {
                this.m_RegisteredPopUps.Remove(popUpKey);
            }
        }
        
        /// <summary>
        /// Shows an error message to the user.
        /// </summary>
        /// <param name="caption">The caption of the message.</param>
        /// <param name="content">The content of the message.</param>
        /// <param name="callback">The callback executed once the user has closed the pop up.</param>
        /// <returns>The pop up window identifier.</returns>
        public Guid ShowError(string caption, string content, Action<CustomDialogResult> callback)
        {
            return this.ShowMessage(caption, content, CustomDialogButton.Ok, CustomDialogIcon.Stop, callback);
        }

        /// <summary>
        /// Shows an information message to the user.
        /// </summary>
        /// <param name="caption">The caption of the message.</param>
        /// <param name="content">The content of the message.</param>
        /// <param name="secondsToWait">the number of milliseconds to wait before close automatic</param>
        /// <param name="callback">The callback executed once the user has closed the pop up.</param>
        /// <returns>The pop up window identifier.</returns>
        public Guid ShowInformation(string caption, string content, int secondsToWait, Action<CustomDialogResult> callback)
        {
            return this.ShowMessage(caption, content, CustomDialogButton.Ok, CustomDialogIcon.Information, callback, secondsToWait);
        }

        /// <summary>
        /// Shows an information message to the user.
        /// </summary>
        /// <param name="caption">The caption of the message.</param>
        /// <param name="content">The content of the message.</param>
        /// <param name="callback">The callback executed once the user has closed the pop up.</param>
        /// <returns>The pop up window identifier.</returns>
        public Guid ShowInformation(string caption, string content, Action<CustomDialogResult> callback)
        {
            return this.ShowMessage(caption, content, CustomDialogButton.Ok, CustomDialogIcon.Information, callback);
        }
        
        /// <summary>
        /// Shows a warning to the user.
        /// </summary>
        /// <param name="caption">The caption of the message.</param>
        /// <param name="content">The content of the message.</param>
        /// <param name="callback">The callback executed once the user has closed the pop up.</param>
        /// <returns>The pop up window identifier.</returns>
        public Guid ShowWarning(string caption, string content, Action<CustomDialogResult> callback)
        {
            return this.ShowMessage(caption, content, CustomDialogButton.Ok, CustomDialogIcon.Warning, callback);
        }

        /// <summary>
        /// Shows a message to the user, asking him for a yes/no question.
        /// </summary>
        /// <param name="caption">The caption of the message.</param>
        /// <param name="content">The content of the message.</param>
        /// <param name="callback">The callback executed once the user has closed the pop up.</param>
        /// <returns>The pop up window identifier.</returns>
        public Guid ShowYesNo(string caption, string content, Action<CustomDialogResult> callback)
        {
            return this.ShowMessage(caption, content, CustomDialogButton.YesNo, CustomDialogIcon.Information, callback);
        }

        /// <summary>
        /// Shows a message to the user, asking him for an ok/cancel question.
        /// </summary>
        /// <param name="caption">The caption of the message.</param>
        /// <param name="content">The content of the message.</param>
        /// <param name="callback">The callback executed once the user has closed the pop up.</param>
        /// <returns>The pop up window identifier.</returns>
        public Guid ShowOkCancel(string caption, string content, Action<CustomDialogResult> callback)
        {
            return this.ShowMessage(caption, content, CustomDialogButton.OkCancel, CustomDialogIcon.Information, callback);
        }

        /// <summary>
        /// Shows a standard modular dialog box with default layout and corners (flat or rounded), it integrates
        /// a viewmodel template (each viewmodel with UI defined in app.xaml as a DataTemplate) depending that
        /// the viewmodel is referenced in popupKey parameter
        /// </summary>
        /// <param name="popUpKey">The pop up key.</param>
        /// <param name="dialogType">Type of the dialog.</param>
        /// <param name="caption">The caption of the message.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="callback">The callback executed once the user has closed the pop up.</param>
        /// <returns>The pop up window identifier.</returns>
        public Guid ShowDialog(string popUpKey, DialogType dialogType, string caption, object viewModel, Action callback = null)
        {
            // The id exists before anything is shown and is recorded as a pending creation, so a
            // close asked for during the delay below is queued instead of lost.
            var dialogViewModel = new DialogBoxViewModel(caption, viewModel);
            lock (m_Locker)
            {
                m_CreationRequestsById.Add(dialogViewModel.UniqueId);
            }

            // The popup is built after a 150 ms delay, so the returned id may refer to a dialog
            // that is not yet visible when the caller gets it.
            ThreadingHelper.ExecuteDelayedAction(150d, () =>
            {
                DependencyObject modalWindow = null;
                ControlViewBase popUp = null;

                // The indexer throws KeyNotFoundException when popUpKey was never registered or
                // was unregistered. The key is also passed to Unity as the registration name. If
                // the resolved object is not a UserControl, nothing is shown, but the pending
                // creation is still removed below.
                if (this.m_Container.Resolve(this.m_RegisteredPopUps[popUpKey], popUpKey) is UserControl popUpContent)
                {
                    // With a null viewModel, the content keeps whatever DataContext it would
                    // otherwise inherit or resolve.
                    if (viewModel != null)
                    {
                        popUpContent.DataContext = viewModel;
                    }

                    // Every popup kind keeps the callback in Tag, where ClosePopUp and
                    // CloseActiveWindow look for it. The wrapping DialogBoxViewModel becomes
                    // DataContext so it can be found by view model id.
                    switch (dialogType)
                    {
                        case DialogType.Centered:
                            popUp = new CenteredContentPopUpView
                            {
                                Tag = callback,
                                DataContext = dialogViewModel,
                                PopUpContainer =
                                {
                                    Content = popUpContent,
                                }
                            };
                            break;
                        case DialogType.Overlay:
                            popUp = new OverlayContentPopUpView
                            {
                                Tag = callback,
                                DataContext = dialogViewModel,
                                PopUpContainer =
                                {
                                    Content = popUpContent,
                                }
                            };
                            break;
                        case DialogType.RightPanel:
                            popUp = new PanelContentPopUpView
                            {
                                Tag = callback,
                                DataContext = dialogViewModel,
                                PopUpContainer =
                                {
                                    Content = popUpContent,
                                }
                            };
                            break;
                        case DialogType.Bottom:
                            popUp = new BottomPanelContentPopUpView
                            {
                                Tag = callback,
                                DataContext = dialogViewModel,
                                PopUpContainer =
                                {
                                    Content = popUpContent,
                                }
                            };
                            break;
                        // Only this case builds a window. Every other case builds a popup in the
                        // popup region.
                        case DialogType.Fullscreen:
                            modalWindow = new FullscreenContentWindowView
                            {
                                Tag = callback,
                                DataContext = dialogViewModel,
                                WindowContainer =
                                {
                                    Content = popUpContent,
                                }
                            };
                            break;
                    }

                    // Both branches give the view the same id as the view model. That id is the
                    // one returned to the caller and the one CloseDialogById compares against.
                    if (modalWindow is WindowViewBase modalWindowView)
                    {
                        modalWindowView.UniqueId = dialogViewModel.UniqueId;
                        // A close raised by the view model is routed to
                        // OnMessageBoxViewModelCloseEvent, which checks the active window before
                        // the popups.
                        dialogViewModel.CloseEvent += this.OnMessageBoxViewModelCloseEvent;
                        this.DisplayWindow(modalWindowView);
                    }
                    else if (popUp != null)
                    {
                        popUp.UniqueId = dialogViewModel.UniqueId;
                        dialogViewModel.CloseEvent += this.OnMessageBoxViewModelCloseEvent;
                        this.DisplayPopUp(popUp);
                    }
                }

                // This runs after the dialog is displayed. A close that arrived while the creation
                // was pending is applied now, so the caller sees it take effect as soon as the
                // dialog exists.
                lock (m_Locker)
                {
                    if (this.m_ClosingRequestsById.Contains(dialogViewModel.UniqueId))
                    {
                        // The queued close is not silent, so the callback still runs.
                        this.CloseDialogById(dialogViewModel.UniqueId);
                        this.m_ClosingRequestsById.Remove(dialogViewModel.UniqueId);
                    }

                    // Removed in every case, including when nothing could be shown. Later closes
                    // for this id are then neither matched nor queued.
                    this.m_CreationRequestsById.Remove(dialogViewModel.UniqueId);
                }

            });

            return dialogViewModel.UniqueId;
        }

        /// <summary>
        /// Shows a list picker dialog.
        /// </summary>
        /// <typeparam name="T">The type of item</typeparam>
        /// <param name="caption">The caption.</param>
        /// <param name="itemsSource">The items source.</param>
        /// <param name="initialSelectedItem">The initial selected item.</param>
        /// <param name="selectionCallback">The selection callback.</param>
        /// <returns>The pop up window identifier.</returns>
        public Guid ShowListPickerDialog<T>(string caption, IEnumerable<ListPickerItem<T>> itemsSource, T initialSelectedItem, Action<T> selectionCallback) where T : class
        {
            // The picker view model raises CloseEvent, which closes this popup through
            // OnMessageBoxViewModelCloseEvent. No callback is stored in Tag, so the selection
            // callback passed to the view model is the only notification.
            var listPickerViewModel = new ListPickerViewModel<T>(caption, itemsSource, initialSelectedItem, selectionCallback);
            listPickerViewModel.CloseEvent += this.OnMessageBoxViewModelCloseEvent;

            return this.DisplayPopUp(
                new BasicListPickerPopUpView
                {
                    DataContext = listPickerViewModel
                });
        }

        /// <summary>
        /// Shows a list picker dialog.
        /// </summary>
        /// <typeparam name="T">The type of item</typeparam>
        /// <param name="caption">The caption.</param>
        /// <param name="itemsSource">The items source.</param>
        /// <param name="initialSelectedItem">The initial selected item.</param>
        /// <param name="itemTemplate">The item template.</param>
        /// <param name="selectionCallback">The selection callback.</param>
        /// <returns>The pop up window identifier.</returns>
        public Guid ShowListPickerDialog<T>(string caption, IEnumerable itemsSource, T initialSelectedItem, DataTemplate itemTemplate, Action<T> selectionCallback) where T : class, new()
        {
            // This overload takes an untyped item source and an item template. Closing works the
            // same way as in the overload above.
            var listPickerViewModel = new ListPickerPresenter<T>(caption, itemsSource, initialSelectedItem, itemTemplate, selectionCallback);
            listPickerViewModel.CloseEvent += OnMessageBoxViewModelCloseEvent;

            return this.DisplayPopUp(
                new ListPickerPopUpView
                {
                    DataContext = listPickerViewModel
                });
        }
        
        /// <summary>
        /// Shows a message dialog.
        /// </summary>
        /// <param name="messageBox">The message box content.</param>
        /// <param name="callback">The callback delegate.</param>
        /// <returns>The pop up window identifier.</returns>
        /// <exception cref="System.ArgumentNullException">The view model was not defined</exception>
        public Guid ShowMessageDialog(MessageBoxViewModel messageBox, Action<CustomDialogResult> callback)
        {
            if (messageBox == null)
            {
                throw new ArgumentNullException("messageBox");
            }

            // The id is chosen here so it can be returned before the UI-thread action below runs.
            var popUpId = Guid.NewGuid();
            lock (m_Locker)
            {
                m_CreationRequestsById.Add(popUpId);
            }

            ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    messageBox.CloseEvent += OnMessageBoxViewModelCloseEvent;

                    var popUp = new MessagePopUpView
                    {
                        Tag = callback,
                        DataContext = messageBox,
                        UniqueId = popUpId,
                    };

                    popUpId = this.DisplayPopUp(popUp);

                    lock (m_Locker)
                    {
                        if (m_ClosingRequestsById.Contains(popUpId))
                        {
                            CloseDialogById(popUpId, false);
                            m_ClosingRequestsById.Remove(popUpId);
                        }

                        m_CreationRequestsById.Remove(popUpId);
                    }
                }, false);

            return popUpId;
        }

        /// <summary>
        /// Shows the specified caption.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="content">The content.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="callback">The callback to raise.</param>
        /// <param name="secondsToWait">the number of milliseconds to wait before close automatic</param>
        /// <returns>The pop up window identifier.</returns>
        private Guid ShowMessage(string caption, string content, CustomDialogButton buttons, CustomDialogIcon icon, Action<CustomDialogResult> callback, int secondsToWait = -1)
        {
            // The id is chosen on the calling thread so it can be returned at once and
            // recorded as a pending creation before the UI-thread work runs.
            var popUpId = Guid.NewGuid();
            lock (m_Locker)
            {
                m_CreationRequestsById.Add(popUpId);
            }

            ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    // A secondsToWait of -1 is the default when no automatic close is requested.
                    // The value is passed to the view model unchanged.
                    var viewModel = new MessageBoxViewModel(buttons, icon, caption, content, secondsToWait);
                    viewModel.CloseEvent += this.OnMessageBoxViewModelCloseEvent;

                    var popUp = new MessagePopUpView { UniqueId = popUpId };
                    popUp.Tag = callback;
                    popUp.DataContext = viewModel;
                    // DisplayPopUp returns popUp.UniqueId, so popUpId keeps the value already
                    // returned to the caller.
                    popUpId = this.DisplayPopUp(popUp);
                    
                    // This applies a close that arrived before the popup was displayed. The queued
                    // close is not silent, so the callback still runs.
                    lock (m_Locker)
                    {
                        if (m_ClosingRequestsById.Contains(popUpId))
                        {
                            CloseDialogById(popUp.UniqueId, false);
                            m_ClosingRequestsById.Remove(popUpId);
                        }

                        m_CreationRequestsById.Remove(popUpId);
                    }
                }, false);

            return popUpId;
        }

        /// <summary>
        /// Displays the pop up window.
        /// </summary>
        /// <param name="popUpInstance">The pop up instance.</param>
        /// <returns>The pop up window identifier.</returns>
        /// <exception cref="System.ArgumentNullException">The pop up to be displayed was null</exception>
        private Guid DisplayPopUp(ControlViewBase popUpInstance)
        {
            // Passing null throws. Nothing is added to the list or the region in that case.
            if (popUpInstance == null)
            {
                throw new ArgumentNullException("popUpInstance");
            }

            // The popup is added to the tracking list before the region, so HasActivePopUp is
            // already true when the change is raised.
            this.m_ActivePopUps.Add(popUpInstance);
            this.m_RegionManager.Regions["PopupRegion"].Add(popUpInstance);
            this.RaisePropertyChanged(() => this.HasActivePopUp);

            return popUpInstance.UniqueId;
        }

        /// <summary>
        /// Displays the window.
        /// </summary>
        /// <param name="windowInstance">The window instance.</param>
        /// <returns>The pop up window identifier.</returns>
        /// <exception cref="System.ArgumentNullException">The window to be displayed was null</exception>
        private Guid DisplayWindow(WindowViewBase windowInstance)
        {
            // Only one window is tracked at a time. The previous one is closed silently, so its
            // callback never runs.
            if (windowInstance == null)
            {
                throw new ArgumentNullException("windowInstance");
            }

            // Close the active window
            this.CloseActiveWindow(true);

            // The Escape handler checks this same instance.
            this.m_ActiveWindow = windowInstance;

            //set the pop up above other windows
            this.m_ActiveWindow.Topmost = true;

            // catch the escape key, because when we have opened a pop up window, we don't want 
            // to close the main window with a close event, rather we want to only close the window
            // which is opened.
            this.m_ActiveWindow.KeyDown += this.m_ActiveWindow_KeyDown; 

            //Open the window
            this.m_ActiveWindow.Show();
            // HasActiveWindow becomes true only after Show returns.
            this.RaisePropertyChanged(() => this.HasActiveWindow);

            return windowInstance.UniqueId;
        }

        /// <summary>
        /// Manage the Key Down event raised by the Window
        /// </summary>
        /// <param name="sender">The window</param>
        /// <param name="e">The key event</param>
        private void m_ActiveWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key reaching the window is marked handled, not only Escape.
            e.Handled = true;
                
            if (e.Key == Key.Escape && m_ActiveWindow != null)
            {
                // Only a plain Action in Tag runs here, which is the kind ShowDialog stores. An
                // Action<CustomDialogResult> is not run on Escape.
                if (this.m_ActiveWindow.Tag is Action escAction)
                {
                    escAction();
                }

                // The window is closed directly rather than through CloseActiveWindow, so the view
                // model unsubscribe is not done here.
                this.m_ActiveWindow.Close();
                this.m_ActiveWindow.Tag = null;
                this.m_ActiveWindow = null;
                this.RaisePropertyChanged(() => this.HasActiveWindow);
            }
        }

        /// <summary>
        /// Closes all the active windows and pop up windows.
        /// </summary>
        public void CloseAll()
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                // Counts closes that fail. The loop stops once this count exceeds the number of
                // popups left, so a popup that cannot be removed cannot keep the loop running
                // forever.
                int popUpErrCount = 0;
                while (this.m_ActivePopUps.Count > 0 && this.m_ActivePopUps.Count >= popUpErrCount)
                {
                    // Always the first entry, because each successful close removes it from the
                    // list.
                    var closePopUpSuccessful = ClosePopUp(this.m_ActivePopUps[0], true);
                    if (!closePopUpSuccessful)
                    {
                        //avoid a recursive invfinite loop
                        popUpErrCount++;
                    }
                }

                // The window is closed silently, so its callback does not run. Popup callbacks
                // above do run.
                CloseActiveWindow(true);

                // The field is cleared even when no window was open, or when closing it did not
                // reset the field.
                m_ActiveWindow = null;
            }, false);
        }

        /// <summary>
        /// Frees the resources occupied by a view model.
        /// </summary>
        public void Cleanup()
        {
            // Unlike CloseAll, cleanup runs no callbacks and only detaches handlers and views.
            ThreadingHelper.ExecuteOnUiThread(ExecuteCleanup, true);
        }

        /// <summary>
        /// Cleans up the active window.
        /// </summary>
        private void CleanupActiveWindow()
        {
            if (this.m_ActiveWindow == null)
            {
                return;
            }

            // Only a MessageBoxViewModel context is unsubscribed and its window closed. For any
            // other context the window is left open and only its callback is dropped.
            var viewModel = this.m_ActiveWindow.DataContext as MessageBoxViewModel;

            if (viewModel != null)
            {
                viewModel.CloseEvent -= this.OnMessageBoxViewModelCloseEvent;
                this.m_ActiveWindow.Close();
            }

            // The callback is dropped so it can no longer be invoked for this window.
            this.m_ActiveWindow.Tag = null;
        }

        /// <summary>
        /// Cleans up the pop up.
        /// </summary>
        /// <param name="popUp">The pop up.</param>
        private void CleanupPopup(ControlViewBase popUp)
        {
            // Only popups whose context is a MessageBoxViewModel are removed from the region here.
            // The caller clears the tracking list for all of them.
            var viewModel = popUp.DataContext as MessageBoxViewModel;

            if (viewModel != null)
            {
                viewModel.CloseEvent -= this.OnMessageBoxViewModelCloseEvent;
                this.m_RegionManager.Regions["PopupRegion"].Remove(popUp);
            }

            // The callback is dropped so it can no longer be invoked for this popup.
            popUp.Tag = null;
        }

        /// <summary>
        /// Tries to close the pop up with the given identifier.
        /// </summary>
        /// <param name="popupId">The pop up window identifier.</param>
        /// <param name="isSilentClose">if set to <c>true</c> the internal action to be raised once the popup will be closed is NOT executed [default: false].</param>
        public void CloseDialogById(Guid popupId, bool isSilentClose = false)
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    // The active window is checked first. A popup with the same id is only
                    // searched when the window does not match.
                    if (this.HasActiveWindow && this.m_ActiveWindow.UniqueId == popupId)
                    {
                        this.CloseActiveWindow(isSilentClose);
                    }
                    else
                    {
                        var popUp = this.m_ActivePopUps.FirstOrDefault(p => p.UniqueId == popupId);

                        // The id is unknown to the open popups. It is queued only while its
                        // creation is still pending; otherwise the request is ignored.
                        if (popUp == null)
                        {
                            lock (m_Locker)
                            {
                                // Under the same lock that the creation path uses to read and
                                // remove pending entries, so a close is either queued before that
                                // check or finds the dialog already shown.
                                if (m_CreationRequestsById.Contains(popupId))
                                {
                                    m_ClosingRequestsById.Add(popupId);
                                }
                            }
                        }
                        else
                        {
                            this.ClosePopUp(this.m_ActivePopUps.FirstOrDefault(p => p.UniqueId == popupId), isSilentClose);
                        }
                    }
                }, true);
        }

        /// <summary>
        /// Tries to close any dialog which contains the given viewmodel identifier.
        /// </summary>
        /// <param name="viewModelId">The view model identifier.</param>
        /// <param name="isSilentClose">if set to <c>true</c> the internal action to be raised once the popup will be closed is NOT executed [default: false].</param>
        public void CloseDialogByModuleViewModelId(Guid viewModelId, bool isSilentClose = false)
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                // The id may be either the dialog's own view model id or the id of the content
                // view model it wraps.
                if (this.HasActiveWindow && IsElementForViewModelId(this.m_ActiveWindow, viewModelId))
                {
                    this.CloseActiveWindow(isSilentClose);
                }
                else
                {
                    // Only the first matching popup is closed.
                    var popUp = this.m_ActivePopUps.FirstOrDefault(p => IsElementForViewModelId(p, viewModelId));

                    if (popUp != null)
                    {
                        this.ClosePopUp(popUp, isSilentClose);
                    }
                }
            }, true);
        }

        /// <summary>
        /// Tries to close any dialog which contains the given viewmodel identifier.
        /// </summary>
        /// <param name="viewModelId">The view model identifier.</param>
        /// <param name="isSilentClose">if set to <c>true</c> the internal action to be raised once the popup will be closed is NOT executed [default: false].</param>
        ///<param name="forcedResult">the result that will be send during dialog closing</param>
        public void CloseDialogByModuleViewModelId(Guid viewModelId, bool isSilentClose = false, CustomDialogResult forcedResult = CustomDialogResult.None)
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                if (this.HasActiveWindow && IsElementForViewModelId(this.m_ActiveWindow, viewModelId))
                {
                    this.CloseActiveWindow(isSilentClose, forcedResult);
                }
                else
                {
                    var popUp = this.m_ActivePopUps.FirstOrDefault(p => IsElementForViewModelId(p, viewModelId));

                    if (popUp != null)
                    {
                        // None means no forced result, so the dialog's own result is kept.
                        if (forcedResult != CustomDialogResult.None)
                        {
                            this.ClosePopUp(popUp, isSilentClose, forcedResult);
                        }
                        else
                        {
                            this.ClosePopUp(popUp, isSilentClose);
                        }
                    }
                }
            }, true);
        }

        /// <summary>
        /// Determines whether the specified element is defined for the given viewmodel identifier.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="viewModelId">The view model identifier.</param>
        /// <returns>
        ///   <c>true</c> if [is element for view model id] [the specified element]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsElementForViewModelId(FrameworkElement element, Guid viewModelId)
        {
            // Only dialogs wrapped in a DialogBoxViewModel can match. Message boxes and list
            // pickers with other contexts never match.
            var viewModel = element.DataContext as DialogBoxViewModel;

            if (viewModel != null)
            {
                if (viewModel.UniqueId == viewModelId)
                {
                    return true;
                }

                // The wrapped content matches only if it derives from BrarorenViewModelBase.
                var contentViewModel = viewModel.Content as BrarorenViewModelBase;

                return contentViewModel != null && contentViewModel.UniqueId == viewModelId;
            }

            return false;
        }

        /// <summary>
        /// Closes the pop up.
        /// </summary>
        /// <param name="popupToRemove">The pop up to remove.</param>
        /// <param name="isSilentClose">if set to <c>true</c> the internal action to be raised once the popup will be closed is NOT executed [default: false].</param>
        /// <param name="forcedResult">The result to pass instead of the dialog's own result.</param>
        private bool ClosePopUp(ControlViewBase popupToRemove, bool isSilentClose, CustomDialogResult forcedResult = CustomDialogResult.None)
        {
            // Returns false for null and for popups that are not tracked. That keeps a second
            // close from running the callback twice.
            if (!this.m_ActivePopUps.Contains(popupToRemove))
            {
                return false;
            }

            var dialogResult = CustomDialogResult.None;

            if (popupToRemove != null)
            {
                // The view's own cleanup runs before its context is read.
                popupToRemove.Cleanup();

                // The popup is removed from the region only when its context is a
                // DialogBoxViewModel. Otherwise it only leaves the tracking list here.
                if (popupToRemove.DataContext is DialogBoxViewModel viewModel)
                {
                    viewModel.CloseEvent -= this.OnMessageBoxViewModelCloseEvent;
                    this.m_RegionManager.Regions["PopupRegion"].Remove(popupToRemove);
                    dialogResult = viewModel.DialogResult;
                }

                this.m_ActivePopUps.Remove(popupToRemove);
                this.RaisePropertyChanged(() => this.HasActivePopUp);
                
                // A forced result replaces the dialog's own result. None is the default and never
                // overrides it.
                if (forcedResult != CustomDialogResult.None)
                {
                    dialogResult = forcedResult;
                }

                // A silent close skips the callback but still removes the popup. Tag holds either
                // a result callback or a plain Action, and a plain Action gets no result.
                if (!isSilentClose)
                {
                    if (popupToRemove.Tag is Action<CustomDialogResult> action)
                    {
                        action(dialogResult);
                    }
                    else if (popupToRemove.Tag is Action emptyAction)
                    {
                        emptyAction();
                    }
                }

                // Tag and context are cleared after the callback, so the callback can still read
                // them but cannot be invoked again.
                popupToRemove.Tag = null;
                popupToRemove.DataContext = null;
            }

            return true;
        }

        /// <summary>
        /// Closes the active window.
        /// </summary>
        /// <param name="isSilentClose">if set to <c>true</c> the internal action to be raised once the window will be closed is NOT executed [default: false].</param>
        /// <param name="forcedResult">The result to pass instead of the dialog's own result.</param>
        private bool CloseActiveWindow(bool isSilentClose, CustomDialogResult forcedResult = CustomDialogResult.None)
        {
            if (this.HasActiveWindow)
            {
                var dialogResult = CustomDialogResult.None;

                // The view's own cleanup runs before its context is read.
                this.m_ActiveWindow.Cleanup();

                // The window is closed only when its context is a DialogBoxViewModel. Otherwise it
                // is only dropped from tracking.
                if (this.m_ActiveWindow.DataContext is DialogBoxViewModel viewModel)
                {
                    viewModel.CloseEvent -= this.OnMessageBoxViewModelCloseEvent;
                    this.m_ActiveWindow.Close();
                    dialogResult = viewModel.DialogResult;
                }

                // A forced result replaces the dialog's own result. None never overrides it.
                if (forcedResult != CustomDialogResult.None)
                {
                    dialogResult = forcedResult;
                }

                if (!isSilentClose)
                {
                    if (this.m_ActiveWindow.Tag is Action<CustomDialogResult> action)
                    {
                        action(dialogResult);
                    }
                    else if (this.m_ActiveWindow.Tag is Action emptyAction)
                    {
                        emptyAction();
                    }
                }

                this.m_ActiveWindow.Tag = null;
                this.m_ActiveWindow.DataContext = null;
                // The field is cleared after the callback runs, so a callback that shows a new
                // window does not close itself here, but its window is then overwritten and
                // untracked.
                this.m_ActiveWindow = null;
                this.RaisePropertyChanged(() => this.HasActiveWindow);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when [message box view model close event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnMessageBoxViewModelCloseEvent(object sender, EventArgs e)
        {
            // The sender is matched by reference against the active window's context, then against
            // popup contexts. A view model already closed finds neither, and ClosePopUp returns
            // false without doing anything.
            ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    if (this.HasActiveWindow && this.m_ActiveWindow.DataContext == sender)
                    {
                        this.CloseActiveWindow(false);
                        return;
                    }

                    var popupToRemove = this.m_ActivePopUps.FirstOrDefault(p => p.DataContext == sender);

                    ClosePopUp(popupToRemove, false);
                }, true);
        }
        /// <summary>
        /// Executes the cleanup.
        /// </summary>
        private void ExecuteCleanup()
        {
            CleanupActiveWindow();
            // The field is cleared and the change raised even when the window was not closed by
            // CleanupActiveWindow.
            this.m_ActiveWindow = null;
            this.RaisePropertyChanged(() => this.HasActiveWindow);

            this.m_ActivePopUps.ForEach(CleanupPopup);
            // Every popup leaves the tracking list, including those that CleanupPopup did not
            // remove from the region.
            this.m_ActivePopUps.Clear();
            this.RaisePropertyChanged(() => this.HasActivePopUp);
        }
        #endregion
    }
}
