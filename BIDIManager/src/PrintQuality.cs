/*
 * Collects print quality modes for the bidi template. When hp-print-quality-supported is present,
 * each of its collections becomes an HpPrintQualityTemplate. Its mode, option name, type, optimal
 * resolution and display string are read from member integers and resolved through three maps
 * supplied to the constructor. Without that attribute, the print-quality-default and
 * print-quality-supported enums are copied instead. The DisplayString enum declared alongside
 * lists display string codes.
 */
using System.Collections.Generic;
using System.Linq;
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using Windows.Devices.Printers;

namespace BIDIManager
{
    /// <summary>
    /// Display string codes grouped by range. The DefinedInIPP members use the same numbers as
    /// PrintQualityType.
    /// </summary>
    public enum DisplayString
    {
        cLaserQualityNormalMode = 1000,
        cLaserQualityBestMode = 1002,
        cLaserQualityDraftMode = 1003,
        cLaserQualityMaximumMode = 1004,
        cLaserQualityEconoMode = 1005,

        cInkQualityDraftMode = 3000,
        cInkQualityNormalMode = 3001,
        cInkQualityBestMode = 3002,
        cInkQualityMaximumMode = 3003,

        cDraftDefinedInIPP = 3,
        cNormalDefinedInIPP = 4,
        cHighDefinedInIPP = 5,

        cMaxDefinedInIPP = 10,

        cEconomodeDefinedInIPP = 11,

        cQualityQuickDraftMode = 3020,
        cQualityHPStandardMode = 3030,
        cQualityPremiumMode = 3040,
        cQualityDetailedMode = 3050,
        cQualityCustom1Mode = 3060,
        cQualityCustom2Mode = 3070,
        cQualityCustom3Mode = 3080
    }
}

namespace BIDIManager.Features
{
    public class PrintQuality : IBIDIFeature
    {
        /// <summary>
        /// Maps a mode code to an option name, used both for pq-mode directly and for modes derived
        /// from type.
        /// </summary>
        private IReadOnlyDictionary<int, string> hpQualityModeMap;
        /// <summary>
        /// Maps a type code to a mode code, consulted only when a collection has no pq-mode.
        /// </summary>
        private IReadOnlyDictionary<int, int> hpTypeModeMap;
        /// <summary>
        /// Maps a display string code to a display name. Codes absent from it leave the name unset.
        /// </summary>
        private IReadOnlyDictionary<int, string> HpPrintQualityDisplayMap;
        private IFeatureValueChecker valueChecker;

        public PrintQuality(IFeatureValueChecker valueChecker, IReadOnlyDictionary<int, string> hpQualityModeMap, IReadOnlyDictionary<int, int> hpTypeModeMap, IReadOnlyDictionary<int, string> HpPrintQualityDisplayMap)
        {
            this.hpQualityModeMap = hpQualityModeMap;
            this.hpTypeModeMap = hpTypeModeMap;
            this.HpPrintQualityDisplayMap = HpPrintQualityDisplayMap;
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (!ippResult.TryGetValue("hp-print-quality-supported", out IppAttributeValue qualitySupported))
            {
                QualityNotSupported(ippResult, bidiObj);
                return;
            }

            valueChecker.CheckValueType(qualitySupported, IppAttributeValueKind.Collection, "hp-print-quality-supported");
            foreach (IReadOnlyDictionary<string, IppAttributeValue> qualityCol in qualitySupported.GetCollectionArray())
            {
                HpPrintQualityTemplate quality = new HpPrintQualityTemplate();
                string optionName = string.Empty;
                if (qualityCol.TryGetValue("pq-mode", out IppAttributeValue pqMode))
                {
                    // A mode missing from the map sets optionName to null, which the empty check
                    // below treats like no name.
                    hpQualityModeMap.TryGetValue(pqMode.GetIntegerArray().First(), out optionName);
                    quality.PqMode = pqMode.GetIntegerArray().First();
                }
                if (qualityCol.TryGetValue("type", out IppAttributeValue pqType))
                {
                    quality.PqType = pqType.GetIntegerArray().First();
                    // pqMode is null here because TryGetValue outputs null when pq-mode is absent.
                    // A type missing from hpTypeModeMap then gives mode 0, which is stored and
                    // also looked up for a name.
                    if (pqMode == null)
                    {
                        hpTypeModeMap.TryGetValue(quality.PqType, out int mode);
                        hpQualityModeMap.TryGetValue(mode, out optionName);
                        quality.PqMode = mode;
                    }
                }
                // optionName starts empty and stays empty or null when no lookup succeeds, so
                // PqOptionName is only assigned a real name.
                if (!string.IsNullOrEmpty(optionName))
                {
                    quality.PqOptionName = optionName;
                }
                if (qualityCol.TryGetValue("optimal-resolution", out IppAttributeValue optimalResolution))
                {
                    quality.PqOptimalRes = optimalResolution.GetIntegerArray().First();
                }
                if (qualityCol.TryGetValue("display-string", out IppAttributeValue displayString))
                {
                    quality.PqDisplayString = displayString.GetIntegerArray().First();
                    if (HpPrintQualityDisplayMap.TryGetValue(displayString.GetIntegerArray().First(), out string displayName))
                    {
                        quality.PqDisplayStringName = displayName;
                    }
                }
                // Every collection is added, even one with none of the expected members.
                bidiObj.HpPrintQualityList.Add(quality);
            }
        }

        private void QualityNotSupported(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.TryGetValue("print-quality-default", out IppAttributeValue qualityDefault))
            {
                valueChecker.CheckValueType(qualityDefault, IppAttributeValueKind.Enum, "print-quality-default");
                // Each value overwrites the last, so the default ends up as the final element of
                // the enum array. It stays unchanged when the array is empty.
                foreach (int value in qualityDefault.GetEnumArray())
                {
                    bidiObj.PrintQualityDefault = value;
                }
            }
            if (ippResult.TryGetValue("print-quality-supported", out IppAttributeValue qualitySupported))
            {
                valueChecker.CheckValueType(qualitySupported, IppAttributeValueKind.Enum, "print-quality-supported");
                foreach (int value in qualitySupported.GetEnumArray())
                {
                    bidiObj.PrintQualityList.Add(value);
                }
            }
        }
    }
}
