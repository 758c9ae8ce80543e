/*
 * The explicit values 0 to 3 keep each kind's number fixed even if the members are reordered.
 */
namespace PelbeVex.Interfaces
{
    public enum ConfigurationKind
    {
        Disable = 0,
        Remove = 1,
        Install = 2,
        Enforce = 3
    }
}
