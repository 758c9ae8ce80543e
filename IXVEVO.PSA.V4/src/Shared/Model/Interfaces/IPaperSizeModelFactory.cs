/*
 * Builds string-keyed paper size models for a printer from its extension event arguments.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    public interface IPaperSizeModelFactory
    {
        Dictionary<string, IPaperSizeModel> GetPaperSizeModelDictionary(IPrinterExtensionEventArgsBase args);
    }
}
