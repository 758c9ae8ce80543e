/*
 * Layout constants for the print preview, all doubles except IsRoll. They cover page and border
 * margins and gaps, scale factors, staple and punch icon sizes and hole spacings, a watermark font
 * scale, and custom size limits.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IVMConstant
    {
        double CustomMaxWidthGridSize { get; }
        double CustomMaxHeight { get; }
        double BothPageBorderMargins { get; }
        double BothPageMargins { get; }
        double FinishingMargin { get; }
        double PageBorderGap { get; }
        double PageBorderMargin { get; }
        double PageMargin { get; }
        double PreviewScaleFactor { get; }
        /// <summary>
        /// IsRoll and CustomMaxHeightGridSize are the only members with setters, so only these two
        /// can change after construction; every other member is read-only.
        /// </summary>
        bool IsRoll { get; set; }
        double Punch2HoleSpacing { get; }
        double Punch3HoleSpacing { get; }
        double Punch4HoleInnerSpacing { get; }
        double Punch4HoleOuterSpacing { get; }
        double Punch4HoleSWDInnerSpacing { get; }
        double Punch4HoleSWDOuterSpacing { get; }
        double PunchIconSize { get; }
        double Staple2Spacing { get; }
        double Staple3Spacing { get; }
        double StapleIconHeight { get; }
        double StapleIconSize { get; }
        double StapleIconWidth { get; }
        double WatermarkFontScaleFactor { get; }
        double CustomMaxHeightGridSize { get; set; }
    }
}
