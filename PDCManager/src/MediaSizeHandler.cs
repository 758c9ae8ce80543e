using System;
using System.Collections.Generic;
using System.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;
using PDCManager.Interfaces;
using FeatureMapper = PelbeVex.FeatureMapper;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Globalization;
using System.Xml.Linq;
using RalbeTia;
using Windows.Data.Xml.Dom;
using Windows.Globalization;
using BIDIManager.Templates;

namespace PDCManager
{
    /// <summary>
    /// Class for handling Media size pdc methods.
    /// </summary>
    /// <seealso cref="IPDCFeatureHandler" />
    public class MediaSizeHandler : IPDCFeatureHandler
    {
        #region PRIVATE MEMBERS

        /// <summary>
        /// The log
        /// </summary>
        private readonly IPSALogger _log;

        /// <summary>
        /// The PDC wrapper
        /// </summary>
        private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;

        /// <summary>
        /// The string wrapper
        /// </summary>
        private readonly IStringWrapper _string;
        #endregion

        #region CONSTRUCTORS/DESTRUCTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="MediaSizeHandler" /> class.
        /// </summary>
        public MediaSizeHandler(IPSALogger log, IXmlPrintDeviceCapabilitiesWrapper pdcWrapper, IStringWrapper s)
        {
            _log = log;
            _pdcWrapper = pdcWrapper;
            _string = s;
        }

        #endregion


        #region PUBLIC METHODS

