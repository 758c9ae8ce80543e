/*
 * Contract exposing a capability XElement alongside XNameDictionary collections of feature,
 * option, parameter-definition and property models, plus GetFeature returning an IModelBase for an
 * XName.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    /// <summary>
    /// 定义
    /// </summary>
    public interface ICapabilityModel
    {
        XElement CapabilityXML { get; }
        XNameDictionary<IFeatureModel> FeatureModels { get; }
        XNameDictionary<IOptionModel> OptionModels { get; }
        XNameDictionary<IParameterDefModel> ParameterDefModels { get; }
        XNameDictionary<IPrintPropertiesModel> PropertyModels { get; }
        IModelBase GetFeature(XName name);
    }
}
