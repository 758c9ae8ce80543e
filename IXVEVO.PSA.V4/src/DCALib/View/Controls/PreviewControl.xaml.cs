/*
 * Code-behind for the preview area, which decides whether the summary list appears inline, as a
 * popup, or not at all, and keeps a drop shadow sized to the preview canvas. Summary visibility is
 * recomputed from several triggers: construction, data-context changes (which also read a window
 * height from Config.xml in the temp folder), the preview toggle, and resizes. Each trigger reads
 * the preview toggle through GetSummaryVisibility, and the resize path also checks how much height
 * the last grid row would get. When the data context is an IMainWindowViewModel, the control
 * subscribes to the preview canvas view model and redraws the shadow whenever roll mode or canvas
 * size changes.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
using Microsoft.UI;
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Hosting;
using Microsoft.UI.Xaml.Media;
using System;
using System.ComponentModel;
using System.IO;
using System.Numerics;
using System.Xml.Linq;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Path = System.IO.Path;

namespace IXVEVO.PSA.V4.DCALib.View.Controls;

public sealed partial class PreviewControl : UserControl
{
    #region TemplateSelectors

    /// <summary>
    /// Nested selector with the same PathType-to-template mapping as the namespace-level
    /// ImageTemplateSelector, including the fall-through of unknown values to the landscape
    /// grayscale template.
    /// </summary>
    public class ImageTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _PortraitColorPageImagesContentPresenterDataTemplate;

        public DataTemplate PortraitColorPageImagesContentPresenterDataTemplate
        {
            get
            {
                return _PortraitColorPageImagesContentPresenterDataTemplate;
            }
            set
            {
                _PortraitColorPageImagesContentPresenterDataTemplate = value;
            }
        }

        private DataTemplate _PortraitGrayscalePageImagesContentPresenterDataTemplate;

        public DataTemplate PortraitGrayscalePageImagesContentPresenterDataTemplate
        {
            get
            {
                return _PortraitGrayscalePageImagesContentPresenterDataTemplate;
            }
            set
            {
                _PortraitGrayscalePageImagesContentPresenterDataTemplate = value;
            }
        }

        private DataTemplate _PortraitMonochromePageImagesContentPresenterDataTemplate;

        public DataTemplate PortraitMonochromePageImagesContentPresenterDataTemplate
        {
            get
            {
                return _PortraitMonochromePageImagesContentPresenterDataTemplate;
            }
            set
            {
                _PortraitMonochromePageImagesContentPresenterDataTemplate = value;
            }
        }

        private DataTemplate _LandscapeColorPageImagesContentPresenterDataTemplate;

        public DataTemplate LandscapeColorPageImagesContentPresenterDataTemplate
        {
            get
            {
                return _LandscapeColorPageImagesContentPresenterDataTemplate;
            }
            set
            {
                _LandscapeColorPageImagesContentPresenterDataTemplate = value;
            }
        }

        private DataTemplate _LandscapeGrayscalePageImagesContentPresenterDataTemplate;

        public DataTemplate LandscapeGrayscalePageImagesContentPresenterDataTemplate
        {
            get
            {
                return _LandscapeGrayscalePageImagesContentPresenterDataTemplate;
            }
            set
            {
                _LandscapeGrayscalePageImagesContentPresenterDataTemplate = value;
            }
        }

        private DataTemplate _LandscapeMonochromePageImagesContentPresenterDataTemplate;

        public DataTemplate LandscapeMonochromePageImagesContentPresenterDataTemplate
        {
            get
            {
                return _LandscapeMonochromePageImagesContentPresenterDataTemplate;
            }
            set
            {
                _LandscapeMonochromePageImagesContentPresenterDataTemplate = value;
            }
        }
        protected override DataTemplate SelectTemplateCore(object item)
        {
            return SelectTemplateCore(item, null);
        }

        protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
        {
            // A non-PreviewImageVM item throws InvalidCastException here.
            var vm = (PreviewImageVM)item;

            switch (vm.PathType)
            {
                case "PortraitColor":
                    return _PortraitColorPageImagesContentPresenterDataTemplate;

                case "PortraitGrayscale":
                    return _PortraitGrayscalePageImagesContentPresenterDataTemplate;

                case "PortraitMonochrome":
                    return _PortraitMonochromePageImagesContentPresenterDataTemplate;

                case "LandscapeMonochrome":
                    return _LandscapeMonochromePageImagesContentPresenterDataTemplate;

                case "LandscapeColor":
                    return _LandscapeColorPageImagesContentPresenterDataTemplate;

                default:
                    return _LandscapeGrayscalePageImagesContentPresenterDataTemplate;
            }
        }
    }

    #endregion

    public PreviewControl()
    {
        InitializeComponent();

        // The popup starts as the inverse of whatever visibility the summary area has after
        // InitializeComponent, so exactly one of the two is shown.
        ui_SummaryPopup.Visibility = ui_SummaryArea.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        ui_SummaryList.Items.VectorChanged += Items_VectorChanged;
        DataContextChanged += OnDataContextChanged;
        SizeChanged += PreviewControl_SizeChanged;
    }

    // UI-Polishing Task
    // If the overall window height is small, show the Summary as a Flyout object. 
    // This does away with the rather strange vertical scroll bar.
    // The actual height threshold should probably be a bit higher than I set it,
    // but this seems to work on most devices.
    private void OnDataContextChanged(FrameworkElement sender, DataContextChangedEventArgs args)
    {
        // Config.xml is looked up in the user's temp folder, and only its first child node's first
        // attribute is read as the height threshold.
        var path = Path.GetTempPath();
        var configPath = Path.Combine(path, "Config.xml");
        double defaultWindowHeight = 768d;
        var configWindowHeight = defaultWindowHeight;

        if (Directory.Exists(path) && File.Exists(configPath))
        {
            try
            {
                var document = XElement.Load(configPath);
                // If the root's first node is not an element (for example a comment), this cast
                // throws and the catch keeps 768.
                var windowNode = (XElement)document.FirstNode;
                var sizeAttribute = windowNode?.FirstAttribute;
                configWindowHeight = Convert.ToDouble(sizeAttribute?.Value);
            }
            catch (Exception)
            {
                // An unreadable file keeps the default height.
            }
        }

        var mainWindowViewModel = DataContext as IMainWindowViewModel;
        if (mainWindowViewModel != null)
        {
            // The default is replaced by the numeric value of the window-size enum, so the
            // comparison below uses that value rather than 768.
            defaultWindowHeight = (int)mainWindowViewModel.MainWindowEnvironment.ProperWindowSizeType;

            SetPreviewShadow(mainWindowViewModel);
            // Removing the handler before adding it keeps a repeated DataContext change to the
            // same view model from subscribing twice.
            mainWindowViewModel.PreviewVM.PreviewCanvasVM.PropertyChanged -= PreviewCanvasVMOnPropertyChanged;
            mainWindowViewModel.PreviewVM.PreviewCanvasVM.PropertyChanged += PreviewCanvasVMOnPropertyChanged;
        }

        // Example: with a config height of 900 and a window-size value of 768, 768 < 900 collapses
        // the area; with a config height of 0 the toggle decides.
        ui_SummaryArea.Visibility = defaultWindowHeight < configWindowHeight ? Visibility.Collapsed : GetSummaryVisibility();
    }

    public void PreviewToggled(object sender, RoutedEventArgs e)
    {
        // Unlike the data-context and resize paths, a toggle only updates the inline area, not the
        // popup or list height.
        ui_SummaryArea.Visibility = GetSummaryVisibility();
    }

    private void PreviewControl_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // The 48 is a fixed margin added on top of the measured rows.
        var reservedHeight = 48d;

        // Every row except the last is summed, so the result is the height left over for the last
        // row, where the summary list sits.
        for (int i = 0; i < ContainerGrid.RowDefinitions.Count - 1; i++)
        {
            reservedHeight += ContainerGrid.RowDefinitions[i].ActualHeight;
        }
        // Example: ActualHeight 600 with upper rows of 200 and 150 gives 600 - (48 + 350) = 202,
        // so the list is shown inline at height 202.
        reservedHeight = this.ActualHeight - reservedHeight;
        // Below 120 the inline list is hidden and the popup takes over; it is shown only when
        // GetSummaryVisibility would report Collapsed, that is when the preview toggle is checked.
        if (reservedHeight < 120d)
        {
            ui_SummaryArea.Visibility = Visibility.Collapsed;
            ui_SummaryPopup.Visibility = GetSummaryVisibility() == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }
        else
        {
            ui_SummaryArea.Visibility = GetSummaryVisibility();
            ui_SummaryPopup.Visibility = Visibility.Collapsed;
            ui_SummaryList.Height = reservedHeight;
        }
    }

    private Visibility GetSummaryVisibility()
    {
        // Without an IMainWindowViewModel data context the summary counts as visible; with one, a
        // checked preview toggle hides it.
        var visibility = Visibility.Visible;
        var mainWindowViewModel = DataContext as IMainWindowViewModel;
        if (mainWindowViewModel != null)
        {
            visibility = mainWindowViewModel.PreviewVM.PreviewToggleIsChecked ? Visibility.Collapsed : Visibility.Visible;
        }

        return visibility;
    }

    private void Items_VectorChanged(IObservableVector<object> sender, IVectorChangedEventArgs @event)
    {
        // Each change to the summary items scrolls back to the first item; the count check avoids
        // indexing an empty list.
        if (ui_SummaryList.Items.Count > 0)
        {
            ui_SummaryList.ScrollIntoView(ui_SummaryList.Items[0]);
        }
    }

    private void OnSummaryItemClicked(object sender, RoutedEventArgs e)
    {
        var vm = ui_SummaryList.DataContext as ISummaryViewModel;
        if (vm is not null)
        {
            var ui = sender as Button;
            if (ui is not null)
            {
                // A button whose DataContext is not a SummaryItemViewModel2 sets Selected to null.
                vm.Selected = ui.DataContext as SummaryItemViewModel2;
            }
        }
    }

    private void PreviewCanvasVMOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only roll mode and canvas size affect the shadow, so other property changes are ignored.
        if (e.PropertyName == nameof(IPreviewCanvasVM.IsRoll)
            || e.PropertyName == nameof(IPreviewCanvasVM.CanvasWidth)
            || e.PropertyName == nameof(IPreviewCanvasVM.CanvasHeight))
        {
            IMainWindowViewModel mainWindowViewModel = DataContext as IMainWindowViewModel;
            if (mainWindowViewModel is not null)
            {
                SetPreviewShadow(mainWindowViewModel);
            }
        }
    }

    public void SetPreviewShadow(IMainWindowViewModel mainWindowViewModel)
    {
        var previewCanvasVM = mainWindowViewModel.PreviewVM.PreviewCanvasVM;

        var bIsRoll = previewCanvasVM.IsRoll;
        // In roll mode the host is hidden and no composition objects are created or updated.
        if (bIsRoll)
        {
            ShadowHost.Visibility = Visibility.Collapsed;
            return;
        }

        var compositor = ElementCompositionPreview.GetElementVisual(this).Compositor;
        // The sprite visual attached to ShadowHost is reused across calls and created only the
        // first time.
        SpriteVisual shadowVisual = ElementCompositionPreview.GetElementChildVisual(ShadowHost) as SpriteVisual;
        if (shadowVisual == null)
        {
            shadowVisual = compositor.CreateSpriteVisual();
            ElementCompositionPreview.SetElementChildVisual(ShadowHost, shadowVisual);
        }

        // A new drop shadow is built on every call and replaces the previous one on the sprite
        // visual.
        var shadow = compositor.CreateDropShadow();
        shadow.Color = Colors.Black;
        shadow.BlurRadius = previewCanvasVM.IsRoll ? 0 : 10;
        shadow.Opacity = 0.5f;

        // The shadow visual matches the canvas size, so a canvas of 0 by 0 produces no visible
        // shadow.
        shadowVisual.Size = new Vector2((float)previewCanvasVM.CanvasWidth, (float)previewCanvasVM.CanvasHeight);
        shadowVisual.Shadow = shadow;

        ShadowHost.Visibility = Visibility.Visible;
    }
}
