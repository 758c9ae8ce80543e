/*
 * Read-only view of a print ticket parameter definition: data type, name, namespace, unit type,
 * the integer minimum and maximum of its range, and the backing XML node.
 */
using Windows.Data.Xml.Dom;
using Windows.Graphics.Printing.PrintTicket;

namespace PelbeVex.Wrappers.Interfaces;

public interface IPTParameterDefinitionWrapper
{
    PrintTicketParameterDataType DataType { get; }

    string Name { get; }

    int RangeMax { get; }
    int RangeMin { get; }

    string UnitType { get; }

    string XmlNamespace { get; }

    IXmlNode XmlNode { get; }
}
