/*
 * Maps popup view models to XAML templates and draws a drop shadow behind a popup control.
 * PopupDataTemplateSelector tests an item against a fixed list of popup view-model interfaces and
 * returns the template property assigned for the first match. FeaturePopup waits until it has
 * loaded, then builds a composition shadow sized to its main grid and attaches it under
 * ShadowHost.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using Microsoft.UI.Composition;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Hosting;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using System.Numerics;
using Microsoft.UI;
using WinRT;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace IXVEVO.PSA.V4.DCALib.View
{
    /// <summary>
    /// Each template property is filled from markup; a property left unassigned stays null, and
    /// that null is what the selector returns for its view model.
    /// </summary>
    public class PopupDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate? AboutPopup { get; set; }
        public DataTemplate? CustomPaperSizePopup { get; set; }
        public DataTemplate? AdditionalPackageNeededPopup { get; set; }
        public DataTemplate? CancelInstallationPopup { get; set; }
        public DataTemplate? PresetPopupCreate { get; set; }
        public DataTemplate? PresetPopupMessage { get; set; }
        public DataTemplate? AboutHPClickPopup { get; set; }
        public DataTemplate? DisablePreviewPopup { get; set; }
        public DataTemplate? XPSPreviewPagesWarning { get; set; }
        public DataTemplate? FWVersionWarningPopup { get; set; }

        public DataTemplate? ColorAdjustmentsPopup { get; set; }
        public DataTemplate? RenderingEngineInfoPopup { get; set; }

        /// <summary>
        /// Both overloads route to the same lookup, so the presence or absence of a container does
        /// not change which template is picked.
        /// </summary>
        protected override DataTemplate SelectTemplateCore(object item)
        {
            return GetTemplateForItem(item, null);
        }

        protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
        {
            return GetTemplateForItem(item, container);
        }

        /// <summary>
        /// Checks run top to bottom and the first interface that matches wins; an item implementing
        /// both IUIPresetPopupVM and IUIMessagePopupVM gets PresetPopupCreate.
        /// </summary>
        private DataTemplate? GetTemplateForItem(object item, DependencyObject? container)
        {
            if (item is IUIAboutPopupVM)
                return AboutPopup;

            if (item is IUICustomPaperSizePopup)
                return CustomPaperSizePopup;

            if (item is IUIAdditionalPackageNeededPopupVM)
                return AdditionalPackageNeededPopup;

            if (item is IUICancelInstallationPopupVM)
                return CancelInstallationPopup;

            if (item is IUIPresetPopupVM)
                return PresetPopupCreate;

            if (item is IUIMessagePopupVM)
                return PresetPopupMessage;

            if (item is IUIAboutHPClickPopupVM)
                return AboutHPClickPopup;

            if (item is IUIDisablePreviewPopupVM)
                return DisablePreviewPopup;

            if (item is IUIXPSPreviewPagesWarningVM)
                return XPSPreviewPagesWarning;

            if (item is IUIFWVersionWarningPopupVM)
                return FWVersionWarningPopup;

            if (item is IUIColorAdjustmentsPopupVM)
                return ColorAdjustmentsPopup;

            if (item is IUIRenderingEngineInfoPopupVM)
                return RenderingEngineInfoPopup;

            // Reached when the item matches none of the interfaces, including a null item, because
            // the is test fails for null.
            return null;
        }
    }
    public sealed partial class FeaturePopup : UserControl
    {
        public FeaturePopup()
        {
            this.InitializeComponent();
            // The shadow is built on Loaded because the grid's ActualWidth and ActualHeight are
            // measured only after layout; before that both read zero.
            this.Loaded += FeaturePopup_Loaded;
        }

        private void FeaturePopup_Loaded(object sender, RoutedEventArgs e)
        {
            var compositor = ElementCompositionPreview.GetElementVisual(this).Compositor;

            var dropShadow = compositor.CreateDropShadow();
            dropShadow.Color = Colors.Black;
            dropShadow.BlurRadius = 10.0f;
            dropShadow.Opacity = 0.5f;

            var shadowVisual = compositor.CreateSpriteVisual();
            // The size is fixed at the moment Loaded fires, so a later resize of the grid does not
            // resize the shadow.
            shadowVisual.Size = new Vector2((float)featurePopupMainGrid.ActualWidth, (float)featurePopupMainGrid.ActualHeight);
            shadowVisual.Shadow = dropShadow;

            // Sets the sprite as ShadowHost's child visual, replacing any earlier one, so a
            // repeated Loaded swaps the shadow instead of stacking a second one.
            ElementCompositionPreview.SetElementChildVisual(ShadowHost, shadowVisual);
        }


    }
}
