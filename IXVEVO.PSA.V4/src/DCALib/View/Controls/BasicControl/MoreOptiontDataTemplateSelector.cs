/*
 * Chooses the data template for each option item by testing which component view-model interface
 * it implements, returning one of six templates that the markup assigns to its properties.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public class MoreOptiontDataTemplateSelector:DataTemplateSelector
    {
        public DataTemplate SimpleComboTemplate
        {
            get; set;
        }
        public DataTemplate SimpleSwitchTemplate
        {
            get; set;
        }
        public DataTemplate SimpleNumericTemplate
        {
            get; set;
        }
        public DataTemplate ImageRadioTemplate
        {
            get; set;
        }
        public DataTemplate ScalingTemplate
        {
            get; set;
        }
        public DataTemplate JobSecureModeTemplate
        {
            get; set;
        }
        /// <summary>
        /// The overload without a container forwards with a null container, so both paths choose
        /// the same way.
        /// </summary>
        protected override DataTemplate SelectTemplateCore(object item)
        {
            return SelectTemplateCore(item, null);
        }
        protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
        {
            // Items that match none of the interfaces, including null, fall back to the combo
            // template; if the chosen property was never set, null is returned.
            DataTemplate template = this.SimpleComboTemplate;

            // The tests run in this order and the first match wins, so an item implementing
            // several interfaces gets the earliest template listed.
            if (item is ISimpleComboComponentVM)
            {
                template = this.SimpleComboTemplate;

            }
            else if (item is ISimpleSwitchComponentVM)
            {
                template = this.SimpleSwitchTemplate;
            }
            else if (item is ISimpleNumericComponentVM)
            {
                template = this.SimpleNumericTemplate;
            }
            else if (item is IImageRadioComponentVM)
            {
                template = this.ImageRadioTemplate;
            }
            else if (item is IJobSecureModeComponentVM)
            {
                template = this.JobSecureModeTemplate;
            }
            else if (item is IScalingComponentVM)
            {
                template = this.ScalingTemplate;
            }
            else if (item is IPageMirrorImageComponentVM)
            {
                // Page-mirror items reuse the switch template rather than having a template of
                // their own.
                template = this.SimpleSwitchTemplate;
            }
            return template;
        }
    }
}
