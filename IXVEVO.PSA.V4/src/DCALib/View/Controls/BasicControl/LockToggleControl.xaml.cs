/*
 * A lock button that toggles a boolean IsLocked and shows a closed or open lock image, dimmed
 * while the control is disabled. Loaded, IsEnabledChanged and changes to IsLocked all call
 * UpdateState, which sets the image and its opacity. Only a click raises IsLockedChanged; setting
 * IsLocked from code or a binding updates the image silently.
 */
#pragma warning disable CS0105

using System;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Web;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.Win32;
namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public sealed partial class LockToggleControl : UserControl
    {
        /// <summary>
        /// Opacities for the lock image: 0.3 while IsEnabled is false, and 1.0 otherwise.
        /// </summary>
        private const double DisabledOpacity = 0.3;
        private const double EnabledOpacity = 1.0;

        public static readonly DependencyProperty IsLockedProperty = DependencyProperty.Register(
            nameof(IsLocked),
            typeof(bool),
            typeof(LockToggleControl),
            new PropertyMetadata(false, OnIsLockedChanged));

        /// <summary>
        /// These are static, so every instance shares the two bitmaps.
        /// </summary>
        private static readonly BitmapImage LockClosedImage = new BitmapImage(
            new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/LockClosed.png"));

        private static readonly BitmapImage LockOpenImage = new BitmapImage(
            new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/LockOpen.png"));

        public bool IsLocked
        {
            get => (bool)GetValue(IsLockedProperty);
            set => SetValue(IsLockedProperty, value);
        }

        public event EventHandler<bool> IsLockedChanged;

        public LockToggleControl()
        {
            InitializeComponent();

            IsEnabledChanged += LockToggleControl_IsEnabledChanged;
            Loaded += LockToggleControl_Loaded;
        }

        private void LockToggleControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateState();
        }

        private void LockToggleControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateState();
        }

        private static void OnIsLockedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LockToggleControl control)
            {
                control.UpdateState();
            }
        }

        private void LockButton_Click(object sender, RoutedEventArgs e)
        {
            // Ignores clicks that arrive while the control is disabled.
            if (!IsEnabled)
            {
                return;
            }

            IsLocked = !IsLocked;
            // Raised after the property is set and carries the new value; for example, clicking an
            // unlocked control sends true.
            IsLockedChanged?.Invoke(this, IsLocked);
        }

        private void UpdateState()
        {
            // Property changes can arrive before the named image exists, such as during XAML
            // parsing. The Loaded call applies the state afterwards.
            if (ui_LockImage == null)
            {
                return;
            }

            ui_LockImage.Source = IsLocked ? LockClosedImage : LockOpenImage;
            ui_LockImage.Opacity = IsEnabled ? EnabledOpacity : DisabledOpacity;
        }
    }
}
