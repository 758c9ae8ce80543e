using Microsoft.UI.Composition;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.UI.Core;
using Windows.UI.Input;

namespace IXVEVO.PSA.V4.DCALib.View.Controls
{
    /// <summary>
    /// Exposes the vertical scroll offset as a dependency property with a default of 0, so it can
    /// be bound or animated.
    /// </summary>
    public class AnimationScrollViewer : ContentControl
    {
        /// <summary>The <see cref="DependencyProperty" /> enum that represents the amount you want the content to scroll in the vertical direction through a change in value.</summary>
        public static readonly DependencyProperty CurrentVerticalOffsetProperty = DependencyProperty.Register(nameof(CurrentVerticalOffset), typeof(double), typeof(AnimationScrollViewer),
                new PropertyMetadata(0d, OnVerticalChanged));

        /// <summary>Gets or sets the amount you want the content to scroll in the vertical direction.</summary>
        public double CurrentVerticalOffset
        {
            get => (double)GetValue(CurrentVerticalOffsetProperty);
            set => SetValue(CurrentVerticalOffsetProperty, value);
        }

        /// <summary>
        /// This is the change callback registered in the property metadata, so its name and
        /// signature must stay in line with that registration.
        /// </summary>
        private static void OnVerticalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
