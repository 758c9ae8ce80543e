/*
 * Holds the title, heading and body of an information popup; the heading and body raise change
 * notifications when they are replaced after construction.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIRenderingEngineInfoPopupVM : FeaturePopupViewModelBase, IUIRenderingEngineInfoPopupVM
    {
        private string _heading;
        private string _body;

        public string Heading
        {
            get { return _heading; }
            set
            {
                _heading = value;
                OnPropertyChanged("Heading");
            }
        }

        public string Body
        {
            get { return _body; }
            set
            {
                _body = value;
                OnPropertyChanged("Body");
            }
        }

        /// <summary>
        /// Both texts go straight to their fields, so no change notification fires during
        /// construction; the title is set on the base class.
        /// </summary>
        public UIRenderingEngineInfoPopupVM(string title, string heading, string body)
        {
            Title = title;
            _heading = heading;
            _body = body;
        }
    }
}
