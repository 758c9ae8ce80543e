/*
 * Relabels the psk:Standard and psk:Reverse options of the psk:JobPageOrder feature in the
 * capabilities document. It then moves that feature to the end of pc's root and passes pt, pc and
 * the queue name to the injected ITicketInitializationWorkaround. The workaround runs only when
 * the feature exists, and only after the labels are set. Any exception is caught and logged.
 */
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using RalbeTia;
using PelbeVex.PTManipulatorFeatures.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

public class PageOrderFeature(IPSALogger log, ITicketInitializationWorkaround workaround, string queueName) : UIPTPCFeature(log), IUIPTPCFeature
{
    private readonly ITicketInitializationWorkaround _workaround = workaround;
    private readonly string _queueName = queueName;

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence,
        string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
    {
        try
        {
            var defaultPageOrder = GetFeatureNode("psk:JobPageOrder", printSchemaNameSpaces, pc);
            if (defaultPageOrder == null)
            {
                return;
            }

            UpdateValueNode(printSchemaNameSpaces, defaultPageOrder);

            pc.DocumentElement!.AppendChild(defaultPageOrder);

            _workaround.ApplyFix(pt, _queueName, pc, null);
        }
        catch (Exception e)
        {
            _log.E(e);
        }
    }

    /// <summary>
    /// Standard is labelled Last page on top and Reverse is labelled First page on top. An option
    /// missing from the feature is skipped. The text goes into the psf:Value of the option's first
    /// psf:Property.
    /// </summary>
    private void UpdateValueNode(string printSchemaNameSpaces, IXmlNode defaultPageOrder)
    {
        var changeDisplayNamesMap = new Dictionary<string, string>
        {
            { "psk:Standard", "Last page on top" },
            { "psk:Reverse", "First page on top" }
        };

        foreach (var kvp in changeDisplayNamesMap)
        {
            var optionNode = GetOptionNode(kvp.Key, printSchemaNameSpaces, defaultPageOrder);

            if (optionNode == null)
            {
                continue;
            }

            var propertyNode = optionNode.SelectSingleNodeNS("psf:Property", printSchemaNameSpaces);
            var propertyValueNode = propertyNode.SelectSingleNodeNS("psf:Value", printSchemaNameSpaces);

            ((IXmlNodeSerializer)propertyValueNode).InnerText = kvp.Value;
        }
    }
}
