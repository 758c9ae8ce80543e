/*
 * Names from the second Print Schema Framework namespace. Unlike most Psf constants, every name
 * here other than Prefix and Namespace is already prefixed with psf2, and several local parts are
 * lower case.
 */
namespace PelbeVex
{
    public static class Psf2
    {
        public const string Prefix = "psf2";
        public const string Namespace = "http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2";
        public const string Psf2_feature = "psf2:feature";
        public const string Psf2_type = "psf2:psftype";
        public const string Psf2_default = "psf2:default";
        public const string Psf2_Option = "psf2:option";
        public const string Psf2InvalidCombinationEntry = "psf2:InvalidCombinationEntry";
        public const string InvalidCombination = "psf2:InvalidCombination";
        public const string ImageableAreaType = "psf2:ImageableAreaType";
    }
}
