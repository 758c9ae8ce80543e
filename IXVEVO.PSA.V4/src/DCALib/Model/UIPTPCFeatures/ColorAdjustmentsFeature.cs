/*
 * Adds a color-adjustment pick-one feature to the print capabilities and selects one of its
 * options in the print ticket. It skips all of this when the calling application passes the
 * IsPDFPassPasstroughCompatible check. The capabilities side runs first: it needs all four
 * lightness/red/green/blue parameter definitions, then builds options from a 0/0/0/0 entry plus
 * the combinations saved in the persistence document. The ticket side then reads the four
 * parameter init values and picks the option whose name encodes them. Both option names come from
 * the same format string, so the two sides must stay in step.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using System;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.DCALib.Model.UIPTPCFeatures;

public class ColorAdjustmentsFeature : IUIPTPCFeature
{
    private readonly IXmlPrintCapabilitiesWrapper _xmlPrintCapabilitiesWrapper;
    private readonly IXmlPrintTicketWrapper _xmlPrintTicketWrapper;
    private readonly IPersistenceManager _persistenceManager;
    private readonly IStringWrapper _string;
    private readonly IInt32Wrapper _int;
    private readonly IPSALogger _log;
    private readonly ISettingsUISessionWrapper _settings;
    private readonly ICallingApplicationHelper _callingApplicationHelper;

    public ColorAdjustmentsFeature(
        IXmlPrintCapabilitiesWrapper xmlPrintCapabilitiesWrapper,
        IXmlPrintTicketWrapper xmlPrintTicketWrapper,
        IStringWrapper s,
        IPersistenceManager persistenceManager,
        IInt32Wrapper i,
        IPSALogger log,
        ISettingsUISessionWrapper settings,
        ICallingApplicationHelper callingApplicationHelper)
    {
        _xmlPrintCapabilitiesWrapper = xmlPrintCapabilitiesWrapper;
        _xmlPrintTicketWrapper = xmlPrintTicketWrapper;
        _string = s;
        _persistenceManager = persistenceManager;
        _int = i;
        _log = log;
        _settings = settings;
        _callingApplicationHelper = callingApplicationHelper;
    }

    /// <summary>
    /// Any exception is logged and swallowed, so a failure part-way can leave pc already changed
    /// while pt is untouched.
    /// </summary>
    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
    {
        try
        {
            // For compatible calling applications, neither pc nor pt is changed by this feature.
            if (_callingApplicationHelper.IsPDFPassPasstroughCompatible(_settings.SourceAppDisplayName, _settings.SourceAppVersion))
            {
                return;
            }
            
            var feature = AddFeatureToPC(pc, persistence);

            // A null result means a parameter definition was missing, and then the ticket isn't
            // touched either.
            if (feature != null)
            {
                AddFeatureToPT(pt, feature);
            }
        }
        catch (Exception exp)
        {
            _log.E("ColorAdjustmentsFeature exception", exp);
        }
    }

    private IXmlCapabilitiesPickOnePrintFeature? AddFeatureToPC(XmlDocument pc, XmlDocument persistence)
    {
        _xmlPrintCapabilitiesWrapper.Initialize(pc);

        var lDef = _xmlPrintCapabilitiesWrapper.GetParamDef(PSNS.Ns0000.PageColorAdjustmentLightness);
        var rDef = _xmlPrintCapabilitiesWrapper.GetParamDef(PSNS.Ns0000.PageColorAdjustmentRed);
        var bDef = _xmlPrintCapabilitiesWrapper.GetParamDef(PSNS.Ns0000.PageColorAdjustmentBlue);
        var gDef = _xmlPrintCapabilitiesWrapper.GetParamDef(PSNS.Ns0000.PageColorAdjustmentGreen);

        // All four parameter definitions must be present; if any one is missing, the feature is
        // neither added nor reused.
        if (lDef == null || rDef == null || bDef == null || gDef == null)
        {
            return null;
        }

        // Reuses an existing PageColorAdjustments feature, or else creates one named after its own
        // local name.
        var feature = _xmlPrintCapabilitiesWrapper.GetFeature(PSNS.Ns0000.PageColorAdjustments) ??
                      _xmlPrintCapabilitiesWrapper.AddNewPickOneFeature(PSNS.Ns0000.PageColorAdjustments, PSNS.Ns0000.PageColorAdjustments.LocalName);
            
        // The all-zero option is always added before the persisted ones, so it is the fallback
        // that AddFeatureToPT takes when nothing else matches.
        AddOption(feature, 0, 0, 0, 0);

        // With no persisted node or no children, the feature holds only the options it had plus
        // the zero option.
        var featureNode = _persistenceManager.GetFeaturePersistenceNode(persistence, "ColorAdjustments");
        if (featureNode?.ChildNodes == null)
        {
            return feature;
        }

        //still keep the reset feature for 00/00/00/00
        foreach (var child in featureNode.ChildNodes)
        {
            var l = child?.Attributes?.GetNamedItem("L")?.InnerText;
            var r = child?.Attributes?.GetNamedItem("R")?.InnerText;
            var g = child?.Attributes?.GetNamedItem("G")?.InnerText;
            var b = child?.Attributes?.GetNamedItem("B")?.InnerText;

            // A persisted entry is used only when all four attributes parse as integers; otherwise
            // it is skipped without a log entry.
            if (_int.TryParse(l, out var lInt) &&
                _int.TryParse(r, out var rInt) &&
                _int.TryParse(g, out var gInt) &&
                _int.TryParse(b, out var bInt))
            {
                AddOption(feature, lInt, rInt, gInt, bInt);
            }
        }
        
        return feature;
    }

    private void AddOption(IXmlCapabilitiesPickOnePrintFeature feature, int l, int r, int g, int b)
    {
        // D2 pads each value to two digits, so L=5, R=10, G=0, B=2 gives the option name
        // L05R10G00B02 and the display value "L:5 R:10 G:0 B:2".
        var name = PSNS.Ns0000.GetXName(_string.Format("L{0:D2}R{1:D2}G{2:D2}B{3:D2}", l, r, g, b));
        var value = _string.Format("L:{0:D} R:{1:D} G:{2:D} B:{3:D}", l, r, g, b);

        feature.AddNewStringOption(name, value);
    }

    private void AddFeatureToPT(XmlDocument pt, IXmlCapabilitiesPickOnePrintFeature pcFeature)
    {
        _xmlPrintTicketWrapper.Initialize(pt);

        var l = _xmlPrintTicketWrapper.GetParamInitNode(PSNS.Ns0000.PageColorAdjustmentLightness)?.Value;
        var r = _xmlPrintTicketWrapper.GetParamInitNode(PSNS.Ns0000.PageColorAdjustmentRed)?.Value;
        var b = _xmlPrintTicketWrapper.GetParamInitNode(PSNS.Ns0000.PageColorAdjustmentBlue)?.Value;
        var g = _xmlPrintTicketWrapper.GetParamInitNode(PSNS.Ns0000.PageColorAdjustmentGreen)?.Value;

        // If any of the four init values is missing or fails to parse, all four fall back to 0
        // rather than keeping the ones that did parse.
        if (!_int.TryParse(l, out var lInt) ||
            !_int.TryParse(r, out var rInt) ||
            !_int.TryParse(b, out var bInt) ||
            !_int.TryParse(g, out var gInt))
        {
            lInt = 0;
            rInt = 0;
            bInt = 0;
            gInt = 0;
        }

        // Must use the same format as AddOption, otherwise GetOption never finds a match.
        var lrgb = PSNS.Ns0000.GetXName(_string.Format("L{0:D2}R{1:D2}G{2:D2}B{3:D2}", lInt, rInt, gInt, bInt));

        // If no option encodes the ticket's values, the feature's first option is chosen; on a
        // newly created feature that is the zero option.
        var name = pcFeature.GetOption(lrgb)?.Name ?? pcFeature.Options.First().Name;
        
        
        // An existing ticket feature node has its selected option replaced; otherwise a new
        // pick-one feature is added with the chosen option.
        if (_xmlPrintTicketWrapper.GetFeatureNode(pcFeature.Name) != null)
        {
            _xmlPrintTicketWrapper.ReplaceExistingFeatureNode(pcFeature.Name.LocalName, name.LocalName);
        }
        else
        {
            _xmlPrintTicketWrapper.AddNewPickOneFeature(pcFeature.Name, name);
        }
    }
}
