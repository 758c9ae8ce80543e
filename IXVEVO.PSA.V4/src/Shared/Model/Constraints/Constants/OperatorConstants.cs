/*
 * Holds operator name text for constraint code.
 */
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Constants
{
    internal static class OperatorConstants
    {        
        public const string Or = "Or";       
    }
}
