/*
 * Ticket contract exposing feature, parameter-initializer and property dictionaries keyed by
 * XName, two XElements for the origin and current ticket XML, and GetFeature for lookup by name.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IPrintTicketModel
    {
        XNameDictionary<IFeatureModel> FeatureModels { get; }
        XNameDictionary<IParameterInitModel> ParameterInitModel { get; }
        XNameDictionary<IPrintPropertiesModel> PropertyModels { get; }
        XElement OriginTicketXML { get; }
        XElement CurrentTicketXML { get; }
        IModelBase GetFeature(XName name);
    }
}