        /// <summary>
        /// Updates the specified PDC.
        /// </summary>
        /// <param name="pdc">The PDC.</param>
        /// <param name="ippBidiData">The IPP bidi data.</param>
        /// <param name="printerName">Name of the printer.</param>
        /// <param name="strDefaultPdl">The default PDL.</param>
        public void Update(
            XmlDocument pdc,
            BidiDataTemplate ippBidiData,
            string printerName,
            ref string strDefaultPdl)
        {
            _pdcWrapper.Initialize(pdc);

            var pageMediaSizeFeature =
                _pdcWrapper.GetFeatureNode(Psk.PageMediaSize, createNewIfNotFound: true);

            this.MediaSizePDC(pageMediaSizeFeature, ippBidiData);
            // Region-based default overrides the default chosen from bidi data; prefixes are
            // turned into Clark notation so XName.Get accepts them.
            var defaultOptionName = GetDefaultOption().Replace("psk:", "{" + Psk.Namespace.NamespaceName + "}")
                .Replace("hp:", "{http://schemas.hp.com/ptpc/2006/1}");

            this.FixDuplicateDefaultOption(pageMediaSizeFeature, XName.Get(defaultOptionName));
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Get default media size
        /// </summary>
        /// <returns></returns>
        private static string GetDefaultOption()
        {
            // Uses the user's home region; metric regions get A4, others Letter.
            var geographicRegion = new GeographicRegion();
            var region = new RegionInfo(geographicRegion.Code);

            return region.IsMetric
                ? "psk:" + Psk.ISOA4.LocalName
                : "psk:" + Psk.NorthAmericaLetter.LocalName;
        }

        /// <summary>
        /// Media size pdc.
        /// </summary>
        /// <param name="pageMediaSizeFeature">The page media size feature.</param>
        /// <param name="bidiData">The bidi data.</param>
       private void MediaSizePDC(IXmlPdcFeatureNode pageMediaSizeFeature, BidiDataTemplate bidiData)
        {
            try
            {
                _log.I(() => "MediaSizePDC() Started");

                // Imageable sizes are rewritten only when no option is borderless and at least one
                // option exists.
                if (!this.HasBorderlessImageableSizeNode(pageMediaSizeFeature)
                    && pageMediaSizeFeature.Options.Any())
                {
                    this.FixImageableSize(pageMediaSizeFeature);
                }
                
                // Tracks each original option name with false; set to true once it has been
                // replaced by an IPP-named option, so each is replaced at most once.
                var renamedOptions = pageMediaSizeFeature.Options.Select(opt => new KeyValuePair<XName, bool>(opt.Name, false)).ToDictionary( x=>x.Key, x=>x.Value );
                this.AddIppMediaTypeOptions(bidiData, pageMediaSizeFeature, renamedOptions);
            }
            catch (Exception ex)
            {
                _log.E(() => ex.Message, () => ex);
            }

            _log.I(() => "MediaSizePDC() End");
        }

        /// <summary>
        /// Sets the portrait imageable size of each option to its full media width and height.
        /// </summary>
        /// <param name="pageMediaSizeFeature">The page media size feature.</param>
        public void FixImageableSize(IXmlPdcFeatureNode pageMediaSizeFeature)
        {
            // This is just a small fix for a unique issue. 

            // DV4 - FirstStop does not include a PortraitImageableSize node by 
            // default so nothing needs to be altered. DV5 - FirstStop does 
            // include a PortraitImageableSize node by default and is the 
            // Default option within the Media Size feature - therefore when 
            // the PT constructor determines that they are even because of 
            // the unchanged width/height params, the contents of PDC are then
            // copies into the PT.

            foreach (var optionNode in pageMediaSizeFeature.Options)
            {
                // Only options that already carry PortraitImageableSize are changed; the area
                // becomes the full sheet, e.g. 215900 by 279400 gives 0,0,215900,279400.
                var width = optionNode?.ScoredProperties.FirstOrDefault(p => p.Key == Psk.MediaSizeWidth).Value;
                var height = optionNode?.ScoredProperties.FirstOrDefault(p => p.Key == Psk.MediaSizeHeight).Value;
                var img = optionNode?.Properties.FirstOrDefault(p => p.Key == Psk12.PortraitImageableSize);

                if (width != null && height != null && img != null)
                {
                    var val = "0,0," + width + "," + height;
                    optionNode.SetProperty(Psk12.PortraitImageableSize, val);
                }
            }
        }


        /// <summary>
        /// Determines whether [has borderless imageatble size node] [the specified page media size feature].
        /// </summary>
        /// <param name="pageMediaSizeFeature">The page media size feature.</param>
        /// <returns><c>true</c> if [has borderless imageable size node] [the specified page media size feature]; otherwise, <c>false</c>.</returns>
        private bool HasBorderlessImageableSizeNode(IXmlPdcFeatureNode pageMediaSizeFeature)
        {
            return pageMediaSizeFeature.Options.Any(o => o.Properties.ContainsKey(Psk12.BorderlessImageableSize));
        }

        /// <summary>
        /// Adds the ipp media type options.
        /// </summary>
        /// <param name="bidiData">The bidi data.</param>
        /// <param name="pageMediaSizeNode">The page media size node.</param>
        /// <param name="renamedOptions">The renamed options.</param>
        private void AddIppMediaTypeOptions(BidiDataTemplate bidiData, IXmlPdcFeatureNode pageMediaSizeNode, Dictionary<XName, bool> renamedOptions)
        {
            foreach (var mediaSizeData in bidiData.MediaSizeIPPList)
            {
                string optionName = mediaSizeData.Key;

                // Empty keys would give an empty XName and throw, so they are skipped.
                if (_string.IsNullOrWhiteSpace(optionName))
                {
                    _log.W("MediaSizeHandler: Skipping empty media size key.");
                    continue;
                }

                // Reverse lookup of the display name by option value, case-insensitive; the first
                // match wins if several keys map to one value.
                var ippMediaSizeDisplayName = FeatureMapper.optionMap
                    .FirstOrDefault(kvp => kvp.Value.Equals(optionName, StringComparison.OrdinalIgnoreCase)).Key;

                if (_string.IsNullOrEmpty(ippMediaSizeDisplayName))
                {
                    _log.W($"MediaSizeHandler: No matching IPP key found for media size '{optionName}'");
                }

                var mediaSizeTemplate = mediaSizeData.Value;

                // Trimming happens after the lookup, so a key with surrounding spaces may fail to
                // match above.
                optionName = optionName.Trim();

                // Convert to X msnamespace
                var optionXNamespace = optionName.Replace("psk:", "{" + Psk.Namespace.NamespaceName + "}")
                    .Replace("hp:", "{http://schemas.hp.com/ptpc/2006/1}");

                mediaSizeTemplate.MediasizePDCName = optionName;

                // With no matching display name, Equals(null) yields false and the option is not
                // default.
                var isDefault = bidiData.MediaSizeDefault.Equals(ippMediaSizeDisplayName)
                    ? "true"
                    : "false";

                this.CreateAndAddOption(pageMediaSizeNode, XName.Get(optionXNamespace), isDefault,
                    mediaSizeTemplate.MediaWidth, mediaSizeTemplate.MediaHeight, renamedOptions);
            }
        }

        /// <summary>
        /// Creates the and add option.
        /// </summary>
        /// <param name="pageMediaSizeNode">The page media size node.</param>
        /// <param name="optionXName">Name of the option x.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="renamedOptions">The renamed options.</param>
        /// <param name="isIpp">if set to <c>true</c> [is ipp].</param>
        private void CreateAndAddOption(IXmlPdcFeatureNode pageMediaSizeNode, XName optionXName, string defaultValue, string width, string height, Dictionary<XName, bool> renamedOptions, bool isIpp = false)
        {
            // Check if the option already exists
            if (pageMediaSizeNode.Options.Any(opt => opt.Name.Equals(optionXName)))
            {
                // An existing option with the same name keeps its own size and default flag.
                _log.I($"Option '{optionXName}' already exists. Skipping creation.");
                return;
            }

            // Check if a matching option exists based on width and height
            var existingOption = pageMediaSizeNode.Options.FirstOrDefault(opt =>
            opt.ScoredProperties.TryGetValue(Psk.MediaSizeWidth, out var existingWidth) && existingWidth == width &&
                    opt.ScoredProperties.TryGetValue(Psk.MediaSizeHeight, out var existingHeight) && existingHeight == height &&
                    renamedOptions.TryGetValue(opt.Name, out var alreadyRenamed) && !alreadyRenamed);

            // Rename the existing option if a matching one is found
            if (existingOption != null)
            {
                // The entry keyed by the old name is marked renamed so it is not matched again.
                pageMediaSizeNode.RemoveOption(existingOption); // Remove the unamed option
                renamedOptions[existingOption.Name] = true;    // Mark this as renamed
                _log.I($"Renaming existing option '{existingOption.Name}' to '{optionXName}' based on matching width and height.");
            }

            // Create and configure the new option
            var optionNode = pageMediaSizeNode.AddOption(optionXName, defaultValue.Equals("true"));
            optionNode.AddScoredProperty(Psk.MediaSizeWidth, width, "xsd:integer");
            optionNode.AddScoredProperty(Psk.MediaSizeHeight, height, "xsd:integer");

            // Add PortraitImageableSize property
            var widthValue = int.Parse(width);
            var heightValue = int.Parse(height);
            var imageableSize = $"0,0,{widthValue},{heightValue}";
            optionNode.AddProperty(Psk12.PortraitImageableSize, imageableSize, "psf2:ImageableAreaType");
        }

        /// <summary>
        /// Fixes the duplicate default option.
        /// </summary>
        /// <param name="featureNode">The feature node.</param>
        /// <param name="defaultOptionName">Name of the default option.</param>
        public void FixDuplicateDefaultOption(IXmlPdcFeatureNode featureNode, XName defaultOptionName)
        {
            // The region default is forced on if present; if absent, existing defaults are left as
            // they are.
            var targetOption = featureNode.Options.FirstOrDefault(o => o.Name == defaultOptionName);
            if (targetOption != null)
            {
                targetOption.Default = true;
            }

            // Deferred query; re-evaluated at Count and foreach, which is fine since only
            // non-target options are cleared.
            var defaultOptions = featureNode.Options.Where(o => o.Default);
            if (defaultOptions.Count() <= 1)
            {
                return;
            }

            foreach (var option in defaultOptions)
            {
                if (option.Name == defaultOptionName)
                {
                    continue;
                }

                // Clears every other default so only the region default remains when it exists.
                option.Default = false;
            }
        }

        #endregion
    }
}
