/*
 * Constraint data for a part: observable lists of constraint source and target names, a read-only
 * LfpConstraintSources string, and three flags for showing constraint messages.
 */
using System.Collections.ObjectModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IConstraintApplicable
    {
        ObservableCollection<string> ConstraintTargets { get; set; }
        ObservableCollection<string> ConstraintSources { get; set; }
        string LfpConstraintSources { get; }
        public bool IsConstraintMessageVisible { get;}
        public bool IsLfpConstraintMsgVisible { get; set; }
        public bool IsConstraintMessageVisibleChecked { get; set; }
    }
}
