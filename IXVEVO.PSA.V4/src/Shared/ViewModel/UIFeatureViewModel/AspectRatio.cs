/*
 * Internal enum with two aspect ratio values, Normal and Long.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel
{
    internal enum AspectRatio
    {
        Normal,
        Long
    }
}
