/*
 * Drives the editing of a saved voucher, from picking it to building the SQL batch that saves the
 * changes. EditTransactionProcess gets a transaction id from the voucher-number dialog or from a
 * report tag and checks it for cancellation and edit-day limits. DoEdit then runs the linked-data,
 * authorization and pending checks, which narrow the shared editPosibilities string, and loads the
 * voucher through TransEdit. FPrepareUpdateQuery later builds one batch string that rewrites
 * stock, pending, ledger, other-table, header, body and button rows. The header and body steps
 * also collect changed values into headeXEle and bodyXEle, which the same call stores as edit
 * history last, so that method must create them before any of those steps run.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Dispose has an empty body, so a using block around an instance only limits its scope and
    /// releases nothing.
    /// </summary>
    public class LandevelTransEditProcess : IDisposable
    {
        TransViewHelper _tvh;
        GetValuesOfDict _gvd;
        LandevelDesignerHelper _fdh;
        PrepareQueryHelper _pqh;
        /// <summary>
        /// Edit category for the loaded voucher: empty, "Inventory", "Financial" or
        /// "InventoryFinancial". The validation checks overwrite it with "InventoryFinancial" or a
        /// pending nature, TransEdit passes it to the view process, and DoEdit merges it with the
        /// stored category.
        /// </summary>
        public string editPosibilities;
        /// <summary>
        /// Header part of the edit history; FPrepareUpdateQuery replaces it on every call, and the
        /// header and other-table steps append one HeaderData element per table that changed.
        /// </summary>
        private XElement headeXEle;
        /// <summary>
        /// Body part of the edit history; FPrepareUpdateQuery replaces it on every call, and the
        /// row update, insert and delete steps append BodyData elements to it.
        /// </summary>
        private XElement bodyXEle;
        /// <summary>
        /// Receives the pending id that the pending query helpers return through their out
        /// parameter while FPrepareUpdateQuery runs.
        /// </summary>
        private long _pendingId;
        private MSGHelper _msgh;
        /// <summary>
        /// Returns the voucher-number window and the id of the voucher to edit through transId,
        /// which stays 0 when nothing valid was chosen. With showWindow the dialog is shown, and
        /// every failed check shows a message and calls this method again, so the returned window
        /// and transId come from the last dialog the user closed. Without showWindow the id comes
        /// from an FReportToTransData in fmData.Tag, and only a cancelled voucher falls back to the
        /// dialog.
        /// </summary>
        public V2EditTransWindow EditTransactionProcess(LandevelMenuItemData fmData, FTransFeaturesData configData, LandevelBaseTrans baseTrans, out long transId, bool showWindow)
        {
            // Both ids start at 0, so closing the dialog without OK or failing a check hands back
            // no transaction.
            transId = 0;
            configData._editTransDetails._EditTransId = 0;
            V2EditTransWindow vetw = new V2EditTransWindow(fmData);
            // Focus goes to the voucher number box before the dialog opens, so the user can start
            // typing straight away.
            vetw.txtVoucherNo.Focus();
            if (showWindow)
            {
                vetw.cwin.ShowDialog();
                if (vetw.cwin.OKClicked)
                {
                    // The header and body are cleared before the lookup, so values from a voucher
                    // loaded earlier cannot leak into the next one.
                    new LandevelDesignerHelper().BodyClearProcess(configData);
                    new LandevelDesignerHelper().HeaderClearProcess(configData);

                    TransHelpers th = new TransHelpers();

                    // Looks up the transaction by the series and number typed in the dialog,
                    // within this menu item; any result of 0 or less is treated as no such
                    // voucher.
                    transId = th.VoucherTransIdGetting(vetw.VoucherSeries, vetw.VoucherNo, fmData.MenuItemId);
                    if (transId > 0)
                    {
                        // The found id goes into the header data before the checks run, so it is
                        // set even when a later check rejects the voucher and the dialog opens
                        // again.
                        configData._headerData.AddMemberToDict(FTransCols._EditTransId.ToString(), FDataTypes.String.ToString(), transId);
                        if (EditValidationForCancelledVouchers(transId))
                        {
                            if (TransEditDaysValidation(transId, fmData))
                            {
                                // Only a voucher that passed both checks gets the edit layout:
                                // normal buttons hidden and the e-invoice and e-waybill flags
                                // locked.
                                HideTransWindowButtonsInEdit(baseTrans._FTransInterfaceDesign, fmData);
                                ReadOnlyForEInvoiceAndWaybillInEdit(configData);
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Can't edit this voucher. Because edit days exceeded.");
                                // Opens the dialog again; the out parameter and the returned
                                // window of this inner call replace the current ones, so only the
                                // last choice reaches the caller.
                                vetw = EditTransactionProcess(fmData, configData, baseTrans, out transId, showWindow);
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Warning, "Given voucher cancelled. \n you can not edit cancelled vouchers.");
                            vetw = EditTransactionProcess(fmData, configData, baseTrans, out transId, showWindow);
                        }
                    }
                    else
                    {
                        // The header edit id is reset to 0 so the unknown number leaves no id
                        // behind before the dialog opens again.
                        configData._headerData.AddMemberToDict(FTransCols._EditTransId.ToString(), FDataTypes.String.ToString(), 0);
                        _msgh.MessageBox(MessageType.Information, "Please enter valid Voucher No.");
                        vetw = EditTransactionProcess(fmData, configData, baseTrans, out transId, showWindow);

                    }


                }
                else if (configData._editTransDetails._EditTransId > 0)
                {
                    // Runs when the dialog is closed without OK while the edit details still hold
                    // a positive id, and reloads the transaction on the base window.
                    baseTrans.RefreshTransaction();
                }
            }
            else
            {
                // OKClicked is set by hand because no dialog is shown, so callers that test it
                // treat this path as confirmed.
                vetw.cwin.OKClicked = true;
                // Only a report tag of type FReportToTransData with a positive TransId starts an
                // edit here; any other tag returns the window with transId 0.
                if (fmData.Tag != null && fmData.Tag is FReportToTransData)
                {
                    FReportToTransData rData = (FReportToTransData)fmData.Tag;
                    if (rData.TransId > 0)
                    {
                        new LandevelDesignerHelper().BodyClearProcess(configData);
                        new LandevelDesignerHelper().HeaderClearProcess(configData);
                        configData._headerData.AddMemberToDict(FTransCols._EditTransId.ToString(), FDataTypes.String.ToString(), rData.TransId);
                        if (EditValidationForCancelledVouchers(rData.TransId))
                        {
                            if (TransEditDaysValidation(rData.TransId, fmData))
                            {
                                // Series and number are copied from the report data into the
                                // window, and transId is set only after both checks pass.
                                vetw.VoucherNo = rData.VNo;
                                vetw.VoucherSeries = rData.VS;
                                transId = rData.TransId;
                                HideTransWindowButtonsInEdit(baseTrans._FTransInterfaceDesign, fmData);
                                ReadOnlyForEInvoiceAndWaybillInEdit(configData);
                            }
                            else
                            {
                                // On this path an edit-days failure only shows the message;
                                // transId stays 0 and no dialog is offered.
                                _msgh.MessageBox(MessageType.Information, "Can't edit this voucher. Because edit days exceeded.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Warning, "Given voucher cancelled. \n you can not edit cancelled vouchers.");
                            // A cancelled voucher from a report falls back to the interactive
                            // dialog by calling again with showWindow true.
                            vetw = EditTransactionProcess(fmData, configData, baseTrans, out transId, true);
                        }
                    }

                }
            }

            return vetw;

        }
        /// <summary>
        /// Loads the chosen voucher for editing once CheckTransactionsEditValidation has run its
        /// checks, shows its series and number, and stores them in the header data. It then merges
        /// the stored edit category with editPosibilities; TransEdit has already run by then, so
        /// the merged value does not reach the view loaded in this call.
        /// </summary>
        public void DoEdit(LandevelMenuItemData fmData, FTransFeaturesData configData, LandevelBaseTrans baseTrans, long transId, string VS, int VN)
        {
            // The checks can narrow editPosibilities before TransEdit passes it to the view, so
            // they must run first.
            if (CheckTransactionsEditValidation(transId, fmData.MenuItemId))
            {
                // Loads the transaction using the Basic interface type, whatever interface the
                // menu item is set up with.
                TransEdit(fmData, configData, baseTrans, transId, CalroVio.Enums.TypeOfInterface.Basic.ToString());

                VSDisplayHelper vsdh = new VSDisplayHelper(fmData);
                // Joins series and number into the single voucher series number string that is
                // shown and stored under VoucherSeriesNo.
                string vsNo = vsdh.GetVoucherSeriesNoWithCharacter(VS, VN);

                vsdh.VoucherSeriesDisplay(vsNo, 1);

                configData._headerData.AddMemberToDict("VoucherNo", FDataTypes.String.ToString(), VN);
                configData._headerData.AddMemberToDict("VoucherSeries", FDataTypes.String.ToString(), VS);
                configData._headerData.AddMemberToDict("VoucherSeriesNo", FDataTypes.String.ToString(), vsNo);
                // Session-wide flag marking that an edit was started from the transaction window.
                LoginUserSession._EditTransactionClicked = true;

                // With no stored category the current editPosibilities is copied over; otherwise
                // the two are merged into editPosibilities only, leaving the stored category
                // unchanged.
                if (string.IsNullOrEmpty(configData._editTransDetails.EditCatogery))
                    configData._editTransDetails.EditCatogery = this.editPosibilities;
                else
                {

                    switch (configData._editTransDetails.EditCatogery)
                    {
                        // Stored "Inventory" with editPosibilities "Inventory" or
                        // "InventoryFinancial" gives "InventoryFinancial"; any other value, even
                        // an empty one, gives "Financial".
                        case "Inventory":
                            if (this.editPosibilities.Equals(EditCatogery.Inventory.ToString()) || this.editPosibilities.Equals(EditCatogery.InventoryFinancial.ToString()))
                                this.editPosibilities = EditCatogery.InventoryFinancial.ToString();
                            else
                                this.editPosibilities = EditCatogery.Financial.ToString();
                            break;
                        // Stored "Financial" with editPosibilities "Financial" or
                        // "InventoryFinancial" gives "InventoryFinancial"; any other value gives
                        // "Inventory".
                        case "Financial":
                            if (this.editPosibilities.Equals(EditCatogery.Financial.ToString()) || this.editPosibilities.Equals(EditCatogery.InventoryFinancial.ToString()))
                                this.editPosibilities = EditCatogery.InventoryFinancial.ToString();
                            else
                                this.editPosibilities = EditCatogery.Inventory.ToString();
                            break;
                        // A stored "InventoryFinancial" always stays "InventoryFinancial"; other
                        // stored strings leave editPosibilities as it was.
                        case "InventoryFinancial":
                            this.editPosibilities = EditCatogery.InventoryFinancial.ToString();
                            break;
                        default:
                            break;
                    }
                }

            }
        }
        /// <summary>
        /// Switches the transaction window into update mode: every save, print, view, delete and
        /// tool button that is Visible is collapsed, and Update and Update-Print are shown as
        /// rights allow. An object that is not an FTransInterfaceDesign is ignored.
        /// </summary>
        private void HideTransWindowButtonsInEdit(Object transWinDesignobj, LandevelMenuItemData fmData)
        {

            if (transWinDesignobj != null && transWinDesignobj is FTransInterfaceDesign)
            {
                FTransInterfaceDesign _transWindowButtonsDesignObj = transWinDesignobj as FTransInterfaceDesign;


                // Only buttons that are currently Visible change, so a button set to Hidden keeps
                // that state rather than becoming Collapsed.
                if (_transWindowButtonsDesignObj.btnSave.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnSave.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnEdit.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnEdit.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnPrint.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnPrint.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnManualVoucher.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnManualVoucher.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnView.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnView.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnReprint.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnReprint.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnCancel.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnCancel.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnDelete.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnDelete.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnPrintDesign.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnPrintDesign.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnConfiguration.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnConfiguration.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnImport.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnImport.Visibility = Visibility.Collapsed;

                if (_transWindowButtonsDesignObj.btnGenerateStatement.Visibility == Visibility.Visible)
                    _transWindowButtonsDesignObj.btnGenerateStatement.Visibility = Visibility.Collapsed;


                // The update buttons are only ever made visible here, never hidden, so without
                // CanEdit or CanPrint equal to 1 they keep whatever visibility they had.
                if (fmData.CanEdit == 1)
                {
                    _transWindowButtonsDesignObj.btnUpdate.Visibility = Visibility.Visible;
                }
                if (fmData.CanPrint == 1)
                {
                    _transWindowButtonsDesignObj.btnUpdatePrint.Visibility = Visibility.Visible;
                }

            }

        }

        /// <summary>
        /// Disables the header controls for the e-invoice and e-waybill flags, so those two values
        /// cannot be changed while the voucher is edited.
        /// </summary>
        private void ReadOnlyForEInvoiceAndWaybillInEdit(FTransFeaturesData configData)
        {
            _fdh.MakeControlDisable(configData.HeaderColsList.ToArray(), FCols.IsEInvoice.ToString());
            _fdh.MakeControlDisable(configData.HeaderColsList.ToArray(), FCols.IsEWaybill.ToString());
        }
        /// <summary>
        /// Loads the transaction through the view process with the current edit category; a null
        /// editPosibilities is turned into an empty string first. The voucher time is then read
        /// again by transaction id, but only when the header data already has a _Time entry.
        /// </summary>
        public void TransEdit(LandevelMenuItemData fmData, FTransFeaturesData configData, LandevelBaseTrans baseTrans, long transId, string typeOfInterface)
        {
            using (LandevelTransViewProcess fvp = new LandevelTransViewProcess(baseTrans))
            {
                if (editPosibilities == null)
                    editPosibilities = string.Empty;

                fvp.ViewMechanism(transId, fmData.MenuItemId, configData, typeOfInterface, editPosibilities, fmData.BaseMenuItemId);
                if (configData._headerData._MyDict.ContainsKey(FCols._Time.ToString()))
                {
                    // The view load does not set the time value, so it is fetched separately and
                    // written over the _Time entry.
                    string timeValue = new TransHelpers().VoucherTimeGetting(transId);
                    configData._headerData.AssignKeyValue(FCols._Time.ToString(), timeValue);
                }
            }
        }
        /// <summary>
        /// Returns true when the voucher is still within the menu item's edit window. EditDays of 0
        /// or less means no limit. Otherwise the voucher date is read and the whole days since then
        /// are compared: with EditDays 3, a voucher dated 3 days and 5 hours ago gives ts.Days 3
        /// and passes, while 4 days ago fails. A missing date fails the check.
        /// </summary>
        private bool TransEditDaysValidation(long transId, LandevelMenuItemData fmData)
        {
            if (fmData.EditDays > 0)
            {
                string dateQry = " select Date From dbo.FHeader where TransId =  " + transId.ToString();
                string dateStr = new GetDataBaseResultHelper().GetResultFromDB(dateQry);
                if (!string.IsNullOrEmpty(dateStr))
                {
                    DateTime voucherDate = DateTime.Now;
                    // When the date does not parse, TryParse sets voucherDate to
                    // DateTime.MinValue, so the day count becomes very large and the check fails
                    // for any normal EditDays.
                    DateTime.TryParse(dateStr, out voucherDate);
                    TimeSpan ts = DateTime.Now - voucherDate;
                    // TimeSpan.Days keeps only whole days, so part of a day never counts against
                    // the limit.
                    int transDays = ts.Days;

                    if (fmData.EditDays >= transDays)
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Runs the linked-data, authorization and pending checks before an edit. Both checks in
        /// the condition return true as written, so the method always returns true, and its effect
        /// is the messages it shows and the value it leaves in editPosibilities.
        /// </summary>
        private bool CheckTransactionsEditValidation(long transId, int menuItemId)
        {
            if (CheckFLinkedData(transId) && ValidationForAuthorizationEditAndDelete(transId))
            {
                string vsNo = string.Empty;
                // Returns the pending type of the first set-off pending found, or 0 when none are
                // set off, and fills vsNo with that voucher's series number.
                int pendingTypeId = CheckPendingsExecuted(transId, out vsNo);
                if (pendingTypeId != 0)
                {
                    string pendingNature = GetPendingNatureByPendingTypeId(pendingTypeId, menuItemId);
                    // An "InventoryFinancial" already set by the earlier checks is kept; otherwise
                    // the pending nature replaces editPosibilities, and an unresolved nature
                    // (empty string) reaches the default case and shows no message.
                    if (!EditCatogery.InventoryFinancial.ToString().Equals(editPosibilities))
                        editPosibilities = pendingNature;
                    switch (editPosibilities)
                    {
                        case "Inventory":
                            _msgh.MessageBox(MessageType.Information, "Given voucher Pendings executed '" + vsNo + "' \n you can not access Inventory values.");
                            break;
                        case "Financial":
                            _msgh.MessageBox(MessageType.Information, "Given voucher Pendings executed '" + vsNo + "' \n you can not access Financial values.");
                            break;
                        case "InventoryFinancial":
                            _msgh.MessageBox(MessageType.Information, "Given voucher Pendings executed '" + vsNo + "' \n you can not access Inventory and Financial values.");
                            break;
                        default:
                            break;
                    }

                }

                return true;

            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// Maps a pending type id to an edit category. The PendingType enum description is read
        /// first, and "1", "2" and "3" map to Inventory, Financial and InventoryFinancial; an empty
        /// or any other description falls back to the menu item's custom setting in
        /// GetLandevelCustomPendingGeneration.
        /// </summary>
        private string GetPendingNatureByPendingTypeId(int pendingTypeId, int menuItemId)
        {
            string ecatogery = string.Empty;
            // The int is cast straight to the enum, so the description lookup decides what an id
            // means; for example a description of "2" gives Financial.
            string itemNature = LoginUserSession.GetEnumDescription(((CalroVio.Enums.PendingType)pendingTypeId));
            if (!string.IsNullOrEmpty(itemNature))
            {
                switch (itemNature)
                {
                    case "1":
                        ecatogery = EditCatogery.Inventory.ToString();
                        break;
                    case "2":
                        ecatogery = EditCatogery.Financial.ToString();
                        break;
                    case "3":
                        ecatogery = EditCatogery.InventoryFinancial.ToString();
                        break;
                    default:
                        ecatogery = GetLandevelCustomPendingGeneration(pendingTypeId, menuItemId);
                        break;
                }
            }
            else
            {
                ecatogery = GetLandevelCustomPendingGeneration(pendingTypeId, menuItemId);
            }
            return ecatogery;

        }
        /// <summary>
        /// Reads the CategoryId configured for this menu item and pending type and maps 1, 2 and 3
        /// the same way as the enum descriptions; no row or any other value gives an empty string,
        /// meaning no category.
        /// </summary>
        private string GetLandevelCustomPendingGeneration(int pendingTypeId, int menuItemId)
        {
            string ecatogery = string.Empty;
            string catIdQry = " select CategoryId from dbo.LandevelCustomPendingGeneration Where MenuItemId = " + menuItemId.ToString() + " and PendingTypeId = " + pendingTypeId.ToString();
            string catId = new GetDataBaseResultHelper().GetResultFromDB(catIdQry);
            if (!string.IsNullOrEmpty(catId))
            {
                switch (catId)
                {
                    case "1":
                        ecatogery = EditCatogery.Inventory.ToString();
                        break;
                    case "2":
                        ecatogery = EditCatogery.Financial.ToString();
                        break;
                    case "3":
                        ecatogery = EditCatogery.InventoryFinancial.ToString();
                        break;
                    default:
                        break;
                }
            }
            return ecatogery;
        }
        /// <summary>
        /// Returns a query listing the distinct pending types of this transaction whose pending ids
        /// already appear in PendingSetoff, that is, pendings that have been set off, with the
        /// voucher series number from dbo.VoucherSeriesNo. Both CheckPendingsExecuted and
        /// CheckPendingsExecutedOrNot use it.
        /// </summary>
        public string GetCheckPendingsQuery(long transId)
        {
            return " Select distinct PendingTypeId as PendingTypeId,dbo.VoucherSeriesNo(v.TransId) VSNo " +
            " From dbo.Pending p Join dbo.Voucher v ON p.TransId = v.TransId" +
            " Where v.TransId IN(" + transId.ToString() + ") And p.PendingId IN " +
            " (Select ps.PendingId From dbo.PendingSetoff ps) ";
        }
        /// <summary>
        /// Only the first result row is read, so with several set-off pending types the one the
        /// database returns first decides the category and the number shown.
        /// </summary>
        private int CheckPendingsExecuted(long transId, out string vsno)
        {
            vsno = string.Empty;
            string qry = GetCheckPendingsQuery(transId);
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                vsno = dt.Rows[0]["VSNo"].ToString();
                return Convert.ToInt32((Convert.ToInt32(dt.Rows[0]["PendingTypeId"])));
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns false when the voucher row has Status 2, which this method treats as cancelled.
        /// The IF EXISTS batch selects 1 only in that case, so any non-empty result blocks the
        /// edit, and an empty result, including no voucher row at all, allows it.
        /// </summary>
        private bool EditValidationForCancelledVouchers(long transId)
        {
            string qry = " IF Exists(select Status From dbo.Voucher "
                       + " where TransId = " + transId.ToString() + " and Status = 2) "
                       + " Begin select 1 End";
            string editValidation = new GetDataBaseResultHelper().GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(editValidation))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Looks for vouchers that were made against this one, first in FLinkedData and then in
        /// FLinkedDataSetoff. A hit sets editPosibilities to "InventoryFinancial" and shows the
        /// voucher number; the method always returns true, so it never stops the edit itself.
        /// </summary>
        private bool CheckFLinkedData(long transId)
        {
            string vsNo = string.Empty;
            string qry = GetLinkedDataTableQuery(transId);
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                string vsnoStr = dt.Rows[0]["VSNo"].ToString();
                vsNo = "Given voucher executed in against voucher '" + vsnoStr + "' \n you can not access inventory and financial values.";
                this.editPosibilities = EditCatogery.InventoryFinancial.ToString();
            }
            else if (CheckFLinkedSetoffData(transId))
            {
                string setoffqry = GetFLinkedDataSetoffTableQuery(transId);
                DataTable setoffdt = new GetDataBaseResultHelper().GetDataTableByQuery(setoffqry);
                if (setoffdt != null && setoffdt.Rows.Count > 0)
                {
                    string vsnoStr = setoffdt.Rows[0]["VSNo"].ToString();
                    vsNo = "Given voucher executed in against voucher '" + vsnoStr + "' \n you can not access inventory and financial values.";
                    this.editPosibilities = EditCatogery.InventoryFinancial.ToString();
                }
            }
            // The message is shown only when one of the two queries found a row; otherwise vsNo
            // stays empty.
            if (!string.IsNullOrEmpty(vsNo))
            {
                _msgh.MessageBox(MessageType.Information, vsNo);
            }
            return true;
        }
        /// <summary>
        /// Query for vouchers whose FLinkedData row points back to this transaction through
        /// LinkedId; the caller reads only the first row's VSNo.
        /// </summary>
        public string GetLinkedDataTableQuery(long transId)
        {
            return " select dbo.VoucherSeriesNo(TransId) VSNo, TransId from dbo." + FTables.FLinkedData.ToString() + " Where LinkedId = " + transId.ToString();
        }
        /// <summary>
        /// Same shape as the FLinkedData query but over FLinkedDataSetoff, matched on
        /// LinkedTransId.
        /// </summary>
        private string GetFLinkedDataSetoffTableQuery(long transId)
        {
            return "select dbo.VoucherSeriesNo(TransId) VSNo, TransId from dbo.FLinkedDataSetoff Where LinkedTransId =  " + transId.ToString();
        }
        /// <summary>
        /// Runs the setoff lookup itself; when a row exists it shows the message and sets
        /// editPosibilities to "InventoryFinancial". It always returns true.
        /// </summary>
        private bool CheckFLinkedSetoffData(long transId)
        {
            string qry = "select dbo.VoucherSeriesNo(TransId) VSNo, TransId from dbo.FLinkedDataSetoff Where LinkedTransId =  " + transId.ToString();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                string vsnoStr = dt.Rows[0]["VSNo"].ToString();
                _msgh.MessageBox(MessageType.Information, "Given voucher executed in aginest voucher '" + vsnoStr + "' \n you can not access inventory and financial values.");
                this.editPosibilities = EditCatogery.InventoryFinancial.ToString();
            }
            return true;
        }
        /// <summary>
        /// Only when authorization is enabled: a VoucherCancel row for this transaction whose
        /// voucher has Status 0 shows a warning and sets editPosibilities to "InventoryFinancial".
        /// The result is always true, so the edit goes on with narrowed access.
        /// </summary>
        private bool ValidationForAuthorizationEditAndDelete(long transId)
        {
            if (LoginUserOptions.EnableAuthorization)
            {
                string authValidationQry = " select a.TransId From VoucherCancel a " + Environment.NewLine +
                                  " join dbo.Voucher b on a.TransId = b.TransId " + Environment.NewLine +
                                  " where a.TransId = " + transId.ToString() + Environment.NewLine +
                                  " and b.Status = 0";
                string authValidation = new GetDataBaseResultHelper().GetResultFromDB(authValidationQry);
                if (!string.IsNullOrEmpty(authValidation))
                {
                    new MSGHelper().MessageBox(MessageType.Warning, "Given voucher authorized. \n you can not access inventory and financial values.");
                    this.editPosibilities = EditCatogery.InventoryFinancial.ToString();
                }
            }
            return true;
        }
        /// <summary>
        /// Builds, but does not run, the whole update batch for an edited voucher, in this order:
        /// stock valuation delete, stock ledger and stock valuation rebuild, pendings, other-table
        /// postings, header, body, then ledger and setoffs when no edit category is set, GST
        /// tables, a sync row, button sub-transactions, and last the edit history. The history step
        /// must stay last because it reads the XML that the header, body and button steps fill.
        /// </summary>
        public string FPrepareUpdateQuery(FTransFeaturesData configData, long transId, List<ScreenLevelFunctionalityData> screenFunctionalityList, LandevelMenuItemData fmData, V2UpdateTransWindow win)
        {
            // Fresh history roots per call, so a second update does not carry changes from an
            // earlier one.
            headeXEle = new XElement("Header");
            bodyXEle = new XElement("Body");

            // Decided once up front because the same flag picks the ledger query here and inside
            // ButtonsQueryPreparation.
            bool isFTransAuth = ValidateTransactionAuthGenerate(transId);

            LandevelQueryHelper fqh = new LandevelQueryHelper();

            StringBuilder innerCommand = new StringBuilder();
            // Called before any stock or body query is built, since those read the body rows
            // afterwards.
            fqh.SetRNoToBody(configData);
            // Puts the transaction id into the header data so the query helpers that read header
            // values can use it.
            configData._headerData.AddMemberToDict("_TransId", FDataTypes.Long.ToString(), transId);

            // Stock valuation rows for the transaction are deleted before the valuation query
            // below inserts them again.
            innerCommand.AppendLine(fqh.DeletedAllRowsFromStockValuationQuery(transId));

            innerCommand.Append(fqh.StockLedgerQueryPreparation(transId, configData, configData._headerData, fmData, screenFunctionalityList));

            innerCommand.Append(fqh.StockValuationQueryPreparation(transId, configData, configData._headerData, fmData, screenFunctionalityList));

            // With no edit category every pending row is rebuilt; with one, the restricted update
            // path is used instead.
            if (string.IsNullOrEmpty(configData._editTransDetails.EditCatogery))
            {
                string pendingIds = string.Empty;
                // The pending query is prepared first because it also yields the pending id list,
                // but its text is appended after the delete statements, so the old rows are gone
                // before the new ones go in.
                string pendingAndPendingSetoffQry = fqh.PendingQueryPreparation(transId, fmData.MenuItemId, out _pendingId, configData, screenFunctionalityList, out pendingIds);
                // The list arrives with a trailing comma; for example "12,15," becomes "12,15"
                // before it is placed in the IN clause, and an empty list skips that delete.
                pendingIds = pendingIds.TrimEnd(',');
                if (!string.IsNullOrEmpty(pendingIds))
                {
                    innerCommand.Append("delete from dbo.PendingId " +
                                        " where PendingId in (" + pendingIds + ")");
                }
                innerCommand.Append("Delete from " + FTables.Pending.ToString() + " where TransId = " + transId.ToString());
                innerCommand.Append(pendingAndPendingSetoffQry);
            }
            else
            {
                innerCommand.Append(fqh.PendingQueryPreparationInTransactionUpdation(transId, fmData.MenuItemId, out _pendingId, configData, screenFunctionalityList));
            }

            innerCommand.AppendLine(UpdateOtherTablesPostingsQueryPreparation(configData, transId, configData._headerData, screenFunctionalityList));

            innerCommand.Append(HeaderQueryPreparation(configData, transId));
            innerCommand.Append(BodyQueryPreparation(configData, transId));

            // Ledger and setoff rows are deleted and rebuilt only for an unrestricted edit; with
            // an edit category they are left as they are.
            if (string.IsNullOrEmpty(configData._editTransDetails.EditCatogery))
            {
                innerCommand.Append("Delete from " + FTables.FLedger.ToString() + " where TransId = " + transId.ToString());

                innerCommand.Append("Delete from " + FTables.PendingSetoff.ToString() + " where TransId = " + transId.ToString());

                innerCommand.Append(fqh.PendingSetoffQueryPreparation(transId, configData, fmData.MenuItemId, screenFunctionalityList));

                // For a transaction that has a LandevelTransAuth row, the auth tables are cleared
                // and the authorization ledger is written in place of the normal ledger.
                if (isFTransAuth)
                {
                    innerCommand.Append("Delete from " + FTables.LandevelTransAuth.ToString() + " where TransId = " + transId.ToString());
                    // AddBatchValues returns a number n, and the next delete reads the TransId
                    // back from the @batchValues XML at node /V/R[@N=n]; for example n = 3 gives
                    // the path /V/R[@N=3]. The batch must therefore run with that variable
                    // supplied.
                    int n = DorbeVio.GetDataBaseResult.AddBatchValues(new[] { new XAttribute("TransId", transId) });
                    innerCommand.Append(" Delete from " + FTables.FI_Trans_AuthLedger.ToString() + " where TransId in (select T.C.value('@TransId', 'bigint') from @batchValues.nodes('/V/R[@N=" + n + "]') T(C)) ");
                    innerCommand.Append(fqh.AuthLedgerQueryPreparation(transId, configData, configData._headerData, fmData, screenFunctionalityList));
                }
                else
                    innerCommand.Append(fqh.LedgerQueryPreparation(transId, configData, configData._headerData, fmData, screenFunctionalityList));
            }

            // GST header and product tables are written only for transactions flagged as GST,
            // using the voucher series number and number already in the header data.
            if (configData._GSTTransDetails._IsGSTTrans)
            {
                innerCommand.AppendLine(fqh.PrepareGSTHeaderTableQueryForSaveAndUpdate(configData, transId, configData._headerData.GetStringTValue(FCols.VoucherSeriesNo.ToString()), configData._headerData.GetIntTValue(FCols.VoucherNo.ToString())));
                innerCommand.AppendLine(fqh.PrepareGSTProductsTableQueryForSaveAndUpdate(configData, transId));
            }

            // Adds an EditVoucherSynchronizationData row with empty EditSyncData and the
            // FVoucherEdit sync insert for this transaction.
            innerCommand.AppendLine("Insert into dbo." + FTables.EditVoucherSynchronizationData.ToString() + " (TransId,EditSyncData) values(" + transId.ToString() + ",'')");
            innerCommand.AppendLine(new LandevelQueryHelper().InsertQuerySync_FVoucherEditData(transId.ToString()));

            // Button sub-transactions go after the main body and before the history, so their
            // header and body changes are also in the XML the history stores.
            innerCommand.Append(this.ButtonsQueryPreparation(configData, transId, configData._headerData, fmData, isFTransAuth));

            innerCommand.Append(InsertionOfVoucherEditHistory(fmData, transId, configData._headerData, win, configData._editTransDetails._AuthUserId));

            return innerCommand.ToString();
        }
        /// <summary>
        /// Builds the FVoucherEdit insert that stores one edit: menu item, transaction, series and
        /// number, user, machine, local date as yyyy-MM-dd, 24-hour time, the history XML, the
        /// reason and comments, and the authorizing user.
        /// </summary>
        private string InsertIntoFVoucherEdit(XElement editHistory, LandevelMenuItemData fmData, long transId, FTransDynamicData headerData, V2UpdateTransWindow win, long authUserId)
        {
            DateTime dNow = DateTime.Now;
            string date1 = dNow.ToString("yyyy-MM-dd");

            string time1 = String.Format("{0:HH:mm:ss}", DateTime.Now);


            PrepareQueryHelper pqh = new PrepareQueryHelper();
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("MenuItemId", fmData.MenuItemId);
            dict.Add("TransId", transId);
            dict.Add("VS", pqh.GetStringValueForPosting(headerData.GetStringTValue(FCols.VoucherSeriesNo.ToString())));
            dict.Add("VN", headerData.GetIntTValue(FCols.VoucherNo.ToString()));
            dict.Add("UserId", LoginUserSessionForDataLib._userId);
            dict.Add("EditedDate", pqh.GetStringValueForPosting(date1));
            dict.Add("EditedTime", pqh.GetStringValueForPosting(time1));
            // The XML text is wrapped in single quotes with every single quote doubled, so a value
            // such as it's is posted as 'it''s'.
            dict.Add("EditedData", "'" + editHistory.ToString().Replace("'", "''") + "'");
            dict.Add("MachineId", pqh.GetStringValueForPosting(LoginUserSessionForDataLib._SysCode));
            dict.Add("Reason", win.Reason);
            // A null comment is posted as an empty quoted string, and quotes in it are doubled the
            // same way as in the XML.
            dict.Add("Comments", "'" + (win.Comments ?? string.Empty).Replace("'", "''") + "'");
            dict.Add("AuthUserId", authUserId);


            return pqh.PrepareInsertQuery(FTables.FVoucherEdit.ToString(), dict);
        }
        /// <summary>
        /// Returns true only when authorization is enabled and a LandevelTransAuth row exists for
        /// the transaction; the batch selects 1 or 0, and anything other than "1" counts as false.
        /// </summary>
        private bool ValidateTransactionAuthGenerate(long transId)
        {
            if (LoginUserOptions.EnableAuthorization)
            {
                string transAuthQry = string.Format("if exists(select TransId from dbo.LandevelTransAuth where TransId = {0})" +
                                                    "\r\nBegin\r\nselect 1\r\nend\r\nElse\r\nbegin\r\nselect 0\r\nend", transId);
                string isTransAuth = new GetDataBaseResultHelper().GetResultFromDB(transAuthQry);
                if (!string.IsNullOrEmpty(isTransAuth) && isTransAuth.Equals("1"))
                {
                    return true;
                }
            }
            return false;

        }
        /// <summary>
        /// Wraps the collected changes in a VoucherEdit root, adding Header and Body only when they
        /// hold elements. A voucher saved with no detected change still gets a history row, holding
        /// just an empty VoucherEdit element.
        /// </summary>
        private string InsertionOfVoucherEditHistory(LandevelMenuItemData fmData, long transId, FTransDynamicData headerData, V2UpdateTransWindow win, long authUserId)
        {
            XElement editHistory = new XElement("VoucherEdit");
            if (headeXEle.HasElements)
                editHistory.Add(headeXEle);
            if (bodyXEle.HasElements)
                editHistory.Add(bodyXEle);
            return InsertIntoFVoucherEdit(editHistory, fmData, transId, headerData, win, authUserId);

        }
        /// <summary>
        /// Writes the extra-table postings set up per screen element; with a null or empty
        /// functionality list nothing is added. Header-level postings come before body-level ones.
        /// </summary>
        private string UpdateOtherTablesPostingsQueryPreparation(FTransFeaturesData configData, long transId, FTransDynamicData headerData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder innerCommand = new StringBuilder();
            if (screenFunctionalityList != null && screenFunctionalityList.Count > 0)
            {
                innerCommand.AppendLine(OtherTablesHeaderQueryPreparation(transId, configData, screenFunctionalityList));
                innerCommand.AppendLine(OtherTablesBodyQueryPreparation(transId, configData, screenFunctionalityList));
            }
            return innerCommand.ToString();
        }
        /// <summary>
        /// Picks functionality entries whose address starts with "H" and that have postings, and
        /// for each posting with a table name and columns builds an update keyed only on TransId.
        /// The header data is passed as both header and row source.
        /// </summary>
        private string OtherTablesHeaderQueryPreparation(long transId, FTransFeaturesData configData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder innerCommand = new StringBuilder();
            List<ScreenLevelFunctionalityData> list = screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();
            if (list != null && list.Count() > 0)
            {
                for (int i = 0; i < list.Count(); i++)
                {
                    if (list[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {

                        for (int j = 0; j < list[i]._screenLevelOtherTablesPostingsList.Count(); j++)
                        {
                            if (!string.IsNullOrEmpty(list[i]._screenLevelOtherTablesPostingsList[j].TableName))
                            {
                                if (list[i]._screenLevelOtherTablesPostingsList[j].TableColumnsList.Count > 0)
                                {
                                    List<FOtherTablesColsList> columnList = list[i]._screenLevelOtherTablesPostingsList[j].TableColumnsList;
                                    if (columnList != null && columnList.Count > 0)
                                    {
                                        innerCommand.AppendLine(PrepareUpdateQuery(columnList, transId, configData._headerData, configData._headerData, list[i]._screenLevelOtherTablesPostingsList[j].TableName, 0));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return innerCommand.ToString();
        }
        /// <summary>
        /// Picks entries whose address starts with "B" and have postings. For each posting table,
        /// every row of the matching grid becomes either an update (saved row) or an insert (new
        /// row), followed by delete statements for rows removed from that grid.
        /// </summary>
        private string OtherTablesBodyQueryPreparation(long transId, FTransFeaturesData configData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder innerCommand = new StringBuilder();
            List<ScreenLevelFunctionalityData> list = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();
            if (list != null && list.Count() > 0)
            {
                for (int i = 0; i < list.Count(); i++)
                {
                    // The grid is found by the functionality entry's address; its rows and deleted
                    // rows are read from that grid.
                    var bfd = _fdh.GetBFD(list[i].address, configData);
                    if (list[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        List<FTransDynamicData> bodyDs = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                        if (bodyDs != null && bodyDs.Count > 0)
                        {
                            for (int j = 0; j < list[i]._screenLevelOtherTablesPostingsList.Count(); j++)
                            {
                                for (int k = 0; k < bodyDs.Count; k++)
                                {
                                    List<FOtherTablesColsList> columnList = list[i]._screenLevelOtherTablesPostingsList[j].TableColumnsList;
                                    var rowData = bodyDs[k];
                                    if (rowData != null)
                                    {
                                        if (!string.IsNullOrEmpty(list[i]._screenLevelOtherTablesPostingsList[j].TableName))
                                        {
                                            if (list[i]._screenLevelOtherTablesPostingsList[j].TableColumnsList.Count > 0)
                                            {


                                                // A positive _RNo marks a row that is already saved
                                                // and is updated by TransId and RNo; a new row has
                                                // none, so its _Id is used as the row number for the
                                                // insert.
                                                int rno = rowData.GetIntTValue(FCols._RNo.ToString());
                                                if (rno > 0)
                                                {
                                                    if (columnList != null && columnList.Count > 0)
                                                    {
                                                        innerCommand.AppendLine(PrepareUpdateQueryForBody(bfd.address, columnList, transId, rowData, configData._headerData, list[i]._screenLevelOtherTablesPostingsList[j].TableName, rno));
                                                    }
                                                }
                                                else
                                                {
                                                    rno = rowData.GetIntTValue(FCols._Id.ToString());
                                                    innerCommand.AppendLine(PrepareBodyQuery(bfd.address, columnList, transId, rowData, configData._headerData, list[i]._screenLevelOtherTablesPostingsList[j].TableName, rno));

                                                }
                                            }

                                        }
                                    }
                                    innerCommand.AppendLine(DeleteQueryPreparationForDeleteRows(list[i]._screenLevelOtherTablesPostingsList[j].TableName, bfd, transId));
                                }
                            }
                        }
                    }
                }
            }
            return innerCommand.ToString();
        }
        /// <summary>
        /// Builds an insert for one row of an extra table from the column map that
        /// GetFStockLedgerQueryDict produces, which also records the row in the body history as an
        /// insert.
        /// </summary>
        public string PrepareBodyQuery(string tabName, List<FOtherTablesColsList> TableColumnsList, long transId, FTransDynamicData headerData, FTransDynamicData rowData, string tableName, int rno)
        {
            var dict = GetFStockLedgerQueryDict(TableColumnsList, transId, rowData, rno, headerData, tableName, tabName);
            return _pqh.PrepareInsertQuery(tableName, dict);

        }
        /// <summary>
        /// Turns a column mapping into insert values. TransId and RNo columns, and any column whose
        /// Value is "RNo", get the transaction and row numbers. Other columns look up the field
        /// named by Value in the header data first, then in the row. A found, non-null value is
        /// posted and logged; when no field of that name exists, the Value text itself is inserted,
        /// and a field found with a null value leaves the column out.
        /// </summary>
        private Dictionary<string, object> GetFStockLedgerQueryDict(List<FOtherTablesColsList> TableColumnsList, long transId, FTransDynamicData rowData, int rno, FTransDynamicData headerData, string tableName, string tabName)
        {
            XElement rowXEle = new XElement("BodyData",
                               new XAttribute("TableName", tableName), new XAttribute("RNo", rno),
                               new XAttribute("Type", "Insert"), new XAttribute("TabName", tabName));
            Dictionary<string, object> dict = new Dictionary<string, object>();
            for (int i = 0; i < TableColumnsList.Count(); i++)
            {
                if (TableColumnsList[i].ColumnName.Equals("TransId"))
                {
                    // Dictionary.Add throws when a key repeats, so each ColumnName, including
                    // TransId and RNo, may appear only once in the mapping.
                    dict.Add("TransId", transId);
                }
                else if (TableColumnsList[i].ColumnName.Equals("RNo"))
                {
                    dict.Add("RNo", rno);
                }
                else if (TableColumnsList[i].Value.Equals("RNo"))
                {
                    dict.Add(TableColumnsList[i].ColumnName, rno);
                }
                else
                {
                    FTransValuesData hv = headerData.GetValue(TableColumnsList[i].Value);
                    if (hv == null)
                        hv = rowData.GetValue(TableColumnsList[i].Value);

                    if (hv != null && hv.TValue != null)
                    {
                        var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);
                        dict.Add(TableColumnsList[i].ColumnName, val);

                        XElement colXEle = GetUpdateColsXEleNew(TableColumnsList[i].ColumnName, TableColumnsList[i].ColumnName, TableColumnsList[i].DataType, TableColumnsList[i].ColumnName, hv.TEditValue, hv.TValue, "Insert");

                        if (colXEle != null)
                            rowXEle.Add(colXEle);
                    }

                    // Example: a column whose Value is "Narration" takes the Narration field when
                    // the header or row has one; if neither has such a field, the literal text
                    // "Narration" is stored.
                    if (hv == null && !string.IsNullOrEmpty(TableColumnsList[i].Value))
                        dict.Add(TableColumnsList[i].ColumnName, TableColumnsList[i].Value);
                }
            }

            if (dict.Count > 0 && rowXEle.HasElements)
                bodyXEle.Add(rowXEle);

            return dict;
        }
        /// <summary>
        /// Builds a TransId-keyed update for one extra table, with only the mapped fields whose
        /// current value differs from the loaded one. The field named by Value is taken from
        /// headerData, else rowData, and changed columns are logged as a HeaderData element for the
        /// table.
        /// </summary>
        private string PrepareUpdateQuery(List<FOtherTablesColsList> TableColumnsList, long transId, FTransDynamicData headerData, FTransDynamicData rowData, string tableName, int rno)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            XElement rowXEle = new XElement("HeaderData", new XAttribute("TableName", tableName));
            for (int i = 0; i < TableColumnsList.Count(); i++)
            {

                FTransValuesData hv = headerData.GetValue(TableColumnsList[i].Value);
                if (hv == null)
                    hv = rowData.GetValue(TableColumnsList[i].Value);

                // TValue is the current value and TEditValue the one loaded for editing (logged as
                // OldValue); only a non-null value that differs from it is written.
                if (hv != null && hv.TValue != null && hv.TValue != hv.TEditValue)
                {
                    var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);
                    dict.Add(TableColumnsList[i].ColumnName, val);

                    XElement colXEle = GetUpdateColsXEleNew(TableColumnsList[i].Value, TableColumnsList[i].Value, TableColumnsList[i].DataType, TableColumnsList[i].ColumnName, hv.TEditValue, hv.TValue, string.Empty);

                    if (colXEle != null)
                        rowXEle.Add(colXEle);
                }
            }

            if (dict.Count > 0 && rowXEle.HasElements)
                headeXEle.Add(rowXEle);

            return _pqh.PrepareUpdateQuery(tableName, dict, " Where TransId = " + transId);
        }
        /// <summary>
        /// Builds the update for one saved row of an extra table. For FStockLedger, matched without
        /// regard to case, the full column map is built and its quantities, row links, tab, bin,
        /// barcode and rate are passed to the stock ledger update. Other tables get only changed
        /// columns, keyed on TransId and RNo.
        /// </summary>
        private string PrepareUpdateQueryForBody(string tabName, List<FOtherTablesColsList> TableColumnsList, long transId, FTransDynamicData headerData, FTransDynamicData rowData, string tableName, int rno)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            XElement rowXEle = new XElement("BodyData",
                new XAttribute("TableName", tableName), new XAttribute("RNo", rno),
                new XAttribute("Type", "Update"), new XAttribute("TabName", tabName));

            if (tableName.ToLower().ToString().Equals(FTables.FStockLedger.ToString().ToLower().ToString()))
            {
                // History for this path is written by GetFStockLedgerQueryDict, which tags the row
                // as an insert; the local update-tagged element is not used here.
                dict = GetFStockLedgerQueryDict(TableColumnsList, transId, rowData, rno, headerData, tableName, tabName);

                int PRNo = 0;
                if (dict.ContainsKey("PRNo"))
                {
                    PRNo = Convert.ToInt32(dict["PRNo"]);
                }
                int CRNo = 0;
                if (dict.ContainsKey("CRNo"))
                {
                    CRNo = Convert.ToInt32(dict["CRNo"]);
                }
                decimal InputQty = 0;
                if (dict.ContainsKey("InputQty"))
                {
                    InputQty = Convert.ToDecimal(dict["InputQty"]);
                }

                decimal OutputQty = 0;
                if (dict.ContainsKey("OutputQty"))
                {
                    OutputQty = Convert.ToDecimal(dict["OutputQty"]);
                }

                int TabId = 0;
                if (dict.ContainsKey("TabId"))
                {
                    TabId = Convert.ToInt32(dict["TabId"]);
                }

                long GodownId = 0;
                if (dict.ContainsKey("BinId"))
                {
                    // The BinId value is passed for both location arguments of the stock ledger
                    // update.
                    GodownId = Convert.ToInt64(dict["BinId"]);
                }
                long BarcodeId = 0;
                if (dict.ContainsKey("BarcodeId"))
                {
                    BarcodeId = Convert.ToInt64(dict["BarcodeId"]);
                }

                decimal Rate = 0;
                if (dict.ContainsKey("Rate"))
                {
                    Rate = Convert.ToDecimal(dict["Rate"]);
                }
                // A row with both quantities 0 produces no statement: for example InputQty 0 and
                // OutputQty 5 gives an update, while 0 and 0 falls through to the empty string.
                if (InputQty != 0 || OutputQty != 0)
                {

                    return new FIAccountingStockLederQuery().PrepareStockLedgerUpdateQuery(transId, rno, PRNo, CRNo, BarcodeId, InputQty, OutputQty, TabId, GodownId, GodownId, Rate);
                }

            }
            else
            {
                for (int i = 0; i < TableColumnsList.Count(); i++)
                {
                    FTransValuesData hv = headerData.GetValue(TableColumnsList[i].Value);
                    if (hv == null)
                        hv = rowData.GetValue(TableColumnsList[i].Value);

                    if (hv != null && hv.TValue != null && hv.TValue != hv.TEditValue)
                    {
                        var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);
                        dict.Add(TableColumnsList[i].ColumnName, val);

                        XElement colXEle = GetUpdateColsXEleNew(TableColumnsList[i].Value, TableColumnsList[i].Value, TableColumnsList[i].DataType, TableColumnsList[i].ColumnName, hv.TEditValue, hv.TValue, string.Empty);

                        if (colXEle != null)
                            rowXEle.Add(colXEle);
                    }
                }
                if (dict.Count > 0 && rowXEle.HasElements)
                    bodyXEle.Add(rowXEle);

                return _pqh.PrepareUpdateQuery(tableName, dict, " Where TransId = " + transId + " and RNo = " + rno);
            }
            return string.Empty;
        }
        /// <summary>
        /// Builds one upsert statement for each table that the header columns map to; tables with
        /// no changed values add only an empty line.
        /// </summary>
        public string HeaderQueryPreparation(FTransFeaturesData configData, long transId)
        {
            StringBuilder innerCommand = new StringBuilder();
            string[] tableNames = _tvh.GetTablesList(null, configData.HeaderColsList);
            if (tableNames != null && tableNames.Count() > 0)
            {
                for (int i = 0; i < tableNames.Count(); i++)
                {
                    innerCommand.AppendLine(HeaderQueryPreparation(configData, tableNames[i], transId));
                }
            }

            return innerCommand.ToString();
        }

        /// <summary>
        /// Builds the upsert for one header table. Mapped header columns are written only when
        /// their value changed, while linked columns that map to this table are written whenever
        /// they hold a value, but never over a column already set. Example: a changed Narration
        /// mapped to the table gives "if exists (select TransId from dbo.&lt;table&gt; where
        /// TransId=…)", the update, "else" and an insert that also carries TransId.
        /// </summary>
        private string HeaderQueryPreparation(FTransFeaturesData configData, string tableName, long transId)
        {
            List<TransColumnPropertiesData> tableProps = configData.HeaderColsList.Where(x => x.TableName.Equals(tableName)).ToList();
            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (tableProps != null && tableProps.Count > 0)
            {
                XElement headerXEle = new XElement("HeaderData", new XAttribute("TableName", tableName));
                for (int i = 0; i < tableProps.Count; i++)
                {
                    if (!string.IsNullOrEmpty(tableProps[i].TableName) && !string.IsNullOrEmpty(tableProps[i].TableColumnName))
                    {
                        FTransValuesData hv = configData._headerData.GetValue(tableProps[i].ColumnName);
                        if (hv != null && hv.TValue != null && hv.TValue != hv.TEditValue)
                        {

                            var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);
                            // Dictionary.Add throws on a repeat, so two changed header columns may
                            // not map to the same table column.
                            dict.Add(tableProps[i].TableColumnName, val);

                            XElement colXEle = GetUpdateColsXEleNew(tableProps[i], hv.TEditValue, hv.TValue, string.Empty);

                            if (colXEle != null)
                                headerXEle.Add(colXEle);
                        }

                    }

                }
                // Linked columns are collected from every header column, whatever table the owner
                // maps to, and kept only when they map to this table.
                var list1 = configData.HeaderColsList.Where(x => x.LinkedColumnsList != null && x.LinkedColumnsList.Count() > 0).ToList();
                if (list1 != null && list1.Count() > 0)
                {
                    List<TransColumnPropertiesData> list2 = new List<TransColumnPropertiesData>();
                    for (int i = 0; i < list1.Count(); i++)
                    {
                        list2.AddRange(list1[i].LinkedColumnsList.Where(x => x.TableName.Equals(tableName)));
                    }
                    if (list2 != null && list2.Count() > 0)
                    {

                        for (int i = 0; i < list2.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(list2[i].TableName) && !string.IsNullOrEmpty(list2[i].TableColumnName))
                            {
                                FTransValuesData hv = configData._headerData.GetValue(list2[i].ColumnName);
                                if (hv != null && hv.TValue != null)
                                {
                                    var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);
                                    // The first value for a table column wins, so a changed header
                                    // column takes priority over a linked column mapped to the
                                    // same table column.
                                    if (!dict.ContainsKey(list2[i].TableColumnName))
                                    {
                                        dict.Add(list2[i].TableColumnName, val);
                                        XElement colXEle = GetUpdateColsXEleNew(list2[i], hv.TEditValue, hv.TValue, string.Empty);

                                        if (colXEle != null)
                                            headerXEle.Add(colXEle);
                                    }
                                }

                            }
                        }
                    }
                }
                // The local headerXEle belongs to this table; it joins the shared headeXEle only
                // when it recorded at least one change.
                if (headerXEle.HasElements)
                    this.headeXEle.Add(headerXEle);
            }
            if (dict.Count > 0)
            {
                string ifCondition = " if exists ( select TransId from dbo." + tableName + " where TransId=" + transId.ToString() + ")";
                string updatequery = _pqh.PrepareUpdateQuery(tableName, dict, " Where TransId = " + transId);
                string elseCondition = "else ";
                // TransId is added after the update text is built, so the update never sets
                // TransId, while the insert always includes it.
                if (!dict.ContainsKey("TransId"))
                    dict.Add("TransId", transId);
                string insertQuery = _pqh.PrepareInsertQuery(tableName, dict);
                return ifCondition + Environment.NewLine + updatequery + Environment.NewLine + elseCondition + Environment.NewLine + insertQuery;
            }
            else
                return string.Empty;

        }

        /// <summary>
        /// Passes a column's ColumnName, Caption, DataType and TableColumnName to the general
        /// overload below.
        /// </summary>
        private XElement GetUpdateColsXEleNew(TransColumnPropertiesData colData, object oldValue, object newValue, string type)
        {
            return GetUpdateColsXEleNew(colData.ColumnName, colData.Caption, colData.DataType, colData.TableColumnName, oldValue, newValue, type);
        }
        /// <summary>
        /// Builds a Columns history element with old and new values as strings, where a
        /// CommonMstData value is recorded by its Id. For anything but "Delete" it returns null
        /// when the two strings match, so unchanged columns are not logged; "Delete" always returns
        /// an element.
        /// </summary>
        private XElement GetUpdateColsXEleNew(string colName, string caption, string dataType, string tableColName, object oldValue, object newValue, string type)
        {
            string oldValueStr = string.Empty;
            if (oldValue != null)
            {
                if (oldValue is CommonMstData)
                    oldValueStr = (oldValue as CommonMstData).Id.ToString();
                else
                    oldValueStr = oldValue.ToString();
            }
            string newValueStr = string.Empty;
            if (newValue != null)
            {
                if (newValue is CommonMstData)
                    newValueStr = (newValue as CommonMstData).Id.ToString();
                else
                    newValueStr = newValue.ToString();
            }
            if (!type.Equals("Delete"))
            {
                // Decimal, Qty, Rate and Amount values are rounded to 6 places and formatted the
                // same way before comparing; for example an old 10 and a new 10.0000001 both
                // become "10.000000" and are not logged. A value that does not parse becomes
                // "0.000000".
                if (FDataTypeNames.Meant(dataType).Equals(FDataTypes.Decimal.ToString()) || FDataTypeNames.Meant(dataType).Equals(FDataTypes.Qty.ToString()) ||
                    FDataTypeNames.Meant(dataType).Equals(FDataTypes.Rate.ToString()) || FDataTypeNames.Meant(dataType).Equals(FDataTypes.Amount.ToString()))
                {
                    decimal outTemp = 0;
                    decimal.TryParse(oldValueStr, out outTemp);
                    outTemp = Math.Round(outTemp, 6);
                    oldValueStr = outTemp.ToString("0.000000");

                    decimal outTemp1 = 0;
                    decimal.TryParse(newValueStr, out outTemp1);
                    outTemp1 = Math.Round(outTemp1, 6);
                    newValueStr = outTemp1.ToString("0.000000");
                }
                if (oldValueStr != newValueStr)
                {
                    return new XElement("Columns",
                            new XAttribute("ColumnName", colName), new XAttribute("Caption", caption)
                            , new XAttribute("DataType", dataType), new XAttribute("TableColumnName", tableColName),
                            new XAttribute("OldValue", oldValueStr), new XAttribute("NewValue", newValueStr));
                }
            }
            else
            {
                return new XElement("Columns",
                            new XAttribute("ColumnName", colName), new XAttribute("Caption", caption)
                            , new XAttribute("DataType", dataType), new XAttribute("TableColumnName", tableColName),
                            new XAttribute("OldValue", oldValueStr), new XAttribute("NewValue", newValueStr));
            }

            return null;
        }
        /// <summary>
        /// Builds the body statements for every grid in the configuration, one block per grid.
        /// </summary>
        public string BodyQueryPreparation(FTransFeaturesData configData, long transId)
        {
            StringBuilder innerCommand = new StringBuilder();

            foreach (var bfd in configData.BfdList)
            {
                innerCommand.AppendLine(DevExpressGridBodyQueryPreparation(bfd, transId));
            }
            return innerCommand.ToString();

        }
        /// <summary>
        /// For each table that the grid's columns map to, saved rows (positive _RNo) get an update
        /// and new rows get an insert keyed by _Id, then the grid's deleted rows are removed from
        /// that table. The data source is read again for each table.
        /// </summary>
        private string DevExpressGridBodyQueryPreparation(BFD bfd, long transId)
        {
            StringBuilder innerCommand = new StringBuilder();
            var tables = _tvh.GetTablesList(null, bfd.bodyColsList);
            if (tables != null)
            {
                for (int i = 0; i < tables.Count(); i++)
                {
                    var bodyDs = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                    if (bodyDs != null && bodyDs.Count > 0)
                    {
                        for (int j = 0; j < bodyDs.Count; j++)
                        {
                            var rowData = bodyDs[j];
                            if (rowData != null)
                            {
                                int rno = rowData.GetIntTValue(FCols._RNo.ToString());
                                if (rno > 0)
                                {
                                    innerCommand.AppendLine(RowWisePrepareUpdateQuery(transId, bfd.bodyColsList, rno, rowData, tables[i], bfd.TabName));
                                }
                                else
                                {
                                    rno = rowData.GetIntTValue(FCols._Id.ToString());
                                    // A new row is inserted only when KeyCondition accepts it for
                                    // the grid's Key; rows that fail it are skipped.
                                    if (new LandevelQueryHelper().KeyCondition(bfd.Key, rowData))
                                    {
                                        innerCommand.AppendLine(PrepareInsertQueryForNewRow(transId, bfd.bodyColsList, rno, rowData, tables[i], bfd.TabName));
                                    }
                                }
                            }
                        }
                    }
                    innerCommand.AppendLine(DeleteQueryPreparationForDeleteRows(tables[i], bfd, transId));

                }
            }
            return innerCommand.ToString();

        }

        /// <summary>
        /// For each row deleted from the grid, deletes that RNo from the table and logs a Delete
        /// history entry with every mapped column's value. When a column with OtherTabId holds
        /// nested transaction data, the same RNo is also deleted from every distinct table of the
        /// nested data's first grid.
        /// </summary>
        private string DeleteQueryPreparationForDeleteRows(string tableName, BFD bfd, long transId)
        {
            StringBuilder innerCommand = new StringBuilder();
            List<FTransDynamicData> deletedRows = new FIDevExpHelper().GetDeletedRowsList(bfd);
            if (deletedRows != null)
            {
                for (int i = 0; i < deletedRows.Count(); i++)
                {
                    int rno = deletedRows[i].GetIntTValue(FCols._RNo.ToString());
                    innerCommand.AppendLine("Delete from " + tableName + " where TransId = " + transId + "And RNo =" + rno);
                    XElement rowXEle = new XElement("BodyData",
                        new XAttribute("TableName", tableName), new XAttribute("RNo", rno),
                        new XAttribute("Type", "Delete"), new XAttribute("TabName", bfd.address), new XAttribute("TabItemName", bfd.TabName));

                    List<TransColumnPropertiesData> linkedColumnList = bfd.bodyColsList.Where(x => x.TableName.Equals(tableName)).ToList();
                    if (linkedColumnList.Count > 0)
                    {

                        for (int j = 0; j < linkedColumnList.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(linkedColumnList[j].TableName) && !string.IsNullOrEmpty(linkedColumnList[j].TableColumnName))
                            {
                                FTransValuesData hv = deletedRows[i].GetValue(linkedColumnList[j].ColumnName);
                                // A column with no stored value is skipped in the history, but the
                                // row delete itself is still written.
                                if (hv == null)
                                    continue;
                                var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);

                                XElement colXEle = GetUpdateColsXEleNew(linkedColumnList[j], hv.TEditValue, hv.TValue, "Delete");

                                if (colXEle != null)
                                    rowXEle.Add(colXEle);

                            }
                        }
                    }

                    if (rowXEle.HasElements)
                        bodyXEle.Add(rowXEle);
                    var tabIdColumns = bfd.bodyColsList.Where(x => x.OtherTabId > 0).ToList();
                    if (tabIdColumns.Count > 0)
                    {

                        for (int l = 0; l < tabIdColumns.Count; l++)
                        {
                            var tabIdObject = deletedRows[i].GetTValue(tabIdColumns[l].ColumnName);
                            if (tabIdObject is FTransFeaturesData)
                            {
                                FTransFeaturesData tabIdFeatures = (FTransFeaturesData)tabIdObject;
                                if (tabIdFeatures.BfdList.Count > 0)
                                {
                                    var tFeaturesDistinct = tabIdFeatures.BfdList[0].bodyColsList.Where(x => !string.IsNullOrEmpty(x.TableName)).Select(x => x.TableName).Distinct().ToList();
                                    if (tFeaturesDistinct.Count > 0)
                                    {
                                        foreach (var item in tFeaturesDistinct)
                                        {
                                            if (!string.IsNullOrEmpty(item))
                                            {
                                                innerCommand.AppendLine("Delete from " + item + " where TransId = " + transId + "And RNo =" + rno);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            return innerCommand.ToString();
        }


        /// <summary>
        /// Returns one more than the highest RNo among current and deleted rows; for example a body
        /// max of 4 and a deleted max of 6 gives 7, and a body max of 5 with deleted max 2 gives 6.
        /// The body must have at least one row, since Max on an empty sequence throws.
        /// </summary>
        private int GetMaxRNo(BFD bfd)
        {
            int toReturn = 0;
            int bodyMaxRno = new FIDevExpHelper().GetBodyDataSource(bfd).Select(x => x.GetIntTValue(FCols._RNo.ToString())).Max();
            var deletedRows = new FIDevExpHelper().GetDeletedRowsList(bfd);
            if (deletedRows != null && deletedRows.Count() > 0)
            {
                toReturn = deletedRows.Select(x => x.GetIntTValue(FCols._RNo.ToString())).Max();
            }
            if (toReturn < bodyMaxRno)
                return bodyMaxRno += 1;
            else

                return toReturn += 1;
        }
        /// <summary>
        /// Builds the update for a saved grid row in one table, setting only the mapped columns
        /// whose value changed and logging them as an Update tagged with the first column's Address
        /// and the tab item name. The key is TransId plus RNo.
        /// </summary>
        private string RowWisePrepareUpdateQuery(long transId, List<TransColumnPropertiesData> colsList, int rno, FTransDynamicData rowData, string tableName, string tabItemName)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            List<TransColumnPropertiesData> linkedColumnList = colsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (linkedColumnList.Count > 0)
            {
                XElement rowXEle = new XElement("BodyData",
                    new XAttribute("TableName", tableName), new XAttribute("RNo", rno),
                    new XAttribute("Type", "Update"), new XAttribute("TabName", linkedColumnList[0].Address),
                    new XAttribute("TabItemName", tabItemName));

                for (int j = 0; j < linkedColumnList.Count; j++)
                {
                    if (!string.IsNullOrEmpty(linkedColumnList[j].TableName) && !string.IsNullOrEmpty(linkedColumnList[j].TableColumnName))
                    {
                        FTransValuesData hv = rowData.GetValue(linkedColumnList[j].ColumnName);
                        if (hv != null && hv.TValue != null && hv.TValue != hv.TEditValue)
                        {
                            var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);
                            dict.Add(linkedColumnList[j].TableColumnName, val);

                            XElement colXEle = GetUpdateColsXEleNew(linkedColumnList[j], hv.TEditValue, hv.TValue, "Update");

                            if (colXEle != null)
                                rowXEle.Add(colXEle);

                        }
                    }
                }

                if (rowXEle.HasElements)
                    bodyXEle.Add(rowXEle);
            }
            return _pqh.PrepareUpdateQuery(tableName, dict, " Where TransId =" + transId + " And RNo =" + rno);
        }
        /// <summary>
        /// Builds the insert for a new grid row in one table, starting with TransId and RNo and
        /// adding every mapped non-null value, where a repeated table column keeps its first value.
        /// Logged columns are those whose value differs from TEditValue.
        /// </summary>
        private string PrepareInsertQueryForNewRow(long transId, List<TransColumnPropertiesData> colsList, int rno, FTransDynamicData rowData, string tableName, string tabItemName)
        {

            Dictionary<string, object> dict = new Dictionary<string, object>();
            List<TransColumnPropertiesData> linkedColumnList = colsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (linkedColumnList.Count > 0)
            {
                dict.Add("TransId", transId);
                dict.Add("RNo", rno);

                XElement rowXEle = new XElement("BodyData",
                    new XAttribute("TableName", tableName), new XAttribute("RNo", rno),
                    new XAttribute("Type", "Insert"), new XAttribute("TabName", linkedColumnList[0].Address),
                    new XAttribute("TabItemName", tabItemName));

                for (int j = 0; j < linkedColumnList.Count; j++)
                {

                    if (!string.IsNullOrEmpty(linkedColumnList[j].TableName) && !string.IsNullOrEmpty(linkedColumnList[j].TableColumnName))
                    {

                        FTransValuesData hv = rowData.GetValue(linkedColumnList[j].ColumnName);
                        if (hv != null && hv.TValue != null)
                        {

                            var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);
                            if (!dict.ContainsKey(linkedColumnList[j].TableColumnName))
                                dict.Add(linkedColumnList[j].TableColumnName, val);

                            XElement colXEle = GetUpdateColsXEleNew(linkedColumnList[j], hv.TEditValue, hv.TValue, "Insert");

                            if (colXEle != null)
                                rowXEle.Add(colXEle);
                        }
                    }
                }


                if (rowXEle.HasElements)
                    bodyXEle.Add(rowXEle);
            }
            return _pqh.PrepareInsertQuery(tableName, dict);

        }
        /// <summary>
        /// Same as the row update, keyed also on PRNo, and it also needs a non-null TEditValue
        /// before a column counts as changed.
        /// </summary>
        private string RowWiseBodyButtonPrepareUpdateQuery(long transId, List<TransColumnPropertiesData> colsList, int rno, int prno, FTransDynamicData rowData, string tableName)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            List<TransColumnPropertiesData> linkedColumnList = colsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (linkedColumnList.Count > 0)
            {
                XElement rowXEle = new XElement("BodyData",
                    new XAttribute("TableName", tableName), new XAttribute("RNo", rno),
                    new XAttribute("PRNo", prno), new XAttribute("Type", "Update"),
                    new XAttribute("TabName", linkedColumnList[0].Address));

                for (int j = 0; j < linkedColumnList.Count; j++)
                {
                    if (!string.IsNullOrEmpty(linkedColumnList[j].TableName) && !string.IsNullOrEmpty(linkedColumnList[j].TableColumnName))
                    {
                        FTransValuesData hv = rowData.GetValue(linkedColumnList[j].ColumnName);
                        // With a null TEditValue the column is treated as unchanged, so a value
                        // that was empty when loaded is not written by this update.
                        if (hv != null && hv.TValue != null && hv.TEditValue != null && hv.TValue != hv.TEditValue)
                        {
                            var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);
                            dict.Add(linkedColumnList[j].TableColumnName, val);

                            XElement colXEle = GetUpdateColsXEleNew(linkedColumnList[j], hv.TEditValue, hv.TValue, "Update");

                            if (colXEle != null)
                                rowXEle.Add(colXEle);
                        }
                    }
                }

                if (rowXEle.HasElements)
                    bodyXEle.Add(rowXEle);
            }
            return _pqh.PrepareUpdateQuery(tableName, dict, " Where TransId =" + transId + " And RNo =" + rno + " and PRNo =" + prno);
        }
        /// <summary>
        /// Same as the new-row insert, with PRNo added to the values and to the history element.
        /// </summary>
        private string PrepareBodyButtonInsertQueryForNewRow(long transId, List<TransColumnPropertiesData> colsList, int rno, int prno, FTransDynamicData rowData, string tableName)
        {

            Dictionary<string, object> dict = new Dictionary<string, object>();
            List<TransColumnPropertiesData> linkedColumnList = colsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (linkedColumnList.Count > 0)
            {
                dict.Add("TransId", transId);
                dict.Add("RNo", rno);
                dict.Add("PRNo", prno);
                XElement rowXEle = new XElement("BodyData",
                    new XAttribute("TableName", tableName), new XAttribute("RNo", rno),
                    new XAttribute("PRNo", prno), new XAttribute("Type", "Insert"),
                    new XAttribute("TabName", linkedColumnList[0].Address));
                for (int j = 0; j < linkedColumnList.Count; j++)
                {

                    if (!string.IsNullOrEmpty(linkedColumnList[j].TableName) && !string.IsNullOrEmpty(linkedColumnList[j].TableColumnName))
                    {

                        FTransValuesData hv = rowData.GetValue(linkedColumnList[j].ColumnName);
                        if (hv != null && hv.TValue != null)
                        {

                            var val = _gvd.GetValueForPosting(hv.DataType, hv.TValue);
                            if (!dict.ContainsKey(linkedColumnList[j].TableColumnName))
                                dict.Add(linkedColumnList[j].TableColumnName, val);

                            XElement colXEle = GetUpdateColsXEleNew(linkedColumnList[j], hv.TEditValue, hv.TValue, "Insert");

                            if (colXEle != null)
                                rowXEle.Add(colXEle);
                        }
                    }
                }


                if (rowXEle.HasElements)
                    bodyXEle.Add(rowXEle);
            }
            return _pqh.PrepareInsertQuery(tableName, dict);

        }
        /// <summary>
        /// Writes the sub-transactions stored behind button columns (Button data type, OtherTabId
        /// above 0). A header button holding nested data gets stock, header and body statements,
        /// plus setoff and ledger statements when no edit category is set. Body buttons are handled
        /// per grid row that holds nested data.
        /// </summary>
        public string ButtonsQueryPreparation(FTransFeaturesData configData, long transId, FTransDynamicData headerData, LandevelMenuItemData fmData, bool isAuth)
        {
            StringBuilder innerCommand = new StringBuilder();

            List<TransColumnPropertiesData> hcBtnList = configData.HeaderColsList.Where(x => FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Button.ToString()) && x.OtherTabId > 0).ToList();
            // The body buttons of every grid; each is read from the grid at its own address.
            List<TransColumnPropertiesData> bcBtnList = configData.BfdList.SelectMany(x => x.bodyColsList).Where(x => FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Button.ToString()) && x.OtherTabId > 0).ToList();
            if (hcBtnList != null && hcBtnList.Count > 0)
            {
                for (int i = 0; i < hcBtnList.Count; i++)
                {
                    // Only a value that is nested FTransFeaturesData is handled; any other value,
                    // or none, is skipped.
                    if (configData._headerData.GetTValue(hcBtnList[i].ColumnName) != null &&
                            configData._headerData.GetTValue(hcBtnList[i].ColumnName) is FTransFeaturesData)
                    {
                        var featureData = (FTransFeaturesData)configData._headerData.GetTValue(hcBtnList[i].ColumnName);

                        new LandevelQueryHelper().SetRNoToBody(featureData);

                        innerCommand.Append(new LandevelQueryHelper().StockLedgerQueryPreparation(transId, featureData, headerData, fmData, featureData.screenFunctionalityList));
                        // The nested header and body use the same history fields as the main
                        // voucher, so their changes are saved in the same edit record.
                        innerCommand.AppendLine(HeaderQueryPreparation(featureData, transId));
                        innerCommand.AppendLine(BodyQueryPreparation(featureData, transId));

                        if (string.IsNullOrEmpty(configData._editTransDetails.EditCatogery))
                        {
                            innerCommand.AppendLine(new LandevelQueryHelper().PendingSetoffQueryPreparation(transId, featureData, fmData.MenuItemId, featureData.screenFunctionalityList));
                            if (isAuth)
                                innerCommand.AppendLine(new LandevelQueryHelper().AuthLedgerQueryPreparation(transId, featureData, headerData, fmData, featureData.screenFunctionalityList));
                            else
                                innerCommand.AppendLine(new LandevelQueryHelper().LedgerQueryPreparation(transId, featureData, headerData, fmData, featureData.screenFunctionalityList));
                        }
                    }
                }
            }
            if (bcBtnList != null && bcBtnList.Count > 0)
            {
                for (int i = 0; i < bcBtnList.Count; i++)
                {
                    // count restarts for each button column and goes up only for rows holding
                    // nested data; for example if rows 1 and 3 of a grid have data, they get 1 and
                    // 2, and prno is each parent row's _Id.
                    int count = 0;
                    var bodyDs = new FIDevExpHelper().GetBodyDataSource(_fdh.GetBFD(bcBtnList[i].Address, configData));
                    for (int j = 0; j < bodyDs.Count; j++)
                    {
                        if (bodyDs[j].GetTValue(bcBtnList[i].ColumnName) != null &&
                            bodyDs[j].GetTValue(bcBtnList[i].ColumnName) is FTransFeaturesData)
                        {
                            count++;
                            var featureData = (FTransFeaturesData)bodyDs[j].GetTValue(bcBtnList[i].ColumnName);
                            new LandevelQueryHelper().SetRNoToBody(featureData);
                            int prno = bodyDs[j].GetIntTValue(FCols._Id.ToString());
                            innerCommand.AppendLine(new LandevelQueryHelper().BodyButtonQueryPreparation(transId, featureData, prno, count));

                            if (string.IsNullOrEmpty(configData._editTransDetails.EditCatogery))
                            {
                                innerCommand.AppendLine(new LandevelQueryHelper().PendingSetoffQueryPreparationForBodyBtn(transId, featureData, fmData.MenuItemId, featureData.screenFunctionalityList, prno));
                            }

                        }
                    }
                }
            }

            return innerCommand.ToString();
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// Final check before an update. With no edit category both the pending and linked-data
        /// checks must pass; with a category it returns true without querying. Because of the
        /// short-circuit, the linked-data check and its message are skipped once set-off pendings
        /// are found.
        /// </summary>
        public bool CheckTransactionBeforeUpdate(long transId, string editCategory)
        {
            if (string.IsNullOrEmpty(editCategory))
            {
                if (CheckPendingsExecutedOrNot(transId) && CheckFLinkedDataExecutedOrNot(transId))
                {
                    return true;
                }

            }
            else
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Returns false and names the voucher when any pending of this transaction has been set
        /// off; otherwise true.
        /// </summary>
        public bool CheckPendingsExecutedOrNot(long transId)
        {
            string query = GetCheckPendingsQuery(transId);
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                string vsNo = dt.Rows[0]["VSNo"].ToString();
                _msgh.MessageBox(MessageType.Information, "Given voucher Pendings executed '" + vsNo + "' \n you can not access Inventory and Financial values.");
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns false with a message when another voucher links to this one through FLinkedData
        /// or, failing that, through FLinkedDataSetoff; otherwise true.
        /// </summary>
        public bool CheckFLinkedDataExecutedOrNot(long transId)
        {
            string qry = GetLinkedDataTableQuery(transId);
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                string vsnoStr = dt.Rows[0]["VSNo"].ToString();
                string vsNo = "Given voucher executed in against voucher '" + vsnoStr + "' \n you can not access inventory and financial values.";
                _msgh.MessageBox(MessageType.Information, vsNo);
                return false;
            }
            else
            {
                string setoffqry = GetFLinkedDataSetoffTableQuery(transId);
                DataTable setoffdt = new GetDataBaseResultHelper().GetDataTableByQuery(setoffqry);
                if (setoffdt != null && setoffdt.Rows.Count > 0)
                {
                    string vsnoStr = setoffdt.Rows[0]["VSNo"].ToString();
                    string vsNo = "Given voucher executed in aginest voucher '" + vsnoStr + "' \n you can not access inventory and financial values.";
                    _msgh.MessageBox(MessageType.Information, vsNo);
                    return false;
                }
            }
            return true;
        }
    }
}
