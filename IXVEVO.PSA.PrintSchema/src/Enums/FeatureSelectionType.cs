/*
 * Enumerates single or multiple selection, with camel-case Description strings pickOne and
 * pickMany.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.PrintSchema.Enums
{
    public enum FeatureSelectionType
    {
        [Description("pickOne")]
        PickOne,
        [Description("pickMany")]
        PickMany,
    }
}
