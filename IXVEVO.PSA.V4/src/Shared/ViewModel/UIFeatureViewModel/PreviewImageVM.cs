namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel
{
    /// <summary>
    /// One image drawn on the preview canvas: which template draws it (PathType, AspectRatio), its
    /// size and its position on the canvas.
    /// </summary>
    public class PreviewImageVM
    {
        public VMConstant.ImageID ID { get; set; }
        public string PathType { get; set; }
        public string AspectRatio { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
    }
}
