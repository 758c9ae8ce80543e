/*
 * Builds the print ticket XML from the current ticket and the settings held in the composition
 * model's part view models, and saves a job account id to the queue's persisted data.
 * GenerateTicket walks the feature, parameter and property view models in that order, merging each
 * fragment into the model's current ticket in place, then returns a reparsed copy. For page
 * scaling it rewrites that feature's options through ReplacePageScalingTicket, whose helpers also
 * mark the matching parameter view models as applied and set their values. Other helpers build
 * Feature, Option and Property elements for a job separator page.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    /// <summary>
    /// Holds no ticket state of its own: every call reads the ticket, the view models and the
    /// capability XML from the composition model, so results follow whatever that model holds at
    /// call time.
    /// </summary>
    public sealed class PrintTicketMaker : IPrintTicketMaker
    {
        #region Fields

        private readonly IQueueHelper _queue;
        private readonly ICompositionModel _compositionModel;
        private readonly IDeviceTabModel _deviceTabModel;
        private readonly IDirectoryHelper _directoryHelper;
        private readonly IStringWrapper _string;
        private readonly IPathWrapper _path;
        private readonly IStorageFolderWrapper _storageFolder;
        private readonly IXElementWrapper _xElement;
        private readonly IEncodingWrapper _encoding;
        private readonly IMathWrapper _math;

        /// <summary>
        /// Attribute used both to match ticket elements to view models and to name every element
        /// this class creates, so changing it affects matching and output together.
        /// </summary>
        private readonly string _AttrName = "name";
        /// <summary>
        /// Value written into the target media size name parameter whenever the media size is
        /// scaled by a percentage, in place of the selected media size's own name.
        /// </summary>
        private readonly string _LfpCustomTargetMediaSizeName = "Custom";
        /// <summary>
        /// Compared with the local name of the selected JobUserMargin option; a match gives a
        /// margin of 5000 on each side of the roll in the fit-to-roll width.
        /// </summary>
        private const string MARGIN_5 = "_5mm";
        /// <summary>
        /// Same as the 5mm case but gives a margin of 3000 on each side.
        /// </summary>
        private const string MARGIN_3 = "_3mm";

        #endregion

        #region Constructor

        public PrintTicketMaker(IQueueHelper queue,
                                ICompositionModel compositionModel,
                                IDeviceTabModel deviceTabModel,
                                IDirectoryHelper directoryHelper,
                                IStringWrapper s,
                                IPathWrapper path,
                                IStorageFolderWrapper storageFolder,
                                IXElementWrapper xElement,
                                IEncodingWrapper encoding,
                                IMathWrapper math)
        {
            _queue = queue;
            _compositionModel = compositionModel;
            _deviceTabModel = deviceTabModel;
            _directoryHelper = directoryHelper;
            _string = s;
            _path = path;
            _storageFolder = storageFolder;
            _xElement = xElement;
            _encoding = encoding;
            _math = math;
        }

        #endregion

        #region IPrintTicketMaker Members        

        /// <summary>
        /// Does nothing: the maker takes all it needs from the composition model when a ticket is
        /// generated.
        /// </summary>
        public void Initialize(IPrinterExtensionEventArgsBase args)
        {
        }

        public void UnInitialize()
        { }

        /// <summary>
        /// The model's CurrentTicketXML is edited in place by the three merge passes, so later
        /// calls start from the already merged ticket; only the returned element is a separate
        /// tree.
        /// </summary>
        public XElement GenerateTicket(bool isSave = false)
        {
            XElement curTicket = _compositionModel.FeatureCompositionModel.TicketModel.CurrentTicketXML;
            var vmFeatures = _compositionModel.DicPartViewModel.FeatureDictionary.Values;
            var vmParameters = _compositionModel.DicPartViewModel.ParameterDictionary.Values;
            var vmProperties = _compositionModel.DicPartViewModel.PropertyDictionary.Values;
            var scope = curTicket.Descendants().First();

            // Features come first; the page scaling step inside this loop reads parameter values
            // that the parameter pass below does not change, so the order of the three passes only
            // matters for elements they share.
            foreach (var feature in vmFeatures)
            {
                //Display all existed feature in ticketxml absolutly.
                var features = from x in curTicket.Descendants(Namespaces.PSNS.Psf.Feature)
                               where x.Attribute(_AttrName) != null && _string.Equals(Namespaces.PSNS.PrefixNameToXName(x.Attribute(_AttrName).Value.ToString()).LocalName, feature.Name.LocalName, StringComparison.CurrentCulture)
                               select x;
                // A feature whose view model has no ticket fragment is skipped entirely: it is
                // neither added nor removed, and no page scaling work is done for it.
                if (features != null && feature.CurrentTicket != null)
                {
                    XElement temp = feature.CurrentTicket;
                    if (feature.IsAppliedToTIcket)
                    {
                        // The query is deferred, so Any and First each run it again against the
                        // ticket as it stands; when several elements match, only the first is
                        // replaced and the others stay.
                        if (features.Any())
                        {
                            XmlDocumentManager.ReplaceWith(features.First(), temp);
                        }
                        else
                        {
                            XmlDocumentManager.Add(curTicket, temp);
                        }
                    }
                    else if (features.Any())
                    {
                        // Removes every matching feature element, not just the first, so a
                        // not-applied feature leaves no trace in the ticket.
                        features.Remove();
                    }

                    // For page scaling percentage given from user need to update TargetMediaSize in ticket.
                    if (feature.Name == Namespaces.PSNS.Psk.PageScaling)
                    {
                        // Runs whether or not the feature was applied, and edits the view model's
                        // own fragment temp rather than the element found in the ticket.
                        ReplacePageScalingTicket(temp);
                    }
                }
            }

            // Parameters follow the same rule as features: applied ones replace the first
            // ParameterInit with the same local name or are added, others have every match
            // removed; unlike features there is no null check on the fragment.
            foreach (var paraminit in vmParameters)
            {
                //Display all existed paraminit if param tag in ticketxml absolutly.
                var paras = from x in curTicket.Descendants(Namespaces.PSNS.Psf.ParameterInit)
                            where x.Attribute(_AttrName) != null && Namespaces.PSNS.PrefixNameToXName(x.Attribute(_AttrName).Value.ToString()).LocalName.Equals(paraminit.Name.LocalName)
                            select x;

                if (paras != null)
                {
                    if (paraminit.IsAppliedToTIcket)
                    {
                        if (paras.Any())
                        {
                            XmlDocumentManager.ReplaceWith(paras.First(), paraminit.CurrentTicket);
                        }
                        else
                        {
                            XmlDocumentManager.Add(curTicket, paraminit.CurrentTicket);
                        }
                    }
                    else if (paras.Any())
                    {
                        paras.Remove();
                    }
                }
            }

            foreach (var property in vmProperties)
            {
                //Display all existed property tag in ticketxml absolutly.
                var ticketProperty = from x in curTicket.Descendants(Namespaces.PSNS.Psf.Property)
                                     where Namespaces.PSNS.PrefixNameToXName(x.Attribute(_AttrName).Value.ToString()) == property.Name
                                     select x;
                if (ticketProperty != null)
                {
                    if (property.IsAppliedToTIcket)
                    {
                        if (ticketProperty.Any())
                        {
                            XmlDocumentManager.ReplaceWith(ticketProperty.First(), property.CurrentTicket);
                        }
                        else
                        {
                            XmlDocumentManager.Add(curTicket, property.CurrentTicket);
                        }
                    }
                    else if (ticketProperty.Any())
                    {
                        // Remove from ticket
                        ticketProperty.Remove();
                    }
                }
            }

            // Serialising with OmitDuplicateNamespaces and parsing again yields a new tree without
            // repeated namespace declarations, detached from the model's ticket, so callers can
            // change the result without touching CurrentTicketXML.
            XElement t = _xElement.Parse(curTicket.ToString(SaveOptions.OmitDuplicateNamespaces), LoadOptions.None);
            if (isSave)
            {
                // A fresh GUID gives each saved copy its own file name in the temp directory, so
                // repeated saves do not overwrite each other.
                var name = Guid.NewGuid();
                _path.Combine(_directoryHelper.TempDirectory, name + "_Sorted_IN_Ticket.XML");
                var saveP = _path.Combine(_directoryHelper.TempDirectory, name + "_Sorted_Out_Ticket.XML");
                Stream stream = new MemoryStream();
                t.Save(stream);
                t.Save(saveP);
            }

            return t;
        }

        /// <summary>
        /// Rewrites the page scaling feature fragment passed in: its first Option is rebuilt to
        /// point at the scale parameter, and the first Option of the nested TargetMediaSize feature
        /// is rebuilt with scored properties tied to parameters. Nothing happens unless the page
        /// scaling feature has a TargetMediaSize sub-feature that is applied. The parameter view
        /// models for the name, width and height are set as applied and updated even when no Option
        /// is found to replace.
        /// </summary>
        private void ReplacePageScalingTicket(XElement curTicket)
        {
            var targetMediaSize =
                _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageScaling].SubFeatures.ContainsKey(Namespaces.PSNS.Ns0000.TargetMediaSize1)
                    ? _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageScaling].SubFeatures[Namespaces.PSNS.Ns0000.TargetMediaSize1]
                    : null;
            var pageScaling = _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageScaling];

            // A missing sub-feature gives null here, which ends the method with the ticket and
            // parameters untouched.
            if (targetMediaSize != null && targetMediaSize.IsAppliedToTIcket)
            {
                // update the page scaling option in the ticket, because we use the paramter to radio button control the selection, we has no option ticket info.
                var scale = _compositionModel.DicPartViewModel.ParameterDictionary[Namespaces.PSNS.Psk.PageScalingScale];
                // The option is rebuilt only when the scale parameter is applied; the target media
                // size work below runs either way.
                if (scale.IsAppliedToTIcket)
                {
                    var pageScalingOption = new XElement(Namespaces.PSNS.Psf.Option);
                    pageScalingOption.SetAttributeValue(_AttrName, Namespaces.PSNS.XNameToPrefixName(pageScaling.SelectedItem.Name));
                    var pageScalingScaledProperty = new XElement(Namespaces.PSNS.Psf.ScoredProperty);
                    pageScalingScaledProperty.SetAttributeValue(_AttrName, Namespaces.PSNS.XNameToPrefixName(Namespaces.PSNS.Psk.Scale));
                    var pageScalingParameterRef = new XElement(Namespaces.PSNS.Psf.ParameterRef);
                    pageScalingParameterRef.SetAttributeValue(_AttrName, Namespaces.PSNS.XNameToPrefixName(Namespaces.PSNS.Psk.PageScalingScale));
                    pageScalingScaledProperty.Add(pageScalingParameterRef);
                    pageScalingOption.Add(pageScalingScaledProperty);

                    // Only a direct child Option of the fragment is replaced; if the fragment has
                    // none, the option built above is dropped.
                    var pageScalingTicket = curTicket.Element(Namespaces.PSNS.Psf.Option);
                    if (pageScalingTicket != null)
                    {
                        XmlDocumentManager.ReplaceWith(pageScalingTicket, pageScalingOption);
                    }
                }

                // support page scaling scale
                var targetMediaSizeTicket = curTicket.Descendants(Namespaces.PSNS.Psf.Feature).FirstOrDefault(x => this._string.Equals(Namespaces.PSNS.Ns0000.TargetMediaSize1.LocalName, Namespaces.PSNS.PrefixNameToXName(x.Attribute(_AttrName)?.Value).LocalName, StringComparison.CurrentCulture));
                if (targetMediaSizeTicket == null)
                {
                    return;
                }

                var option = new XElement(Namespaces.PSNS.Psf.Option);
                // Custom square scaling uses the user's scale parameter, cut to an int, as the
                // percentage: with a scale of 50 and a base width of 210000 the width parameter
                // becomes 105000.
                if (pageScaling.SelectedItem.Name == Namespaces.PSNS.Psk.CustomSquare)
                {
                    AddTargetMediaSizeScoredPropertyScaledWithParamRef(option, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeName, (int)scale.Value);
                    AddTargetMediaSizeScoredPropertyScaledWithParamRef(option, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeWidth, (int)scale.Value);
                    AddTargetMediaSizeScoredPropertyScaledWithParamRef(option, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeHeight, (int)scale.Value);
                }
                else if (pageScaling.SelectedItem.Name == Namespaces.PSNS.Ns0000.FitToRoll)
                {
                    // The roll width comes from the xDimension property of the selected input bin
                    // option; TryGetValue leaves pageWidthObj null when it is missing, which the
                    // check below catches.
                    _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageInputBin].SelectedItem.Model.Properties.TryGetValue("xDimension", out var pageWidthObj);
                    // Passing true takes the width and height from the selected PageMediaSize
                    // option instead of the page scaling TargetMediaSize sub-feature.
                    var deviceMediaWidth = GetTargetMediaSizeParamValue(Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeWidth, true);
                    var deviceMediaHeight = GetTargetMediaSizeParamValue(Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeHeight, true);

                    var pageRotate = this._compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageRotate]?.SelectedItem?.Name?.LocalName;

                    // Fit to roll needs the roll width, the device media width and a rotation. If
                    // any of them is missing, the TargetMediaSize option in the ticket is left
                    // untouched. A missing device media height is checked further on, only when
                    // the page is turned sideways.
                    if (this._string.IsNullOrWhiteSpace((string)((IPropertyModel)pageWidthObj)?.Value?.Value) || deviceMediaWidth is null || this._string.IsNullOrWhiteSpace(pageRotate))
                    {
                        return;
                    }

                    int margin = 0; //Current Margin define in FitToRoll is 0.
                    // Margins only count when the job margin layout is Standard; any other layout,
                    // or a missing selection, keeps the margin at 0.
                    if (this._compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Ns0000.JobMarginsLayout]?.SelectedItem?.Name == Namespaces.PSNS.Ns0000.Standard)
                    {
                        var jobUserMargin = this._compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Ns0000.JobUserMargin]?.SelectedItem?.Name.LocalName;
                        switch (jobUserMargin)
                        {
                            case MARGIN_3:
                                margin = 3000;
                                break;
                            case MARGIN_5:
                                margin = 5000;
                                break;
                            default:
                                break;
                        }
                    }

                    // margin in FTR is left and right space
                    var pageWidth = (int)((IPropertyModel)pageWidthObj)?.Value?.Value * 10 - margin * 2;
                    var percentage = 1.0;

                    // Option rotate takes precedence over landscape. E.g 
                    // feature PageMediaSize name="isoA4"  => option[@name="landscape"] And option Rotate180
                    // should results in clockwise rotation by 90 degrees on input paper and portrait print on physical paper.
                    var orientation = this._compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageOrientation]?.SelectedItem?.Name.LocalName;
                    // The height is the base when orientation is landscape with no rotation or 180
                    // degrees, or when orientation is anything else with 90 or 270 degrees; every
                    // other combination, including an unknown rotation, uses the width.
                    if ((this._string.Equals(orientation, Namespaces.PSNS.Psk.Landscape.LocalName, StringComparison.CurrentCulture) &&
                            (this._string.Equals(pageRotate, Namespaces.PSNS.Ns0000.NoRotation.LocalName, StringComparison.CurrentCulture) ||
                            this._string.Equals(pageRotate, Namespaces.PSNS.Ns0000.Rotate180.LocalName, StringComparison.CurrentCulture))) ||
                        (!this._string.Equals(orientation, Namespaces.PSNS.Psk.Landscape.LocalName, StringComparison.CurrentCulture) &&
                            (this._string.Equals(pageRotate, Namespaces.PSNS.Ns0000.Rotate90.LocalName, StringComparison.CurrentCulture) ||
                            this._string.Equals(pageRotate, Namespaces.PSNS.Ns0000.Rotate270.LocalName, StringComparison.CurrentCulture))))
                    {
                        // Scenario 1: In landscape mode, we will rotate the job by 90/270. So we need to use portrait print width instead of LFP print width to ensure that the job is stretched to 100% roll width.
                        // Scenario 2: In Portrait mode, we will rotate the job by 90/270. So we need to use LFP print width instead of portrait print width to ensure that the job is stretched to 100% roll width.
                        if (deviceMediaHeight is null)
                        {
                            return;
                        }

                        // Division in double, so the percentage keeps its fraction: 904400 /
                        // 210000 * 100 is about 430.67.
                        percentage = pageWidth / (double)(int)deviceMediaHeight * 100;
                    }
                    else
                    {
                        // Scenario 1: In landscape mode, we will not rotate the job OR we will rotate it by 180 degrees. The print width is device page width, so we can calculate the required print height.
                        // Scenario 2: In Portrait mode, we will not rotate the job OR we will rotate it by 180 degrees. The print width is device page width, so we can calculate the required print height.
                        percentage = pageWidth / (double)(int)deviceMediaWidth * 100;
                    }

                    // The same percentage is applied to width and height so the page keeps its
                    // aspect ratio; the name parameter is set to the custom name instead of being
                    // scaled.
                    AddTargetMediaSizeScoredPropertyScaledWithParamRef(option, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeName, percentage);
                    AddTargetMediaSizeScoredPropertyScaledWithParamRef(option, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeWidth, percentage);
                    AddTargetMediaSizeScoredPropertyScaledWithParamRef(option, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeHeight, percentage);
                }
                else
                {
                    // With any other scaling choice the parameters take the TargetMediaSize
                    // sub-feature's own name, width and height unscaled.
                    AddTargetMediaSizeScoredPropertyWithParamRef(option, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeName);
                    AddTargetMediaSizeScoredPropertyWithParamRef(option, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeWidth);
                    AddTargetMediaSizeScoredPropertyWithParamRef(option, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeHeight);
                }

                // Replaced only if the TargetMediaSize feature already has an Option child; the
                // parameter updates above stand either way.
                var targetMediaSizeOption = targetMediaSizeTicket.Element(Namespaces.PSNS.Psf.Option);
                if (targetMediaSizeOption != null)
                {
                    XmlDocumentManager.ReplaceWith(targetMediaSizeOption, option);
                }
            }
        }

        /// <summary>
        /// Appends to option a ScoredProperty whose ParameterRef has the same name as the property,
        /// then sets the matching parameter view model as applied and gives it the unscaled value
        /// from the page scaling TargetMediaSize sub-feature. A name with no parameter view model
        /// still gets its XML but no parameter update.
        /// </summary>
        private void AddTargetMediaSizeScoredPropertyWithParamRef(XElement option, XName paramRefName)
        {
            var spNode = new XElement(Namespaces.PSNS.Psf.ScoredProperty);
            spNode.SetAttributeValue(_AttrName, Namespaces.PSNS.XNameToPrefixName(paramRefName));

            var prNode = new XElement(Namespaces.PSNS.Psf.ParameterRef);
            prNode.SetAttributeValue(_AttrName, Namespaces.PSNS.XNameToPrefixName(paramRefName));
            spNode.Add(prNode);

            option.Add(spNode);

            var pmViewModel = _compositionModel.DicPartViewModel.ParameterDictionary;
            if (pmViewModel.ContainsKey(paramRefName))
            {
                pmViewModel[paramRefName].IsAppliedToTIcket = true;

                // In order for the item to be updated.
                pmViewModel[paramRefName].Value = this.GetTargetMediaSizeParamValue(paramRefName);
            }
        }

        /// <summary>
        /// Same XML as the unscaled builder, but the parameter value is the PageMediaSize value
        /// multiplied by value/100, value being a percentage; the name parameter gets the custom
        /// name instead.
        /// </summary>
        private void AddTargetMediaSizeScoredPropertyScaledWithParamRef(XElement option, XName paramRefName, double value)
        {
            var spNode = new XElement(Namespaces.PSNS.Psf.ScoredProperty);
            spNode.SetAttributeValue(_AttrName, Namespaces.PSNS.XNameToPrefixName(paramRefName));

            var prNode = new XElement(Namespaces.PSNS.Psf.ParameterRef);
            prNode.SetAttributeValue(_AttrName, Namespaces.PSNS.XNameToPrefixName(paramRefName));
            spNode.Add(prNode);

            option.Add(spNode);

            var pmViewModel = _compositionModel.DicPartViewModel.ParameterDictionary;
            if (pmViewModel.ContainsKey(paramRefName))
            {
                pmViewModel[paramRefName].IsAppliedToTIcket = true;
                if (paramRefName == Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeName)
                {
                    // Returns early so the name is never put through the numeric scaling below,
                    // which would try to read a name as an int.
                    pmViewModel[paramRefName].Value.AsString = this._LfpCustomTargetMediaSizeName;
                    return;
                }

                // Rounds half to even: a base of 5 at 50 percent gives 2.5, which becomes 2, not
                // 3.
                pmViewModel[paramRefName].Value.AsInt = (int)this._math.Round(((int)this.GetTargetMediaSizeParamValue(paramRefName, true)) * (value / 100), MidpointRounding.ToEven);
            }
        }

        /// <summary>
        /// Returns the selected media size option's prefixed name, width or height, depending on
        /// which parameter name is asked for; any other name gives a wrapper holding an empty
        /// string. Width and height come from the option's scored properties by local name, and a
        /// missing or non-property entry gives null, which the fit-to-roll code checks.
        /// </summary>
        private MultiTypeWrapper GetTargetMediaSizeParamValue(XName attrValue, bool isLfpPercentageScaling = false)
        {
            var value = new MultiTypeWrapper(string.Empty);

            // For LFP devices, if we allow page scaling, the page target media size is set to Portrait/Landscape with custom name. We need to use page media size as the base
            var targetMediaSize = isLfpPercentageScaling ? _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageMediaSize] : _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageScaling].SubFeatures[Namespaces.PSNS.Ns0000.TargetMediaSize1];
            if (Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeName == attrValue)
            {
                value.AsString = Namespaces.PSNS.XNameToPrefixName(targetMediaSize.SelectedItem.Name);
            }
            else if (Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeWidth == attrValue)
            {
                value = ((IPropertyModel)targetMediaSize.SelectedItem.Model.ScoredProperties[Namespaces.PSNS.Psk.MediaSizeWidth.LocalName])?.Value.Value;
            }
            else if (Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeHeight == attrValue)
            {
                value = ((IPropertyModel)targetMediaSize.SelectedItem.Model.ScoredProperties[Namespaces.PSNS.Psk.MediaSizeHeight.LocalName])?.Value.Value;
            }

            return value;
        }

        /// <summary>
        /// When the separator page feature is applied, every Feature element in curTicket is
        /// removed first, not just separator ones. If a page other than None is selected, a
        /// JobSeparatorPageConfigType feature is added, then a JobSeparatorPageAttributes feature
        /// carrying one property per attribute the selected option has. Each feature is added only
        /// if its sub-feature exists.
        /// </summary>
        private void CreateJobSeparatorTicketXML(XElement curTicket)
        {
            IFeaturePartViewModel featureJSP = _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Ns0000.JobSeparatorPage];
            if (featureJSP.IsAppliedToTIcket)
            {
                // Remove all existed Feature node
                if (curTicket.Descendants(Namespaces.PSNS.Psf.Feature).Any())
                    curTicket.Descendants(Namespaces.PSNS.Psf.Feature).Remove();

                // If the SeparatorPage is not "None", add Feature JobSeparatorPage, JobSeparatorPageConfigType and JobSeparatorPageAttributes in ticket.
                if (featureJSP.SelectedItem.Name != Namespaces.PSNS.Ns0000.None)
                {
                    // Create & add JobSeparatorPageConfigType Feature
                    if (featureJSP.SubFeatures.ContainsKey(Namespaces.PSNS.Ns0000.JobSeparatorPageConfigType))
                    {
                        var FeatureTicketJSPCT = CreateFeatureNode(Namespaces.PSNS.XNameToPrefixName(Namespaces.PSNS.Ns0000.JobSeparatorPageConfigType));
                        if (FeatureTicketJSPCT != null)
                        {
                            var optionTicketJSPCT = CreateOptionNode(Namespaces.PSNS.XNameToPrefixName(featureJSP.SubFeatures[Namespaces.PSNS.Ns0000.JobSeparatorPageConfigType].SelectedItem.Name));
                            if (optionTicketJSPCT != null)
                            {
                                FeatureTicketJSPCT.Add(optionTicketJSPCT);
                                XmlDocumentManager.Add(curTicket, FeatureTicketJSPCT);
                            }
                        }
                    }

                    // Create & add JobSeparatorPageAttributes Feature
                    if (featureJSP.SubFeatures.ContainsKey(Namespaces.PSNS.Ns0000.JobSeparatorPageAttributes))
                    {
                        var FeatureTicketJSPA = CreateFeatureNode(Namespaces.PSNS.XNameToPrefixName(Namespaces.PSNS.Ns0000.JobSeparatorPageAttributes));
                        if (FeatureTicketJSPA != null)
                        {
                            var optionTicketJSPA = CreateOptionNode(Namespaces.PSNS.XNameToPrefixName(featureJSP.SubFeatures[Namespaces.PSNS.Ns0000.JobSeparatorPageAttributes].SelectedItem.Name));
                            if (optionTicketJSPA != null)
                            {
                                var seleitem_JSPA = featureJSP.SubFeatures[Namespaces.PSNS.Ns0000.JobSeparatorPageAttributes].SelectedItem;
                                // Each of the five calls adds a Property only when the selected
                                // option's model has that property, so the feature may end up with
                                // anywhere from none to five properties.
                                CreateJobSeparatorPropertyNode(optionTicketJSPA, seleitem_JSPA, Namespaces.PSNS.Ns0000.SeparatorPageUserName);
                                CreateJobSeparatorPropertyNode(optionTicketJSPA, seleitem_JSPA, Namespaces.PSNS.Ns0000.SeparatorPageDocumentName);
                                CreateJobSeparatorPropertyNode(optionTicketJSPA, seleitem_JSPA, Namespaces.PSNS.Ns0000.SeparatorPageDateAndTime);
                                CreateJobSeparatorPropertyNode(optionTicketJSPA, seleitem_JSPA, Namespaces.PSNS.Ns0000.SeparatorPageMediaType);
                                CreateJobSeparatorPropertyNode(optionTicketJSPA, seleitem_JSPA, Namespaces.PSNS.Ns0000.SeparatorPageMediaInputBin);

                                FeatureTicketJSPA.Add(optionTicketJSPA);
                                XmlDocumentManager.Add(curTicket, FeatureTicketJSPA);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds nothing when any argument or the option's model is null or the property is absent;
        /// otherwise the property value is written as text through CreatePropertyNode.
        /// </summary>
        private void CreateJobSeparatorPropertyNode(XElement optionNode, IOptionPartViewModel SeparatorPageAttributes, XName propertyName)
        {
            if ((null != optionNode) && (null != SeparatorPageAttributes) && (null != propertyName) && (null != SeparatorPageAttributes.Model) && SeparatorPageAttributes.Model.Properties.ContainsKey(propertyName))
            {
                var Property = CreatePropertyNode(Namespaces.PSNS.XNameToPrefixName(propertyName),
                    (SeparatorPageAttributes.Model.Properties[propertyName] as IPropertyModel).Value.Value.ToString());
                if (Property != null)
                    XmlDocumentManager.Add(optionNode, Property);
            }
        }

        /// <summary>
        /// Returns null for an empty name or value. The Value element is copied from the capability
        /// XML, taken from the first Property of its first Feature, so the output keeps its
        /// namespaces; its first attribute is taken as the type attribute and set to propertyType.
        /// </summary>
        private XElement CreatePropertyNode
               (string propertyName, string propertyValue, string propertyType = "xsd:string")
        {
            XElement xElement = null;

            if (!_string.IsNullOrEmpty(propertyName)
                    && !_string.IsNullOrEmpty(propertyValue))
            {
                XElement propertyValNode = (_compositionModel.FeatureCompositionModel.CapabilityModel.CapabilityXML
                        .Element(Namespaces.PSNS.Psf.Feature).
                        Element(Namespaces.PSNS.Psf.Property).
                        Element(Namespaces.PSNS.Psf.Value));

                XName propertyTypeAttr = propertyValNode.FirstAttribute.Name;

                //Fill propertyName
                xElement = new XElement(Namespaces.PSNS.Psf.Property);
                xElement.SetAttributeValue(_AttrName, propertyName);

                //Fill Attribute xsi:type and propertyValue
                XElement xElementPropertyValue = new XElement(propertyValNode);
                xElementPropertyValue.Attribute(propertyTypeAttr).Value = propertyType;
                xElementPropertyValue.Value = propertyValue;

                //Add propertyValue XElement
                xElement.Add(xElementPropertyValue);
            }
            return xElement;
        }


        /// <summary>
        /// Returns null for a null or empty name, which is why callers check the result before
        /// adding it.
        /// </summary>
        private XElement CreateFeatureNode
               (string featureName)
        {
            XElement xElement = null;

            if (!_string.IsNullOrEmpty(featureName))
            {
                xElement = new XElement(Namespaces.PSNS.Psf.Feature);
                xElement?.SetAttributeValue(_AttrName, featureName);
            }

            return xElement;
        }

        /// <summary>
        /// Returns null for a null or empty name; the name is written as given, so callers pass it
        /// already in prefixed form.
        /// </summary>
        private XElement CreateOptionNode(string optionName)
        {
            XElement xElement = null;

            if (!_string.IsNullOrEmpty(optionName))
            {
                xElement = new XElement(Namespaces.PSNS.Psf.Option);
                xElement?.SetAttributeValue(_AttrName, optionName);
            }

            return xElement;
        }

        /// <summary>
        /// Finds the JobAccountId feature in the ticket by local name and, if any descendant
        /// carries an accountIdValue attribute, takes the first such value. The attribute is
        /// stripped from the ticket and the value is stored in the queue's persistence document as
        /// a JobAccountId element under the Persistence node, replacing an earlier one. With no
        /// feature or no attribute nothing changes.
        /// </summary>
        public void SpecialCaseForJobAccountId(XElement xElementPt)
        {
            var od = xElementPt.Descendants(Namespaces.PSNS.Psf.Feature)
                .FirstOrDefault(x => x.Attribute(_AttrName) != null && this._string.Equals(Namespaces.PSNS.PrefixNameToXName(x.Attribute(_AttrName).Value).LocalName, Namespaces.PSNS.Ns0000.JobAccountId.LocalName, StringComparison.CurrentCulture));
            if (od != null)
            {
                string jobAccountId = od.Descendants()?.Attributes()?.FirstOrDefault(x => x.Name == "accountIdValue")?.Value;
                if (jobAccountId != null)
                {
                    var firstOption = od.Descendants(Namespaces.PSNS.Psf.Option).FirstOrDefault();
                    // The attribute is removed from the first Option only. If that Option lacks
                    // it, nothing is removed.
                    firstOption?.Attributes()?.FirstOrDefault(x => x.Name == "accountIdValue")?.Remove();
                    IPersistenceManager pm = _compositionModel.PrinterExtensionArgs.PersistenceManager;
                    string cmdName = _compositionModel.PrinterExtensionArgs.QueueName;
                    // The persistence document is keyed by the queue name, so each print queue
                    // keeps its own stored account id.
                    Windows.Data.Xml.Dom.XmlDocument cmdNode = pm[cmdName];
                    Windows.Data.Xml.Dom.XmlElement accountIdElement = cmdNode.CreateElement(Namespaces.PSNS.Ns0000.JobAccountId.LocalName);
                    od?.Element(Namespaces.PSNS.Psf.Option)?.Attribute("name");
                    accountIdElement.SetAttribute("accountIdValue", jobAccountId);
                    // Uses an existing Persistence node when there is one, otherwise creates a new
                    // element.
                    var cmdPresistence = pm.GetFeaturePersistenceNode(cmdNode, "Persistence");
                    if (cmdPresistence == null)
                    {
                        cmdPresistence = cmdNode.CreateElement("Persistence");
                    }
                    // Removing the old JobAccountId node before appending keeps a single stored
                    // account id rather than one per call.
                    var cmdEl = pm.GetFeaturePersistenceNode(cmdNode, Namespaces.PSNS.Ns0000.JobAccountId.LocalName);
                    if (cmdEl != null)
                    {
                        cmdPresistence.RemoveChild(cmdEl);
                    }
                    cmdPresistence.AppendChild(accountIdElement);
                    // Saves the whole document back under the queue name, so the change lasts
                    // beyond this call.
                    pm.Save(cmdName, cmdNode);
                }
            }
        }

        #endregion
    }
}
