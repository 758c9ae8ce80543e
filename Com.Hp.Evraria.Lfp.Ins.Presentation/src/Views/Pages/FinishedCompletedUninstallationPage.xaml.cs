/*
 * Code-behind for a page that only loads its layout from markup and has no logic of its own.
 */
using System.Windows.Controls;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Interaction logic for FinishedCompletedUninstallationPage.xaml
    /// </summary>
    public partial class FinishedCompletedUninstallationPage : UserControl
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public FinishedCompletedUninstallationPage()
        {
            // Loads the markup and connects its named elements, so it must run before any of them
            // are used.
            InitializeComponent();
        }

        #endregion
    }
}
