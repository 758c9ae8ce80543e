/*
 * Chooses the XAML data template for each settings item by testing which view-model interface the
 * item implements, and returns one of four templates set on the selector. Both SelectTemplateCore
 * overloads pass the item to one helper, so the container never affects the choice.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig
{
    public class FeatureListConfigControlDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate? GroupNameTemplate { get; set; }
        public DataTemplate? SimpleControlTemplate { get; set; }
        public DataTemplate? JobSecureModeControlTemplate { get; set; }
        public DataTemplate? ScalingControlTemplate { get; set; }

        protected override DataTemplate SelectTemplateCore(object item)
        {
            return GetTemplateForItem(item);
        }

        protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
        {
            return GetTemplateForItem(item);
        }

        private DataTemplate GetTemplateForItem(object item)
        {
            // The tests run in this order and the first match wins, so an item that implements
            // several interfaces gets the earlier template. Null comes back when nothing matches
            // or when the matching template property was never set.
            if (item is ISimpleSettingsConfigVM)
            {
                return SimpleControlTemplate;
            }

            if (item is IGroupNameSettingsConfigVM)
            {
                return GroupNameTemplate;
            }

            if (item is IJobSecureModeConfigVM)
            {
                return JobSecureModeControlTemplate;
            }
            if (item is IScalingSettingsConfigVM)
            {
                return ScalingControlTemplate;
            }

            return null;
        }
    }
}
