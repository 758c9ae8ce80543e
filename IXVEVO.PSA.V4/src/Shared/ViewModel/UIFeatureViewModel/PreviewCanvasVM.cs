/*
 * Holds the preview canvas state the view binds to and turns the roll and media widths into clip
 * geometry for the canvas. Each settable property goes through Set, which raises PropertyChanged.
 * The computed ones (AreaWidth, IsClipping, ZigZagWidth) raise nothing themselves, so
 * ConfigureSurface and SetClippings announce them. ConfigureSurface stores the roll size and, when
 * asked, refreshes both clip outputs: SetCanvasClipRegion queues the canvas rectangle on the
 * view's dispatcher, and SetClippings computes the right-hand cut at once. Unit and oversize
 * settings are copied into MediaSizeDescription, and IsRoll into the shared VM constants.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using PelbeVex.Wrappers.Interfaces;
using PSNS = IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel
{
    /// <summary>
    /// The preview's drawing surface. PreviewPageVM and PreviewVM set the sizes, transforms and
    /// images; this class keeps them for the view and works out the roll clipping. Roll sizes are
    /// in millimetres, media sizes in microns.
    /// </summary>
    public class PreviewCanvasVM : ViewModelBase, IPreviewCanvasVM
    {
        /// <summary>
        /// Shared state: the IsRoll setter writes into these constants, so other code that reads
        /// them sees the same roll mode.
        /// </summary>
        private readonly IVMConstant _vmConstant;
        private readonly IToleranceHelper _toleranceHelper;
        private readonly ICoreApplicationWrapper _coreApplication;

        private Visibility _CanvasVisibility;
        private double _CanvasHeight;
        private double _CanvasWidth;
        private PathFigureCollection _ClipRegion;
        private bool _IsRoll;
        private Thickness _Clippings;
        private bool _IsMM;
        private double _MediaHeight;
        private double _MediaWidth;
        private string _MediaSizeText;
        /// <summary>
        /// Created up front so AddPageImage and RemovePageImage work before any collection is
        /// assigned; assigning PageImages replaces the whole collection and raises a change for it.
        /// </summary>
        private ObservableCollection<PreviewImageVM> _PageImages = new ObservableCollection<PreviewImageVM>();
        private double _PageRotateAngle;
        /// <summary>
        /// The scale fields start at 1, the identity scale, so the page draws at its own size and
        /// unflipped until PreviewVM sets them.
        /// </summary>
        private double _PageMirrorImageScaleX = 1;
        private double _PageMirrorImageScaleY = 1;
        private double _PageScalingScale = 1;
        private PathFigureCollection _PrintableArea;
        private double _RevertScale = 1;
        private double _ScaleOriginX;
        private double _ScaleOriginY;
        private double _SourceHeight;
        private bool _SourceRectangle;
        private double _SourceWidth;
        private bool _IsZigZagVisible;
        private bool _JobEnableAutoCutterOn;
        private double _LFPMargin;
        private bool _IsOversize;
        private bool _JobEnableVerticalCutterOn;

        /// <summary>
        /// The composition model and the preview view model are not read: PreviewVM pushes every
        /// value in.
        /// </summary>
        public PreviewCanvasVM(ICompositionModel compositionModel, IPreviewVM previewVm, IVMConstant vmConstant, IToleranceHelper toleranceHelper, ICoreApplicationWrapper coreApplication)
        {
            _vmConstant = vmConstant;
            _toleranceHelper = toleranceHelper;
            _coreApplication = coreApplication;
        }

        /// <summary>
        /// The unit follows the settings popup; MediaSizeDescription shows the media size range.
        /// </summary>
        public void Initialize(ISettingsPopupModel settingsPopupModel, ISizeToRangeDataVM mediaSizeDescription)
        {
            // MediaSizeDescription has to be assigned before IsMM, because the IsMM setter
            // forwards the unit only when the description is not null; swapping these two lines
            // would leave the description on its old unit.
            MediaSizeDescription = mediaSizeDescription;
            IsMM = settingsPopupModel.IsMM;
            // Later unit changes take the same path through the IsMM setter.
            settingsPopupModel.LengthUnitTypeChanged += isMM => IsMM = isMM;
        }

        /// <summary>
        /// Assigns and raises PropertyChanged every time, even when the value is unchanged;
        /// CallerMemberName supplies the name, so it must be called from the property's own setter.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string name = "")
        {
            field = value;
            OnPropertyChanged(name);
        }

        public Visibility CanvasVisibility { get => _CanvasVisibility; set => Set(ref _CanvasVisibility, value); }
        public double CanvasHeight { get => _CanvasHeight; set => Set(ref _CanvasHeight, value); }
        public double CanvasWidth { get => _CanvasWidth; set => Set(ref _CanvasWidth, value); }
        public PathFigureCollection ClipRegion { get => _ClipRegion; set => Set(ref _ClipRegion, value); }
        public PreviewRoll Roll { get; } = new PreviewRoll();
        /// <summary>
        /// The shared constant is written before the change is raised, so handlers reacting to
        /// IsRoll already find the new value there.
        /// </summary>
        public bool IsRoll { get => _IsRoll; set { _vmConstant.IsRoll = value; Set(ref _IsRoll, value); } }
        public Thickness Clippings { get => _Clippings; set => Set(ref _Clippings, value); }
        public bool IsMM { get => _IsMM; set { Set(ref _IsMM, value); if (MediaSizeDescription != null) MediaSizeDescription.IsMM = value; } }
        public double MediaHeight { get => _MediaHeight; set => Set(ref _MediaHeight, value); }
        public string MediaSizeText { get => _MediaSizeText; set => Set(ref _MediaSizeText, value); }
        public ISizeToRangeDataVM MediaSizeDescription { get; private set; }
        public double MediaWidth { get => _MediaWidth; set => Set(ref _MediaWidth, value); }
        public ObservableCollection<PreviewImageVM> PageImages { get => _PageImages; set => Set(ref _PageImages, value); }
        public double PageRotateAngle { get => _PageRotateAngle; set => Set(ref _PageRotateAngle, value); }
        public double PageMirrorImageScaleX { get => _PageMirrorImageScaleX; set => Set(ref _PageMirrorImageScaleX, value); }
        public double PageMirrorImageScaleY { get => _PageMirrorImageScaleY; set => Set(ref _PageMirrorImageScaleY, value); }
        public double PageScalingScale { get => _PageScalingScale; set => Set(ref _PageScalingScale, value); }
        public PathFigureCollection PrintableArea { get => _PrintableArea; set => Set(ref _PrintableArea, value); }
        public double RevertScale { get => _RevertScale; set => Set(ref _RevertScale, value); }
        public double ScaleOriginX { get => _ScaleOriginX; set => Set(ref _ScaleOriginX, value); }
        public double ScaleOriginY { get => _ScaleOriginY; set => Set(ref _ScaleOriginY, value); }
        public double SourceHeight { get => _SourceHeight; set => Set(ref _SourceHeight, value); }
        public bool SourceRectangle { get => _SourceRectangle; set => Set(ref _SourceRectangle, value); }
        public double SourceWidth { get => _SourceWidth; set => Set(ref _SourceWidth, value); }
        public bool IsZigZagVisible { get => _IsZigZagVisible; set => Set(ref _IsZigZagVisible, value); }
        public double ZigZagWidth => CanvasWidth;
        /// <summary>
        /// Width of the area that is printed: the roll's width in millimetres when a roll is known,
        /// otherwise the media width.
        /// </summary>
        public double AreaWidth => IsRoll && Roll.RollWidth > 0 ? Roll.RollWidth : MediaWidth / 1000;
        public bool JobEnableAutoCutterOn { get => _JobEnableAutoCutterOn; set => Set(ref _JobEnableAutoCutterOn, value); }
        public double LFPMargin { get => _LFPMargin; set => Set(ref _LFPMargin, value); }
        /// <summary>
        /// IsClipping and SetClippings read this flag, so after changing it, call SetClippings (or
        /// ConfigureSurface with updateSurface) to bring Clippings up to date.
        /// </summary>
        public bool IsOversize { get => _IsOversize; set { Set(ref _IsOversize, value); if (MediaSizeDescription != null) MediaSizeDescription.IsOversize = value; } }
        /// <summary>
        /// True when the media, with the oversize margins, is wider than the roll plus tolerance.
        /// </summary>
        public bool IsClipping => IsRoll && Roll.RollWidth > 0 &&
            MediaWidth + (IsOversize ? LFPMargin * 2 : 0) > _toleranceHelper.GetLengthPlusToleranceInMicrons(Roll.RollWidth * 1000);
        public bool JobEnableVerticalCutterOn { get => _JobEnableVerticalCutterOn; set => Set(ref _JobEnableVerticalCutterOn, value); }

        public void ChangeCanvasVisibility(bool previewState)
        {
            CanvasVisibility = previewState ? Visibility.Visible : Visibility.Collapsed;
        }

        public void AddPageImage(PreviewImageVM item)
        {
            PageImages.Add(item);
        }

        public void RemovePageImage(VMConstant.ImageID id)
        {
            // ToList takes a snapshot first, because removing from an ObservableCollection while
            // enumerating it throws; every image with the ID is removed, and none if no image has
            // it.
            foreach (var image in PageImages.Where(x => x.ID == id).ToList())
                PageImages.Remove(image);
        }

        /// <summary>
        /// Both arguments zero (the defaults) keeps the current roll size and only re-announces
        /// Roll and AreaWidth. Any other pair is stored as given, so a zero in one of them
        /// overwrites that dimension; ScanlineWidth follows the width.
        /// </summary>
        public void ConfigureSurface(double width = 0, double height = 0, bool updateSurface = false)
        {
            if (width != 0 || height != 0)
            {
                Roll.RollWidth = width;
                Roll.RollHeight = height;
                Roll.ScanlineWidth = width;
            }
            OnPropertyChanged(nameof(Roll));
            OnPropertyChanged(nameof(AreaWidth));
            // With updateSurface the clip region is queued on the dispatcher while the clippings
            // are computed now, so ClipRegion can change after Clippings.
            if (updateSurface)
            {
                SetCanvasClipRegion();
                SetClippings();
            }
        }

        /// <summary>
        /// Clips the right part of the canvas that lies beyond the roll, in proportion.
        /// </summary>
        public void SetClippings()
        {
            // In oversize layout LFPMargin is added on both sides, in the same unit as MediaWidth
            // (microns). Example: roll 610 mm, media 841000 microns, no oversize, canvas width
            // 400; if 841000 exceeds the tolerated roll width, the right thickness is 400 × (1 −
            // 610000 / 841000) ≈ 109.9, so about 27% of the canvas is cut off.
            var mediaWidth = MediaWidth + (IsOversize ? LFPMargin * 2 : 0);
            Clippings = IsClipping && mediaWidth > 0
                ? new Thickness(0, 0, CanvasWidth * (1 - Roll.RollWidth * 1000 / mediaWidth), 0)
                : new Thickness(0);
            // IsClipping is computed, so its change is raised here for bindings that show the
            // clipping state.
            OnPropertyChanged(nameof(IsClipping));
        }

        public void SetMarginsLayout(XName marginsLayout)
        {
            // Any layout other than Oversize clears the flag.
            IsOversize = marginsLayout == PSNS.Ns0000.Oversize;
        }

        /// <summary>
        /// The canvas rectangle, built on the view's dispatcher like the printable area.
        /// </summary>
        public void SetCanvasClipRegion()
        {
            _coreApplication.RunAsyncOnCurrentView(Microsoft.UI.Dispatching.DispatcherQueuePriority.Normal, () =>
            {
                // The points run from (0,0) to (0,H), (W,H) and (W,0), and IsClosed joins back to
                // the start to give the full canvas rectangle; CanvasWidth and CanvasHeight are
                // read when the dispatcher runs this, not when it is queued.
                var segments = new PathSegmentCollection
                {
                    new LineSegment { Point = new Windows.Foundation.Point(0, CanvasHeight) },
                    new LineSegment { Point = new Windows.Foundation.Point(CanvasWidth, CanvasHeight) },
                    new LineSegment { Point = new Windows.Foundation.Point(CanvasWidth, 0) }
                };
                ClipRegion = new PathFigureCollection { new PathFigure { IsClosed = true, StartPoint = new Windows.Foundation.Point(0, 0), Segments = segments } };
            });
        }
    }
}
