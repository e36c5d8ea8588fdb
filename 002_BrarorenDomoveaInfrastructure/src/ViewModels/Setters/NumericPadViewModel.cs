/*
 * A keypad-style editor for one value in integer, decimal or network-address mode. The entered
 * text is stored in m_ValueString, while a minus chosen with the sign key is kept in
 * m_IsNegativeSelected and added in front by the ValueString getter. CanSetInputKey checks each
 * key by validating the text that would result, and SetInputKey then appends the key. Every change
 * to the stored text raises notices for the text, Value and the unit text, and refreshes all five
 * commands. ValidateValue clears IsCanceled and closes the dialog by UniqueId, so callers read
 * IsCanceled and Value afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Inputs;
using Braroren.Domovea.Helpers.Network;
using Braroren.Open.Common.Enumerations;
using Braroren.Domovea.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Commands;
namespace Braroren.Domovea.Infrastructure.ViewModels.Setters
{
    public class NumericPadViewModel : BrarorenViewModelBase
    {
        private string m_ValueString;
        private readonly string m_Unit;
        private bool m_IsNegativeSelected;
        private string m_InitialValue;
        private double? m_MinValue;
        private double? m_MaxValue;
        /// <summary>
        /// When set, limits the number of decimal places typed in float modes; it has no effect on
        /// integers or addresses.
        /// </summary>
        private RoundMode? m_RoundMode;
        private DelegateCommand m_ClearValueCommand;
        private DelegateCommand m_BackCommand;
        private DelegateCommand<string> m_SetInputKeyCommand;
        private DelegateCommand m_ValidateValueCommand;
        private DelegateCommand m_ToggleSignCommand;

        /// <summary>
        /// Starts true in the base constructor, so any close path other than ValidateValue leaves
        /// it reported as canceled.
        /// </summary>
        public bool IsCanceled { get; private set; }

        #region Ctor

        private NumericPadViewModel(NumericPadMode currentMode)
        {
            IsCanceled = true;
            CurrentMode = currentMode;
        }

        private NumericPadViewModel(NumericPadMode currentMode, string unit)
            : this(currentMode)
        {
            m_Unit = unit;
        }

        /// <summary>
        /// Same as the four-argument constructor, with a rounding limit added after the initial
        /// text is set.
        /// </summary>
        public NumericPadViewModel(double initialValue, double minValue, double maxValue, string unit,RoundMode roundMode):this( initialValue,  minValue,  maxValue, unit)
        {
            m_RoundMode = roundMode;
        }

        /// <summary>
        /// Float mode with bounds. The initial text keeps its own minus, so the getter's StartsWith
        /// check stops a second one: -2.5 is stored as "-2.5" with the flag set and is still shown
        /// as "-2.5".
        /// </summary>
        public NumericPadViewModel(double initialValue, double minValue, double maxValue, string unit)
            : this(NumericPadMode.Float, unit)
        {
            m_MinValue = minValue;
            m_MaxValue = maxValue;
            // Formatting in the UI culture makes the separator match LocalisedDecimalSeparator and
            // the culture used for every parse.
            m_InitialValue = initialValue.ToString(CultureInfo.CurrentUICulture);
            m_IsNegativeSelected = initialValue < 0;
            ValueString = m_InitialValue;
        }

        public NumericPadViewModel(NumericPadMode currentMode, double initialValue, double minValue, double maxValue, RoundMode roundMode, string unit)
            : this(currentMode, unit)
        {
            m_MinValue = minValue;
            m_MaxValue = maxValue;
            m_InitialValue = initialValue.ToString(CultureInfo.CurrentUICulture);
            m_IsNegativeSelected = initialValue < 0;
            m_RoundMode = roundMode;
            ValueString = m_InitialValue;
        }

        /// <summary>
        /// Integer mode without bounds, so typing is limited only by what Int32 can parse.
        /// </summary>
        public NumericPadViewModel(int initialValue, string unit)
            : this(NumericPadMode.Integer, unit)
        {
            m_InitialValue = initialValue.ToString(CultureInfo.CurrentUICulture);
            m_IsNegativeSelected = initialValue < 0;
            ValueString = m_InitialValue;
        }

        /// <summary>
        /// Address mode has no unit and no sign; the text is taken as given.
        /// </summary>
        public NumericPadViewModel(string initialAddress)
            : this(NumericPadMode.NetworkAddress, string.Empty)
        {
            m_InitialValue = initialAddress;
            ValueString = initialAddress;
        }

        #endregion

        #region Private Properties

        private bool IsInteger
        {
            get { return CurrentMode == NumericPadMode.Integer || CurrentMode == NumericPadMode.IntegerWithSign; }
        }

        public string Unit { get { return m_Unit; } }

        private bool IsNetworkAddress
        {
            get { return CurrentMode == NumericPadMode.NetworkAddress; }
        }

        private NumericPadMode CurrentMode { get; set; }

        #endregion

        #region Public Properties

        public bool IsDecimalSeparatorVisible
        {
            get { return CurrentMode == NumericPadMode.FloatWithSign || CurrentMode == NumericPadMode.Float || CurrentMode == NumericPadMode.NetworkAddress; }
        }

        public bool IsSignVisible
        {
            get { return CurrentMode == NumericPadMode.FloatWithSign || CurrentMode == NumericPadMode.IntegerWithSign; }
        }

        public bool HasUnit  {  get   { return !string.IsNullOrEmpty(m_Unit);  }  }


        public string LocalisedDecimalSeparator
        {
            // Addresses always use a dot, whatever the culture's decimal separator.
            get { return IsNetworkAddress ? "." : CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator; }
        }

        public string ValueString
        {
            get
            {
                // The minus prefix is added only in float and signed-integer modes, and never to a
                // bare "0", so clearing never shows "-0".
                if (CurrentMode == NumericPadMode.FloatWithSign || CurrentMode == NumericPadMode.Float || CurrentMode == NumericPadMode.IntegerWithSign)
                {
                    if (m_ValueString != "0")
                    {
                        string prefix = string.Empty;
                        if (m_IsNegativeSelected && !string.IsNullOrEmpty(m_ValueString) &&!m_ValueString.StartsWith("-"))
                        {
                            prefix = "-";
                        }
                        return string.Format("{0}{1}", prefix, m_ValueString);
                    }
                }
                return m_ValueString;
            }
            private set
            {
                // Skipping equal text avoids redundant notices and CanExecute refreshes.
                if (m_ValueString == value) return;
                m_ValueString = value;
                RaisePropertyChanged(() => ValueString);
                RaisePropertyChanged(() => Value);
                RaisePropertyChanged(() => ValueStringWithUnit);
                ClearValueCommand.RaiseCanExecuteChanged();
                ValidateValueCommand.RaiseCanExecuteChanged();
                ToggleSignCommand.RaiseCanExecuteChanged();
                SetInputKeyCommand.RaiseCanExecuteChanged();
                BackCommand.RaiseCanExecuteChanged();
            }
        }

        public string ValueStringWithUnit
        {
            get
            {
                if(IsNetworkAddress)
                {
                    return ValueString; 
                }

                if (string.IsNullOrEmpty(m_Unit))
                {
                    return ValueString;
                }

                // Empty text yields an empty string rather than the unit alone; the unit follows
                // with no space, so "12" and "%" become "12%".
                return string.IsNullOrEmpty(ValueString) ? string.Empty : string.Format("{0}{1}", ValueString, m_Unit);
            }
        }

        /// <summary>
        /// Parses the displayed text, including its sign. Empty or unparsable text yields 0,
        /// because TryParse leaves the parsed value at 0.
        /// </summary>
        public double Value
        {
            get
            {
                double parsedValue;
                double.TryParse(ValueString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentUICulture, out parsedValue);
                return parsedValue;
            }
        }

        #endregion

        #region Commands

        public DelegateCommand<string> SetInputKeyCommand
        {
            get { return m_SetInputKeyCommand ?? (m_SetInputKeyCommand = new DelegateCommand<string>(SetInputKey, CanSetInputKey)); }
        }

        public DelegateCommand ClearValueCommand
        {
            get { return m_ClearValueCommand ?? (m_ClearValueCommand = new DelegateCommand(ClearValue, CanClearValue)); }
        }

        public DelegateCommand ValidateValueCommand
        {
            get { return m_ValidateValueCommand ?? (m_ValidateValueCommand = new DelegateCommand(ValidateValue, CanValidateValue)); }
        }

        public DelegateCommand BackCommand
        {
            get { return m_BackCommand ?? (m_BackCommand = new DelegateCommand(Back, CanBack)); }
        }

        public DelegateCommand ToggleSignCommand
        { 
            get { return  m_ToggleSignCommand ?? (m_ToggleSignCommand = new DelegateCommand(ToggleSign, CanToggleSign)); }
        }

        #endregion

        #region Commands Implementation

        /// <summary>
        /// The candidate includes the displayed minus, so the keypad validates exactly the text the
        /// user would see.
        /// </summary>
        private bool CanSetInputKey(string key)
        {
            string temp = ValueString + key;
            return ValidateInputString(temp);
        }

        private bool CanBack()
        {
            return !string.IsNullOrEmpty(ValueString);
        }

        private void Back()
        {
            // The cut is taken from the displayed text, so with the sign flag set the stored text
            // gains a literal minus: stored "57" shown as "-57" becomes stored "-5", which the
            // getter then leaves without another prefix.
            ValueString = ValueString.Substring(0, ValueString.Length - 1);
            SetInputKeyCommand.RaiseCanExecuteChanged();
            ValidateValueCommand.RaiseCanExecuteChanged();
            ClearValueCommand.RaiseCanExecuteChanged();
        }

        private bool CanToggleSign()
        {
            // Sign toggling is offered only in signed modes and only once there is some text.
            return (CurrentMode == NumericPadMode.FloatWithSign || CurrentMode == NumericPadMode.IntegerWithSign) && !string.IsNullOrEmpty(m_ValueString);
        }

        private void ToggleSign()
        {
            // A minus carried in the stored text (from a negative initial value or from Back) is
            // stripped before the flag flips, so the sign is held only by the flag afterwards:
            // stored "-3" with the flag set toggles to "3" with the flag cleared.
            if (m_IsNegativeSelected && !string.IsNullOrEmpty(m_ValueString) && m_ValueString.StartsWith("-"))
            {
                // The field is written directly, bypassing the ValueString setter, which is why
                // the notices below are raised by hand.
                m_ValueString = m_ValueString.Remove(0, 1);
            }

            m_IsNegativeSelected = !m_IsNegativeSelected;
            RaisePropertyChanged(() => ValueString );
            RaisePropertyChanged(() => ValueStringWithUnit);
            RaisePropertyChanged(() => Value);
            SetInputKeyCommand.RaiseCanExecuteChanged();
            ValidateValueCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Candidate text must parse in the UI culture. When both bounds are set it must also lie
        /// within them; in float modes only the maximum applies here, since partial text may still
        /// be below the minimum. In float modes with a RoundMode, it must not exceed the allowed decimal
        /// places.
        /// </summary>
        private bool ValidateInputString(string temp)
        {
            bool isValid = false;
            switch (CurrentMode)
            {
                case NumericPadMode.FloatWithSign:
                case NumericPadMode.Float:
                    var result = 0d;
                    isValid = double.TryParse(temp,
                                              NumberStyles.Float,
                                              CultureInfo.CurrentUICulture, out result);
                    if (m_MinValue.HasValue && m_MaxValue.HasValue)
                        isValid = isValid && result <= m_MaxValue.Value;
                    if (isValid && m_RoundMode.HasValue)
                    {
                        // Splits on the first character of the separator; only the part after the
                        // first separator is measured below.
                        var splittedValues = temp.Split(new []{LocalisedDecimalSeparator[0]}).ToArray();
                        switch (m_RoundMode)
                        {
                            case RoundMode.Thousandth:
                            case RoundMode.Hundredth:
                            case RoundMode.Tenth:
                                if (splittedValues.Length > 1)
                                {
                                    // The number of fraction digits typed so far is compared with
                                    // the numeric value of the RoundMode.
                                    isValid = splittedValues[1].Length <= (int)m_RoundMode.Value;
                                }
                                break;
                            case RoundMode.ZeroTenth:
                                // ZeroTenth accepts the text only while it contains no separator
                                // at all.
                                isValid = splittedValues.Length == 1;
                                break;
                        }
                    }
                    break;
                case NumericPadMode.Integer:
                case NumericPadMode.IntegerWithSign:
                    var parsedInteger = 0;
                    // Unlike the float branch, integers are checked against both bounds while
                    // typing.
                    isValid = Int32.TryParse(temp,
                                              NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint  ,
                                              CultureInfo.CurrentUICulture, out parsedInteger);
                    if (m_MinValue.HasValue && m_MaxValue.HasValue)
                    {
                        isValid = isValid && parsedInteger >= m_MinValue.Value && parsedInteger <= m_MaxValue.Value;
                    }
                    break;
                case NumericPadMode.NetworkAddress:
                    // While typing, only a plausible partial address is required; CanValidateValue
                    // asks for a complete one.
                    isValid = NetworkValidatorHelper.IsPlausibleIncompleteAddress(temp);
                    break;
            }
            return isValid;
        }

        private void SetInputKey(string key)
        {
            // Built from the displayed text, sign included, so the parse below sees the same text
            // the user sees.
            string temp = ValueString + key;
            switch (CurrentMode)
            {
                case NumericPadMode.FloatWithSign:
                case NumericPadMode.Float:
                    double result;
                    // Only parseability is rechecked here; bounds and decimal places are enforced
                    // through CanSetInputKey gating the command.
                    if (Double.TryParse(temp,
                                              NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                                              CultureInfo.CurrentUICulture, out result))
                    {
                        // A lone "0" is replaced by the typed digit, so no leading zero is kept,
                        // but a separator is appended to it: "0" plus "7" gives "7", and "0" plus
                        // the separator gives "0" followed by the separator.
                        if (ValueString == "0")
                        {
                            if (key == LocalisedDecimalSeparator)
                            {
                                ValueString += key;
                            }
                            else
                            {
                                ValueString = key;
                            }                            
                        }
                        else
                        {
                            // Appends to the stored text rather than the displayed one, so a minus
                            // from the sign flag is not copied into the stored text.
                            ValueString = m_ValueString + key;    
                        }
                    }                    
                    break;
                case NumericPadMode.Integer:
                case NumericPadMode.IntegerWithSign:
                    int test;
                    if (Int32.TryParse(temp, NumberStyles.Integer, CultureInfo.CurrentUICulture, out test))
                    {
                        // Same leading-zero rule as for decimals; NumberStyles.Integer rejects a
                        // separator, so one is never appended in integer modes.
                        ValueString = ValueString == "0" ? key : m_ValueString + key;
                    }
                    break;
                case NumericPadMode.NetworkAddress:
                    if (NetworkValidatorHelper.IsPlausibleIncompleteAddress(temp)) ValueString = m_ValueString + key;
                    break;
            }

            ClearValueCommand.RaiseCanExecuteChanged();
            ValidateValueCommand.RaiseCanExecuteChanged();
        }

        private bool CanClearValue()
        {
            return !string.IsNullOrEmpty(ValueString);
        }

        private void ClearValue()
        {
            // Clearing also drops the sign and the initial text; numeric modes restart at "0",
            // addresses at empty text.
            m_IsNegativeSelected = false;
            m_InitialValue = string.Empty;
            switch (CurrentMode)
            {
                case NumericPadMode.Integer:
                case NumericPadMode.IntegerWithSign:
                case NumericPadMode.Float:
                case NumericPadMode.FloatWithSign:
                    ValueString = "0";
                    break;
                case NumericPadMode.NetworkAddress:
                    ValueString = "";
                    break;
            }
            ClearValueCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// OK is enabled when the stored text parses for the mode. A float must lie within its
        /// bounds when both are set. An address must be complete and valid.
        /// </summary>
        private bool CanValidateValue()
        {
            bool isEnabled = false;
            switch (CurrentMode)
            {
                case NumericPadMode.FloatWithSign:
                case NumericPadMode.Float:
                    double test;
                    // The bounds are checked against Value, which includes the sign. With min 5
                    // and max 30, typing "1" is allowed because only the maximum is checked while
                    // typing, but OK stays disabled until the text reaches at least 5, for example
                    // "12".
                    isEnabled = !string.IsNullOrEmpty(m_ValueString) &&
                                Double.TryParse(m_ValueString,
                                                NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                                                CultureInfo.CurrentUICulture, out test) &&
                                (!m_MinValue.HasValue || !m_MaxValue.HasValue ||
                                 (Value >= m_MinValue.Value && Value <= m_MaxValue.Value));
                    break;
                case NumericPadMode.Integer:
                case NumericPadMode.IntegerWithSign:
                    int result;
                    // Integers need only a default-style parse here; no bounds are rechecked.
                    isEnabled = !string.IsNullOrEmpty(m_ValueString) && Int32.TryParse(m_ValueString, out result);
                    break;
                case NumericPadMode.NetworkAddress:
                    isEnabled = NetworkValidatorHelper.IsAddressValid(m_ValueString);
                    break;
            }

            return isEnabled;
        }

        private void ValidateValue()
        {
            IsCanceled = false;
            // The dialog result is None, so the outcome is carried by IsCanceled being false.
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.None);
        }

        #endregion
        
    }
}
