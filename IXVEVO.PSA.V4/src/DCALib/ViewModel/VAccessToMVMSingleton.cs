/*
 * Keeps one shared IVAccessToMVM, which stays null until Init sets it and is replaced by each
 * later Init call.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.ViewModel;

public static class VAccessToMVMSingleton
{
    public static IVAccessToMVM? VAccessToMVM { get; private set; }

    public static void Init(IVAccessToMVM accessToMvm)
    {
        VAccessToMVM = accessToMvm;
    }
}
