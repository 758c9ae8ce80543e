/*
 * Value type describing one folding style by finishing template, media size name, direction,
 * offset and reference edge. Because it is a struct, a value read from FoldingStylesList is a
 * copy; a change only takes effect once it is written back.
 */
namespace BIDIManager
{
    public struct FoldingStylesTemplate
    {
        public string FinishingTemplate { get; set; }

        public string MediaSizeName { get; set; }

        public string FoldingDirection { get; set; }

        public int FoldingOffset { get; set; }

        public string FoldingReferenceEdge { get; set; }

        public FoldingStylesTemplate(string finishingTemplate, string mediaSizeName, string foldingDirection, int foldingOffset, string foldingReferenceEdge)
        {
            FinishingTemplate = finishingTemplate;
            MediaSizeName = mediaSizeName;
            FoldingDirection = foldingDirection;
            FoldingOffset = foldingOffset;
            FoldingReferenceEdge = foldingReferenceEdge;
        }
    }
}
