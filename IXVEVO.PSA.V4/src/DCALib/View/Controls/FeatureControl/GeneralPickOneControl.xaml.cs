/*
 * Chooses which of four data templates renders an option item in a pick-one list. The choice
 * depends on whether the item implements IOptionVMItemAddable and whether it is an IHasMoreOption
 * with at least one entry in MoreOptions; the control class itself only loads its XAML.
 */
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.DCALib.Helpers;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl
{
    public class GeneralPickOneControlTemplateSelecter : DataTemplateSelector
    {
        public Microsoft.UI.Xaml.DataTemplate NormalTemplate { get; set; }

        public Microsoft.UI.Xaml.DataTemplate ItemAddableTemplate { get; set; }

        public Microsoft.UI.Xaml.DataTemplate HasMoreOptionTemplate { get; set; }

        public Microsoft.UI.Xaml.DataTemplate HasMoreOptionItemAddableTemplate { get; set; }

        protected override Microsoft.UI.Xaml.DataTemplate SelectTemplateCore(object item)
        {
          // The one-argument overload forwards with a null container, which the two-argument
          // overload never reads, so both paths pick the same template.
          return SelectTemplateCore(item, null);
        }

        protected override Microsoft.UI.Xaml.DataTemplate SelectTemplateCore(object item, Microsoft.UI.Xaml.DependencyObject container)
        {
          var template = NormalTemplate;
          // The combined case is tested first so it wins over either single case; an addable item
          // whose MoreOptions is empty gets ItemAddableTemplate, and a non-addable item with zero
          // MoreOptions gets NormalTemplate.
          if (item is IOptionVMItemAddable && item is IHasMoreOption && (item as IHasMoreOption).MoreOptions.Count > 0)
          {
            template = HasMoreOptionItemAddableTemplate;
          }
          else if (item is IOptionVMItemAddable)
          {
            template = ItemAddableTemplate;
          }
          else if (item is IHasMoreOption && (item as IHasMoreOption).MoreOptions.Count > 0)
          {
            template = HasMoreOptionTemplate;
          }
          else
          {
            template = NormalTemplate;
          }
          return template;
        }
    }

    public sealed partial class GeneralPickOneControl : UserControl
    {
        public GeneralPickOneControl()
        {
            this.InitializeComponent();
        }
    }
}
