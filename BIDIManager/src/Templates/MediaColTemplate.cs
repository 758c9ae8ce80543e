/*
 * Mutable media collection values: X and Y dimensions plus top, bottom, left and right margins as
 * ints, all starting at 0. No unit is stored or converted here. BidiDataTemplate's MediaColDefault
 * begins as such an all-zero instance, so readers see zeros until a feature assigns real values.
 */
namespace BIDIManager.Templates {
    public class MediaColTemplate
    {
        private int xDimension;

        private int yDimension;

        private int mediaTopMargin;

        private int mediaBottomMargin;

        private int mediaLeftMargin;

        private int mediaRightMargin;

        public int XDimension {
            get => this.xDimension;
            set => this.xDimension = value;
        }

        public int YDimension {
            get => this.yDimension;
            set => this.yDimension = value;
        }

        public int MediaTopMargin {
            get => this.mediaTopMargin;
            set => this.mediaTopMargin = value;
        }

        public int MediaBottomMargin {
            get => this.mediaBottomMargin;
            set => this.mediaBottomMargin = value;
        }
        public int MediaLeftMargin {
            get => this.mediaLeftMargin;
            set => this.mediaLeftMargin = value;
        }

        public int MediaRightMargin {
            get => this.mediaRightMargin;
            set => this.mediaRightMargin = value;
        }
    }
}
