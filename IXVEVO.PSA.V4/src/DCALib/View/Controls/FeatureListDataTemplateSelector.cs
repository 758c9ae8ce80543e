/*
 * Chooses which DataTemplate a feature-list item gets by testing the item against a chain of
 * component view-model interfaces and returning the template property mapped to the first one it
 * implements. The template properties are filled in by whoever creates the selector, usually from
 * markup, and are only read here. Both SelectTemplateCore overloads end in the same chain, and the
 * container is never consulted. Items that match no interface, including null, fall back to
 * SimpleComboTemplate.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

#pragma warning disable CA1822
#pragma warning disable IDE0060

namespace IXVEVO.PSA.V4.DCALib.View.Controls
{
    /// <summary>
    /// Each property holds the template returned for one item kind, so a property left unset makes
    /// matching items get a null template.
    /// </summary>
    public class FeatureListDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate GroupNameTemplate { get; set; }

        public DataTemplate SimpleComboTemplate { get; set; }

        public DataTemplate SimpleSwitchTemplate { get; set; }

        public DataTemplate SimpleNumericTemplate { get; set; }

        public DataTemplate ImageRadioTemplate { get; set; }

        public DataTemplate JobSecureModeTemplate { get; set; }

        public DataTemplate ScalingTemplate { get; set; }

        public DataTemplate MirrorTemplate { get; set; }

        public DataTemplate SimpleTextBoxTemplate { get; set; }

        public DataTemplate ActivatePdfPasstroughTemplate { get; set; }

        public DataTemplate RenderingEngineTemplate { get; set; }

        public DataTemplate FamilyFilteringTemplate { get; set; }

        public DataTemplate JobStorageDeleteTemplate { get; set; }

        public DataTemplate BorderlessKeepScaleTemplate { get; set; }


        /// <summary>
        /// The one-argument form forwards with a null container, so both overloads always pick the
        /// same template for the same item.
        /// </summary>
        protected override DataTemplate SelectTemplateCore(object item)
        {
            return SelectTemplateCore(item, null);
        }

        protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
        {
            // Preset to the combo template so that an item matching none of the checks below still
            // gets a template.
            DataTemplate result = SimpleComboTemplate;
            // Order matters because the first interface that matches wins, so an item implementing
            // several, for example both the PDF passthrough and the switch interfaces, gets the
            // template of the earlier check.
            if (item is Shared.ViewModel.Components.Interfaces.ISimpleComboComponentVM)
            {
                result = SimpleComboTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.IGroupNameComponentVM)
            {
                result = GroupNameTemplate;
            }
            else if (item is ViewModel.Components.Interfaces.IActivatePdfPasstroughComponentVM)
            {
                result = ActivatePdfPasstroughTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.ISimpleSwitchComponentVM)
            {
                result = SimpleSwitchTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.ISimpleNumericComponentVM)
            {
                result = SimpleNumericTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.IImageRadioComponentVM)
            {
                result = ImageRadioTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.IJobSecureModeComponentVM)
            {
                result = JobSecureModeTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.IScalingComponentVM)
            {
                result = ScalingTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.IPageMirrorImageComponentVM)
            {
                // Page-mirror items are shown with the switch template.
                result = SimpleSwitchTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.ISimpleTextBoxComponentVM)
            {
                result = SimpleTextBoxTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.IRenderingEngineComponentVM)
            {
                result = RenderingEngineTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.IFamilyFilteringComponentVM)
            {
                result = FamilyFilteringTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.IJobStorageDeleteComponentVM)
            {
                result = JobStorageDeleteTemplate;
            }
            else if (item is Shared.ViewModel.Components.Interfaces.IBorderlessKeepScaleComponentVM)
            {
                result = BorderlessKeepScaleTemplate;
            }
            return result;
        }
    }
}
