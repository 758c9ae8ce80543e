/*
 * View model contract to start, stop and initially run constraint checks.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IConstraintViewModel : IViewModelBase
    {
        void StartMonitoring();

        void StopMonitoring();

        void RunInitialConstraint();
    }
}
