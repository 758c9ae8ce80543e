/*
 * Builds the template's folding-style map from the printer's finishing collection database. Each
 * database entry with a folding member becomes one FoldingStylesTemplate, keyed by its finishing
 * template name. Entries without folding are ignored. A missing database attribute leaves the map
 * untouched, and a wrong kind throws from the checker.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class FoldingStyles : IBIDIFeature
    {
        private readonly IFeatureValueChecker valueChecker;

        public FoldingStyles(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (!ippResult.TryGetValue("finishings-col-database", out var finishingsColDatabase))
            {
                return;
            }

            valueChecker.CheckValueType(finishingsColDatabase, IppAttributeValueKind.Collection, "finishings-col-database");

            foreach (var finishingTemplate in finishingsColDatabase.GetCollectionArray())
            {
                if (finishingTemplate.TryGetValue("folding", out var folding))
                {
                    // Only the first folding collection and the first value of each member are
                    // used. Members are read with the indexer and First(), so an entry that lacks
                    // one of them or holds an empty array throws out of the method. That exception
                    // also stops processing of the later entries.
                    var foldingValues = folding.GetCollectionArray().First();
                    var templateName = finishingTemplate["finishing-template"].GetKeywordArray().First();
                    var mediaSizeName = finishingTemplate["media-size-name"].GetKeywordArray().First();
                    var foldingDirection = foldingValues["folding-direction"].GetKeywordArray().First();
                    var foldingOffset = foldingValues["folding-offset"].GetIntegerArray().First();
                    var foldingReferenceEdge = foldingValues["folding-reference-edge"].GetKeywordArray().First();

                    var foldingTemplate = new FoldingStylesTemplate(templateName, mediaSizeName, foldingDirection, foldingOffset, foldingReferenceEdge);
                    // Only the first database entry for each template name is kept; later entries
                    // with the same name are skipped.
                    if (!bidiObj.FoldingStylesList.ContainsKey(templateName))
                    {
                        bidiObj.FoldingStylesList.Add(templateName, foldingTemplate);
                    }
                }
            }
        }
    }
}
