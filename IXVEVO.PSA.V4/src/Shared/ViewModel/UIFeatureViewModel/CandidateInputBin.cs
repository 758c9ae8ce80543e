namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel
{
    /// <summary>
    /// An input bin the preview may pick when the selection is automatic, with its media size.
    /// </summary>
    public class CandidateInputBin
    {
        public bool IsRoll { get; set; }
        public double WidthInMicrons { get; set; }
        public double HeightInMicrons { get; set; }
    }
}
