/*
 * Shows a warning popup with three outcomes, close, OK and disable, each of which completes the
 * injected task completion source. Only the disable button sets DisablePreview to true. Text is
 * the localized message formatted with the value 5.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIXPSPreviewPagesWarningVM : FeaturePopupViewModelBase, IUIXPSPreviewPagesWarningVM
    {
        private readonly ITaskCompletionSourceWrapper _taskCompletionSource;

        public UIXPSPreviewPagesWarningVM(
            IGPDStringDictionary gpdStringDictionary,
            IStringWrapper s,
            ITaskCompletionSourceWrapper taskCompletionSource)
        {
            _taskCompletionSource = taskCompletionSource;
            // Defaults to false, so closing the popup or pressing OK leaves DisablePreview false.
            DisablePreview = false;
            Title = gpdStringDictionary.GetString("IDS_DISABLE_PREVIEW_TITLE");
            // The close button resolves the popup the same way as OK.
            CloseCommand = new RelayCommand(null, x =>
            {
                this.SetResult();
            });

            Commands.Add(new FeaturePopupCommand("IDS_OK", new RelayCommand(null,
                x =>
                {
                    this.SetResult();
                }
            ),true, gpdStringDictionary));

            Commands.Add(new FeaturePopupCommand("IDS_DISABLE", new RelayCommand(null,
                x =>
                {
                    this.SetResult(true);
                }
            ),false, gpdStringDictionary));

            Text = s.Format(gpdStringDictionary.GetString("IDS_DISABLE_PREVIEW_MULTIPAGE_TEXT"), 5u);
        }

        public bool DisablePreview { get; set; }
        public string Text { get; }

        /// <summary>
        /// Acts only while the task has not run to completion, so the first button pressed decides
        /// DisablePreview and later presses change nothing.
        /// </summary>
        public void SetResult(bool disablePreview = false)
        {
            if (_taskCompletionSource.Task.Status != System.Threading.Tasks.TaskStatus.RanToCompletion)
            {
                this.DisablePreview = disablePreview;
                _taskCompletionSource.TrySetResult();
            }
        }
    }
}
