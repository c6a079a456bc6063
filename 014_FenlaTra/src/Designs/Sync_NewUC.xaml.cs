/*
 * A WPF user control that runs a nine-step data synchronisation and shows each step's progress as
 * a row in a grid. A sync starts from the Sync All button, from the ZRA upload button, or from a
 * public SyncProcess call. Each entry point first resets the rows to Pending through
 * AssignBodySource and then runs ExecuteQuery. ExecuteQuery checks preconditions, reads the branch
 * ids from the database and runs the steps in a fixed order, changing row status through the
 * SetImageStatus helpers, which set an image and a status text on the dispatcher thread. The rows
 * live in _bodySource and are addressed by index, so the row order in AssignBodySource must match
 * the indexes ExecuteQuery uses.
 */
using CalroVio;
using FI_MessageLib;
using FI_MessageLib.Helper;
using FenlaTra.DataModel;
using FenlaTra.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Application = System.Windows.Application;

namespace FenlaTra.Designs
{
    /// <summary>
    /// Interaction logic for Sync_NewUC.xaml
    /// </summary>
    public partial class Sync_NewUC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Rows bound to dgbodyGrid. ExecuteQuery and the status helpers address them by position 0
        /// to 8, so this list must hold the nine rows from AssignBodySource before a sync runs.
        /// </summary>
        ObservableCollection<Sync_Data> _bodySource;
        public Sync_NewUC()
        {
            InitializeComponent();

            // The ZRA upload button is made visible only when this check returns true; otherwise
            // it keeps the visibility set in XAML.
            var zraSmartInvoiceValidate = new TellaDex.Helpers.ZRAHelper().ZRASmartInvoiceValidation();
            if (zraSmartInvoiceValidate)
            {
                btnUploadZRASyncAll.Visibility = Visibility.Visible;
            }

            // The same collection instance is kept for the control's life and is only cleared and
            // refilled, so the grid binding set here stays valid across syncs.
            _bodySource = new ObservableCollection<Sync_Data>();
            dgbodyGrid.ItemsSource = _bodySource;
        }

        /// <summary>
        /// Resets the grid to nine Pending rows. A row's position is its step index in
        /// ExecuteQuery; for example, task 6 at index 5 is the transaction step. Reordering or
        /// inserting rows here changes which step updates which row.
        /// </summary>
        private void AssignBodySource()
        {
            // Clearing is needed because every sync calls this method. Without it, a second run
            // would append nine more rows while ExecuteQuery kept updating only the first nine.
            _bodySource.Clear();
            Sync_Data row1 = new Sync_Data();
            row1.Task = "1";
            row1.Process = "Downloading Masters..";
            row1.Status = "Pending";

            Sync_Data row2 = new Sync_Data();
            row2.Task = "2";
            row2.Process = "Downloading Edit Masters..";
            row2.Status = "Pending";

            Sync_Data row3 = new Sync_Data();
            row3.Task = "3";
            row3.Process = "Downloading Admin Tasks..";
            row3.Status = "Pending";
            Sync_Data row4 = new Sync_Data();
            row4.Task = "4";
            row4.Process = "Downloading Infinity Tools..";
            row4.Status = "Pending";
            Sync_Data row5 = new Sync_Data();
            row5.Task = "5";
            row5.Process = "Downloading and Uploading Delete Transactions..";
            row5.Status = "Pending";
            Sync_Data row6 = new Sync_Data();
            row6.Task = "6";
            row6.Process = "Downloading and Uploading Transactions..";
            row6.Status = "Pending";
            Sync_Data row7 = new Sync_Data();
            row7.Task = "7";
            row7.Process = "Downloading and Uploading Edited Transactions..";
            row7.Status = "Pending";
            Sync_Data row8 = new Sync_Data();
            row8.Task = "8";
            row8.Process = "Downloading and Uploading Customer Mst..";
            row8.Status = "Pending";
            Sync_Data row9 = new Sync_Data();
            row9.Task = "9";
            row9.Process = "Downloading and Uploading Edit Customer Mst..";
            row9.Status = "Pending";
            _bodySource.Add(row1);
            _bodySource.Add(row2);
            _bodySource.Add(row3);
            _bodySource.Add(row4);
            _bodySource.Add(row5);
            _bodySource.Add(row6);
            _bodySource.Add(row7);
            _bodySource.Add(row8);
            _bodySource.Add(row9);

        }

