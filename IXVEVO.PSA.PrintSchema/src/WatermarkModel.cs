/*
 * Models a watermark element: it keeps the element name and wraps the name attribute's text if
 * present, otherwise the element's own text.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema;

public class WatermarkModel : PrintSchemaModel
{
    private readonly MultiTypeWrapper _Value;

    public WatermarkModel(XElement featurexml)
    {
        _OriginXmlElement = featurexml;
        _Name             = featurexml.Name;
        _Value            = featurexml.Attribute("name") != null ? new MultiTypeWrapper(featurexml.Attribute("name")!.Value) : new MultiTypeWrapper(featurexml.Value);
    }

    public MultiTypeWrapper Value => _Value;
}
