/*
 * Makes the Enter key flip the switch's toggle button directly and marks the key as handled, so
 * the toggle changes once and Enter goes no further.
 */
#nullable enable

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Windows.System;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl
{
    public sealed partial class DefaultSwitchControl : UserControl
    {
        public DefaultSwitchControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A null IsChecked counts as unchecked, so Enter moves null or false to true, and true to
        /// false.
        /// </summary>
        private void ToggleButton_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
        {
            // 檢查是否按下 Enter 
            if (e.Key != Windows.System.VirtualKey.Enter)
            {
                // Other keys are left unhandled and keep their normal processing.
                return;
            }

            //Enter 會錯誤被使用
            if (sender is ToggleButton toggleButton)
            {
                // 切換狀態
                toggleButton.IsChecked = !(toggleButton.IsChecked ?? false);
            }

            //阻止被使用
            e.Handled = true;
        }
    }
}
