/*
 * Switch component that declares its own read-only IsVisible.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IJobStorageDeleteComponentVM : ISimpleSwitchComponentVM
    {
        bool IsVisible { get; }
    }
}
