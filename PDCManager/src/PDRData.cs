/*
 * Localizes PDR string data for a given locale. UpdatePDR sets the language qualifier on the
 * shared resource context, then walks every key in the OptToIDSMap resource subtree. Each key is
 * split into a prefix and an attribute, turned into a data name by PdrHpNamespaceWithAttribute,
 * resolved to a resource ID, and then resolved to a localized string from the Resources subtree.
 * GetNode finds the matching data element: its text is replaced when it differs, and
 * AddCustomPdrString appends a new element under root when none exists.
 */
using PDCManager.Interfaces;
using PelbeVex.Interfaces;
using RalbeTia;
using Windows.ApplicationModel.Resources.Core;
using Windows.Data.Xml.Dom;

namespace PDCManager;

public class PDRData : IPDRData
{
    private readonly IPSALogger _log;
    private readonly IPersistenceManager _persistenceManager;
    private readonly IXmlManager _xmlManager;
    /// <summary>
    /// This context is shared by all calls. UpdatePDR writes the language qualifier into it, so the
    /// last locale set stays in effect for later lookups.
    /// </summary>
    private readonly ResourceContext _defaultContextForCurrentView = ResourceContext.GetForViewIndependentUse();
    /// <summary>
    /// Holds the localized strings; the resource IDs read from the options map are looked up here.
    /// </summary>
    private readonly ResourceMap _resourceMap = ResourceManager.Current.MainResourceMap.GetSubtree("IXVEVO.PSA.PELMELIAPrintLib/Resources");
    public PDRData(IPSALogger logger, IPersistenceManager persistenceManager, IXmlManager xmlManager)
    {
        _log = logger;
        _persistenceManager = persistenceManager;
        _xmlManager = xmlManager;
    }

    /// <summary>
    /// Update PDR with localized string
    /// </summary>
    /// <param name="pdr"></param>
    public void UpdatePDR(XmlDocument pdr,string pdrLocale)
    {
        try
        {
            // With an empty locale or a PDR that has no child nodes, nothing is looked up, and
            // neither the "Updated" nor the "Not Updated" message is logged.
            _log.I(() => "UpdatePDR() Started");

            //Update PDR only if locale supported otherwise log the reason
            if (!string.IsNullOrEmpty(pdrLocale) && pdr.ChildNodes.Count > 0)
            {
                bool isUpdated = false;

                #region Update PDR with LS key and values
                _defaultContextForCurrentView
                    .QualifierValues["language"] = pdrLocale;

                var optionsToIdsMap = ResourceManager.Current.MainResourceMap;
                var optionsToIdsMapsubTree = optionsToIdsMap.GetSubtree("IXVEVO.PSA.PELMELIAPrintLib/OptToIDSMap");

                if (optionsToIdsMapsubTree != null)
                {
                    foreach (string key in optionsToIdsMapsubTree.Keys)
                    {
                        string nameSpace = string.Empty;
                        string attribute = string.Empty;
                        // Keys split at the first dash only: "psk-Foo" gives "psk" and "Foo", and
                        // "a-b-c" gives "a" and "b-c". A key without a dash leaves both parts
                        // empty, which takes the default branch with no attribute.
                        if (key.Contains("-"))
                        {
                            nameSpace = key.Split("-", 2)[0];
                            attribute = key.Split("-", 2)[1];
                        }
                        
                        var node = GetNode(ref pdr,PdrHpNamespaceWithAttribute(nameSpace, attribute));
                        // The map value is a resource ID, not display text; a blank ID skips the
                        // key.
                        var optionStringValue = optionsToIdsMapsubTree.GetValue(key,_defaultContextForCurrentView).ValueAsString;
                        if (!string.IsNullOrWhiteSpace(optionStringValue))
                        {
                            // A null _resourceMap or a null value yields null here, which the
                            // blank check below skips.
                            var localizedString = _resourceMap?.GetValue(optionStringValue, _defaultContextForCurrentView)?.ValueAsString;
                            if (!string.IsNullOrWhiteSpace(localizedString))
                            {
                                //Add custom PDR string for LS which was not present during initial load
                                if (node is null)
                                {
                                    //Add node
                                    AddCustomPdrString(ref pdr,PdrHpNamespaceWithAttribute(nameSpace, attribute), localizedString); 
                                }
                                else
                                {
                                    //PDR update with Localized String
                                    if (node.InnerText != localizedString)
                                    {
                                        // Text is assigned only when it differs, so nodes that are
                                        // already localized are left as they are.
                                        node.InnerText = localizedString;
                                    }
                                }
                            }
                        }
                    }
                    // isUpdated records only that the options map subtree was found, not that any
                    // node was added or changed.
                    isUpdated = true;
                }
                #endregion

                if (isUpdated)
                {
                    _log.I(() => "PDR Updated Successfully");
                }
                else
                {
                    _log.I(() => " PDR Not Updated");
                }
            }

        }
        catch (Exception ex)
        {
            _log.I(() => ex.Message);
        }

        _log.I(() => "UpdatePDR() Ended");
    }

