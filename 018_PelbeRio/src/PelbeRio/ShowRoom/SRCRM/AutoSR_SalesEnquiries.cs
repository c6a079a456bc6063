/*
 * Drives a showroom sales-enquiry transaction screen and three small modal windows that change one
 * selected enquiry row. The main screen restricts mobile-number input to digits up to a configured
 * length. Its save, print, update and delete actions first validate the transaction, then run a
 * query through the database helper; an empty result string means success. Each modal window
 * builds its own header layout, applies the stored screen configuration and shows itself from its
 * constructor. It writes the change to the database in one batch and then updates or removes the
 * caller's DataRow so the list reflects the change.
 */
using PelbeRio.ShowRoom.SRDesigns;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.ShowRoom.SRMasterTransaction;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace PelbeRio.ShowRoom.SRCRM
{
    /// <summary>
    /// Enquiry screen built on the showroom master transaction; the design functionality list and
    /// the digit limit are fixed in the constructor and used by every later action.
    /// </summary>
    public class AutoSR_SalesEnquiriesUC : ShowRoomMasterTransaction
    {
        #region Variables
        /// <summary>
        /// Design functionality plus any configured extras; passed to every validation, save,
        /// update, delete and edit helper.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Maximum number of digits accepted in the mobile-number box; never zero after
        /// construction.
        /// </summary>
        private int mobileNoValidate;
        #endregion
        #region constructor
        public AutoSR_SalesEnquiriesUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design class supplies the base functionality list, and configured entries are
            // appended after it, so design entries come first.
            screenFunctionalityList = new AutoSR_CRMSEDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);

            // Turns off Tab cycling inside the tab control, so Tab does not walk through its
            // headers.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

            mobileNoValidate = new CommonHelper().GetMobileNoDigits();
            // A helper result of 0 means no limit is configured, so ten digits is used.
            if (mobileNoValidate == 0)
                mobileNoValidate = 10;
        }

        /// <summary>
        /// Setting Handled to true rejects the typed text. Non-numeric text is rejected first, and
        /// only numeric text goes on to the length check.
        /// </summary>
        private void MobileNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
            if (!e.Handled)
                e.Handled = ValidationOnMobileNoLength(sender as TextBox);
        }
        /// <summary>
        /// Returns true for an empty string. Char.IsNumber accepts any Unicode numeric character,
        /// not only 0–9.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }
        /// <summary>
        /// Returns true (block input) once the box already holds mobileNoValidate characters and
        /// nothing is selected. A selection is replaced by the new text, so input is still allowed.
        /// Example: with a limit of 10, text of length 9 is allowed and length 10 is blocked. A
        /// null box also returns true.
        /// </summary>
        private bool ValidationOnMobileNoLength(TextBox txtb)
        {
            if (txtb != null)
            {
                if (txtb.Text.Length < mobileNoValidate)
                    return false;
                if (txtb.SelectedText.Length != 0)
                    return false;
            }
            return true;
        }
        #endregion

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Looks up the header control bound to the MobileNo column. The handler is attached
            // only when that control is a TextBox.
            object mobileNotxtb = _fdh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), AutoSR_TransCols.MobileNo.ToString());
            if (mobileNotxtb != null && mobileNotxtb is TextBox)
            {
                ((TextBox)mobileNotxtb).PreviewTextInput += MobileNo_PreviewTextInput;
            }
            // The handler is attached before the base load runs, so the filter is in place when
            // the screen first accepts input.
            base.BaseTransaction_Loaded(sender, e);
        }

        #region Validation
        /// <summary>
        /// Runs the base checks, then the account, inventory and pending set-off checks in that
        /// order. The &amp;&amp; chain stops at the first failure, so later checks are skipped.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() == true
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }
        #endregion
        #region Save
        /// <summary>
        /// Clears the screen only after a successful save. It returns 1 whether or not the save
        /// succeeded.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            // Builds the full transaction query from the current configuration and functionality
            // list, then hands it to SaveMechanism.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }
        /// <summary>
        /// Returns null without touching the database when CheckTransId rejects the current
        /// transaction id. Otherwise it returns the save helper's result string.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                // The query goes through a StringBuilder with AppendLine, which adds a trailing
                // line break before it is sent.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Save Process
        /// </summary>
        /// <param name="voucherMethod"></param>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction() == true)
            {
                /** SaveProcess **/
                string Id = String.Empty;
                Id = this.SavingTransaction(voucherMethod);
                // Only an empty string counts as success. A null from SaveMechanism (the id check
                // failed) or any message text falls through to the error box.
                if (Id != null && String.IsNullOrEmpty(Id))
                {
                    // Shows the after-save message that honours the "don't prompt" setting for
                    // this voucher method.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
            }
            return false;
        }
        #region Print
        /// <summary>
        /// Saves first and prints only if the save worked and the transaction id, series and number
        /// pass the print check; the screen is then cleared. It always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo) == true)
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }
        #endregion
        #region Update
        /// <summary>
        /// Refreshes the screen only when the update succeeds. It always returns 0.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
                RefreshTransaction();
            return 0;
        }
        /// <summary>
        /// Transaction Update Process
        /// </summary>
        /// <returns></returns>
        private bool UpdateProcess()
        {
            // All three gates must pass: an edit transaction must be loaded (id > 0), validation
            // must succeed, and the edit process must allow the update for that id and category.
            if (_configData._editTransDetails._EditTransId > 0
                && ValidTransaction() == true
                && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fth = new FTransUpdateHelper();
                // Asks the user for an update reason. The update goes ahead only if a reason id
                // above 0 and non-empty comments were entered; otherwise the method returns false
                // with no message.
                V2UpdateTransWindow uw = fth.UpdateTransactionReasonProcess();

                if (uw.Reason > 0 && !string.IsNullOrEmpty(uw.Comments))
                {
                    string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, uw);
                    // As with save, an empty result string from the update helper means the update
                    // succeeded.
                    if (String.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                        _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }
            }
            return false;
        }
        #endregion
        #region Update Print
        /// <summary>
        /// Prints only after a successful update, then refreshes. It always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion
        #region Delete
        /// <summary>
        /// Passes showWindow through to the shared delete process together with this screen's
        /// functionality list. It always returns 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion
        #region Edit
        public override void EditTransaction(bool showWindow)
        {
            // The base edit loads the transaction first. Pending ids are filled in only when that
            // load produced an edit id above 0.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }

    /// <summary>
    /// Modal window that records a cancellation reason and remarks for one enquiry row, then
    /// removes that row from its table.
    /// </summary>
    public class CRMCancelEnquiryUC : FusilBaseTrans, IFSubWindowConfig
    {
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// Enquiry row from the caller's table. Its TransId column identifies the transaction to
        /// update, and the row itself is changed after a successful save.
        /// </summary>
        DataRow _rowData;
        private MSGHelper _msgh;
        /// <summary>
        /// ShowDialog blocks, so this constructor returns only after the window closes. The OK
        /// handler is attached beforehand for that reason.
        /// </summary>
        public CRMCancelEnquiryUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new FusilTransDesigner(this);
            // Starts from the built-in single-row layout. The stored configuration for the
            // enquiry-cancellation tab and the user's role is then applied over it.
            _configData = GetBarcodeAttributesUpdationCols(false);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CRM_EnquiryCancellation), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid sp = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(sp, "Update", "Close", "Enquiry Cancellation", false, this);
            cwin.Height = 400;
            cwin.Width = 400;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }
        /// <summary>
        /// Fills in a 400×400 default only for a dimension that is stored as 0.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configata)
        {
            if (configata.WindowHeight == 0)
                configata.WindowHeight = 400;
            if (configata.WindowWidth == 0)
                configata.WindowWidth = 400;
            return configata;
        }
        /// <summary>
        /// Runs a single batch for the row's TransId. It replaces any existing reason row, inserts
        /// the reason into FTransReasons and FLinkedData, and sets the header remarks.
        /// </summary>
        private void AssignAttributesToWindow()
        {
            CommonMstData reason = _configData._headerData.GetCMDTValue(AutoSR_TransCols.Reason.ToString());
            string remarks = _configData._headerData.GetStringTValue(FCols.Remarks.ToString());
            // Single quotes are doubled so the remarks can sit inside the quoted SQL literal. Null
            // remarks stay null.
            string safeRemarks = remarks?.Replace("'", "''");
            string addCols = "delete dbo.FTransReasons where TransId=" + Convert.ToInt64(_rowData[FCols.TransId.ToString()]) + "insert into dbo.FTransReasons values(" + Convert.ToInt64(_rowData[FCols.TransId.ToString()]) + "," + reason.Id + ")insert into dbo.FLinkedData values(" + Convert.ToInt64(_rowData[FCols.TransId.ToString()]) + "," + reason.Id + ")update dbo.FHeader set Remarks='" + safeRemarks + "' where TransId= '" + Convert.ToInt64(_rowData[FCols.TransId.ToString()]) + "'";
            string isSaved = new GetDataBaseResultHelper().GetResultFromDB(addCols);
            // An empty result means the batch succeeded. The row is then removed from its
            // DataTable, which drops it from any bound list, and the window closes.
            if (String.IsNullOrEmpty(isSaved))
            {
                _msgh.MessageBox(MessageType.Success, " Cancel Reason updated successfully.");
                _rowData.Table.Rows.Remove(_rowData);
                cwin.Close();
            }
            else
                _msgh.MessageBox(MessageType.Success, isSaved);
        }
        /// <summary>
        /// Header validation of the entered values must pass before anything is written.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                AssignAttributesToWindow();
            }
        }
        /// <summary>
        /// With isMultiple false it adds Reason, Comments and a 200×200 Remarks column, each
        /// positioned by the current column count (0, 1, 2). With true it returns only the header
        /// group with no columns.
        /// </summary>
        FTransFeaturesData GetBarcodeAttributesUpdationCols(bool isMultiple)
        {
            FTransFeaturesData fconfigData = new FTransFeaturesData(0);
            HFD _hfd = new HFD(0);
            _hfd.GBName = "Cancel Enquiry";
            _hfd.address = FTabs.HeaderColumns.ToString();
            _hfd.RowDefinitions = 0;
            _hfd.ColumnDefinitions = 0;
            if (!isMultiple)
            {
                fconfigData.HeaderColsList.Add(new AutoSR_Reason(fconfigData.HeaderColsList.Count(), _hfd.address).colData);
                fconfigData.HeaderColsList.Add(new AutoSR_Comments(fconfigData.HeaderColsList.Count(), _hfd.address).colData);
                TransColumnPropertiesData remarks = new FIRemarks(fconfigData.HeaderColsList.Count(), _hfd.address).colData;
                remarks.Height = 200;
                remarks.Width = 200;
                fconfigData.HeaderColsList.Add(remarks);
            }
            fconfigData.HfdList.Add(_hfd);
            return fconfigData;
        }

        /// <summary>
        /// When the sub-window configuration is saved, the window closes and a new instance opens
        /// for the same row, so the new layout takes effect. This call blocks until the new dialog
        /// closes.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.CRM_EnquiryCancellation), FOtherTabs.CRM_EnquiryCancellation.ToString(), _configData, this))
            {
                cwin.Close();
                new CRMCancelEnquiryUC(_rowData);
            }
        }
        /// <summary>
        /// The configuration button gets the group-only layout that isMultiple true produces.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeAttributesUpdationCols(true);
        }
        /// <summary>
        /// Restore uses the same group-only layout and applies the 400×400 defaults for any unset
        /// size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData fconfig = GetBarcodeAttributesUpdationCols(true);
            fconfig = SetWindowHeightWidth(fconfig);
            return fconfig;
        }
    }
    /// <summary>
    /// Modal window that changes the enquiry level and remarks of one enquiry row. It uses the same
    /// configuration key as the cancellation window.
    /// </summary>
    public class EnquiryLevelChangeUC : FusilBaseTrans, IFSubWindowConfig
    {
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        DataRow _rowData;
        private MSGHelper _msgh;
        public EnquiryLevelChangeUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new FusilTransDesigner(this);
            _configData = GetBarcodeAttributesUpdationCols(false);
            // Uses the CRM_EnquiryCancellation key, so this window reads the same stored
            // configuration entry as CRMCancelEnquiryUC.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CRM_EnquiryCancellation), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid sp = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(sp, "Update", "Close", "Enquiry Level Change", false, this);
            cwin.Height = 250;
            cwin.Width = 250;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configata)
        {
            if (configata.WindowHeight == 0)
                configata.WindowHeight = 400;
            if (configata.WindowWidth == 0)
                configata.WindowWidth = 400;
            return configata;
        }
        /// <summary>
        /// Updates EnquiryLevel in the CRM header table and Remarks in FHeader for the row's
        /// TransId in one batch.
        /// </summary>
        private void AssignAttributesToWindow()
        {
            CommonMstData enqLevel = _configData._headerData.GetCMDTValue(AutoSR_TransCols.EnquiryLevel.ToString());
            string remarks = _configData._headerData.GetStringTValue(FCols.Remarks.ToString());
            string safeRemarks = remarks?.Replace("'", "''");
            string cols = "Update dbo.FI_Trans_ASM_CRMHeader set EnquiryLevel =" + enqLevel.Id + "Where TransId=" + Convert.ToInt64(_rowData[FCols.TransId.ToString()]) + "update dbo.FHeader set Remarks='" + safeRemarks + "' where TransId=" + Convert.ToInt64(_rowData[FCols.TransId.ToString()]);
            string isSaved = new GetDataBaseResultHelper().GetResultFromDB(cols);
            if (String.IsNullOrEmpty(isSaved))
            {
                _msgh.MessageBox(MessageType.Success, "Enquiry Level updated successfully.");
                _rowData[AutoSR_TransCols.EnquiryLevel.ToString()] = enqLevel.Name;
                _rowData[FCols.Remarks.ToString()] = remarks;
                cwin.Close();
            }
            else
                _msgh.MessageBox(MessageType.Success, isSaved);
        }
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                AssignAttributesToWindow();
            }
        }
        /// <summary>
        /// Unlike the other two windows, the header group is added only when isMultiple is false.
        /// The configuration and restore paths therefore get a layout with no groups and no
        /// columns.
        /// </summary>
        FTransFeaturesData GetBarcodeAttributesUpdationCols(bool isMultiple)
        {
            FTransFeaturesData fconfigData = new FTransFeaturesData(0);
            HFD _hfd = new HFD(0);
            _hfd.GBName = "Enquiry Level";
            _hfd.address = FTabs.HeaderColumns.ToString();
            _hfd.RowDefinitions = 0;
            _hfd.ColumnDefinitions = 0;
            if (!isMultiple)
            {
                fconfigData.HeaderColsList.Add(new AutoSR_CRMEnquiry(fconfigData.HeaderColsList.Count(), _hfd.address).colData);
                // The remarks column is created after the enquiry column is added, so it takes
                // position 1.
                TransColumnPropertiesData remarks = new FIRemarks(fconfigData.HeaderColsList.Count(), _hfd.address).colData;
                remarks.Height = 80;
                remarks.Width = 200;
                fconfigData.HeaderColsList.Add(remarks);
                fconfigData.HfdList.Add(_hfd);
            }

            return fconfigData;
        }

        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.CRM_EnquiryCancellation), FOtherTabs.CRM_EnquiryCancellation.ToString(), _configData, this))
            {
                cwin.Close();
                // Reopens a new modal instance for the same row so the saved configuration is
                // applied. The call returns only when that dialog closes.
                new EnquiryLevelChangeUC(_rowData);
            }
        }
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeAttributesUpdationCols(true);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData fconfig = GetBarcodeAttributesUpdationCols(true);
            fconfig = SetWindowHeightWidth(fconfig);
            return fconfig;
        }
    }

    /// <summary>
    /// Modal window that reassigns the executive on one enquiry's header and updates its remarks.
    /// It also uses the enquiry-cancellation configuration key.
    /// </summary>
    public class ExecutiveAllocationUC : FusilBaseTrans, IFSubWindowConfig
    {
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        DataRow _rowData;
        private MSGHelper _msgh;
        public ExecutiveAllocationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new FusilTransDesigner(this);
            _configData = GetBarcodeAttributesUpdationCols(false);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CRM_EnquiryCancellation), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid sp = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(sp, "Update", "Close", "Exective Allocation", false, this);
            cwin.Height = 250;
            cwin.Width = 250;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }
        /// <summary>
        /// Defaults here are 250×250, the same size the constructor sets on the window.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configata)
        {
            if (configata.WindowHeight == 0)
                configata.WindowHeight = 250;
            if (configata.WindowWidth == 0)
                configata.WindowWidth = 250;
            return configata;
        }
        private void AssignAttributesToWindow()
        {
            // The selected executive master entry. Its Id is written to the database and its Name
            // is shown in the row.
            CommonMstData reason = _configData._headerData.GetCMDTValue(FCols.ExecutiveId.ToString());
            string remarks = _configData._headerData.GetStringTValue(FCols.Remarks.ToString());
            string safeRemarks = remarks?.Replace("'", "''");
            // Sets ExecutiveId and Remarks on FHeader for the row's TransId in one batch.
            string cols = "Update dbo.FHeader set ExecutiveId =" + reason.Id + "Where TransId=" + Convert.ToInt64(_rowData[FCols.TransId.ToString()]) + "update dbo.FHeader set Remarks='" + safeRemarks + "' where TransId=" + Convert.ToInt64(_rowData[FCols.TransId.ToString()]);
            string isSaved = new GetDataBaseResultHelper().GetResultFromDB(cols);
            if (String.IsNullOrEmpty(isSaved))
            {
                _msgh.MessageBox(MessageType.Success, "Exective updated successfully.");
                // On success the row's ExecutiveId column receives the executive's display name,
                // not its id.
                _rowData[FCols.ExecutiveId.ToString()] = reason.Name;
                _rowData[FCols.Remarks.ToString()] = remarks;
                cwin.Close();
            }
            else
                _msgh.MessageBox(MessageType.Success, isSaved);
        }
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                AssignAttributesToWindow();
            }
        }
        /// <summary>
        /// With isMultiple false it adds an Executive column and an 80×200 Remarks column. Both are
        /// created while the list is still empty, so both take position 0.
        /// </summary>
        FTransFeaturesData GetBarcodeAttributesUpdationCols(bool isMultiple)
        {
            FTransFeaturesData fconfigData = new FTransFeaturesData(0);
            HFD _hfd = new HFD(0);
            _hfd.GBName = "Exective Allocation";
            _hfd.address = FTabs.HeaderColumns.ToString();
            _hfd.RowDefinitions = 0;
            _hfd.ColumnDefinitions = 0;
            if (!isMultiple)
            {
                TransColumnPropertiesData payableTo = new FIExecutive(fconfigData.HeaderColsList.Count(), _hfd.address).colData;
                // Forces the executive field to be a visible, non-popup field, whatever the
                // column's defaults are.
                payableTo.IsPopupColumn = false;
                payableTo.IsHidden = false;
                TransColumnPropertiesData remarks = new FIRemarks(fconfigData.HeaderColsList.Count(), _hfd.address).colData;
                remarks.Height = 80;
                remarks.Width = 200;
                fconfigData.HeaderColsList.Add(payableTo);
                fconfigData.HeaderColsList.Add(remarks);
            }
            fconfigData.HfdList.Add(_hfd);
            return fconfigData;
        }

        /// <summary>
        /// Closes this window and reopens it for the same row after the configuration is saved. The
        /// call returns only when the new dialog closes.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.CRM_EnquiryCancellation), FOtherTabs.CRM_EnquiryCancellation.ToString(), _configData, this))
            {
                cwin.Close();
                new ExecutiveAllocationUC(_rowData);
            }
        }
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeAttributesUpdationCols(true);
        }
        /// <summary>
        /// Group-only layout with the 250×250 defaults applied where no size is stored.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData fconfig = GetBarcodeAttributesUpdationCols(true);
            fconfig = SetWindowHeightWidth(fconfig);
            return fconfig;
        }
    }
}
