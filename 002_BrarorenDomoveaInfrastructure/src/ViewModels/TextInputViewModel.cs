using Braroren.Domovea.Helpers.Threading;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Infrastructure.ViewModels
{
   /// <summary>
   /// Viewmodel for string text input
   /// </summary>
   public class TextInputViewModel : BrarorenViewModelBase
   {
      #region Fields
      private string m_ValueString;
      private bool m_IsEnteringText;
      private int m_MaxLength;
      private DelegateCommand m_ValidateValueCommand;
      #endregion

      public TextInputViewModel()
      {
         // The dialog counts as cancelled until ValidateValue succeeds, so closing it any other
         // way reports a cancel.
         IsCanceled = true;
         m_IsEnteringText = true;
      }

      public TextInputViewModel(int maxLength) : this()
      {
         // m_MaxLength is set directly, so no change notification is raised during construction.
         m_MaxLength = maxLength;
      }

      public bool IsCanceled { get; set; }

      public bool IsEnteringText
      {
         get { return m_IsEnteringText; }
         set
         {
            if (m_IsEnteringText == value)
               return;

            m_IsEnteringText = value;
            RaisePropertyChanged(() => IsEnteringText);
         }
      }

      /// <summary>
      /// Value string
      /// </summary>
      public string ValueString
      {
         get
         {
            return m_ValueString;
         }
         set
         {
            if (Equals(m_ValueString, value))
               return;

            m_ValueString = value;
            RaisePropertyChanged(() => ValueString);
            // Validation is enabled only for non-empty text, so the button state has to be
            // refreshed on every edit.
            ValidateValueCommand.RaiseCanExecuteChanged();
         }
      }

      public int MaxLength
      {
         get { return m_MaxLength; }
         set
         {
            if (m_MaxLength == value)
               return;
            m_MaxLength = value;

            RaisePropertyChanged(() => MaxLength);
         }
      }

      /// <summary>
      /// Command used to validate the text and close the dialog
      /// </summary>
      public DelegateCommand ValidateValueCommand
      {
         get
         {
            return m_ValidateValueCommand ?? (m_ValidateValueCommand = new DelegateCommand(ValidateValue, CanValidateValue));
         }
      }
      #region Command delegates

      /// <summary>
      /// Determines whether the text can be validated
      /// </summary>
      /// <returns>True if the command can be validated</returns>
      private bool CanValidateValue()
      {
         return !string.IsNullOrEmpty(m_ValueString);
      }

      /// <summary>
      /// Validate the new text
      /// </summary>
      private void ValidateValue()
      {
         IsCanceled = false;
         // Moving focus to the main window takes it away from the text box before the dialog
         // closes. This is skipped when there is no main window.
         System.Windows.FrameworkElement mainWindow = System.Windows.Application.Current.MainWindow;
         if (mainWindow != null)
            mainWindow.Focus();
         IsEnteringText = false;
         //We need this delay so making tile clickable again will be faster
         ThreadingHelper.ExecuteDelayedAction(100d, () =>
         {
            // The close result is Cancel even on validation. Callers must read IsCanceled, which
            // is false at this point, rather than the dialog result.
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, Business.DialogService.CustomDialogResult.Cancel);
         }, null);
      }
      #endregion
   }
}
