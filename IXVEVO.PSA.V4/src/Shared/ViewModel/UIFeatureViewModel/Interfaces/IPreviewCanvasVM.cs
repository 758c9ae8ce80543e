/*
 * Contract for the preview canvas view model. It holds canvas size and visibility, media width and
 * height with a mm flag and size description, and the page image collection. Page transforms are
 * given as a rotate angle, X and Y mirror scales, a scaling factor with its origin, and a revert
 * scale. Roll state covers the roll object, zig-zag edge, cutter flags and an LFP margin, along
 * with clip region, printable area and clipping thickness.
 */
using System.Collections.ObjectModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces
{
    public interface IPreviewCanvasVM : IViewModelBase
    {
        Visibility CanvasVisibility { get; set; }

        double CanvasHeight { get; set; }
        double CanvasWidth { get; set; }

        PathFigureCollection ClipRegion { get; set; }
        PreviewRoll Roll { get; }
        bool IsRoll { get; set; }

        Thickness Clippings { get; set; }

        bool IsMM { get; set; }
        double MediaHeight { get; set; }

        string MediaSizeText { get; set; }
        ISizeToRangeDataVM MediaSizeDescription { get; }
        double MediaWidth { get; set; }

        ObservableCollection<PreviewImageVM> PageImages { get; set; }

        double PageRotateAngle { get; set; }
        double PageMirrorImageScaleX { get; set; }
        double PageMirrorImageScaleY { get; set; }
        double PageScalingScale { get; set; }
        PathFigureCollection PrintableArea { get; set; }
        double RevertScale { get; set; }
        double ScaleOriginX { get; set; }
        double ScaleOriginY { get; set; }
        double SourceHeight { get; set; }
        bool SourceRectangle { get; set; }
        double SourceWidth { get; set; }

        bool IsZigZagVisible { get; set; }
        double ZigZagWidth { get; }
        double AreaWidth { get; }
        public bool JobEnableAutoCutterOn { get; set; }

        double LFPMargin { get; set; }

        bool IsOversize { get; set; }
        bool IsClipping { get; }
        public bool JobEnableVerticalCutterOn { get; set; }

        /// <summary>
        /// ChangeCanvasVisibility takes a bool preview state, while CanvasVisibility itself is a
        /// XAML Visibility value.
        /// </summary>
        void ChangeCanvasVisibility(bool previewState);

        void AddPageImage(PreviewImageVM item);

        void RemovePageImage(VMConstant.ImageID id);

        /// <summary>
        /// ConfigureSurface can be called with no arguments; width and height then default to 0 and
        /// updateSurface to false.
        /// </summary>
        void ConfigureSurface(double width = 0, double height = 0, bool updateSurface = false);

        void SetClippings();

        void SetMarginsLayout(System.Xml.Linq.XName marginsLayout);

        void SetCanvasClipRegion();
    }
}