    /// <summary>
    /// Picks a namespace path by prefix and appends the attribute. "psk" and "ms" share the print
    /// schema keywords path, "ns0000" uses the IPP keywords path, and any unmatched prefix,
    /// including an empty one, takes the same path as the first branch.
    /// </summary>
    private string PdrHpNamespaceWithAttribute(string nameSpace,string attribute)
    {
        string hpNameSpace = "";
        try
        {
            if(nameSpace.Equals("hp"))
            {
                hpNameSpace = "schemas.hp.com/ptpc/2006/1/" + attribute;
            }
            else if(nameSpace.Equals("psk"))
            {
                hpNameSpace = "schemas.microsoft.com/windows/2003/08/printing/printschemakeywords/" + attribute;
            }
            else if (nameSpace.Equals("ms"))
            {
                hpNameSpace = "schemas.microsoft.com/windows/2003/08/printing/printschemakeywords/" + attribute;
            }
            else if (nameSpace.Equals("ns0000"))
            {
                //PDR string from style files/specific printerModel.xml file 
                hpNameSpace = "schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp/" + attribute;
            }
            else
            {
                //default
                hpNameSpace = "schemas.hp.com/ptpc/2006/1/" + attribute;
            }
        }
        catch (Exception ex)
        {
            _log.I(() => ex.Message);
        }

        return hpNameSpace;
    }

    /// <summary>
    /// Get node based on attribute name
    /// </summary>
    /// <param name="attribute"></param>
    /// <returns></returns>
    private IXmlNode GetNode(ref XmlDocument pdr, string attribute)
    {
        // The attribute is quoted inside the XPath, so it matches data elements anywhere in the
        // document whose name equals it exactly.
        string xpath = "//data[@name=\"" + attribute + "\"]";
        return _xmlManager.GetXmlNodeByPath(pdr, xpath);
    }

    /// <summary>
    /// Add String from LS
    /// </summary>
    /// <param name="pdr"></param>
    /// <param name="attributeName"></param>
    /// <param name="localizedName"></param>
    /// <param name="isCdata"></param>
    private void AddCustomPdrString(ref XmlDocument pdr, string attributeName, string localizedName, bool isCdata = false)
    {
        try
        {
            // Without a root node, the string is not added and the method returns quietly.
            var rootNode = _xmlManager.GetXmlNodeByName(pdr, "root");

            // Discontinuity where IPPNamespace is available but root node isnt
            if (rootNode is null)
            {
                return;
            }

            var dataElement = rootNode.OwnerDocument.CreateElement("data");
            dataElement.SetAttribute("name", attributeName);
            var valueElement = rootNode.OwnerDocument.CreateElement("value");
            // When isCdata is true, the text is stored as a CDATA section; otherwise it is stored
            // as plain inner text.
            if (isCdata)
            {
                valueElement.AppendChild(rootNode.OwnerDocument.CreateCDataSection(localizedName));
            }
            else
            {
                valueElement.InnerText = localizedName;
            }
            dataElement.AppendChild(valueElement);

            // Add formatting before the data element
            var prevNode = pdr.CreateTextNode("\t");
            // The tab and newline text nodes only keep the saved file indented; GetNode's data
            // lookups ignore them.
            rootNode.AppendChild(prevNode);
            rootNode.AppendChild(dataElement);
            // Add newline after the element to keep the root element well formed
            var nextNode = pdr.CreateTextNode("\n");
            rootNode.AppendChild(nextNode);
        }
        catch (Exception ex)
        {
            _log.I(() => ex.Message);
        }
    }
}
