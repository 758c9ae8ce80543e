using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.Controls
{
    /// <summary>
    /// Preset choice at the top of the settings page: the preset combo with its reset and save
    /// buttons, bound to the page's IPresetViewModel.
    /// </summary>
    public sealed partial class PresetPopup : UserControl
    {
        public PresetPopup()
        {
            this.InitializeComponent();
        }
    }
}
