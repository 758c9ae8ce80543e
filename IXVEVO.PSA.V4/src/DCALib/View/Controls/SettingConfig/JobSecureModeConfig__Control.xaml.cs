/*
 * Code-behind for the job secure mode settings panel that copies PIN, job name and user name input
 * into the component view model. Every input handler first needs DataContext to be an
 * IJobSecureModeConfigVM whose ComponentVM is an IJobSecureModeComponentVM, and otherwise does
 * nothing. Checking automatic job or user naming clears the matching typed value, and pressing
 * Enter flips a toggle switch.
 */
using IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl;
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System;
using System.Linq;
using System.Text;
using Windows.System;
using Windows.UI.Notifications;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig
{
    public sealed partial class JobSecureModeConfigControl : UserControl
    {
        public JobSecureModeConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Base64-decodes the input, XORs each byte with the key bytes repeated cyclically (byte i
        /// uses key byte i modulo the key length), and reads the result as UTF-16 text. Input that
        /// is not valid Base64 makes Convert.FromBase64String throw.
        /// </summary>
        public String Decrypt(string inputPW)
        {
            byte[] K = GetASCIIBytes("DECRYPTION_KEY_PLACEHOLDER");
            byte[] cipher = Convert.FromBase64String(inputPW);
            for(int i = 0; i < cipher.Length; i++)
            {
                cipher[i] ^= K[i%K.Length];
            }

            return Encoding.Unicode.GetString(cipher);
        }

        /// <summary>
        /// Returns the UTF-8 bytes of the string, which match the ASCII bytes when the text is
        /// plain ASCII.
        /// </summary>
        public byte[] GetASCIIBytes(String str)
        {
            return Encoding.UTF8.GetBytes(str);
        }

        private void PinChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is IJobSecureModeConfigVM settingsConfigVM)
            {
                if (sender is PasswordBox pinBox)
                {
                    // Keeps only the digit characters, so comparing this with the full password
                    // shows whether anything else was typed.
                    var inputPin = new string(pinBox.Password.Where(char.IsDigit).ToArray());
                    if (settingsConfigVM.ComponentVM is IJobSecureModeComponentVM vm)
                    {
                        vm.FeaturePIN.Value.AsString = pinBox.Password;
                        // The PIN is valid only when it is non-empty and made of digits alone. For
                        // example, "1234" passes, while "12a4" filters to "124" and fails, and an
                        // empty box fails. The raw text is stored either way.
                        vm.IsPinValid = !string.IsNullOrEmpty(pinBox.Password) && inputPin == pinBox.Password;
                    }
                }
            }
        }
        private void TextBoxChanged(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (DataContext is IJobSecureModeConfigVM settingsConfigVM)
            {
                if (settingsConfigVM.ComponentVM is IJobSecureModeComponentVM vm)
                {
                    // Only the two named boxes are handled. Any other sender, including a
                    // non-TextBox sender that the as-cast turns into null, changes nothing.
                    if (textBox == showJobName)
                    {
                        vm.JobNameItem.InputValue = showJobName.Text;
                    }
                    else if (textBox == showUserName)
                    {
                        vm.UserNameItem.InputValue = showUserName.Text;
                    }
                }
            }
        }
        private void ui_AutomaticJobName_Checked(object sender, RoutedEventArgs e)
        {
            if (DataContext is IJobSecureModeConfigVM settingsConfigVM)
            {
                if (settingsConfigVM.ComponentVM is IJobSecureModeComponentVM vm)
                {
                    // Clears any typed job name once automatic naming is checked.
                    vm.JobNameItem.InputValue = string.Empty;
                }
            }
        }
        private void ui_AutomaticUserName_Checked(object sender, RoutedEventArgs e)
        {
            if (DataContext is IJobSecureModeConfigVM settingsConfigVM)
            {
                if (settingsConfigVM.ComponentVM is IJobSecureModeComponentVM vm)
                {
                    // Clears any typed user name once automatic naming is checked.
                    vm.UserNameItem.InputValue = string.Empty;
                }
            }
        }
        private void toggleSwitchControl_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
        {
            // only change toggle event if the enter key is pressed
            if (e.Key != VirtualKey.Enter)
            {
                return;
            }
            if (sender is ToggleSwitch tgl)
            {
                {
                    tgl.IsOn = !tgl.IsOn;
                }
            }

            // Marking the event handled stops the Enter press from routing any further after the
            // switch has been flipped.
            e.Handled = true;
        }
    }
}
