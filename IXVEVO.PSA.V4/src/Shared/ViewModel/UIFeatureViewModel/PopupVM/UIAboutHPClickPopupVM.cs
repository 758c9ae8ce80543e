/*
 * Popup view model that carries only a title and a version string, both set by the constructor;
 * ClickVersion raises PropertyChanged, so the version can be replaced while shown.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIAboutHPClickPopupVM : FeaturePopupViewModelBase, IUIAboutHPClickPopupVM
    {
        private string _clickVersion;

        public string ClickVersion
        {
            get { return _clickVersion; }
            set
            {
                _clickVersion = value;
                OnPropertyChanged();
            }
        }

        public UIAboutHPClickPopupVM(string title, string version)
        {
            Title = title;
            ClickVersion = version;
        }
    }
}
