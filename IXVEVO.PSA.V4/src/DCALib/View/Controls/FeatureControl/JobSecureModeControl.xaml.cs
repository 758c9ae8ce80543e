/*
 * Passes PIN, job-name and user-name edits from the form's controls into the
 * IJobSecureModeComponentVM held in DataContext, and provides an XOR routine that turns a Base64
 * string back into text. Each handler does nothing unless DataContext is that view model.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media.Imaging;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using Microsoft.UI.Xaml;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl;

public sealed partial class JobSecureModeControl : UserControl
{
    public JobSecureModeControl()
    {
        InitializeComponent();
    }
    #region Secure Mode Encryption
    /// <summary>
    /// Decodes the Base64 input, XORs byte i with key[i % key.Length], and reads the result as
    /// UTF-16 little-endian text; with a 3-byte key, byte 5 pairs with key[2]. Invalid Base64
    /// throws FormatException, and an empty string gives an empty result.
    /// </summary>
    public string Decrypt(string inputPW)
    {
        byte[] key = GetASCIIBytes("XOR_KEY_PLACEHOLDER");

        byte[] inputBytes = Convert.FromBase64String(inputPW);
        for (int i = 0; i < inputBytes.Length; i++)
        {
            inputBytes[i] ^= key[i % key.Length];
        }
        return System.Text.Encoding.Unicode.GetString(inputBytes);
    }
    /// <summary>
    /// Encodes as UTF-8, so a non-ASCII character becomes several bytes.
    /// </summary>
    public byte[] GetASCIIBytes(string str)
    {
        return System.Text.Encoding.UTF8.GetBytes(str);
    }
    #endregion
    private void PinChanged(object sender, RoutedEventArgs e)
    {
        if (this.DataContext is IJobSecureModeComponentVM secureModeVM)
        {
            if (sender is PasswordBox passwordBox)
            {
                // The raw text is stored even when invalid. It is valid only if it is non-empty
                // and dropping non-digits leaves it unchanged, so "12a4" filters to "124" and
                // fails.
                var digitsOnly = new string(passwordBox.Password.Where(char.IsDigit).ToArray());
                secureModeVM.FeaturePIN.Value.AsString = passwordBox.Password;
                secureModeVM.IsPinValid = !string.IsNullOrEmpty(passwordBox.Password) && (digitsOnly == passwordBox.Password);
            }
        }
    }
    private void TextBoxChanged(object sender, RoutedEventArgs e)
    {
        if (sender is TextBox textBox)
        {
            if (this.DataContext is IJobSecureModeComponentVM secureModeVM)
            {
                // Both text boxes share this handler, so the sender is compared by reference to
                // choose which item to update.
                if(textBox == this.showJobName)
                {
                    secureModeVM.JobNameItem.InputValue = this.showJobName.Text;
                }
                else if (textBox == this.showUserName)
                {
                    secureModeVM.UserNameItem.InputValue = this.showUserName.Text;
                }
            }
        }
    }

    /// <summary>
    /// Choosing automatic naming clears any job name that was typed.
    /// </summary>
    private void ui_AutomaticJobName_Checked(object sender, RoutedEventArgs e)
    {
        if (this.DataContext is IJobSecureModeComponentVM secureModeVM)
        {
            secureModeVM.JobNameItem.InputValue = string.Empty;
        }
    }

    private void ui_AutomaticUserName_Checked(object sender, RoutedEventArgs e)
    {
        if (this.DataContext is IJobSecureModeComponentVM secureModeVM)
        {
            secureModeVM.UserNameItem.InputValue = string.Empty;
        }
    }
}
