/*
 * One summary entry: a source object, a name and a list of string values.
 */
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface ISummaryItem
    {
        object Source { get; }
        string Name { get; }

        List<string> Values { get; }
    }
}
