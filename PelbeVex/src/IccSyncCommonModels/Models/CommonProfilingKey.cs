namespace IccSyncCommonModels.Models
{
    /// <summary>
    /// The print-mode selectors a profile was made for.
    /// </summary>
    public class CommonProfilingKey
    {
        public string Quality { get; set; }

        public string Enhancer { get; set; }

        public string ExtraPasses { get; set; }

        public string MaximumDetail { get; set; }

        public string Econofast { get; set; }

        public ColorSpacesEnum ColorSpace { get; set; }

        public bool IsColorSpaceSpecified { get; set; }
    }
}
