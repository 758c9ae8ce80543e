using System.Windows.Controls;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Interaction logic for FinishedUpgradePage.xaml
    /// </summary>
    public partial class FinishedUpgradePage : UserControl
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public FinishedUpgradePage()
        {
            // Loads the page layout; the page has no code-behind logic of its own.
            InitializeComponent();
        }

        #endregion
    }
}
