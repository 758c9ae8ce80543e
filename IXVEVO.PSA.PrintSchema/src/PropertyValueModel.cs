/*
 * Wraps a Print Schema Value element: it reads the optional name, the xsi:type as an XName, and
 * the text into a MultiTypeWrapper.
 */
using System;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema;

public class PropertyValueModel : PrintSchemaModel, IPropertyValueModel
{
    private readonly XName           _Type;
    private          MultiTypeWrapper _Value;

    internal PropertyValueModel(XElement xelement)
    {
        _OriginXmlElement = xelement;
        var nameAttribute = OriginXmlElement.Attribute("name");
        if (nameAttribute != null)
        {
            var nameValue = nameAttribute.Value;
            _Name = PSNS.PrefixNameToXName(nameValue);
        }

        // xsi:type is required; a missing attribute throws a NullReferenceException here.
        _Type  = PSNS.PrefixNameToXName(_OriginXmlElement.Attribute(PSNS.Xsi.Type)!.Value);
        _Value = new MultiTypeWrapper(_OriginXmlElement.Value);
    }

    public MultiTypeWrapper Value
    {
        get => _Value;
        // Converts the incoming wrapper to string and stores it in the existing wrapper, so
        // holders of the old object see the change.
        set => _Value.AsString = value;
    }

    public XName Type => _Type;
}
