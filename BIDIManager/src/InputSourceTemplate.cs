/*
 * Mutable description of one input source: media source, media type, feed direction and X/Y
 * dimensions. Dimensions start at 0 and strings start empty. Unit defaults to "hundredthOfmm" but
 * is only a label; changing it does not convert the stored dimensions.
 */
namespace BIDIManager {
    public class InputSourceTemplate {
        private int xDimension;

        private int yDimension;

        private string mediaSource = string.Empty;

        private string mediaType = string.Empty;

        private string feedDirection = string.Empty;

        private string unit = "hundredthOfmm";

        public int XDimension {
            get => this.xDimension;
            set => this.xDimension = value;
        }

        public int YDimension {
            get => this.yDimension;
            set => this.yDimension = value;
        }

        public string MediaSource {
            get => this.mediaSource;
            set => this.mediaSource = value;
        }
        public string MediaType {
            get => this.mediaType;
            set => this.mediaType = value;
        }
        public string FeedDirection {
            get => this.feedDirection;
            set => this.feedDirection = value;
        }
        public string Unit {
            get => this.unit;
            set => this.unit = value;
        }
    }
}