        /// <summary>
        /// Reads the first row of dbo.BranchDetails. Both outputs stay 0 when the query returns
        /// null, returns no rows, or holds a value that does not parse as a long. For example,
        /// BranchId "12" with an empty BranchCodeId gives 12 and 0, which ExecuteQuery treats as
        /// branch not found.
        /// </summary>
        void GetBranchIdAndBranchCodeId(out long branchId, out long branchCodeId)
        {
            branchId = 0;
            branchCodeId = 0;
            #region GetBranchIdAndBranchCodeId
            string branchCode = "Select top(1) BranchCodeId,BranchId from dbo.BranchDetails";
            var branchcodeQueryResult = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(branchCode);
            if (branchcodeQueryResult != null && branchcodeQueryResult.Rows.Count > 0)
            {
                long.TryParse(branchcodeQueryResult.Rows[0]["BranchId"].ToString(), out branchId);
                long.TryParse(branchcodeQueryResult.Rows[0]["BranchCodeId"].ToString(), out branchCodeId);
            }
            #endregion
        }

        private void btSyncAll_Click(object sender, RoutedEventArgs e)
        {
            // A manual sync: not from logout or the scheduler, with no task name or time, and
            // without the ZRA pending-invoice check.
            SyncProcess(false, false, string.Empty, string.Empty);
        }

        /// <summary>
        /// Entry point for other callers; the flags and task strings pass through unchanged to
        /// ClosingApplication. ExecuteQuery is async void, so this method returns at its first
        /// await, before the sync finishes, and callers cannot await completion.
        /// </summary>
        public void SyncProcess(bool isfromlogout, bool isfromSyncScheduler, string taskname, string tasktime)
        {
            AssignBodySource();
            ExecuteQuery(false, isfromlogout, isfromSyncScheduler, taskname, tasktime);
        }

        /// <summary>
        /// Marks a row as running by setting the loading image and the Processing status after an
        /// 80 ms delay. The catch block in ExecuteQuery looks for that exact status text to mark
        /// interrupted rows Failed.
        /// </summary>
        private async Task SetImageStatusAsLoading(Sync_Data syncData)
        {
            // The async lambda runs on the dispatcher, so the property changes after the delay
            // resume on the UI thread. Invoke returns the lambda's Task, and awaiting it means the
            // caller continues only after the status is set.
            await Dispatcher.Invoke(async () =>
            {
                await Task.Delay(80);
                ImageSource imageSource =  ReadImageFromURI("loading.png");
                if (imageSource != null)
                {
                    syncData.Image = imageSource;
                }
                syncData.Status = "Processing";
            });
        }

        /// <summary>
        /// Same pattern as SetImageStatusAsLoading, setting the ok image and the Completed status.
        /// </summary>
        private async Task SetImageStatusAsCompleted(Sync_Data syncData)
        {
            await Dispatcher.Invoke(async () =>
            {
                await Task.Delay(80);
                ImageSource imageSource = ReadImageFromURI("ok.png");
                if (imageSource != null)
                {
                    syncData.Image = imageSource;
                }
                syncData.Status = "Completed";
            });
        }

        private async Task SetImageStatusAsFailed(Sync_Data syncData)
        {
            await Dispatcher.Invoke(async () =>
            {
                await Task.Delay(80);
                ImageSource imageSource = ReadImageFromURI("failed");
                if (imageSource != null)
                {
                    syncData.Image = imageSource;
                }
                syncData.Status = "Failed";
            });
        }

