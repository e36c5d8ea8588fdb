/*
 * Moves text and password fields clear of an on-screen keyboard and adapts key input for them.
 * RegisterKeyboard must run first: it stores the keyboard, root, shell and popup elements and
 * hooks focus and key events on the root. When a text or password field gains focus, ShowKeyboard
 * measures after a short delay whether the keyboard would cover it and, if so, animates the popup
 * or shell upward; leaving such fields for anything else calls HideKeyboard, which animates them
 * back to zero. IsKeyboardEnabled tracks whether the keyboard counts as shown and blocks repeated
 * shows, and an unhandled Backspace closes a popup or navigates back.
 */
using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Helpers.VisualTree;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.Views;
using Microsoft.Practices.Prism.Logging;
using FPS.VirtualKeyboard.Common;
using CommonServiceLocator;

namespace Braroren.Domovea.Communication.Keyboard
{
    public sealed class KeyboardService : BrarorenServiceBase, IKeyboardService
    {
        /// <summary>
        /// True from the end of the delayed show step until HideKeyboard runs; while true, further
        /// focus changes don't move the containers again.
        /// </summary>
        private bool m_IsKeyboardEnabled;
        /// <summary>
        /// These stay null until RegisterKeyboard; ShowKeyboard checks only the keyboard one, while
        /// HideKeyboard dereferences the shell and popup ones directly.
        /// </summary>
        private FrameworkElement m_KeyboardContainer;
        private FrameworkElement m_RootContainer;
        private FrameworkElement m_ShellContainer;
        private FrameworkElement m_PopUpContainer;

        /// <summary>
        /// Keeps the To value of 0 given to its constructor, so every hide returns a container to
        /// its resting place over 300 ms.
        /// </summary>
        private readonly DoubleAnimation m_HideKeyboardAnimation;
        /// <summary>
        /// Shared across shows: ShowKeyboard overwrites To with the computed negative offset right
        /// before each use, so the 0 given here is never the target when it runs.
        /// </summary>
        private readonly DoubleAnimation m_ShowKeyboardAnimation;

        private readonly IApplicationDisplayOptionsService m_ApplicationDisplayOptionService;
        private readonly ISizeService m_SizeService;
        private readonly INavigationService m_NavigationService;
        private readonly IDialogBoxService m_DialogService;
        private readonly IProfileWrapperService m_ProfileWrapperService;

        public KeyboardService(IApplicationDisplayOptionsService applicationDisplayOptionService, IProfileWrapperService profileWrapperService, ISizeService sizeService, INavigationService navigationService, IDialogBoxService dialogBoxService)
        {
            AssertArgumentNotNull(applicationDisplayOptionService, "keyboard", "KeyboardService.ctor");
            AssertArgumentNotNull(profileWrapperService, "rootContainer", "KeyboardService.ctor");
            AssertArgumentNotNull(sizeService, "shellContainer", "KeyboardService.ctor");
            AssertArgumentNotNull(navigationService, "popUpContainer", "KeyboardService.ctor");
            AssertArgumentNotNull(dialogBoxService, "popUpContainer", "KeyboardService.ctor");
            LicenseValidator.LicenceKey = "YOUR_VIRTUAL_KEYBOARD_LICENCE_KEY";

            m_ApplicationDisplayOptionService = applicationDisplayOptionService;
            m_SizeService = sizeService;
            m_NavigationService = navigationService;
            m_ProfileWrapperService = profileWrapperService;

            m_DialogService = dialogBoxService;

            m_HideKeyboardAnimation = new DoubleAnimation(0, new Duration(System.TimeSpan.FromMilliseconds(300)))
            {
                EasingFunction = new PowerEase
                {
                    EasingMode = EasingMode.EaseInOut
                }
            };

            m_ShowKeyboardAnimation = new DoubleAnimation(0, new Duration(System.TimeSpan.FromMilliseconds(375)))
            {
                EasingFunction = new PowerEase
                {
                    EasingMode = EasingMode.EaseIn
                }
            };
        }

        /// <summary>
        /// Raises PropertyChanged only on a real change; the setter is private, so only
        /// ShowKeyboard and HideKeyboard flip it.
        /// </summary>
        public bool IsKeyboardEnabled
        {
            get { return m_IsKeyboardEnabled; }
            private set
            {
                if (m_IsKeyboardEnabled == value)
                {
                    return;
                }

                m_IsKeyboardEnabled = value;
                RaisePropertyChanged(() => IsKeyboardEnabled);
            }
        }

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        #region IKeyboardService

