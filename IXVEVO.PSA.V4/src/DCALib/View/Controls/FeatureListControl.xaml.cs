using IXVEVO.PSA.V4.DCALib.Helpers;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.Controls
{
    /// <summary>
    /// The settings dialog's scrolling list of components (groups and their features); each item
    /// gets its control from FeatureListDataTemplateSelector.
    /// </summary>
    public sealed partial class FeatureListControl : UserControl
    {
        public static readonly DependencyProperty ItemsMarginProperty =
            DependencyProperty.Register(
                "ItemsMargin",
                typeof(Thickness),
                typeof(FeatureListControl),
                new PropertyMetadata(new Thickness(0, -18, 0, 0))
            );

        public static readonly DependencyProperty SelectedGroupProperty =
            DependencyProperty.Register(
                "SelectedGroup",
                typeof(object),
                typeof(FeatureListControl),
                new PropertyMetadata(null)
            );

        public Thickness ItemsMargin
        {
            get => (Thickness)GetValue(ItemsMarginProperty);
            set => SetValue(ItemsMarginProperty, value);
        }

        public object SelectedGroup
        {
            get => GetValue(SelectedGroupProperty);
            set => SetValue(SelectedGroupProperty, value);
        }

        public FeatureListControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Focuses the first focusable element of the item at index; an item without a realized
        /// container is skipped.
        /// </summary>
        public void SetFocusToTargetGroupControl(int index)
        {
            if (this.uiFeatureContainer.ContainerFromIndex(index) is FrameworkElement container)
            {
                UserControlHelper.FocusControl(container);
            }
        }
    }
}
