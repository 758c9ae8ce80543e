/*
 * A WinUI numeric spin box: a text box between minus and plus buttons, with its text filtered per
 * keystroke, checked against string bounds and clamped into range. While typing,
 * TextBox_OnBeforeTextChanging rejects bad characters, and TextChanged runs ValidationCheck
 * without overwrite, so partial input stays valid and only parsable valid text reaches InputValue.
 * Losing focus and button clicks run ValidationCheck with overwrite, which clamps the number to
 * [MinVal, MaxVal] and rewrites InputValue. IsValid keeps ErrorMessage in step through its change
 * callback. Changing MinValue or MaxValue re-runs validation.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using PelbeVex.Helpers;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public sealed partial class NumericUpDownControl : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty ErrorMessageProperty = DependencyProperty.Register(nameof(ErrorMessage), typeof(string), typeof(NumericUpDownControl), null);
        public static readonly DependencyProperty FormatProperty = DependencyProperty.Register(nameof(Format), typeof(string), typeof(NumericUpDownControl), null);

        public static readonly DependencyProperty InputValueProperty = DependencyProperty.Register(
            nameof(InputValue), 
            typeof(string), 
            typeof(NumericUpDownControl), 
            new PropertyMetadata(null));
        /// <summary>
        /// Defaults to false. OnValidChangedValue clears ErrorMessage or sets the invalid-entry
        /// text whenever the value changes.
        /// </summary>
        public static readonly DependencyProperty IsValidProperty = DependencyProperty.Register(nameof(IsValid), typeof(bool), typeof(NumericUpDownControl), new PropertyMetadata(false, OnValidChangedValue));
        /// <summary>
        /// Registered as int, so the double MaxLength wrapper casts on every get and set.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register(nameof(MaxLength), typeof(int), typeof(NumericUpDownControl), null);
        /// <summary>
        /// Bounds are strings. MaxVal and MinVal parse them on each read, and a change re-runs
        /// ValidationCheck with overwrite, so narrowing a bound can clamp and rewrite the current
        /// value.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(nameof(MaxValue), typeof(string), typeof(NumericUpDownControl), new PropertyMetadata(string.Empty, OnMinMaxChangedValue));
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(nameof(MinValue), typeof(string), typeof(NumericUpDownControl), new PropertyMetadata(string.Empty, OnMinMaxChangedValue));
        public static readonly DependencyProperty AutomationIDProperty = DependencyProperty.Register(nameof(AutomationID), typeof(string), typeof(NumericUpDownControl), null);
        //spinbox step
        public static readonly DependencyProperty TickProperty = DependencyProperty.Register(nameof(Tick), typeof(double), typeof(NumericUpDownControl), null);
        //temp solution to popup item with different char type
        public static readonly DependencyProperty IsPopupItemProperty = DependencyProperty.Register(nameof(IsPopupItem), typeof(bool), typeof(NumericUpDownControl), null);

        public static readonly DependencyProperty UIMinWidthProperty = DependencyProperty.Register(nameof(UIMinWidth), typeof(double), typeof(NumericUpDownControl), null);
        public static readonly DependencyProperty UIHorizontalAlignmentProperty = DependencyProperty.Register(nameof(UIHorizontalAlignment), typeof(HorizontalAlignment), typeof(NumericUpDownControl), null);
        public static readonly DependencyProperty IsDecimalProperty = DependencyProperty.Register(nameof(IsDecimal), typeof(bool), typeof(NumericUpDownControl), new PropertyMetadata(false));


        public NumericUpDownControl()
        {
            this.InitializeComponent();
            // Gives the input box and error text this control as their DataContext, so their
            // bindings resolve against the control's own properties rather than the inherited view
            // model.
            this.InputBox.DataContext = this;
            this.Ui_ErrorMessage.DataContext = this;
            // Default step of one for the plus and minus buttons.
            this.Tick = 1;
            this.ErrorMessage = string.Empty;
            // Automation ids depend on the view model type, so they are rebuilt each time the
            // DataContext changes.
            DataContextChanged += (s, e) => setAutomationIds();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }
        public string Format
        {
            get { return (string)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }
        public string InputValue
        {
            get { return (string)GetValue(InputValueProperty); }
            // Raises PropertyChanged as well as setting the dependency property. A binding that
            // writes the dependency property directly skips this setter and raises no event.
            set
            {
                SetValue(InputValueProperty, value);
                OnPropertyChanged();
            }
        }
        public string AutomationID { get => (string)GetValue(AutomationIDProperty); set => SetValue(AutomationIDProperty, value); }
        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        public bool IsDecimal
        {
            get { return (bool)GetValue(IsDecimalProperty); }
            set { SetValue(IsDecimalProperty, value); }
        }

        public double MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            // A fractional value is truncated by the int cast, so 12.7 is stored as 12.
            set { SetValue(MaxLengthProperty, (int)value); }
        }
        public double MaxVal
        {
            get
            {
                // Returns NaN when MaxValue does not parse. Every comparison with NaN is false,
                // which affects the range checks below.
                if (NumericParsingHelper.TryParseDouble(MaxValue, out double val))
                {
                    return val;
                }
                return Double.NaN;
            }
        }
        public string MaxValue
        {
            get { return (string)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }
        public double MinVal
        {
            get
            {
                if (NumericParsingHelper.TryParseDouble(MinValue, out double val))
                {
                    return val;
                }
                return Double.NaN;
            }
        }
        public string MinValue
        {
            get { return (string)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double Tick 
        { 
            get { return (double)GetValue(TickProperty); } 
            set { SetValue(TickProperty, value); } 
        }

        public bool IsPopupItem 
        { 
            get { return (bool)GetValue(IsPopupItemProperty); } 
            set { SetValue(IsPopupItemProperty, value); } 
        }
        public double UIMinWidth 
        { 
            get { return (double)GetValue(UIMinWidthProperty); } 
            set { SetValue(UIMinWidthProperty, value); } 
        }

        public Microsoft.UI.Xaml.HorizontalAlignment UIHorizontalAlignment
        {
            get { return (Microsoft.UI.Xaml.HorizontalAlignment)GetValue(UIHorizontalAlignmentProperty); }
            set { SetValue(UIHorizontalAlignmentProperty, value); }
        }

        public void setAutomationIds()
        {
            // A numeric component view model supplies its own AutomationID. For the custom paper
            // size popup, the control's attached AutomationId is reused instead. The child
            // controls then get suffixed ids, so "Copies" yields "Copies.InputBox",
            // "Copies.MinusButton" and "Copies.PlusButton".
            if (DataContext is ISimpleNumericComponentVM || DataContext is IUICustomPaperSizePopup)
            {
                AutomationID = DataContext is ISimpleNumericComponentVM ? (DataContext as ISimpleNumericComponentVM)?.AutomationID : GetValue(AutomationProperties.AutomationIdProperty).ToString();
                InputBox.SetValue(AutomationProperties.AutomationIdProperty, AutomationID + ".InputBox");
                MinusButton.SetValue(AutomationProperties.AutomationIdProperty, AutomationID + ".MinusButton");
                PlusButton.SetValue(AutomationProperties.AutomationIdProperty, AutomationID + ".PlusButton");
            }
        }

        /// <summary>
        /// Validates the raw text of InputBox rather than InputValue. With overwrite false, empty
        /// or partial text counts as valid and out-of-range numbers are flagged. With overwrite
        /// true, any parsable number is clamped and accepted. For example, with bounds 1 and 999,
        /// "1200" is invalid while typing but becomes InputValue "999" on overwrite.
        /// </summary>
        public static void ValidationCheck(NumericUpDownControl control, bool overwrite = true)
        {
            // Every path that does not set IsValid again ends invalid, such as unparsable text
            // with overwrite.
            control.IsValid = false;
            string inputValue = control.InputBox.Text;
            //do not overwrite while input is partial
            if (!overwrite)
            {
                if (!string.IsNullOrEmpty(inputValue) && NumericParsingHelper.IsPartialNumber(inputValue))
                {
                    control.IsValid = true;
                    control.ErrorMessage = string.Empty;
                    return;
                }
            }
            //for textbox
            if (!string.IsNullOrEmpty(inputValue) && NumericParsingHelper.TryParseDouble(inputValue, out double parsedNumber))
            {
                double validInput = parsedNumber;
                // If a bound is NaN, this is false and neither clamp below applies.
                bool isValidNumber = parsedNumber >= control.MinVal && parsedNumber <= control.MaxVal;
                validInput = validInput > control.MaxVal ? control.MaxVal : validInput;
                validInput = validInput < control.MinVal ? control.MinVal : validInput;
                control.IsValid = isValidNumber || overwrite;
                // Only InputValue is rewritten here. TextBox_LostFocus copies InputValue back into
                // the box afterward.
                if (overwrite)
                    control.InputValue = validInput.ToString(CultureInfo.CurrentCulture);
            }
            else if (!overwrite && string.IsNullOrEmpty(inputValue))
                control.IsValid = true;
            // Needed because OnValidChangedValue fires only when IsValid actually changes value.
            control.ErrorMessage = control.IsValid ? string.Empty : IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.IDS_VALID_ENTER.LocalName;
        }
        private static void OnMinMaxChangedValue(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is NumericUpDownControl)
            {
                // Uses the default overwrite, so the current text is clamped to the new bounds.
                ValidationCheck((NumericUpDownControl)d);
            }
        }
        private static void OnValidChangedValue(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is NumericUpDownControl)
            {
                NumericUpDownControl control = (NumericUpDownControl)d;
                control.ErrorMessage = control.IsValid ? string.Empty : IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.IDS_VALID_ENTER.LocalName;
            }
        }
        private void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // A five-second match timeout bounds each regex evaluation on user text.
            var timeout = new TimeSpan(0, 0, 0, 5);
            Regex regex = new Regex("[^0-9]*$", RegexOptions.None, timeout);
            // The pattern depends on whether Format has a decimal point and whether negatives are
            // allowed. The default pattern can match an empty run at the end of the text, so it
            // accepts any input.
            if (Format != null && Format.Contains("."))
            {
                if (MinVal < 0)
                {
                    regex = new Regex(@"^([-]{0,1})?([0-9]*)([.,]{0,1})([0-9]*)$", RegexOptions.None, timeout);
                }
                else
                {
                    regex = new Regex(@"^[0-9]*[.,]{0,1}[0-9]*$", RegexOptions.None, timeout);
                }
            }
            else
            {
                if (MinVal < 0)
                {
                    regex = new Regex("^([-]{0,1})?([0-9]*)$", RegexOptions.None, timeout);
                }
            }
            string input = (sender as TextBox).Text;
            // Text that matches but does not parse as a decimal is reduced to its digits. If no
            // digits remain, the value falls back to MinVal, so with bounds -10 to 10 a lone "-"
            // that fails to parse becomes "-10".
            if (regex.IsMatch(input) && !NumericParsingHelper.TryParseDecimal(input, out _))
            {
                string digits = new string(input.Where(char.IsDigit).ToArray());
                if (String.IsNullOrEmpty(digits))
                {
                    InputValue = (MinVal.ToString(CultureInfo.CurrentCulture));
                    InputBox.Text = InputValue;
                }
                else
                    InputValue = digits;
            }
            // Clamps with overwrite, then the next line shows the clamped InputValue in the box.
            ValidationCheck(this);
            (sender as TextBox).Text = (InputValue);
        }

        private void TextBox_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
        {
            // Spaces are swallowed before they reach the text box.
            if (e.Key == Windows.System.VirtualKey.Space)
            {
                e.Handled = true;
            }
        }

        private void TextBox_OnBeforeTextChanging(TextBox sender, TextBoxBeforeTextChangingEventArgs args)
        {
            // Check for negative 
            bool negativeNumber = MinVal < 0;
            // Set up the validation delegate depending on whether decimal values are supported
            // We also need to check whether a minus sign is allowed at any position in the string.
            // If it is, instead of marking minus sign at the preview as invalid we need to wait until text has actually changed to check
            // whether the minus sign is in the correct position.
            Func<char, bool> containsInvalidChar;
            if (IsDecimal)
            {
                // A minus sign passes here only when MinVal is negative. Its position is checked
                // at the end.
                containsInvalidChar = negativeNumber ? c => !char.IsDigit(c) && c != '.' && c != ',' && c != '-' : c => !char.IsDigit(c) && c != '.' && c != ',';
                args.Cancel = args.NewText.Any(containsInvalidChar);

                // Check for more than one dot or comma
                if (args.NewText.Count(c => c == '.' || c == ',') > 1)
                {
                    args.Cancel = true;
                }

                // Check for more than two digits after the decimal point
                int indexOfDot = args.NewText.IndexOf('.');
                int indexOfComma = args.NewText.IndexOf(',');
                // At most one separator survives, so Max picks the one present, or gives -1 when
                // there is none.
                int indexOfSeparator = Math.Max(indexOfDot, indexOfComma);
                if (indexOfSeparator >= 0)
                {
                    string decimalPart = args.NewText.Substring(indexOfSeparator + 1);
                    // Allows at most two decimals, so "12.34" passes and "12.345" is cancelled.
                    if (decimalPart.Length > 2)
                    {
                        args.Cancel = true;
                    }
                }
            }
            else
            {
                containsInvalidChar = negativeNumber ? c => !char.IsDigit(c) && c != '-' : c => !char.IsDigit(c);
                args.Cancel = args.NewText.Any(containsInvalidChar);


                // Limit input to 4 characters for integers
                if (args.NewText.Length > 4)
                {
                    args.Cancel = true;
                }
            }

            // Do an extra check for minus sign validity
            if (negativeNumber)
            {
                // Allows only one minus, at index 0, so "1-2" and "--1" are rejected.
                if (args.NewText.Count(c => c == '-') > 1 || args.NewText.IndexOf('-') > 0)
                {
                    args.Cancel = true;
                }
            }
        }

        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            // Non-overwriting check: the text is never rewritten while typing.
            ValidationCheck(this, false);
            if (IsValid)
            {
                // Valid text that does not yet parse as a full number stays in the box without
                // updating InputValue.
                if (sender is TextBox && NumericParsingHelper.TryParseDouble((sender as TextBox).Text, out double val))
                {
                    InputValue = (sender as TextBox).Text;
                }
            }
        }

        private void MinusButton_Click(object sender, RoutedEventArgs e)
        {
            if (NumericParsingHelper.TryParseDouble(InputBox.Text, out double val))
            {
                if (!double.IsNaN(val))
                {
                    // Out-of-range results snap to the nearer bound without rounding. For example,
                    // with text 1.5, Tick 1 and MinVal 1, the result 0.5 becomes 1.
                    if (val - Tick >= MinVal && val - Tick <= MaxVal)
                    {
                        val = Math.Round(val - Tick, 2);
                    }
                    else
                        val = val - Tick < MinVal ? MinVal : MaxVal;
                }
                // Setting Text also raises TextChanged. The overwriting ValidationCheck then
                // writes InputValue, and it runs even when the text did not parse.
                InputBox.Text = val.ToString(CultureInfo.CurrentCulture);
            }
            ValidationCheck(this);
        }

        private void PlusButton_Click(object sender, RoutedEventArgs e)
        {
            if (NumericParsingHelper.TryParseDouble(InputBox.Text, out double val))
            {
                if (!double.IsNaN(val))
                {
                    // Mirror of the minus step. With text 998, Tick 5 and MaxVal 999, the result
                    // 1003 snaps to 999. Otherwise the sum is rounded to two decimals.
                    if (val + Tick >= MinVal && val + Tick <= MaxVal)
                    {
                        val = Math.Round(val + Tick, 2);
                    }
                    else
                        val = val + Tick > MaxVal ? MaxVal : MinVal;
                }
                InputBox.Text = val.ToString(CultureInfo.CurrentCulture);
            }
            ValidationCheck(this);
        }
    }
}
