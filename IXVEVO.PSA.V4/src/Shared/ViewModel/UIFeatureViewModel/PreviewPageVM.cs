/*
 * Lays out a one-page print preview on a canvas view model. It scales the media size into grid
 * units, sizes the canvas, places a single page image inside the margins, and then swaps
 * dimensions to match page rotation and orientation. DrawPagePreview sets the order of these
 * steps. SetCanvasSize fills the private imageable and source sizes that Get1UpCoordinate and
 * DrawNUpImage read afterwards. The rotation corrections run only after the image has been added.
 * The printable-area outline is built on the current view's dispatcher.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel
{
	public class PreviewPageVM : IPreviewPageVM
	{
		private const int _MAX_OF_BOOKLET = 2;
		private const int _MAX_OF_ROWCOL = 4;
		/// <summary>
		/// Top-left positions for up to 8 rows by 4 columns of page images; only [0,0] is written
		/// and read here.
		/// </summary>
		private readonly Tuple<double, double>[,] _NUpPages = new Tuple<double, double>[_MAX_OF_BOOKLET * 4, _MAX_OF_ROWCOL]; // for max page image in x and y
		private readonly double _Angle0 = 0;
		private readonly double _Angle90 = 90;
		private readonly double _Angle180 = 180;
		private readonly double _Angle270 = 270;

		private double _ImageableSizeHeight;
		private double _ImageableSizeWidth;
		private readonly IPreviewVM _previewVm;
		private readonly IPreviewCanvasVM _previewCanvasVm;
		private readonly IVMConstant _vmConstant;
		private readonly ISettingsPopupModel _settingsPopupModel;
		private readonly IMathWrapper _math;
        private readonly ICoreApplicationWrapper _coreApplication;
        private double _SourceSizeHeight;
		private double _SourceSizeWidth;

		public PreviewPageVM(IPreviewVM previewVm, IPreviewCanvasVM previewCanvasVm, IVMConstant vmConstant, ISettingsPopupModel settingsPopupModel,
			IMathWrapper math, ICoreApplicationWrapper coreApplication)
		{
			_previewVm = previewVm;
			_previewCanvasVm = previewCanvasVm;
			_vmConstant = vmConstant;
			_settingsPopupModel = settingsPopupModel;
			_math = math;
            _coreApplication = coreApplication;
        }

		public void DrawPagePreview()
		{
			// Must run first, since it sets the canvas, imageable and source sizes that the
			// coordinate and image steps read.
			SetCanvasSize();
			DrawDefaultPreview();
			CorrectCanvasSizeLfpRotation();
			CorrectMediaSizeForOrientationAndRotation();
			_previewCanvasVm.SetClippings();
		}

		public void RemovePagePreview()
		{
			_previewCanvasVm.RemovePageImage(VMConstant.ImageID.Default);
		}
		private void DrawDefaultPreview()
		{
			Get1UpCoordinate();
			DrawNUpImage(0, 0);
		}

		private void DrawNUpImage(int r, int c)
		{
			// Grayscale is the fallback when the color value is neither Color nor Monochrome; the
			// chosen name is appended to the orientation name to form PathType.
			var name = Namespaces.PSNS.Psk.Grayscale.LocalName;
			if (Namespaces.PSNS.Psk.Color == _previewVm.Color)
			{
				name = Namespaces.PSNS.Psk.Color.LocalName;
			}
			else if (Namespaces.PSNS.Psk.Monochrome == _previewVm.Color)
			{
				name = Namespaces.PSNS.Psk.Monochrome.LocalName;
			}

			// Long side over short side, e.g. 300x100 gives 3 (Long) while 150x100 gives 1.5
			// (Normal).
			var tempWidth = _SourceSizeWidth > _SourceSizeHeight ? _SourceSizeWidth / _SourceSizeHeight : _SourceSizeHeight / _SourceSizeWidth;
			// The image is shrunk by the 6-unit border and shifted 2 to the right of the computed
			// slot position.
			var img = new PreviewImageVM()
			{
				ID = VMConstant.ImageID.Default,
				PathType = _previewVm.Orientation.LocalName + name,
				AspectRatio = tempWidth < 2 ? AspectRatio.Normal.ToString() : AspectRatio.Long.ToString(),
				Width = _SourceSizeWidth - 6,
				Height = _SourceSizeHeight - 6,   //6 is border size 3 for top and bottom each
				Left = _NUpPages[r, c].Item1 + 2
,              Top = _NUpPages[r, c].Item2
			};
			_previewCanvasVm.AddPageImage(img);
		}

		private void Get1UpCoordinate()
		{
			// Oversized canvas: the page is pinned at the margin and offset by the max grid height
			// minus the canvas size. For example, max 500 and portrait canvas height 800 at 0°
			// gives height -300, so top = margin - 300; at 180° the sign flips to +300.
			if (_previewCanvasVm.CanvasHeight > _vmConstant.CustomMaxHeightGridSize || _previewCanvasVm.CanvasWidth > _vmConstant.CustomMaxHeightGridSize)
			{
				var height = 0.0;
				var width = 0.0;
				if (Namespaces.PSNS.Psk.Landscape == _previewVm.Orientation)
				{
					if (_previewCanvasVm.PageRotateAngle == _Angle90 || _previewCanvasVm.PageRotateAngle == _Angle270)
					{
						width = _vmConstant.CustomMaxHeightGridSize - _previewCanvasVm.CanvasWidth;
					}
					else
					{
						width = 0;
					}
				}
				else
				{
					if (_previewCanvasVm.PageRotateAngle == _Angle0 || _previewCanvasVm.PageRotateAngle == _Angle180)
					{
						height = _vmConstant.CustomMaxHeightGridSize - _previewCanvasVm.CanvasHeight;
					}
					else
					{
						height = 0;
					}

				}
				// The vertical offset is negated only at 180° and the horizontal one only at 270°.
				height *= _previewCanvasVm.PageRotateAngle == _Angle180 ? -1 : 1;
				width *= _previewCanvasVm.PageRotateAngle == _Angle270 ? -1 : 1;
				_NUpPages[0, 0] = Tuple.Create(_vmConstant.PageMargin + width, _vmConstant.PageMargin + height);
			}
			else
			{
				// SetCanvasSize makes the source size equal to the imageable size, so both
				// centering terms are 0 and the page sits at the margin.
				_NUpPages[0, 0] = Tuple.Create(_vmConstant.PageMargin + (_ImageableSizeWidth - _SourceSizeWidth) / 2,
				_vmConstant.PageMargin + (_ImageableSizeHeight - _SourceSizeHeight) / 2);
			}
		}

		private void GetMediaGridSize(double sourceW, double sourceH, ref double targetW, ref double targetH)
		{
			GetScaledGridSize(sourceW, sourceH, ref targetW, ref targetH);
			// Rounds to whole grid units before the Landscape swap, so width and height trade
			// places as integers.
			targetW = _math.Round(targetW, MidpointRounding.AwayFromZero);
			targetH = _math.Round(targetH, MidpointRounding.AwayFromZero);
			if (Namespaces.PSNS.Psk.Landscape == _previewVm.Orientation)
			{
				Swap(ref targetW, ref targetH);
			}
		}

		private void GetScaledGridSize(double sourceW, double sourceH, ref double targetW, ref double targetH)
		{
			// Media sizes are divided by 1000 and then multiplied by the scale factor, e.g. factor
			// 100 and 297000 give 29.7.
			targetH = _vmConstant.PreviewScaleFactor * (sourceH / 1000);
			targetW = _vmConstant.PreviewScaleFactor * (sourceW / 1000);
			// Roll media caps only the height, at 1.54 times the max grid height, and keeps the
			// scaled width. Sheets cap the height at the max grid height and rebuild the width
			// from the source ratio: max 400, source 210x297 gives H 400 and W about 282.8.
			if (_previewCanvasVm.IsRoll)
			{
				double zoomFactor = _vmConstant.CustomMaxHeightGridSize * 1.54; //scale math
				if (targetH > zoomFactor)
				{
					targetH = zoomFactor;
				}
			}
			else
			{
				targetH = _math.Min(targetH, _vmConstant.CustomMaxHeightGridSize);
				targetW = targetH * (sourceW / sourceH);

			}

		}

		private void OnLengthUnitTypeChanged(bool isMM)
		{
			_previewCanvasVm.IsMM = isMM;
		}

		private void SetCanvasPrintableArea()
		{
			// The XAML path objects are created inside the dispatcher callback. The closed figure
			// runs from the top-left margin corner to bottom-left, bottom-right and top-right, so
			// the printable area is the canvas inset by PageMargin.
			_coreApplication.RunAsyncOnCurrentView(Microsoft.UI.Dispatching.DispatcherQueuePriority.Normal, () =>
			{
				var right = _previewCanvasVm.CanvasWidth - _vmConstant.PageMargin;
				var bottom = _previewCanvasVm.CanvasHeight - _vmConstant.PageMargin;
				var segments = new Microsoft.UI.Xaml.Media.PathSegmentCollection();
				var pathFig = new Microsoft.UI.Xaml.Media.PathFigure
				{
					IsClosed = true,
					StartPoint = new Windows.Foundation.Point(_vmConstant.PageMargin, _vmConstant.PageMargin),
					Segments = segments
				};
				segments.Add(new Microsoft.UI.Xaml.Media.LineSegment { Point = new Windows.Foundation.Point(_vmConstant.PageMargin, bottom) });
				segments.Add(new Microsoft.UI.Xaml.Media.LineSegment { Point = new Windows.Foundation.Point(right, bottom) });
				segments.Add(new Microsoft.UI.Xaml.Media.LineSegment { Point = new Windows.Foundation.Point(right, _vmConstant.PageMargin) });

				_previewCanvasVm.PrintableArea = new Microsoft.UI.Xaml.Media.PathFigureCollection { pathFig };
			});
		}

		private void SetCanvasSize()
		{
			_settingsPopupModel.LengthUnitTypeChanged += OnLengthUnitTypeChanged;

			_previewCanvasVm.MediaWidth = _previewVm.TargetMediaSizeWidth;
			_previewCanvasVm.MediaHeight = _previewVm.TargetMediaSizeHeight;
			_previewCanvasVm.MediaSizeText = _previewVm.TargetMediaSizeDisplayName;
			double sourceWidth = 0;
			double sourceHeight = 0;
			// Width and height come back already rounded (and swapped for Landscape); rounding
			// them again does not change them.
			GetMediaGridSize(_previewVm.MediaSizeWidth, _previewVm.MediaSizeHeight, ref sourceWidth, ref sourceHeight);
			sourceWidth = _math.Round(sourceWidth, MidpointRounding.AwayFromZero);
			sourceHeight = _math.Round(sourceHeight, MidpointRounding.AwayFromZero);
			_previewCanvasVm.SourceWidth = sourceWidth;
			_previewCanvasVm.SourceHeight = sourceHeight;
			_previewCanvasVm.RevertScale = 1;
			// When source and target media match, the canvas takes the source size, and the source
			// rectangle is shown only when page scaling is not 1. Otherwise the target size is
			// scaled on its own for the canvas, and the source rectangle is always shown.
			if ((_previewVm.MediaSizeWidth == _previewVm.TargetMediaSizeWidth) && (_previewVm.MediaSizeHeight == _previewVm.TargetMediaSizeHeight))
			{
				_previewCanvasVm.SourceRectangle = _previewCanvasVm.PageScalingScale != 1;
				_previewCanvasVm.CanvasWidth = _previewCanvasVm.SourceWidth;
				_previewCanvasVm.CanvasHeight = _previewCanvasVm.SourceHeight;
			}
			else
			{
				_previewCanvasVm.SourceRectangle = true;

				GetMediaGridSize(_previewVm.TargetMediaSizeWidth, _previewVm.TargetMediaSizeHeight, ref sourceWidth, ref sourceHeight);
				sourceWidth = _math.Round(sourceWidth, MidpointRounding.AwayFromZero);
				sourceHeight = _math.Round(sourceHeight, MidpointRounding.AwayFromZero);
				_previewCanvasVm.CanvasWidth = sourceWidth;
				_previewCanvasVm.CanvasHeight = sourceHeight;
			}

			// The imageable area is the canvas minus both margins; the source size is set equal to
			// it, so the 1-up page fills that area.
			_ImageableSizeWidth = _previewCanvasVm.CanvasWidth - _vmConstant.BothPageMargins;
			_ImageableSizeHeight = _previewCanvasVm.CanvasHeight - _vmConstant.BothPageMargins;
			_SourceSizeWidth = _ImageableSizeWidth;
			_SourceSizeHeight = _ImageableSizeHeight;

			SetCanvasPrintableArea();
			SetScaleOrigin();
		}

		private void SetScaleOrigin()
		{
			var scaleAlignMap = new Dictionary<XName, Tuple<double, double>> {
				{ Namespaces.PSNS.Psk.TopLeft, Tuple.Create(0.0, 0.0) },
				{ Namespaces.PSNS.Psk.TopCenter, Tuple.Create(0.5, 0.0) },
				{Namespaces.PSNS.Psk.TopRight, Tuple.Create(1.0, 0.0) },

				{Namespaces.PSNS.Psk.LeftCenter, Tuple.Create(0.0, 0.5) },
				{Namespaces.PSNS.Psk.Center, Tuple.Create(0.5, 0.5) },
				{Namespaces.PSNS.Psk.RightCenter, Tuple.Create(1.0, 0.5) },

				{Namespaces.PSNS.Psk.BottomLeft, Tuple.Create(0.0, 1.0) },
				{ Namespaces.PSNS.Psk.BottomCenter, Tuple.Create(0.5, 1.0) },
				{ Namespaces.PSNS.Psk.BottomRight, Tuple.Create(1.0, 1.0) }
			};

			// Maps the alignment to fractions of the canvas used as the scale origin; an alignment
			// missing from the map falls back to top-left (0,0).
			scaleAlignMap.TryGetValue(_previewVm.ScaleOffsetAlignment, out var scale);
			if (scale == null)
			{
				scale = Tuple.Create(0.0, 0.0);
			}
			_previewCanvasVm.ScaleOriginX = scale.Item1;
			_previewCanvasVm.ScaleOriginY = scale.Item2;
		}

		private void Swap<T>(ref T lhs, ref T rhs)
		{
			T temp = rhs;
			rhs = lhs;
			lhs = temp;
		}

		private void CorrectCanvasSizeLfpRotation()
		{
			// A 90° or 270° rotation swaps both canvas and source width and height after the image
			// has been placed.
			if (_previewCanvasVm.PageRotateAngle == 90 || _previewCanvasVm.PageRotateAngle == 270)
			{
				var canvasHeight = _previewCanvasVm.CanvasHeight;
				var canvasWidth = _previewCanvasVm.CanvasWidth;
				_previewCanvasVm.CanvasWidth = canvasHeight;
				_previewCanvasVm.CanvasHeight = canvasWidth;

				var sourceHeight = _previewCanvasVm.SourceHeight;
				var sourceWidth = _previewCanvasVm.SourceWidth;
				_previewCanvasVm.SourceWidth = sourceHeight;
				_previewCanvasVm.SourceHeight = sourceWidth;
			}
			// The zigzag edge is shown when the canvas height, after any swap, exceeds the max
			// grid height.
			_previewCanvasVm.IsZigZagVisible = _previewCanvasVm.CanvasHeight > _vmConstant.CustomMaxHeightGridSize;
			_previewCanvasVm.ConfigureSurface(0, 0, false);
		}

		private void CorrectMediaSizeForOrientationAndRotation()
		{
			// Media dimensions are swapped when orientation and rotation disagree: Landscape at 0°
			// or 180°, or Portrait at 90° or 270°; Landscape at 90° keeps them as they are.
			bool swapSize = false;
			if (Namespaces.PSNS.Psk.Landscape == _previewVm.Orientation)
			{
				if (_previewCanvasVm.PageRotateAngle == 0 || _previewCanvasVm.PageRotateAngle == 180)
				{
					swapSize = true;
				}
			}
			else
			{
				if (_previewCanvasVm.PageRotateAngle == 90 || _previewCanvasVm.PageRotateAngle == 270)
				{
					swapSize = true;
				}
			}
			if (swapSize)
			{
				var mediaHeight = _previewCanvasVm.MediaHeight;
				var mediaWidth = _previewCanvasVm.MediaWidth;
				_previewCanvasVm.MediaWidth = mediaHeight;
				_previewCanvasVm.MediaHeight = mediaWidth;
			}
		}
	}
}
