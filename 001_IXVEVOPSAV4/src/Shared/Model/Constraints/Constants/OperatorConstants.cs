using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Models.Operators;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Constants
{
    /// <summary>
    /// Operator names used when reading constraint rules.
    /// </summary>
    internal static class OperatorConstants
    {        
        public const string Or = "Or";       
    }
}
