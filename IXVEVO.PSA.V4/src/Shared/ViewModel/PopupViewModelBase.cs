/*
 * Abstract base for popup view models, adding one IsVisibility flag that raises PropertyChanged on
 * every assignment, even an unchanged value.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    public abstract class PopupViewModelBase : ViewModelBase, IPopupViewModel
    {
        private bool _IsVisibility;
        public bool IsVisibility
        {
            get => _IsVisibility;
            set
            {
                _IsVisibility = value;
                OnPropertyChanged("IsVisibility");
            }
        }
    }
}
