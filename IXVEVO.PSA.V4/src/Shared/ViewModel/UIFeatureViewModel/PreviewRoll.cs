
/*
 * Holds a roll's width and height and a scanline width as settable values, with scanline height
 * fixed at 3.0.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel
{
    public class PreviewRoll
    {        
        public PreviewRoll()
        {

        }
        public double RollWidth { get; set; }
        public double RollHeight { get; set; }
        public double ScanlineWidth { get; set; }
        private const double _ScanlineHeight = 3.0;
        public double ScanlineHeight { get { return _ScanlineHeight; } }
    }
}
