/*
 * Loads device property bag XML text into the template, first from a model-specific file in the
 * installed package and otherwise from a default file. The PDF flag is derived between those two
 * steps. It therefore reflects only the model-specific file and is false whenever the default file
 * is used. If neither file exists, DPBData is set to the empty string.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using Windows.Devices.Printers;
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using RalbeTia;
using PelbeVex.Interfaces;
using System;

namespace BIDIManager.Features
{
    public class DevicePropertyBag : IBIDIFeature
    {
        private readonly IFeatureValueChecker _valueChecker;
        private readonly IWebClientWrapper _webClientWrapper;
        private readonly IPathWrapper _pathWrapper;
        private readonly IFileSystemManager _fileManager;
        private readonly IStringWrapper _string;
        private readonly IPackageWrapper _package;
        private readonly IPSALogger _log;

        public DevicePropertyBag(IFeatureValueChecker valueChecker, IWebClientWrapper webClientWrapper,
            IPathWrapper pathWrapper, IFileSystemManager fileManager, IStringWrapper str, IPackageWrapper package, IPSALogger log)
        {
            _valueChecker = valueChecker;
            _webClientWrapper = webClientWrapper;
            _pathWrapper = pathWrapper;
            _fileManager = fileManager;
            _string = str;
            _package = package;
            _log = log;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            string dpb = string.Empty;

            if (!_string.IsNullOrEmpty(bidiObj.PrinterModel))
            {
                // The file name is the upper-cased model with the listed substrings removed in
                // this order, followed by .xml. For example, "Model X-100 PostScript Printer"
                // becomes "MODEL X-100 POSTSCRIPT PRINTER", then "MODELX100PRINTER" once
                // POSTSCRIPT, spaces and dashes are dropped, and finally "MODELX100.xml".
                string dpbFileName = bidiObj.PrinterModel.ToUpper().Replace("POSTSCRIPT", "").Replace(" ", "")
                    .Replace("-", "").Replace("PRINTER", "") + ".xml";
                string dpbPath = _pathWrapper.Combine(_package.GetCurrentInstalledLocationPath(), "PropertyBags\\", dpbFileName);
                if (_fileManager.Exists(dpbPath))
                {
                    dpb = _fileManager.ReadAllText(dpbPath);
                }
            }

            // A case-insensitive substring search for the ADBPDF key element, which is false when
            // dpb is still empty.
            bidiObj.IsPdfPdlInDPB = _string.Contains(dpb, "Key name=\"ADBPDF\"", StringComparison.OrdinalIgnoreCase);
            _log.I(bidiObj.IsPdfPdlInDPB ? "DPB contains ADBPDF PDL" : "DPB does not contain ADBPDF PDL");

            // The default file is read only when no model file was read, which includes a null or
            // empty PrinterModel and a missing model file.
            if (_string.IsNullOrEmpty(dpb))
            {
                string defaultDpbFilePath = _pathWrapper.Combine(_package.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", "SupportedFiles\\DefaultDPB.xml");
                if (_fileManager.Exists(defaultDpbFilePath))
                {
                    dpb = _fileManager.ReadAllText(defaultDpbFilePath);
                }
            }

            bidiObj.DPBData = dpb;
        }
    }
}
