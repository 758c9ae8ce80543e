/*
 * Gives access to the shared modal navigation service used for popups.
 */
namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    public interface IGlobalPopupServices
    {
        IModalService ModalService { get; }
    }
}
