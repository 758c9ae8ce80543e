/*
 * One cached operand: a feature, an option and a scored property name with its value, all
 * read-only.
 */
using IXVEVO.PSA.PrintSchema.Utils;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces
{
    public interface IOperandCache
    {
        XName Feature { get; }
        string Option { get; }
        XName ScoredPropertyName { get; }
        MultiTypeWrapper ScoredPropertyValue { get; }
    }
}
