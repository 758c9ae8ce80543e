/*
 * Feature is 0 and later members count up implicitly, so inserting a member shifts the value of
 * every member after it.
 */
namespace PelbeVex.Interfaces
{
    public enum DpbMapNodeType
    {
        Feature = 0,
        Option,
        Property,
        ParameterDef,
        Messages,
        PartialName
    };

}
