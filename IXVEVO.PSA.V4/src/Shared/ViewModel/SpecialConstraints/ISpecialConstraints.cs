/*
 * Special constraint between two feature parts, named by namespace, feature and constrained-by
 * strings. SetConstraints receives device constraint and paper info wrappers; RunConstraints
 * receives both features.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints
{
    public interface ISpecialConstraints
    {
        string ConstraintNamespace { get; set; }
        string Feature { get; set; }
        string ConstrainedBy { get; set; }
        void RunConstraints(IFeaturePartViewModel feature, IFeaturePartViewModel constrainedBy);
        void SetConstraints(IXmlDeviceConstraintsWrapper constraintXML, IXmlMediaTypeInfoWrapper papers);
    }
}
