/*
 * Reports as a single boolean whether a print ticket validation passed.
 */
namespace PelbeVex.Wrappers.Interfaces;

public interface IPTValidationResultWrapper
{
    bool Validated { get; }
}
