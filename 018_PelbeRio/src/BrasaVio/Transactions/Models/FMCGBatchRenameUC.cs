/*
 * Shows a small modal window for renaming one batch row and writes the new batch number straight
 * to the batch master table. The constructor builds a two-field header (the current batch,
 * read-only, and the new batch) and applies the user's role configuration. It then shows the
 * window, so everything after that happens through its events. The OK handler checks the header
 * and checks that the new number is free before running the update. The config callbacks either
 * hand back the default column set or reopen a fresh instance after a saved configuration change.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using BrasaVio.Masters;
using BrasaVio.Masters.Designs;
using BrasaVio.Transactions.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using FI_TransDesigner.CustomControls;

namespace BrasaVio.Transactions.Models
{
    public class FMCGBatchRenameUC : LandevelBaseTrans, IFSubWindowConfig
    {

        // designer
        private readonly LandevelTransDesigner _dh;
        public CustomWindow cwin;
        private readonly DataRow _rowData;
        private readonly MSGHelper
            _msgh = new MSGHelper();

        /// <summary>
        /// Expects rowData to hold BatchNo and BatchId columns; BatchId is read again on every OK
        /// click.
        /// </summary>
        public FMCGBatchRenameUC(DataRow rowData)
        {
            _rowData = rowData;
            // designer  
            _dh = new LandevelTransDesigner(this);
            _configData = GetBatchRenameCols();
            // The role-specific configuration replaces the default column set, so any column it
            // hides or reorders is gone from here on.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BatchRename), LoginUserSession._userConfigRoleId, _configData);
            var canvas = _dh.GetHeaderDesignProcess(_configData);
            // Fills the read-only field with the batch number the row holds now, so the user sees
            // the old value beside the new input.
            _configData._headerData.AssignKeyValue("BatchReadOnly", rowData[BatchMstEnum.BatchNo.ToString()]);
            cwin = new CustomWindow(canvas, "Update", "Close", "Batch Rename", false, this);
            // The window size is fixed here; the 250/300 defaults in SetWindowHeightWidth only
            // affect the Restore configuration path.
            cwin.Height = 250;
            cwin.Width = 300;
            // The handler is attached after the canvas exists, because the lookup needs the
            // control the designer built for BatchNo.
            BarcodeCommaAdding();
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent; ;
            // The dialog is shown from inside the constructor, so the caller's new expression only
            // returns after the window is shown.
            cwin.ShowDialog();
        }
        private void BarcodeCommaAdding()
        {
            object control = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), BatchMstEnum.BatchNo.ToString());
            // If configuration removed the BatchNo field, or it is not a TextBox, no input filter
            // is attached.
            if (control != null)
            {
                TextBox textBox = control as TextBox;
                if (textBox != null)
                {
                    textBox.PreviewTextInput += Barcode_PreviewTextInput;

                }
            }
        }
        private void Barcode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text, so any input containing a comma
            // never reaches the box.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }
        /// <summary>
        /// Only commas are rejected: "12A" passes, "1,2" returns false on its second character.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (c.ToString() == ",")
                    return false;

            }
            return true;
        }
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
                configdata.WindowHeight = 250;
            if (configdata.WindowWidth == 0)
                configdata.WindowWidth = 300;
            return configdata;
        }
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {

            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                string batchNo = _configData._headerData.GetStringTValue(BatchMstEnum.BatchNo.ToString());
                long batchId = Convert.ToInt64(_rowData[FMCGCols.BatchId.ToString()]);

                // Runs only after the required-field checks pass; a false result means another
                // batch already uses this number.
                if (new FMCGTransHelper().BatchMstValidation(batchNo, batchId))
                {
                    RenameBatchProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Batch already exists give another batch.");
                }
            }
        }
        private void RenameBatchProcess()
        {
            string batchNo = _configData._headerData.GetStringTValue(BatchMstEnum.BatchNo.ToString());
            long batchId = Convert.ToInt64(_rowData[FMCGCols.BatchId.ToString()]);

            StringBuilder sb = new StringBuilder();
            // Single quotes in the new number are doubled, so "AB'1" is stored as AB'1; batchId is
            // a long and is added as digits.
            string query = "update dbo.Mst_FMCG_BatchesMst set BatchNo ='" + (batchNo ?? string.Empty).Replace("'", "''") + "' where BatchId = " + batchId.ToString() + " ";
            sb.AppendLine(query);
            string resultMessage = new GetDataBaseResultHelper().GetResultFromDB(sb.ToString());
            // Only an empty result counts as success; with any other text the window stays open
            // and this method shows nothing.
            if (string.IsNullOrEmpty(resultMessage))
            {
                _msgh.MessageBox(MessageType.Information, "Batch Renamed Successfully.");
                // Writes the new number back into the caller's row, so a grid bound to it shows
                // the rename without a reload.
                _rowData[BatchMstEnum.BatchNo.ToString()] = batchNo;
                cwin.Close();
            }
        }

        private FTransFeaturesData GetBatchRenameCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            // Both columns go into one group at address A with no fixed grid size, and their
            // positions come from the list count: the read-only field is 0 and the new batch
            // number is 1.
            HFD hfd = new HFD(0) { GBName = "Batch Rename", address = FTabs.A.ToString(), RowDefinitions = 0, ColumnDefinitions = 0 };
            configData.HeaderColsList.Add(ReadOnlyBatch(configData.HeaderColsList.Count(), hfd.address));
            configData.HeaderColsList.Add(new FMCGPBatchNo(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HfdList.Add(hfd);

            return configData;
        }
        public TransColumnPropertiesData ReadOnlyBatch(int position, string address)
        {
            TransColumnPropertiesData col = new TransColumnPropertiesData
            {
                ColumnName = "BatchReadOnly",
                DataType = FDataTypes.TString.ToString(),
                Caption = "Batch Rename",
                Position = position,
                Address = address,
                Width = 250,
                IsReadOnly = true,
                IsRequired = false
            };

            return col;

        }
        public void GetConfigData(object sender)
        {
            FConfigHelper objFConfigHelper = new FConfigHelper();

            bool
                result = objFConfigHelper.AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BatchRename), FOtherTabs.BatchRename.ToString(),
                _configData, this);

            // After a configuration is saved, the window is closed and a new instance is opened on
            // the same row so the new layout applies.
            if (result)
            {
                cwin.Close();

                new FMCGBatchRenameUC(_rowData);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBatchRenameCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData = GetBatchRenameCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
