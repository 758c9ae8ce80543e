/*
 * Hosts the feature list and exposes an ItemsMargin dependency property, so XAML can bind or style
 * the spacing of its items.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig
{
    public sealed partial class FeatureListControl : UserControl
    {
        /// <summary>
        /// The default of (0, -18, 0, 0) shifts the items 18 units upward unless a caller sets
        /// ItemsMargin.
        /// </summary>
        public static readonly DependencyProperty ItemsMarginProperty =
            DependencyProperty.Register(
                "ItemsMargin",
                typeof(Thickness),
                typeof(FeatureListControl),
                new PropertyMetadata(new Thickness(0, -18, 0, 0))
            );

        public Thickness ItemsMargin
        {
            get => (Thickness)GetValue(ItemsMarginProperty);
            set => SetValue(ItemsMarginProperty, value);
        }
        public FeatureListControl()
        {
            this.InitializeComponent();
        }
    }
}
