/*
 * Holds a media size as height and width strings, with no numeric parsing. The PDC name starts
 * empty and can only be set after construction.
 */
namespace BIDIManager {
    public class MediaSizeTemplate {
        private string mediasizePDCName = string.Empty;
        private string mediaHeight = string.Empty;
        private string mediaWidth = string.Empty;

        public string MediaHeight {
            get => mediaHeight;
            set => mediaHeight = value;
        }

        public string MediaWidth {
            get => mediaWidth;
            set => mediaWidth = value;
        }

        public string MediasizePDCName {
            get => mediasizePDCName;
            set => mediasizePDCName = value;
        }

        /// <summary>
        /// Height comes before width; swapped arguments produce the rotated size without any error.
        /// </summary>
        public MediaSizeTemplate(string mediaHeight, string mediaWidth) {
            this.mediaHeight = mediaHeight;
            this.mediaWidth = mediaWidth;
        }
    }
}
