/*
 * Picks a data template for each settings-config item from the type of its component view model.
 * The component is tested against a fixed list of interfaces and the first match wins. The control
 * class also lets Enter flip its toggle switches.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;
using IXVEVO.PSA.V4.DCALib.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig
{
    /// <summary>
    /// Each of the eleven template properties matches one component view model interface checked in
    /// GetTemplateForItem.
    /// </summary>
    public class SimpleConfigControlDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template is set from XAML; one left unset makes matching items get a null template.
        /// </summary>
        public Microsoft.UI.Xaml.DataTemplate SimpleComboTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate SimpleSwitchTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate SimpleNumericTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate ImageRadioTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate MirrorTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate SimpleTextBoxTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate ActivatePdfPasstroughTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate RenderingEngineTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate FamilyFilteringTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate JobStorageDeleteTemplate { get; set; }
        public Microsoft.UI.Xaml.DataTemplate BorderlessKeepScaleTemplate { get; set; }

        /// <summary>
        /// Both overloads go through GetTemplateForItem, so the container never affects the choice.
        /// </summary>
        protected override Microsoft.UI.Xaml.DataTemplate SelectTemplateCore(object item)
        {
            return GetTemplateForItem(item);
        }

        protected override Microsoft.UI.Xaml.DataTemplate SelectTemplateCore(object item, Microsoft.UI.Xaml.DependencyObject container)
        {
            return GetTemplateForItem(item);
        }

        private Microsoft.UI.Xaml.DataTemplate GetTemplateForItem(object item)
        {
            // Items that are not IComponentSettingsConfig, and items whose ComponentVM matches
            // none of the interfaces, fall through to the final null.
            var settingVM = item as IComponentSettingsConfig;
            if (settingVM != null)
            {
                var componentVM = settingVM.ComponentVM;
                // Order decides ties: a component implementing more than one of these interfaces
                // gets the template of the first one tested, so a component that is both an
                // IJobStorageDeleteComponentVM and an ISimpleSwitchComponentVM gets
                // JobStorageDeleteTemplate.
                if (componentVM is ISimpleComboComponentVM)
                {
                    return SimpleComboTemplate;
                }
                else if(componentVM is IActivatePdfPasstroughComponentVM)
                {
                    return ActivatePdfPasstroughTemplate;
                }
                else if (componentVM is IJobStorageDeleteComponentVM)
                {
                    return JobStorageDeleteTemplate;
                }
                else if (componentVM is ISimpleSwitchComponentVM)
                {
                    return SimpleSwitchTemplate;
                }
                else if (componentVM is ISimpleNumericComponentVM)
                {
                    return SimpleNumericTemplate;
                }
                else if (componentVM is IImageRadioComponentVM)
                {
                    return ImageRadioTemplate;
                }
                else if (componentVM is IPageMirrorImageComponentVM)
                {
                    // Mirror settings use the MirrorTemplate that the layout sets.
                    return MirrorTemplate;
                }
                else if (componentVM is ISimpleTextBoxComponentVM)
                {
                    return SimpleTextBoxTemplate;
                }
                else if (componentVM is IRenderingEngineComponentVM)
                {
                    return RenderingEngineTemplate;
                }
                else if (componentVM is IFamilyFilteringComponentVM)
                {
                    return FamilyFilteringTemplate;
                }
                else if (componentVM is IBorderlessKeepScaleComponentVM)
                {
                    return BorderlessKeepScaleTemplate;
                }
            }

            // Null here means this selector supplies no template for the item.
            return null;
        }
    }

    public sealed partial class SimpleConfigControl : UserControl
    {
        public SimpleConfigControl()
        {
            this.InitializeComponent();
        }

        private void toggleSwitchControl_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Enter)
            {
                if (sender is ToggleSwitch toggle)
                {
                    // Enter flips IsOn and is marked handled even when the sender is not a
                    // ToggleSwitch.
                    toggle.IsOn = !toggle.IsOn;
                }
                e.Handled = true;
            }
        }
    }
}
