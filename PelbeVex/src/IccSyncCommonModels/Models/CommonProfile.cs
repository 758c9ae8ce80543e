namespace IccSyncCommonModels.Models
{
    /// <summary>
    /// One ICC profile as a printer's media list describes it, whichever platform (Dune or Lion)
    /// reported it.
    /// </summary>
    public class CommonProfile
    {
        public string IccName { get; set; }

        public string IccId { get; set; }

        public string MediumId { get; set; }

        public string Revision { get; set; }

        /// <summary>
        /// Where the profile body is downloaded from (Dune); Lion profiles are asked for by medium
        /// and selectors instead.
        /// </summary>
        public string DownloadEndPoint { get; set; }

        public string CheckSum { get; set; }

        public CommonProfilingKey Selectors { get; set; }
    }
}
