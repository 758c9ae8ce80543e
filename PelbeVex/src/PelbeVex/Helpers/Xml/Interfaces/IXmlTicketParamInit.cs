/*
 * Gives read-only access to the name and value of a ticket parameter init, both as plain strings.
 */
namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlTicketParamInit : IXmlWrapper
    {
        string Name { get; }

        string Value { get; }
    }
}
