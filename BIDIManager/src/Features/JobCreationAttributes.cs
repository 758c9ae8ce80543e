/*
 * Saves the output-bin and finishings support attributes through the persistence service, under
 * the printer name given at construction. Whichever of the two attributes is present is copied
 * into a fresh dictionary, which is saved even when empty. The template itself is not changed.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using PelbeVex.Interfaces;
using System.Collections.Generic;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class JobCreationAttributes : IBIDIFeature
    {
        private readonly IIppAttributesPersistance _attributesPersistance;
        /// <summary>
        /// Holds the printer name, which is passed as the second argument of the save call.
        /// </summary>
        private readonly string _dir;

        public JobCreationAttributes(IIppAttributesPersistance attributesPersistance, string printerName)
        {
            _attributesPersistance = attributesPersistance;
            _dir = printerName;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            Dictionary<string, IppAttributeValue> createJobAttributes = new();

            if (ippResult.TryGetValue("output-bin-supported", out var IPPAttributeOutputBinSupported))
            {
                createJobAttributes.TryAdd("output-bin-supported", IPPAttributeOutputBinSupported);
            }
            if (ippResult.TryGetValue("finishings-supported", out var IPPAttributeFinishingSupported))
            {
                createJobAttributes.TryAdd("finishings-supported", IPPAttributeFinishingSupported);
            }
            _attributesPersistance.SaveIPPAttributes(createJobAttributes, _dir);
        }
    }
}