        /// <summary>
        /// Loads an image from the Designs folder of the FenlaTra assembly resources. Returns null
        /// on any failure, and callers then keep the row's current image.
        /// </summary>
        private ImageSource ReadImageFromURI(string imagefileName)
        {
            try
            {
                // In this relative pack URI the component path resolves inside the FenlaTra
                // assembly, so the image must be compiled as a resource under Designs.
                Uri uri = new Uri("/FenlaTra;component/Designs/" + imagefileName, UriKind.Relative);
                if (uri != null)
                {
                    System.Windows.Resources.StreamResourceInfo streamResourceInfo = Application.GetResourceStream(uri);
                    if (streamResourceInfo != null && streamResourceInfo.Stream != null)
                    {
                        // StreamSource has to be assigned between BeginInit and EndInit for the
                        // bitmap to take it.
                        var bitImg = new System.Windows.Media.Imaging.BitmapImage();
                        bitImg.BeginInit();
                        bitImg.StreamSource =  streamResourceInfo.Stream;
                        bitImg.EndInit();
                        return bitImg;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return null;
        }

        /// <summary>
        /// Runs the sync steps in order. requiredzraValidation is true only from the ZRA upload
        /// button, and it adds a pending-invoice check before anything runs. A failed result does
        /// not stop the steps: that step marks its own row Failed and the next step still runs.
        /// Only an exception ends the sequence early, jumping to the catch.
        /// </summary>
        public async void ExecuteQuery(bool requiredzraValidation, bool isfromlogout, bool isfromSyncScheduler, string taskname, string tasktime)
        {
            SyncInfinityHelper syncHelp = new SyncInfinityHelper();

            try
            {
                // Shows the grid and lb before the long-running work so the Pending rows are
                // visible during the sync.
                Dispatcher.Invoke(() =>
                {
                    dgbodyGrid.Visibility = Visibility.Visible;
                    lb.Visibility = Visibility.Visible;
                });

                await Task.Run(() =>
                {
                    // Task.Run only hops back to the dispatcher here. The task returned by
                    // Dispatcher.Invoke is handed back to Task.Run, so the outer await waits for
                    // the sync to complete, and exceptions inside it reach the catch below.
                    return Dispatcher.Invoke(async () =>
                    {
                        
                        // If SyncValidations returns false, or the ZRA check below returns false,
                        // the method ends with the rows left Pending and no message from this
                        // code.
                        var sync = await syncHelp.SyncValidations();
                        if (sync)
                        {
                            // Defaults to true so the ZRA check is skipped entirely unless
                            // requiredzraValidation is set.
                            bool isZRASmartInvoiceValidated = true;
                            if (requiredzraValidation)
                            {
                                isZRASmartInvoiceValidated = await syncHelp.CheckZRASmartInvoicesPending();
                            }

                            if (isZRASmartInvoiceValidated)
                            {
                                #region Setting
                                long branchId;
                                long branchCodeId;
                                GetBranchIdAndBranchCodeId(out branchId, out branchCodeId);
                                #endregion
                                // Both ids must be positive. A zero from
                                // GetBranchIdAndBranchCodeId means the lookup or parse failed, and
                                // the user gets "Branch not found." with no step run.
                                if (branchCodeId > 0 && branchId > 0)
                                {

                                    // Row 0 reflects only Sync_Mst's result. The batch master
                                    // downloads that follow in the same block run afterwards, and
                                    // their results do not change any row.
                                    await SetImageStatusAsLoading(_bodySource[0]);
                                    await Dispatcher.Invoke(async () =>
                                    {

                                        var isSyncMstDone = await new Sync_Mst().DownloadMstDetails(branchId, branchCodeId, lb);
                                            if (isSyncMstDone)
                                            {
                                                await SetImageStatusAsCompleted(_bodySource[0]);
                                            }
                                            else
                                            {
                                                await SetImageStatusAsFailed(_bodySource[0]);
                                            }


                                        await new Sync_BatchMst().DownloadBatchMstDetails(lb);
                                        await new Sync_EditBatchMst().DownloadEditBatchMstDetails(lb);
                                    });
                                    #region Edit Master Table
                                    await SetImageStatusAsLoading(_bodySource[1]);
                                    await Dispatcher.Invoke(async () =>
                                    {
                                        var isSyncMstDone = await new Sync_EditMst().DownloadEditMstDetails(branchId, branchCodeId, lb);

                                        if (isSyncMstDone)
                                        {
                                            await SetImageStatusAsCompleted(_bodySource[1]);
                                        }
                                        else
                                        {
                                            await SetImageStatusAsFailed(_bodySource[1]);
                                        }

                                    });

                                    #endregion

                                    // Nothing returned by the admin data and tools calls is
                                    // checked here, so rows 2 and 3 are marked Completed whenever
                                    // the calls return without throwing.
                                    await SetImageStatusAsLoading(_bodySource[2]);
                                    new Infinity_Down_AdminData_Helper().DownloadAdminDataProcessforInfinity();
                                    await SetImageStatusAsCompleted(_bodySource[2]);

                                    await SetImageStatusAsLoading(_bodySource[3]);
                                    Sync_ToolHelper sync_ToolHelper = new Sync_ToolHelper();
                                    sync_ToolHelper.SyncProcessForTools("Select Id from dbo.LandevelToolMstTypes",1);
                                    sync_ToolHelper.SyncProcessForTools("Select Id from dbo.LandevelTransTool", 2);
                                    await SetImageStatusAsCompleted(_bodySource[3]);

                                    await SetImageStatusAsLoading(_bodySource[4]);
                                    // Delete transactions and the two customer steps are called
                                    // synchronously and return a bool. The transaction steps, by
                                    // contrast, are awaited inside their own dispatcher blocks.
                                    var deleteResult = new Sync_DeleteTrans().DownloadAndUploadDeleteTransDetails(branchId, branchCodeId);
                                    if (deleteResult)
                                    {
                                        await SetImageStatusAsCompleted(_bodySource[4]);
                                    }
                                    else
                                    {
                                        await SetImageStatusAsFailed(_bodySource[4]);
                                    }

                                    await SetImageStatusAsLoading(_bodySource[5]);
                                    await Dispatcher.Invoke(async () =>
                                    {
                                        var isSyncTransDone = await new Sync_Trans().DownloadAndUploadTransDetails(branchId, branchCodeId, lb);
                                        if (isSyncTransDone)
                                        {
                                            await SetImageStatusAsCompleted(_bodySource[5]);
                                        }
                                        else
                                        {
                                            await SetImageStatusAsFailed(_bodySource[5]);
                                        }

                                    });

                                    await SetImageStatusAsLoading(_bodySource[6]);
                                    await Dispatcher.Invoke(async () =>
                                    {
                                        var isSyncEditTransDone = await new Sync_EditTrans().DownloadAndUploadEditTransDetails(branchId, branchCodeId, lb);
                                        if (isSyncEditTransDone)
                                        {
                                            await SetImageStatusAsCompleted(_bodySource[6]);
                                        }
                                        else
                                        {
                                            await SetImageStatusAsFailed(_bodySource[6]);
                                        }

                                    });

                                    await SetImageStatusAsLoading(_bodySource[7]);
                                    var customerMstSyncResult = new Sync_CustomerMst().DownloadAndUploadCustorMstDetails(branchId, branchCodeId);
                                    if (customerMstSyncResult)
                                    {
                                        await SetImageStatusAsCompleted(_bodySource[7]);
                                    }
                                    else
                                    {
                                        await SetImageStatusAsFailed(_bodySource[7]);
                                    }

                                    await SetImageStatusAsLoading(_bodySource[8]);
                                    var customerMstEditSyncResult = new Sync_CustomerMstEdit().DownloadAndUploadCustorMstDetails(branchId, branchCodeId);
                                    if (customerMstEditSyncResult)
                                    {
                                        await SetImageStatusAsCompleted(_bodySource[8]);
                                    }
                                    else
                                    {
                                        await SetImageStatusAsFailed(_bodySource[8]);
                                    }


                                    // The history tables sync and the final close run after all
                                    // nine steps, even when some rows ended Failed, since no row
                                    // status is checked here.
                                    new Sync_HistoryTables().SyncHistoryTables();

                                    // Passes the caller's logout and scheduler flags and task
                                    // strings through with the success message.
                                    syncHelp.ClosingApplication("Synchronized Successfully.", isfromlogout, isfromSyncScheduler, taskname, tasktime);
                                }
                                else
                                {
                                    MSGHelper msghelp = new MSGHelper();
                                    msghelp.MessageBox(CalroVio.Enums.MessageType.Information, "Branch not found.");

                                }
                            }
                        }
                    });



                });
           
            }
            catch (Exception ex)
            {
                // A step that threw leaves its row at Processing, so such rows are switched to
                // Failed and none stays on the loading image. Rows not yet reached stay Pending,
                // and completed or failed rows are untouched.
                foreach (var row in _bodySource)
                {
                    if (row.Status == "Processing")
                    {
                        await SetImageStatusAsFailed(row);
                    }
                }
                // The exception text is shown as an Information message.
                new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Information, ex.Message);
            }
        }

      


        private void btnUploadZRASyncAll_Click(object sender, RoutedEventArgs e)
        {
            // Same as SyncProcess but with requiredzraValidation true, so
            // CheckZRASmartInvoicesPending must return true before the branch lookup and steps
            // run.
            AssignBodySource();
            ExecuteQuery(true, false, false, string.Empty, string.Empty);
        }
    }
}
