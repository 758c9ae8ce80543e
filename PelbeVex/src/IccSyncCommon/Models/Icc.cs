using IccSyncCommon.Services;
using IccSyncCommonModels.Models;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;



namespace IccSyncCommon.Models
{
    using IccSyncCommon.Services;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// This class encapsulates all the information related 
    /// with an ICC profile, providing the name, default
    /// device, Printer model, and both local and remote file paths
    /// </summary>
    [XmlType("Icc")]
    public class Icc
    {
        #region Properties
        /// <summary>
        /// The ICC Profile name
        /// </summary>
        [XmlElement("FileName")]
        public string FileName { get; set; } = string.Empty;

        /// <summary>
        /// The MediaId of the ICC used to compare
        /// with the one found in Windows Profiles
        /// </summary>
        [XmlElement("MediaId")]
        public string MediaId { get; set; } = string.Empty;

        /// <summary>
        /// The revision of the profile, this is used
        /// to compare with the one in the Windows profiles
        /// and see if the ICC should be updated or not
        /// </summary>
        [XmlElement("MediaRevision")]
        public string MediaRevision { get; set; } = "NO_REV";


        [XmlElement("QualitySelector")]
        public string QltySelector { get; set; } = string.Empty;


        [XmlElement("ExtraPassSelector")]
        public string ExtrPSelector { get; set; } = string.Empty;


        [XmlElement("GlEnhancerSelector")]
        public string GlEnhSelector { get; set; } = string.Empty;


        [XmlElement("MaxDetailSelector")]
        public string MaxDetailSelector { get; set; } = string.Empty;


        [XmlElement("EconoFastSelector")]
        public string EconoFastSelector { get; set; } = string.Empty;

        /// <summary>
        /// Profile name adapted from the MediaId
        /// </summary>
        [XmlElement("IccName")]
        public string IccName { get; set; } = string.Empty;

        /// <summary>
        /// The current QeueName
        /// </summary>
        [XmlElement("Qeuename")]
        public string OwnerQeuename { get; set; } = string.Empty;

        /// <summary>
        /// The path where the ICC is saved
        /// locally
        /// </summary>
        [XmlElement("IccLocalPath")]
        public string IccLocalPath { get; set; } = string.Empty;
        #endregion Properties

        #region Ctor

        public Icc()
        {
        }

        /// <summary>
        /// Builds an entry from a file path only; revision stays "NO_REV" and the media fields stay
        /// empty.
        /// </summary>
        public Icc(string filePath)
        {
            IccName = Path.GetFileNameWithoutExtension(filePath);
            IccLocalPath = filePath;
            FileName = Path.GetFileNameWithoutExtension(filePath);
        }

        /// <summary>
        /// The profile must not be null: only the revision is null-guarded, and the following lines
        /// dereference it and its selectors.
        /// </summary>
        public Icc(string iccName, string qeuename, CommonProfile profile, string locPath)
        {
            MediaRevision = profile?.Revision ?? "NULL_REV";
            IccName = iccName;
            CheckSum = profile.CheckSum;
            MediaId = profile.MediumId;
            QltySelector = profile.Selectors.Quality;
            ExtrPSelector = profile.Selectors.ExtraPasses;
            GlEnhSelector = profile.Selectors.Enhancer;
            MaxDetailSelector = profile.Selectors.MaximumDetail;
            EconoFastSelector = profile.Selectors.Econofast;
            OwnerQeuename = qeuename;
            IccLocalPath = locPath;
            FileName = Path.GetFileNameWithoutExtension(locPath);
        }
#endregion Ctor

        #region Methods
        /// <summary>
        /// Compares the values to check if there
        /// is a difference that should trigger an update
        /// </summary>
        /// <param name="icc">The Icc file to compare against</param>
        /// <returns>True if there is a difference</returns>
        public bool Updated(Icc icc)
        {
            // True only when the same file and queue carry a different revision.
            if (icc.FileName == FileName &&
                icc.OwnerQeuename == OwnerQeuename &&
                icc.MediaRevision != MediaRevision)
            {
                return true;
            }
            return false;
        }

        [ExcludeFromCodeCoverage]
        public override bool Equals(object obj)
        {
            if (obj is Icc)
            {
                var icc = obj as Icc;
                return icc.FileName == FileName &&
                       icc.MediaRevision == MediaRevision &&
                       icc.OwnerQeuename == OwnerQeuename;
            }
            return base.Equals(obj);
        }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
                return "ICC - " + IccName + " - CHSUM - " + CheckSum;
        }


        [ExcludeFromCodeCoverage]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [XmlElement("CheckSum")]
        public string CheckSum { get; set; } = string.Empty;

        [XmlElement("LocalCheckSum")]
        public string LocalCheckSum { get; set; } = string.Empty;


        #endregion Methods
    }
}
