/*
 * Builds a model of one Print Schema Property element, recursively. An element with a Value child
 * keeps that child as Value. An element without one gets each nested Property child parsed into
 * Properties, keyed by local name.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema;

public class PropertyModel : PrintSchemaModel, IPrintPropertiesModel
{
    private readonly XNameDictionary<IPrintPropertiesModel> _Properties;
    private readonly IPropertyValueModel                    _Value;

    public PropertyModel(XElement xElement)
    {
        _OriginXmlElement = xElement;
        _Properties       = new XNameDictionary<IPrintPropertiesModel>();

        // GetValueNode also sets _Name and fills _Properties, so _Properties must be created
        // before this call.
        var valueNode = GetValueNode();

        if (valueNode != null) _Value = new PropertyValueModel(valueNode);
    }

    public XNameDictionary<IPrintPropertiesModel> Properties => _Properties;
    public IPropertyValueModel                    Value      => _Value;

    private XElement? GetValueNode()
    {
        var nameValue = _OriginXmlElement.Attribute("name")!.Value;
        _Name = PSNS.PrefixNameToXName(nameValue);

        var valueNode = _OriginXmlElement.Element(PSNS.Psf.Value);

        // Nested properties are read only when no Value child exists; otherwise Properties stays
        // empty.
        if (valueNode == null)
            foreach (var item in _OriginXmlElement.Elements(PSNS.Psf.Property))
            {
                var model = new PropertyModel(item);
                // Dictionary.Add throws ArgumentException if two children share a local name.
                _Properties.Add(model.Name, model);
            }

        return valueNode;
    }
}