        /// <summary>
        /// Register the keyboard.
        /// </summary>
        /// <param name="keyboard">The keyboard.</param>
        /// <param name="rootContainer">The root container.</param>
        /// <param name="shellContainer">The shell container.</param>
        /// <param name="popUpContainer">The popup container.</param>
        public void RegisterKeyboard(FrameworkElement keyboard, FrameworkElement rootContainer, FrameworkElement shellContainer, FrameworkElement popUpContainer)
        {
            AssertArgumentNotNull(keyboard, "keyboard", "RegisterKeyboard");
            AssertArgumentNotNull(rootContainer, "rootContainer", "RegisterKeyboard");
            AssertArgumentNotNull(shellContainer, "shellContainer", "RegisterKeyboard");
            AssertArgumentNotNull(popUpContainer, "popUpContainer", "RegisterKeyboard");

            m_KeyboardContainer = keyboard;
            m_RootContainer = rootContainer;
            m_ShellContainer = shellContainer;
            m_PopUpContainer = popUpContainer;

            // Centers the transform origin of both movable containers; the vertical translations
            // applied later move them the same way regardless of origin.
            m_ShellContainer.RenderTransformOrigin = new Point(0.5, 0.5);
            m_PopUpContainer.RenderTransformOrigin = new Point(0.5, 0.5);

            // The handlers sit on the root, so focus and key events routed up from any field
            // beneath it arrive here; each call to this method adds them again.
            m_RootContainer.LostKeyboardFocus += OnLostKeyboardFocus;
            m_RootContainer.GotKeyboardFocus += OnGotKeyboardFocus;
            m_RootContainer.KeyUp += OnMainWindowKeyUp;
            m_RootContainer.KeyDown += OnMainWindowKeyDown;
            m_RootContainer.PreviewKeyDown += OnRootContainerPreviewKeyDown;
        }

        private void ShowKeyboard(KeyboardFocusChangedEventArgs e)
        {
            // Only TextBox and PasswordBox focus targets count; any other target leaves the
            // keyboard state untouched.
            var box = (Control)(e.NewFocus as TextBox) ?? e.NewFocus as PasswordBox;
            if (box == null)
            {
                return;
            }

            if (IsKeyboardEnabled)
            {
                return;
            }

            if (m_KeyboardContainer == null)
            {
                return;
            }

            // A field inside the popup container shifts the popup; every other field shifts the
            // shell.
            var scrollContainer = m_PopUpContainer.Descendants<TextBox>().Contains(box) || m_PopUpContainer.Descendants<PasswordBox>().Contains(box) ? m_PopUpContainer : m_ShellContainer;

            // The measurement runs after a 150 ms delay through ThreadingHelper, and
            // IsKeyboardEnabled becomes true only when it does.
            ThreadingHelper.ExecuteDelayedAction(150, () =>
            {
                GeneralTransform point = box.TransformToAncestor(m_RootContainer);
                var dd = point.Transform(new Point(0, 0));

                // Bottom of the space left above the keyboard, taken from the root's Height less
                // the keyboard's ActualHeight.
                var gf = this.m_RootContainer.Height - this.m_KeyboardContainer.ActualHeight;

                double p = dd.Y;

                // If the container is already shifted, the field's measured Y includes that shift;
                // adding its absolute value restores the field's unshifted position.
                var previousY = scrollContainer.RenderTransform as TranslateTransform;
                if (previousY != null && !Equals(previousY.Y, 0d))
                    p = Math.Abs(previousY.Y) + p;

                // Example: root Height 800 and keyboard 300 give gf 500; a field at unshifted Y
                // 520 with height 30 and bottom margin 0 gives vert = 500 - 550 - 5 = -55, so the
                // container animates to -55 and the field ends 5 px above the keyboard.
                var vert = gf - (p + box.ActualHeight + box.Margin.Bottom) - 5;

                // The new transform starts at the current offset, so the animation begins where
                // the container already sits instead of jumping back to 0.
                TranslateTransform newTransform = new TranslateTransform(0, previousY != null ? previousY.Y : 0);

                // The popup or the shell moves only when the field would be covered.
                if (vert < 0)
                {
                    m_ShowKeyboardAnimation.To = vert;
                    scrollContainer.RenderTransform = newTransform;
                    newTransform.BeginAnimation(TranslateTransform.YProperty, m_ShowKeyboardAnimation);
                }

                // Set even when nothing had to move, so the show step isn't repeated until
                // HideKeyboard runs.
                IsKeyboardEnabled = true;
            });
        }

