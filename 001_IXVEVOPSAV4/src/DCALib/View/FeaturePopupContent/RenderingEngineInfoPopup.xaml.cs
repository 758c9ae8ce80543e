using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent
{
    public sealed partial class RenderingEngineInfoPopup : UserControl
    {
        /// <summary>
        /// Builds the popup from its XAML; title, heading and body are bound in markup.
        /// </summary>
        public RenderingEngineInfoPopup()
        {
            this.InitializeComponent();
        }
    }
}
