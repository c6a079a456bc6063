/*
 * Main sync panel where each button creates a new SyncInfinityHelper and calls one of its sync,
 * upload or download methods. The two tool buttons also pass the host window to the helper. The
 * ZRA sync-all button is made visible only when the ZRA check passes at construction; otherwise it
 * keeps the visibility set in markup.
 */
namespace FenlaTra.Designs
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for InfinitySyncMainPanelUC.xaml.
    /// </summary>
    public partial class InfinitySyncMainPanelUC : UserControl
    {
        /// <summary>
        /// Host window, kept only to hand to the tool master and tool transaction sync calls.
        /// </summary>
        private InfinitySyncWindowUC _syncWin;

        public InfinitySyncMainPanelUC(InfinitySyncWindowUC syncWin)
        {
            InitializeComponent();

            #region Zra Button Assigning
            TellaDex.Helpers.ZRAHelper zraHelper                  =   new TellaDex.Helpers.ZRAHelper();
            // The check runs once in the constructor, so a later change in its result does not
            // show or hide the button.
            if (zraHelper.ZRASmartInvoiceValidation())
            {
                this.btnUploadZRASyncAll.Visibility                   =       Visibility.Visible;
            }
            #endregion Zra Button Assigning
            _syncWin                                                  =       syncWin;
           
        }

        /// <summary>
        /// A fresh helper is created for each click, so no helper state carries over between
        /// clicks.
        /// </summary>
        private void btnSyncAll_Click(System.Object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper                 =      new SyncInfinityHelper();
            syncInfinityHelper.SynchronizationAllProcessForInfinityModule();
        }

        private void btnAdminData_Click(object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper                 =      new SyncInfinityHelper();
            syncInfinityHelper.AdminDataSyncForInfinityModule();
        }

        private void btnMastersData_Click(System.Object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper                 =      new SyncInfinityHelper();
            syncInfinityHelper.MastersDataSyncForInfinityModule();
        }

        private void btnMastersandTransData_Click(object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper                 =      new SyncInfinityHelper();
            syncInfinityHelper.MastersAndTransDataSynchronizationProcessForInfinityModule();
        }

        private void btnToolMastersData_Click(System.Object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper                 =      new SyncInfinityHelper();
            // The window is passed along for the tool masters sync; the trans button passes it in
            // the same way.
            syncInfinityHelper.DynamicToolMastersDataSyncForInfinityModule(_syncWin);
        }

        private void btnToolTranssData_Click(object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper                 =      new SyncInfinityHelper();
            syncInfinityHelper.DynamicToolTransDataSyncForInfinityModule(_syncWin);
        }

        private void btnDownloadTransactionsData_Click(object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper                 =      new SyncInfinityHelper();
            syncInfinityHelper.DownloadTransactionDataForInfinityModule();
        }

        private void btnUploadTransactionsData_Click(object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper                 =      new SyncInfinityHelper();
            syncInfinityHelper.UploadTransactionDataForInfinityModule();
        }

        /// <summary>
        /// This Event is used to btnUploadZRASyncAll_Click.
        /// </summary>
        /// <param name="sender">System.Object.</param>
        /// <param name="e">RoutedEventArgs.</param>
        private void btnUploadZRASyncAll_Click(System.Object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper                 =      new SyncInfinityHelper();
            // Reachable only when the ZRA check made the button visible.
            syncInfinityHelper.ZRAUploadAndSynchronizationAllProcessForInfinityModule();
        }

        /// <summary>
        /// This event method is used to btnUpdatePendingTrans_Click.
        /// </summary>
        /// <param name="sender">This object using sender.</param>
        /// <param name="e">This object using RoutedEventArgs.</param>
        private void btnUpdatePendingTrans_Click(System.Object sender, RoutedEventArgs e)
        {
            SyncInfinityHelper syncInfinityHelper               =      new SyncInfinityHelper();
            // Calls the helper that updates the entity ids of pending transactions in the branch.
            syncInfinityHelper.UpdatePendingTransEntityIdInBranch();
        }


    }
}
