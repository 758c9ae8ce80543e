/*
 * Parses a Print Schema value element by its xsi:type, storing integers as int and strings as
 * text; any other type throws. Parsing runs once in the constructor into a wrapper seeded with an
 * empty string, and the supplied logger records when integer text needs the lenient fallback.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using RalbeTia;

namespace IXVEVO.PSA.PrintSchema;

public class ValueModel : PrintSchemaModel, IPrintSchemaValue
{
    private ParameterDefDataType _DataType;
    private MultiTypeWrapper     _Value;

    private IPSALogger _log;

    internal ValueModel(IPSALogger log, XElement orginXml)
    {
        _OriginXmlElement = orginXml;
        _Value            = new MultiTypeWrapper(string.Empty);
        _log              = log;
        Parse();
    }

    public ParameterDefDataType DataType => _DataType;

    public MultiTypeWrapper Value
    {
        get => _Value;
        set => _Value.AsString = value;
    }

    private void Parse()
    {
        var type = _OriginXmlElement.Attribute(PSNS.Xsi.Type)!.Value;
        var name = PSNS.PrefixNameToXName(type);

        if (name == PSNS.Xsd.Integer)
        {
            _DataType = ParameterDefDataType.Integer;

            if (int.TryParse(_OriginXmlElement.Value, out var intValue))
            {
                // Value returns _Value itself, so these setters update the stored wrapper in
                // place.
                Value.AsInt = intValue;
            }
            else
            {
                _log.I("Parsing " + type + " value to int " + _OriginXmlElement.Value + " failed. Trying with Convert.ToInt loosing decimal positions");
                // Text containing a decimal point is read as an invariant-culture double and
                // truncated, e.g. "3.7" becomes 3; other unparsable text becomes 0.
                Value.AsInt = _OriginXmlElement.Value.Contains(".")
                                  ? (int)Convert.ToDouble(_OriginXmlElement.Value, CultureInfo.InvariantCulture)
                                  : 0;
            }
        }

        else if (name == PSNS.Xsd.String)
        {
            _DataType = ParameterDefDataType.String;
            Value.AsString = _OriginXmlElement.Value;
        }

        else
        {
            // Types other than xsd:integer and xsd:string abort construction.
            throw new Exception(string.Format("The value({0}) can not be changed to XName.", name));
        }
    }
}
