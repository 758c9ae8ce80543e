/*
 * Read-only pairing of the offered alignment modes with a default mode. The constructor stores the
 * given sequence reference, replacing the empty list initializer, so passing null makes
 * AlignmentModes null.
 */
using System.Collections.Generic;

namespace BIDIManager.Templates
{
    public class JobAlignmentTemplate
    {
        private readonly IEnumerable<AlignmentMode> _alignmentModes = new List<AlignmentMode>();
        public IEnumerable<AlignmentMode> AlignmentModes => _alignmentModes;

        private readonly AlignmentMode _defaultMode;
        public AlignmentMode DefaultMode => _defaultMode;

        public JobAlignmentTemplate(IEnumerable<AlignmentMode> alignmentModes, AlignmentMode defaultMode)
        {
            _alignmentModes = alignmentModes;
            _defaultMode = defaultMode;
        }
    }
}
