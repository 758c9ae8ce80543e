/*
 * Page preview contract with methods to draw and remove the preview.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces
{
    public interface IPreviewPageVM
    {
        public void DrawPagePreview();

        public void RemovePagePreview();
    }
}
