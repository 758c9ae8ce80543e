/*
 * Carries the context of one settings-UI session: the session wrapper, its workflow print ticket,
 * the raw ticket and capabilities XML, property bags and the persistence manager.
 * SetPrinterTicketXml copies values from a given ticket's XML into the session's print ticket. It
 * sets the copy-count and scaling parameter initializers, selects matching options for a fixed
 * list of features, parses colour adjustments out of an option name, and sets custom media
 * dimensions. It reports back the XML of the scaling initializers it set and the ticket's
 * custom-size feature element.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class PsaPrinterExtensionEventArgsModel : IPrinterExtensionEventArgsBase
    {
        public XElement PrinterCapabilityXml { get; set; }
        public XElement PrinterTicketXml { get; set; }
        public IPrinterPropertyBags PropertyBags { get; set; }
        public IBidiValueBag BidiValues { get; protected set; }
        public string QueueName { get; protected set; }
        public IPersistenceManager PersistenceManager { get; protected set; }
        public ISettingsUISessionWrapper Session { get; set; }
        public IWorkflowPTWrapper PrintTicket { get; set; }

        /// <summary>
        /// QueueName and PrintTicket are taken from the session, so settings must expose an IPP
        /// print device.
        /// </summary>
        public PsaPrinterExtensionEventArgsModel(ISettingsUISessionWrapper settings, IPersistenceManager persistenceManager, XElement printTicket, XElement printCapabilities, IPrinterPropertyBags propertyBags, 
            IPSALogger log, IStringWrapper stringW, ICommonUtil commonUtil, IInt32Wrapper i)
        {
            // Any exception here is logged and not rethrown. Fields assigned after the failing
            // line keep their defaults.
            try
            {
                Session = settings;
                PrintTicket = settings.PrintTicket;
                QueueName = Session.IppPrintDevice.PrinterName;
                PersistenceManager = persistenceManager;
                PrinterTicketXml = printTicket;
                PrinterCapabilityXml = printCapabilities;
                PropertyBags = propertyBags;
                _string = stringW;
                _log = log;
                _commonUtil = commonUtil;
                _int = i;
                log.I($"printer name ={QueueName} printer uri={Session.IppPrintDevice.PrinterUri?.ToString()}");
                log.I($"App name ={Session.SourceAppDisplayName}");
                log.I($"App Id={Session.SourceAppId} App Pkg name={Session.SourceAppPackageFamilyName}");
            }
            catch(Exception e)
            {
                log.E(e);
            }
        }

        /// <summary>
        /// Given the new print ticket, update the print ticket of the current session: set the scaling parameter-init values and the selected options of the listed features to match the new print ticket's XML values.
        /// </summary>
        /// <param name="printerExtensionContext"></param>
        /// <param name="printerTicketXml"></param>
        /// <param name="scalingNode"></param>
        /// <param name="customSizeXml"></param>
        public void SetPrinterTicketXml(IPrinterExtensionEventArgsBase printerExtensionContext, XElement printerTicketXml, out string scalingNode, out XElement customSizeXml)
        {
            // The out values are reset first. A null ticket, or an exception before they are
            // assigned, leaves them as an empty string and null.
            scalingNode = string.Empty;
            customSizeXml = null;
            if (printerTicketXml is not null)
            {
                try
                {
                    // The ticket is reloaded into a WinRT DOM only to find which prefix the
                    // document binds to the IXVEVO namespace. "hp" is passed to the helper as a
                    // fallback.
                    var xToDeal = new Windows.Data.Xml.Dom.XmlDocument();

                    xToDeal.LoadXml(printerTicketXml.ToString());

                    // The prefix found here is used only to build the names of the three
                    // PageScalingTargetMediaSize initializers below.
                    string hpPrefix = _commonUtil.GetNamespacePrefix(xToDeal, "http://schemas.hp.com/ptpc/2006/1", "hp");

                    // The copy count is applied but its XML is not added to scalingNode. As a
                    // result, scalingNode carries only the four scaling initializers.
                    SetPtScalingParameterInitValue(printerTicketXml, @"psk:JobCopiesAllDocuments", @"integer");
                    // Each call returns the XML of the initializer it set, or an empty string when
                    // the ticket has no value. For example, with scale 150 and no target size
                    // values, scalingNode holds only the PageScalingScale XML.
                    scalingNode += SetPtScalingParameterInitValue(printerTicketXml, @"psk:PageScalingScale", @"integer");
                    scalingNode += SetPtScalingParameterInitValue(printerTicketXml, $@"{hpPrefix}:PageScalingTargetMediaSizeHeight", "integer");
                    scalingNode += SetPtScalingParameterInitValue(printerTicketXml, $@"{hpPrefix}:PageScalingTargetMediaSizeWidth", "integer");
                    scalingNode += SetPtScalingParameterInitValue(printerTicketXml, $@"{hpPrefix}:PageScalingTargetMediaSizeName", "string");

                    // Features are processed in this order and matched by local name only. The
                    // prefix in the ticket does not matter for finding them.
                    List<string> featuresToCopy = new() {
                    @"PageOutputQuality"
                , @"JobUserResolution"
                , @"PageResolution"
                , @"DocumentHPEasyColor"
                , @"JobDeviceLanguage"
                , @"PageMediaSize"
                , @"PageOutputColor"
                , @"PageMediaType"
                , @"JobDuplexAllDocumentsContiguously"
                , @"JobPageOrder"
                , @"PageOrientation"
                , @"JobInputBin"
                , @"DocumentNUp"
                , @"JobOutputBin"
                , @"DocumentCollate"
                , @"PageScaling"
                , @"DocumentBinding"
                , @"DocumentPageRanges"
                , @"PageMirrorImage"
                , @"JobEnableAutoCutter"
                , @"JobEnableMultiPageCutter"
                , @"JobRemoveBlankAreas"
                , @"JobMarginsLayout"
                , @"DocumentRGBColor"
                , @"PageColorManagement"
                , @"JobGlossEnhancer"
                , @"PageRotate"
                , @"JobUserMargin"
                , @"JobAlignment"
                , @"JobEnableCropLines"
                , @"JobFolderStyle"
                , @"JobAccountId"
                , @"PageColorAdjustments"
                , @"JobEnableVerticalCutter"
                  , @"PagePantoneEmulation"
                  , @"DocumentCMYKInks"
                  , @"PagePdfPassthroughActivated"
            };

                    foreach (string item in featuresToCopy)
                    {
                        string optionName = string.Empty;
                        // Descendants searches the whole ticket, and the first feature whose
                        // name's local part equals the list entry is used. A feature missing from
                        // the ticket is skipped.
                        var ptFeature = printerTicketXml
                            .Descendants(PSNS.Psf.Feature)
                            .FirstOrDefault(
                                x =>
                                    x.Attribute("name") is not null && _string.Equals(PSNS.PrefixNameToXName(x.Attribute("name").Value).LocalName,
                                    item, StringComparison.CurrentCulture)
                                );
                        string ptFeatureName = ptFeature?.Attribute("name")?.Value;

                        if (!_string.IsNullOrWhiteSpace(ptFeatureName))
                        {
                            string featureNamespace = string.Empty;
                            if (ptFeatureName.Contains(':'))
                            {
                                // The prefix part of the feature name is mapped to a namespace URI
                                // below. A name without a colon leaves it as an empty string.
                                featureNamespace = _string.Split(ptFeatureName, ':')[0];
                            }

                            // The feature's first Option element supplies the selected option's
                            // prefixed name.
                            string optionValue = ptFeature?.Descendants(PSNS.Psf.Option).FirstOrDefault().Attribute("name").Value;



                            // An option name without a prefix leaves optionName empty, so that
                            // feature is skipped. For example, "psk:ISOA4" gives the prefix psk
                            // and optionName ISOA4.
                            if (optionValue.Contains(':'))
                            {
                                optionName = _string.Split(optionValue, ':')[1];
                            }

                            if (!_string.IsNullOrWhiteSpace(optionName))
                            {
                                // Colour adjustments are carried inside the option name itself, so
                                // no option is selected for this feature.
                                if (item == "PageColorAdjustments")
                                {
                                    SetColorAdjustments(optionName);
                                }
                                else
                                {
                                    // Both prefixes are turned into namespace URIs through
                                    // CapabilityModel.PCNameSpaces. The feature is then looked up
                                    // under the feature's own namespace first and under the
                                    // option's namespace second.
                                    string optionNamespace = CapabilityModel.PCNameSpaces[_string.Split(optionValue, ':')[0]];
                                    string ptfeatureNamespace = CapabilityModel.PCNameSpaces[featureNamespace];

                                    var feature = PrintTicket.GetFeature(item, ptfeatureNamespace)
                                        ?? PrintTicket.GetFeature(item, optionNamespace);

                                    if (feature is not null)
                                    {
                                        IPTOptionWrapper option = null;
                                        // If looking up the option throws, only PageMediaSize gets
                                        // a second try, using the CustomMediaSize option. For any
                                        // other feature the option stays null, and the error is
                                        // logged below.
                                        try
                                        {
                                            option = feature.GetOption(optionName, optionNamespace);
                                        }
                                        catch
                                        {
                                            if (_string.Equals(item, PSNS.Psk.PageMediaSize.LocalName, StringComparison.CurrentCulture))
                                            {
                                                option = feature.GetOption(PSNS.Psk.CustomMediaSize.LocalName, PSNS.Psk.Namespace.NamespaceName);
                                            }
                                        }

                                        if (option != null)
                                        {
                                            // The selection is written only when it differs from
                                            // the current one.
                                            if (!_string.Equals(option.Name, feature.GetSelectedOption()?.Name, StringComparison.CurrentCulture))
                                            {
                                                feature.SetSelectedOption(option);
                                            }

                                            // For a custom size, width and height are read from
                                            // the ticket's feature. Each is the text of the first
                                            // descendant under the property whose local name is
                                            // MediaSizeWidth or MediaSizeHeight.
                                            if (_string.Equals(item, PSNS.Psk.PageMediaSize.LocalName, StringComparison.CurrentCulture) && _string.Equals(option.Name, PSNS.Psk.CustomMediaSize.LocalName, StringComparison.CurrentCulture))
                                            {
                                                _log.I("Selected PageMediaSize size is " + option.Name);
                                                // customSizeXml refers to the ticket's own feature
                                                // element, not a copy.
                                                customSizeXml = ptFeature;
                                                var width = customSizeXml.Descendants().Where(x => x.Attribute("name") is not null && _string.Equals(PSNS.PrefixNameToXName(x.Attribute("name").Value).LocalName, PSNS.Psk.MediaSizeWidth.LocalName, StringComparison.CurrentCulture)).Descendants().First().Value;
                                                var height = customSizeXml.Descendants().Where(x => x.Attribute("name") is not null && _string.Equals(PSNS.PrefixNameToXName(x.Attribute("name").Value).LocalName, PSNS.Psk.MediaSizeHeight.LocalName, StringComparison.CurrentCulture)).Descendants().First().Value;

                                                // A property holding a parameter reference has no
                                                // text, so its value is taken from the ticket's
                                                // matching parameter init instead.
                                                if (_string.IsNullOrWhiteSpace(width))
                                                    SetPtScalingParameterInitValue(printerTicketXml, @"psk:PageMediaSizeMediaSizeWidth", @"integer");
                                                else
                                                    PrintTicket.SetParameterInitializerAsInteger(PSNS.Psk.PageMediaSizeMediaSizeWidth.LocalName, PSNS.Psk.Namespace.NamespaceName, _int.Parse(width, NumberStyles.Integer));
                                                if (_string.IsNullOrWhiteSpace(height))
                                                    SetPtScalingParameterInitValue(printerTicketXml, @"psk:PageMediaSizeMediaSizeHeight", @"integer");
                                                else
                                                    PrintTicket.SetParameterInitializerAsInteger(PSNS.Psk.PageMediaSizeMediaSizeHeight.LocalName, PSNS.Psk.Namespace.NamespaceName, _int.Parse(height, NumberStyles.Integer));

                                            }
                                        }
                                        else
                                        {
                                            _log.E($"ERROR: SetPSAPrinterTicketXml() Failed to find the option in print ticket!! feature name: {item} option name: {optionName}");
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // One exception ends processing of every remaining feature. The message is
                    // logged and the method returns normally.
                    _log.E($"ERROR: SetPSAPrinterTicketXml() Failed to update print ticket!! {e.Message}");

                }
            }
        }

        /// <summary>
        /// Splits an option name on the letters L, R, G and B. For example, L10R20G30B40 yields 10,
        /// 20, 30 and 40 once empty entries are dropped, and these become the four
        /// colour-adjustment initializers.
        /// </summary>
        private void SetColorAdjustments(string optionName)
        {
            string[] separator = ["L", "R", "G", "B"];
            string[] values = _string.Split(optionName, separator, StringSplitOptions.RemoveEmptyEntries
                 | StringSplitOptions.TrimEntries);

            // Anything other than exactly four numeric parts leaves the print ticket untouched.
            // Because of the earlier returns, all four values are set or none are.
            if (values.Length != separator.Length) return;

            if (!_int.TryParse(values[0], out int l)) return;
            if (!_int.TryParse(values[1], out int r)) return;
            if (!_int.TryParse(values[2], out int g)) return;
            if (!_int.TryParse(values[3], out int b)) return;

            var hpNameSpace = "http://schemas.hp.com/ptpc/2006/1";

            PrintTicket.SetParameterInitializerAsInteger("PageColorAdjustmentLightness", hpNameSpace, l);
            PrintTicket.SetParameterInitializerAsInteger("PageColorAdjustmentRed", hpNameSpace, r);
            PrintTicket.SetParameterInitializerAsInteger("PageColorAdjustmentGreen", hpNameSpace, g);
            PrintTicket.SetParameterInitializerAsInteger("PageColorAdjustmentBlue", hpNameSpace, b);
        }

        /// <summary>
        /// Copies one parameter initializer from the ticket XML into the session's print ticket and
        /// returns its XML. The ticket's ParameterInit is matched by local name only. The namespace
        /// written comes from the prefix in nodeName as PSNS resolves it.
        /// </summary>
        private string SetPtScalingParameterInitValue(XElement printerTicketXml, string nodeName, string type)
        {
            var nodeXName = PSNS.PrefixNameToXName(nodeName);

            // Takes the text of the first Value under the first matching ParameterInit. This is
            // null when the initializer or its value is absent.
            var jobCopiesAllDocuments = printerTicketXml
                ?.Descendants(PSNS.Psf.ParameterInit)
                .FirstOrDefault(
                    x =>
                        x.Attribute("name") is not null && PSNS.PrefixNameToXName(x.Attribute("name").Value).LocalName ==
                        nodeXName.LocalName
                    )
                    ?.Descendants(PSNS.Psf.Value)
                    ?.FirstOrDefault()
                    ?.Value;

            // A missing, empty or whitespace value sets nothing and contributes an empty string to
            // the caller's concatenation.
            if (_string.IsNullOrWhiteSpace(jobCopiesAllDocuments)) return string.Empty;

            // Any type other than "integer" is stored as a string. int.Parse throws on non-numeric
            // text, which ends the caller's try block.
            string node = type == @"integer"
               ? PrintTicket.SetParameterInitializerAsInteger(nodeXName.LocalName, nodeXName.NamespaceName, int.Parse(jobCopiesAllDocuments)).GetXml()
               : PrintTicket.SetParameterInitializerAsString(nodeXName.LocalName, nodeXName.NamespaceName, jobCopiesAllDocuments).GetXml();

            return node;
        }

        private readonly IPSALogger _log;
        private readonly IStringWrapper _string;
        private readonly ICommonUtil _commonUtil;
        private readonly IInt32Wrapper _int;
    }
}