        /// <summary>
        /// Needs RegisterKeyboard to have run. Each container whose TranslateTransform has a
        /// nonzero Y gets a fresh transform at that Y, animated to 0; a container with no
        /// TranslateTransform or a zero offset is left as it is.
        /// </summary>
        public void HideKeyboard()
        {
            var shellTransform = this.m_ShellContainer.RenderTransform as TranslateTransform;
            if (shellTransform != null)
            {
                if (!shellTransform.Y.Equals(0d))
                {
                    TranslateTransform newTransform = new TranslateTransform(0, shellTransform.Y);
                    m_ShellContainer.RenderTransform = newTransform;
                    newTransform.BeginAnimation(TranslateTransform.YProperty, m_HideKeyboardAnimation);
                }
            }

            var popUpTransform = m_PopUpContainer.RenderTransform as TranslateTransform;
            if (popUpTransform != null)
            {
                if (!popUpTransform.Y.Equals(0d))
                {
                    TranslateTransform newTransform = new TranslateTransform(0, popUpTransform.Y);
                    m_PopUpContainer.RenderTransform = newTransform;
                    newTransform.BeginAnimation(TranslateTransform.YProperty, m_HideKeyboardAnimation);
                }
            }

            // Focusing the shell takes keyboard focus off the text field before the flag is
            // cleared.
            m_ShellContainer.Focus();
            IsKeyboardEnabled = false;
        }

        #endregion

        #region Logic

        private void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Caps Lock is switched off on each focus change seen here, so input in the newly
            // focused element starts with it off.
            RemoveCapsLock();

            ShowKeyboard(e);
        }

        private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Hides only when leaving a text or password field for something that isn't a TextBox
            // or PasswordBox.
            if (e.OldFocus is TextBox || e.OldFocus is PasswordBox)
            {
                if (!(e.NewFocus is TextBox || e.NewFocus is PasswordBox))
                {
                    HideKeyboard();
                }
            }
        }

        private static void RemoveCapsLock()
        {
            // Proceeds only when the state equals exactly Toggled; a state that combines Toggled
            // with another flag such as Down doesn't match and is left alone.
            if (System.Windows.Input.Keyboard.GetKeyStates(Key.CapsLock) != KeyStates.Toggled)
            {
                return;
            }

            // The two calls simulate a press and then a release (the second adds 0x2, the key-up
            // flag of keybd_event), which flips the toggled state off.
            keybd_event(0x14, 0x45, 0x1, UIntPtr.Zero);
            keybd_event(0x14, 0x45, 0x1 | 0x2, UIntPtr.Zero);
        }

        private void OnRootContainerPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only keys whose original source is a TextBox or PasswordBox are handled here; every
            // other key passes through with Handled unchanged.
            var box = (Control)(e.OriginalSource as TextBox) ?? e.OriginalSource as PasswordBox;
            if (box == null)
            {
                return;
            }

            switch (e.Key)
            {
                // An unmodified minus key is marked handled in the preview phase, so the field
                // never types its own character and gets an underscore instead; with any modifier
                // it is left to default handling.
                case Key.OemMinus:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                    {
                        e.Handled = true;
                        if (box is TextBox)
                        {
                            var textBox = box as TextBox;
                            // Example: Text "ab" with the caret at 1 becomes "a_b" and the caret
                            // moves to 2, just after the new character; a selection is not
                            // replaced.
                            var pos = textBox.CaretIndex;
                            textBox.Text = textBox.Text.Insert(pos, "_");
                            textBox.CaretIndex = pos + 1;
                            break;
                        }
                        if (box is PasswordBox)
                        {
                            var passwordBox = box as PasswordBox;
                            // PasswordBox offers no caret index here, so the underscore is always
                            // appended at the end of the password.
                            passwordBox.Password = passwordBox.Password.Insert(passwordBox.Password.Length, "_");
                            break;
                        }
                    }
                    else e.Handled = false;
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }

        private void OnMainWindowKeyUp(object sender, KeyEventArgs e)
        {
        }

        private void OnMainWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Runs only for Backspace KeyDown events that reach the root unhandled; it consumes
            // them and either closes the last entry in ActivePopUps by its UniqueId or, with no
            // popup active, asks navigation to go back in MainRegion.
            if (e.Key == Key.Back)
            {
                e.Handled = true;
                if (m_DialogService.HasActivePopUp)
                {
                    ControlViewBase popup = m_DialogService.ActivePopUps.Last();
                    if (popup != null)
                    {
                        m_DialogService.CloseDialogById(popup.UniqueId);
                    }
                }
                else
                {
                    m_NavigationService.NavigateBackRequest("MainRegion");
                }
            }
        }

        #endregion
    }
}
