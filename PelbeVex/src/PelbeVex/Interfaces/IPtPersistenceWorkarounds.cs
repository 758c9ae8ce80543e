/*
 * Rewrites print ticket XML for a queue, returning success plus the modified document, and reads a
 * persisted job name.
 */
using Windows.Data.Xml.Dom;

namespace PelbeVex.Interfaces;

public interface IPtPersistenceWorkarounds
{
    bool ModifyPrintTicketXmlPersistenceIssues(string pt, string queueName, out XmlDocument modifiedPt);
    string GetPersistedJobNameOrDefault(string queueName);
}
