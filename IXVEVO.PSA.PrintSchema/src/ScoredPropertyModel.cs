/*
 * Models a ScoredProperty element. Its name comes from the name attribute, and its first child
 * element decides whether it carries a Value or a parameter reference.
 */
using System.Linq;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema;

public class ScoredPropertyModel : PrintSchemaModel, IScoredPropertyModel
{
    private PrintSchemaParameterRefModel _ParameterRef;
    private IPropertyValueModel          _Value;

    internal ScoredPropertyModel(XElement xElement)
    {
        _OriginXmlElement = xElement;

        var nameValue = _OriginXmlElement.Attribute("name")!.Value;
        _Name = PSNS.PrefixNameToXName(nameValue);

        Parse();
    }

    public PrintSchemaParameterRefModel ParameterRef => _ParameterRef;
    public IPropertyValueModel          Value        => _Value;

    private void Parse()
    {
        // First() throws when the element has no children. Only one of _Value and _ParameterRef is
        // set; the other stays null.
        var valueNode = _OriginXmlElement.Elements().First();

        if (valueNode.Name == PSNS.Psf.Value)
        {
            _Value = new PropertyValueModel(valueNode);

            return;
        }

        _ParameterRef = new PrintSchemaParameterRefModel(valueNode);
    }
}
