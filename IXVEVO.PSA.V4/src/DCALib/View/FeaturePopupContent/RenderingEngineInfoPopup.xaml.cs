using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent
{
    public sealed partial class RenderingEngineInfoPopup : UserControl
    {
        /// <summary>
        /// Builds the popup from its XAML; its texts and close button are bound to the DataContext.
        /// </summary>
        public RenderingEngineInfoPopup()
        {
            this.InitializeComponent();
        }
    }
}
