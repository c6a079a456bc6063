namespace FenlaTra.Designs
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for InfinitySyncWindowUC.xaml
    /// </summary>
    public partial class InfinitySyncWindowUC : UserControl
    {
        /// <summary>
        /// Constructor initializes the components and shows the
        /// sync panel chosen by the login user options.
        /// </summary>
        public InfinitySyncWindowUC()
        {
            InitializeComponent();
            // InfinitySyncDynamicUC's Back button uses the same flag, so the two places pick the
            // same panel.
            if (FI_SessionLib.Constants.LoginUserOptions.DisableNewSyncProcess)
            {
                SetChildrenLayout(new InfinitySyncMainPanelUC(this));
            }
            else
            {
                SetChildrenLayout(new Designs.Sync_NewUC());
            }

        }

        public void SetChildrenLayout(UserControl uc)
        {
            // Clearing first keeps only one panel in the grid, so the old panel is replaced and
            // not stacked under the new one.
            mainGrid.Children.Clear();
            mainGrid.Children.Add(uc);
        }
    }
}
