/*
 * A keypad view model that builds a code from key presses and checks it against the code given to
 * its constructor. SetInputKeyCommand appends each key to Code until the code is four characters
 * long. ClearCodeCommand empties it, and ValidateCodeCommand compares it with the expected code.
 * Each change to Code re-evaluates whether all three commands can execute. A match clears
 * IsCanceled and closes the dialog tied to this view model's UniqueId on the UI thread. A mismatch
 * shows the bad-code message and empties the code.
 */
using System;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Helpers.Threading;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand
{
    public class PasswordChooserViewModel : BrarorenViewModelBase
    {
        #region Fields

        private string m_Code;
        private string m_Information;
        private DelegateCommand m_ClearCodeCommand;
        private DelegateCommand<string> m_SetInputKeyCommand;
        private DelegateCommand m_ValidateCodeCommand;
        /// <summary>
        /// Compared with the string == operator, so the match is ordinal and case-sensitive.
        /// </summary>
        private readonly String m_CodeToFind;

        #endregion

        public PasswordChooserViewModel(String codeToFind)
        {
            m_CodeToFind = codeToFind;
            // Only a successful ValidateCode sets this to false, so a dialog closed any other way
            // still reads as canceled.
            IsCanceled = true;
            Information = String.Empty;
        }

        #region Properties

        public Boolean IsCanceled { get; set; }

        public String Code
        {
            get 
            { 
                return m_Code; 
            }
            set
            {
                // The equality guard stops repeated notifications and command re-evaluation when
                // the same value is assigned again.
                if (m_Code == value) 
                    return;

                m_Code = value;

                RaisePropertyChanged(() => Code);
                // These getters create the commands on first use, so this is safe even before any
                // binding has read them.
                ClearCodeCommand.RaiseCanExecuteChanged();
                ValidateCodeCommand.RaiseCanExecuteChanged();
                SetInputKeyCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand<String> SetInputKeyCommand
        {
            get
            {
                // Each command is created once, on first access, and reused afterwards.
                return m_SetInputKeyCommand ?? (m_SetInputKeyCommand = new DelegateCommand<string>(SetInputKey, CanSetInputKey));
            }
        }

        public DelegateCommand ClearCodeCommand
        {
            get
            {
                return m_ClearCodeCommand ?? (m_ClearCodeCommand = new DelegateCommand(ClearCode, CanClearCode));
            }
        }

        public DelegateCommand ValidateCodeCommand
        {
            get
            {
                return m_ValidateCodeCommand ?? (m_ValidateCodeCommand = new DelegateCommand(ValidateCode, CanValidateCode));
            }
        }
        #endregion

        #region private methods

        private Boolean CanSetInputKey(String key)
        {
            // Code is null until the first key or clear. For example, "123" has length 3 and still
            // accepts a key, while "1234" does not.
            Boolean pasInfFourChiffres = Code == null || Code.Length < 4;

            return (pasInfFourChiffres);
        }

        private void SetInputKey(String key)
        {
            // String concatenation treats a null Code as empty, so the first key yields just that
            // key.
            Code += key;
        }

        private Boolean CanClearCode()
        {
            return !String.IsNullOrEmpty(Code);
        }

        private void ClearCode()
        {
            Code = String.Empty;
            ClearCodeCommand.RaiseCanExecuteChanged();
        }

        private Boolean CanValidateCode()
        {
            return !String.IsNullOrEmpty(Code);
        }

        private void ValidateCode()
        {
            // CanValidateCode requires a non-empty Code, so an empty code is never compared here.
            if (m_CodeToFind == Code)
            {
                IsCanceled = false;
                // The dialog is found by this instance's UniqueId and closed with
                // CustomDialogResult.None; callers read IsCanceled to learn the outcome.
                ThreadingHelper.ExecuteOnUiThread(() => DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.None), true);
            }
            else
            {
                // The message is set before the code is cleared, so the user sees why the input
                // was rejected.
                Information = OthersResources.ParentalControlBadCodeMessageText;
                ClearCode();
            }
        }

        #endregion

        #region update properties
        public String Information
        {
            get { return m_Information; }
            // This setter has no equality guard, so each repeated bad attempt raises the
            // notification again.
            set
            {
                m_Information = value;
                RaisePropertyChanged(() => Information);
            }
        }
        #endregion
    }
}
