/*
 * A user control that binds its own XAML to itself by setting DataContext to the instance, and
 * exposes InnerText and MacroText as plain properties.
 */
#pragma warning disable CS0105

using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Web;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.Win32;
namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public sealed partial class MacroTextBlock : UserControl
    {
        public MacroTextBlock()
        {
            this.InitializeComponent();
            DataContext = this;
        }

        /// <summary>
        /// These auto-properties raise no change notification of their own, so set them before
        /// bindings read them.
        /// </summary>
        public string InnerText { get; set; }

        public string MacroText { get; set; }
    }
}
