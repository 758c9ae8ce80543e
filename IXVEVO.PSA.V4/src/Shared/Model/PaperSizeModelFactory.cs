/*
 * Builds a dictionary of paper size models keyed by paper size name, from the semicolon-separated
 * custom media sizes string in the user property bag. Each non-blank piece is passed to a
 * PaperSizeModel.
 */
using System;
using System.Collections.Generic;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class PaperSizeModelFactory : IPaperSizeModelFactory
    {
        private readonly IStringWrapper _string;
        public PaperSizeModelFactory(IStringWrapper s)
        {
            _string = s;
        }

        #region IPaperSizeModelFactory

        public Dictionary<string,IPaperSizeModel> GetPaperSizeModelDictionary(IPrinterExtensionEventArgsBase args)
        {
            var dic = new Dictionary<string,IPaperSizeModel>();
            // Without property bags, the result is an empty dictionary.
            if (args.PropertyBags != null)
            {
                if (_string.IsNullOrWhiteSpace(args.PropertyBags.UPB.CustomMediaSizesString))
                {
                    // A null or whitespace string is written back into the property bag as an
                    // empty string before it is split.
                    args.PropertyBags.UPB.CustomMediaSizesString = string.Empty;
                }
                // For example, "A;B;" splits into "A", "B" and an empty piece, and the empty piece
                // is skipped below.
                var tempString = _string.Split(args.PropertyBags.UPB.CustomMediaSizesString, ';');
                foreach (var tempStringSub in tempString)
                {
                    // Blank pieces and pieces that are exactly "\r\n" are skipped.
                    if (!_string.IsNullOrWhiteSpace(tempStringSub) && !_string.Equals(tempStringSub, "\r\n", StringComparison.CurrentCulture))
                    {
                        var paperSizeModel = new PaperSizeModel(tempStringSub);
                        // Add throws if two pieces give the same PaperSizeName, and nothing here
                        // catches that exception.
                        dic.Add(paperSizeModel.PaperSizeName, paperSizeModel);
                    }

                }
            }
            return dic;
        }

        #endregion
    }
}
