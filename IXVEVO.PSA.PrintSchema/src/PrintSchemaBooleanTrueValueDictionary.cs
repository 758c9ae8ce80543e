/*
 * Looks up which option counts as the on or true choice for a fixed set of two-state features,
 * using one static table shared by all instances.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;


namespace IXVEVO.PSA.PrintSchema {
    /// <summary>
    /// Maps feature names to the option name that stands for their "true" value.
    /// </summary>
    public class PrintSchemaBooleanTrueValueDictionary : IPrintSchemaBooleanTrueValueDictionary {
        #region Fields

        /// <summary>
        /// Keys are the features' local names, converted implicitly to XName with no namespace,
        /// while values keep their full namespace. The table is filled once when the type is first
        /// used and is only read afterwards.
        /// </summary>
        private static readonly Dictionary<XName, XName> dict = new Dictionary<XName, XName> {
    		   {PSNS.Psk.DocumentCollate.LocalName, PSNS.Psk.Collated },
    		   {PSNS.Psk.PageOrientation.LocalName, PSNS.Psk.Portrait },
    		   {PSNS.Ns0000.PageBlackText.LocalName, PSNS.Ns0000.BlackText },
    		   {PSNS.Ns0000.DocumentMargins.LocalName, PSNS.Ns0000.Alternate }, 
    		   {PSNS.Ns0000.JobEnableAutoCutter.LocalName, PSNS.Ns0000.On }, 
    		   {PSNS.Ns0000.JobEnableMultiPageCutter.LocalName, PSNS.Ns0000.On },
    		   {PSNS.Ns0000.JobRemoveBlankAreas.LocalName, PSNS.Ns0000.On },
    		   {PSNS.Ns0000.PagePantoneEmulation.LocalName, PSNS.Ns0000.On },
    		   {PSNS.Ns0000.JobPhotoEnhancement.LocalName, PSNS.Ns0000.On },
    		   {PSNS.Ns0000.JobAutoSharpen.LocalName, PSNS.Ns0000.On },
    		   {PSNS.Ns0000.JobAutoTone.LocalName, PSNS.Ns0000.On },
    		   {PSNS.Ns0000.JobStorageJobName.LocalName, PSNS.Ns0000.JobNameCustom },
    		   {PSNS.Ns0000.JobStorageUserName.LocalName, PSNS.Ns0000.UserNameCustom },
    		   {PSNS.Ns0000.JobStorageStore.LocalName, PSNS.Ns0000.On },
    		   {PSNS.Ns0000.PageRotate180.LocalName, PSNS.Ns0000.Rotate180 },
    		   {PSNS.Psk.PageMirrorImage.LocalName,  PSNS.Psk.MirrorImageWidth },
    		   {PSNS.Ns0000.NUpBorders.LocalName, PSNS.Ns0000.On },
    		   {PSNS.Ns0000.PromptOnPrinting.LocalName, PSNS.Ns0000.ShowEJADialog },
    		   {PSNS.Ns0000.JobEnableCropLines.LocalName, PSNS.Ns0000.On },
    		   {PSNS.Ns0000.JobAccountId.LocalName, PSNS.Ns0000.ON }, 
    		   {PSNS.Ns0000.JobGlossEnhancer.LocalName, PSNS.Ns0000.FullPage }, 
    		   {PSNS.Ns0000.UI_DeleteFromJobStorageToggle.LocalName, PSNS.Ns0000.On }, 
    		   {PSNS.Ns0000.JobEnableVerticalCutter.LocalName, PSNS.Ns0000.On }, 
                   {PSNS.Ns0000.PagePdfPassthroughActivated.LocalName, PSNS.Ns0000.Enabled },

    	   };

        #endregion

        #region IPrintSchemaBooleanTrueValueDictionary Members

        /// <summary>
        /// Returns the "true value" for a feature name from the dictionary, or null if the feature is not present.
        /// </summary>
        public XName GetTrueValueName(XName featurename) {
            // Only the local name of the query is compared, so a feature in any namespace matches:
            // a name whose local part is DocumentCollate returns PSNS.Psk.Collated, and an
            // unlisted name returns null.
            if (!dict.ContainsKey(featurename.LocalName)) {
                return null;
            }
            return dict[featurename.LocalName];
        }

        #endregion
    }
}
