/*
 * Builds the SQL batch that saves a voucher transaction, then runs the follow-up steps after a
 * save or update. GetFTransCommonQuery calls GetingTransKeyValues to fill _transId, _voucherSeries
 * and voucherNo. It then joins the header, body, pending, ledger, stock, GST and notification
 * fragments into one string, in a fixed order. The GetMsgAfter… methods read those three fields,
 * so they must run after that call and before TransClearProcessAfterSave resets them.
 * Authorization, draft saves, hold saves, RRP rate updates and tax-class selection share the
 * header dictionary in configData._headerData as their common state.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_PrintHelpLib.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Keeps the ids of the current save in instance fields between calls, so each save on a screen
    /// overwrites the values left by the previous one.
    /// </summary>
    public class FTransViewModel
    {
        #region Declarations

        /// <summary>
        /// Receives the out value of PendingQueryPreparation on each GetFTransCommonQuery that has
        /// postings.
        /// </summary>
        private long _pendingId = 0;
        /// <summary>
        /// Set by GetingTransKeyValues or HoldTransSaveQuery from vsd.GetMaxTransId, set to the
        /// MenuItemId when the menu has WithoutPostings, and reset to 0 by
        /// TransClearProcessAfterSave.
        /// </summary>
        public long _transId = 0;
        public VSDisplayHelper vsd;
        LandevelDesignerHelper fdh;        
        /// <summary>
        /// Together with voucherNo, this holds the series of the last transaction key built;
        /// SetVSNOToFMData copies both onto the menu data and the header.
        /// </summary>
        public string _voucherSeries = string.Empty;
        public int voucherNo = 0;

        /// <summary>
        /// Copied into _voucherSeries and voucherNo only when manualVoucher is true;
        /// TransClearProcessAfterSave does not reset these, so they carry over to the next save.
        /// </summary>
        public string manualVoucherSeries = string.Empty;
        public int manualVoucherNo = 0;

        public bool manualVoucher = false;


        internal FIDevExpHelper _dexph;
        LandevelQueryHelper _qh;
        FI_MessageLib.Helper.MSGHelper _msgh;

        public ImportFeaturesData _ifd;

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor assigns vsd from the menu item data; every later call that reads ids or
        /// voucher numbers through vsd depends on it.
        /// </summary>
        public FTransViewModel(LandevelMenuItemData fmData) { vsd = new VSDisplayHelper(fmData); }

        #endregion
        /// <summary>
        /// Sets MobAppNotifications when the menu item, or its base item when BaseMenuItemId is
        /// positive, has a row in Notify_AssignMobApp. For example, item 40 with base 12 is looked
        /// up as 12. No match leaves the flag as it was, because it is never set to false here.
        /// </summary>
        public void AssignSendMobAppNotifications(LandevelMenuItemData landevelMenuItemData, FTransFeaturesData configData)
        {
            int MenuItemId = landevelMenuItemData.MenuItemId;
            if (landevelMenuItemData.BaseMenuItemId > 0)
            {
                MenuItemId = landevelMenuItemData.BaseMenuItemId;
            }
            string qstring = "select MenuItemId from dbo.Notify_AssignMobApp where MenuItemId =" + MenuItemId.ToString();
            string result = new GetDataBaseResultHelper().GetResultFromDB(qstring);
            // Any non-empty first value counts as a match, since the query returns only the
            // MenuItemId column.
            if (!string.IsNullOrEmpty(result))
            {
                configData._editTransDetails.MobAppNotifications=true;
            }
        }

        #region Methods
        /// <summary>
        /// Same check as below, with the log entry labelled as a "Save".
        /// </summary>
        public bool CheckTransIdBeforePrint(long transId, string vs, int vn)
        {
            return CheckTransIdBeforePrintAndGenerateLog(transId, vs, vn, "Save");
        }
        /// <summary>
        /// Returns true only when dbo.Voucher has a row with this TransId, series and number. A
        /// transId of zero or below skips the query. A missing row or an empty result writes a
        /// failure line to the daily log file and shows the message, then returns false.
        /// </summary>
        public bool CheckTransIdBeforePrintAndGenerateLog(long transId, string vs, int vn, string type)
        {
            if (transId > 0)
            {
                // The IF EXISTS … select 1 else select 0 form makes the query return one scalar in
                // every case. A null series is compared as empty, and single quotes are doubled,
                // so O'N becomes 'O''N' in the SQL.
                string qry = " if exists(select TransId from dbo.Voucher where TransId = " + transId.ToString() + " and vs = '" + (vs ?? string.Empty).Replace("'", "''") + "' and VN = " + vn.ToString() + ")" +
                   " select 1 else select 0";
                string result = new GetDataBaseResultHelper().GetResultFromDB(qry);
                if (!string.IsNullOrEmpty(result) && result.Equals("1"))
                {
                    return true;
                }
                else
                {
                    TransSaveFailLogProcess(transId, vs, vn, type);
                }
            }
            else
            {
                TransSaveFailLogProcess(transId, vs, vn, type);
            }
            return false;
        }

        /// <summary>
        /// Appends a timestamp line and a detail line with the type, TransId, vs and vn to a log
        /// file per day in the application folder, then shows the message box in every case.
        /// </summary>
        private void TransSaveFailLogProcess(long transId, string vs, int vn, string type)
        {
            // The file name uses the short date of the current culture. Any '/' in that short
            // date is replaced with '-', so the path stays in the application folder.
            string path = AppDomain.CurrentDomain.BaseDirectory + "FIVoucher" + DateTime.Now.ToShortDateString().Replace('/', '-') + ".txt";
            if (!File.Exists(path))
            {
                File.Create(path).Dispose();
            }

            if (File.Exists(path))
            {
                StreamWriter sw = null;
                // The true argument opens the writer in append mode, so earlier entries of the
                // same day are kept.
                sw = new StreamWriter(path, true);
                sw.WriteLine(DateTime.Now.ToString());
                sw.WriteLine("Tansaction Saving Failed. Alert before Print. Type of Transaction: " + type + " TransId: " + transId.ToString() + " vs:" + vs + " vn:" + vn.ToString());
                sw.Flush();
                sw.Close();
            }

            FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
            msgh.MessageBox(MessageType.Success, "Please Check details. transaction saving failed.");
        }

        /// <summary>
        /// Reads the branch id from the header, gets the next TransId for it and picks the voucher
        /// series and number. It then returns the key fragment from GetAdvancedVoucherDataXElement,
        /// built from the menu id, series, number, TransId and time.
        /// </summary>
        public string GetingTransKeyValues(FTransFeaturesData configData, LandevelMenuItemData FMData)
        {
            string BranchPropName = "Branch";
            // The header uses the BranchId column name when the dictionary has that key; otherwise
            // the value is read under "Branch".
            if (configData._headerData._MyDict.ContainsKey(FCols.BranchId.ToString()))
            {
                BranchPropName = FCols.BranchId.ToString();
            }
            long BranchId = configData._headerData.GetCMDTValue(BranchPropName).Id;
            _transId = vsd.GetMaxTransId(BranchId);
            // A result of 0 is written to TransId.Log.txt and the call is made once more with the
            // same branch; the second result is used whatever it is.
            if (_transId == 0)
            {
                using (StreamWriter writer = File.AppendText(AppDomain.CurrentDomain.BaseDirectory + "/TransId.Log.txt"))
                {
                    writer.WriteLine(DateTime.Now + "\t" + "TransId : " + _transId + "\n" + "TransId Getting Failed.");
                }
                _transId = vsd.GetMaxTransId(configData._headerData.GetCMDTValue(BranchPropName).Id);
            }

            if (manualVoucher)
            {
                _voucherSeries = manualVoucherSeries;
                voucherNo = manualVoucherNo;
            }
            else
            {
                // The series must be chosen before the number, because GetMaxVoucherNo takes the
                // series together with the menu id.
                _voucherSeries = vsd.GetAdvancedVoucherSeries(GetVoucherSeriesTextProperties(configData, FMData), configData.DefaultVS);
                voucherNo = vsd.GetMaxVoucherNo(_voucherSeries, FMData.MenuItemId);
            }
            // HH gives a 24-hour time such as 14:05:09; the same string goes into the key fragment
            // and the VTime header column, so both hold the same value.
            string voucherTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            string Query = vsd.GetAdvancedVoucherDataXElement(FMData.MenuItemId, _voucherSeries, voucherNo, _transId, voucherTime);
            if (configData._headerData._MyDict.ContainsKey(FCols.VTime.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.VTime.ToString(), voucherTime);
            }
            return Query;
        }

        /// <summary>
        /// Gathers the inputs for voucher-series text: the menu id, the header Date, and
        /// fdh.GetMasterVoucherSeriesNo for the branch, the account and the voucher type. The
        /// branch and voucher type use the same column fallback as GetingTransKeyValues.
        /// </summary>
        public GetVSText GetVoucherSeriesTextProperties(FTransFeaturesData configData, LandevelMenuItemData FMData)
        {
            string BranchPropName = "Branch";
            if (configData._headerData._MyDict.ContainsKey(FCols.BranchId.ToString()))
            {
                BranchPropName = FCols.BranchId.ToString();
            }
            string VoucherTypePropName = "VoucherType";
            if (configData._headerData._MyDict.ContainsKey(FCols.VoucherType.ToString()))
            {
                VoucherTypePropName = FCols.VoucherType.ToString();
            }
            GetVSText vsObj = new GetVSText()
            {
                MenuItemId = FMData.MenuItemId,
                Date = configData._headerData.GetDateTimeTValue(FCols.Date.ToString()),
                BranchVST = fdh.GetMasterVoucherSeriesNo(configData._headerData.GetCMDTValue(BranchPropName).Id),
                PartyOrAccountVST = fdh.GetMasterVoucherSeriesNo(configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id),
                VoucherTypeVST = fdh.GetMasterVoucherSeriesNo(configData._headerData.GetCMDTValue(VoucherTypePropName).Id),
            };
            return vsObj;
        }

        /// <summary>
        /// With postings (WithoutPostings == 0), this builds every fragment for a new transaction.
        /// Otherwise it sets _transId to the MenuItemId and prepares only the other-tables
        /// postings. The fragments are appended in a fixed order, and empty ones add a blank line.
        /// The caller gets one string and executes it.
        /// </summary>
        public string GetFTransCommonQuery(FTransFeaturesData configData, LandevelMenuItemData FMData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            string _transKeyQry = string.Empty;
            string _headerQry = string.Empty;
            string _bodyQry = string.Empty;
            string _pendingQry = string.Empty;
            string _pendingSetOffQry = string.Empty;
            string _buttonsQry = string.Empty;
            string _ledgerQry = string.Empty;
            string _stockLedgerQry = string.Empty;
            string _stockValuationQuery = string.Empty;
            string _otherTablesPostingsQry = string.Empty;
            string insertIntoGSTTablesQry = string.Empty;
            string insertIntoGSTProductsTablesQry = string.Empty;
            string pendingsNotifications = string.Empty;

            // Decided before any fragment is built, because it picks between the authorization
            // ledger fragment and the plain one, and it is also passed into the buttons fragment.
            bool isAuthLedgerPosting = ValidateAuthLedgerPosting(configData, FMData);

            if (FMData.WithoutPostings == 0)
            {
                // Called on configData before any fragment is prepared.
                _qh.SetRNoToBody(configData);
                // Must come first: it sets _transId, _voucherSeries and voucherNo, which every
                // following fragment and the GST header use.
                _transKeyQry = GetingTransKeyValues(configData, FMData);

                // Puts the new TransId into the header dictionary as a Long member named _TransId,
                // so the header holds it while the fragments below are built.
                configData._headerData.AddMemberToDict("_TransId", FDataTypes.Long.ToString(), _transId);
                _headerQry = _qh.HeaderQueryPreparation(configData, _transId);
                string msg = string.Empty;
                // The msg output is not used here; only the fragment and _pendingId are kept.
                _pendingQry = _qh.PendingQueryPreparation(_transId, FMData.MenuItemId, out _pendingId, configData, screenFunctionalityList, out msg);
                _pendingSetOffQry = _qh.PendingSetoffQueryPreparation(_transId, configData, FMData.MenuItemId, screenFunctionalityList);
                _buttonsQry = _qh.ButtonsQueryPreparation(configData, _transId, configData._headerData, FMData, isAuthLedgerPosting);
                if (isAuthLedgerPosting)
                {
                    _ledgerQry = _qh.AuthLedgerQueryPreparation(_transId, configData, configData._headerData, FMData, screenFunctionalityList);
                }
                else
                {
                    _ledgerQry = _qh.LedgerQueryPreparation(_transId, configData, configData._headerData, FMData, screenFunctionalityList);
                }
                _stockLedgerQry = _qh.StockLedgerQueryPreparation(_transId, configData, configData._headerData, FMData, screenFunctionalityList);
                _bodyQry = _qh.BodyQueryPreparation(_transId, configData);
                _stockValuationQuery = _qh.StockValuationQueryPreparation(_transId, configData, configData._headerData, FMData, screenFunctionalityList);
                if (configData._GSTTransDetails._IsGSTTrans)
                {
                    insertIntoGSTTablesQry = _qh.PrepareGSTHeaderTableQueryForSaveAndUpdate(configData, _transId, _voucherSeries, voucherNo);
                    insertIntoGSTProductsTablesQry = _qh.PrepareGSTProductsTableQueryForSaveAndUpdate(configData, _transId);
                }
                // Adds one Notify_PendingsCheck row per UserId in Notify_PendingsConfig for this
                // menu item, with IsNotified 0. For example, MenuItemId 305 and TransId 9001 with
                // two configured users give two rows (305, 9001, user, 0).
                if (configData.PendingsNotifications)
                {
                    pendingsNotifications = "INSERT INTO dbo.Notify_PendingsCheck (MenuItemId, TransId, UserId, IsNotified)\r\n" +
                                "SELECT\r\n" +
                                FMData.MenuItemId.ToString() + " AS MenuItemId,\r\n" +
                                _transId.ToString() + " AS TransId,\r\n" +
                                "UserId AS UserId,\r\n" +
                                "0 AS IsNotified\r\n" +
                                "FROM dbo.Notify_PendingsConfig\r\n" +
                                "WHERE MenuItemId = " + FMData.MenuItemId.ToString();
                }
            }
            else
            {
                // Without postings the MenuItemId is passed into the other-tables postings in
                // place of a transaction id.
                _transId = FMData.MenuItemId;
            }

            // Runs in both branches, so its fragment is part of the batch even when no postings
            // are made.
            _otherTablesPostingsQry = _qh.OtherTablesPostingsQueryPreparation(_transId, configData, configData._headerData, FMData, screenFunctionalityList);

            // The transaction key comes first and the header comes before the body, pendings,
            // ledger, stock, GST, notification and other-table fragments.
            StringBuilder SB = new StringBuilder();

            SB.AppendLine(_transKeyQry);
            SB.AppendLine(_headerQry);
            SB.AppendLine(_bodyQry);
            SB.AppendLine(_pendingQry);
            SB.AppendLine(_pendingSetOffQry);
            SB.AppendLine(_ledgerQry);
            SB.AppendLine(_buttonsQry);
            SB.AppendLine(_stockLedgerQry);
            SB.AppendLine(_stockValuationQuery);
            SB.AppendLine(insertIntoGSTTablesQry);
            SB.AppendLine(insertIntoGSTProductsTablesQry);
            SB.AppendLine(pendingsNotifications);
            SB.AppendLine(_otherTablesPostingsQry);
            if (FMData.WithoutPostings == 0)
            {
                // The voucher synchronization row and the sync row are added only when postings exist, and
                // always last.
                SB.AppendLine("Insert into dbo." + FTables.VoucherSynchronizationData.ToString() + " (TransId) Values(" + _transId.ToString() + ")");
                SB.AppendLine(_qh.InsertQuerySync_VoucherData(_transId));
            }
            return SB.ToString();
        }
        /// <summary>
        /// Copies the current series and number onto the menu data as LastVoucherSeries and
        /// LastVoucherNo, and passes them with the header to vsd.AddVSMembersToDict. Each
        /// save-message method calls this before it reads FCols.VoucherNo from the header.
        /// </summary>
        public void SetVSNOToFMData(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            fmData.LastVoucherSeries = this._voucherSeries;
            fmData.LastVoucherNo = voucherNo;

            vsd.AddVSMembersToDict(this._voucherSeries, voucherNo, configData._headerData, 0);
        }

        /// <summary>
        /// After a new save, this saves attachments under _transId and sets the authorization
        /// status for the value from GetAuthValue when there are postings. It then shows the
        /// voucher number and sends an SMS when SendSMS is set.
        /// </summary>
        public void GetMsgAfterSave(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            SetVSNOToFMData(configData, fmData);

            vsd.SaveDocumentAttachmentInDocumnetLocation(configData, _transId);

            if (fmData.WithoutPostings == 0)
            {
                decimal AuthValue = GetAuthValue(configData, fmData);

                TransAuthHelper th = new TransAuthHelper();
                th.SetAuthorizationStatus(fmData.MenuItemId, _transId, AuthValue);
            }

            FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
            msgh.MessageBox(MessageType.Success, "Transaction saved successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
            if (configData.SendSMS)
            {
                var sendsmsobj = new SMSHelperForTrans();
                sendsmsobj.SMSProcess(fmData.MenuItemId, configData);
            }
        }
        /// <summary>
        /// Same steps as GetMsgAfterSave, except the message is skipped only for ReverseSalesReturn
        /// when DPSMWPIS is true. A Sales voucher also triggers SendWhatsapp, and a mobile
        /// notification is started in every case.
        /// </summary>
        public void GetMsgAfterSaveForDontPrompt(FTransFeaturesData configData, LandevelMenuItemData fmData,int voucherMethod)
        {
            SetVSNOToFMData(configData, fmData);

            vsd.SaveDocumentAttachmentInDocumnetLocation(configData, _transId);

            if (fmData.WithoutPostings == 0)
            {
                decimal AuthValue = GetAuthValue(configData, fmData);

                TransAuthHelper th = new TransAuthHelper();
                th.SetAuthorizationStatus(fmData.MenuItemId, _transId, AuthValue);
            }

            FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
            if(voucherMethod == Convert.ToInt32(VoucherMethod.ReverseSalesReturn))
            {
                if (!configData.DPSMWPIS)
                {
                    msgh.MessageBox(MessageType.Success, "Transaction saved successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
                }
            }
            else
            {
               msgh.MessageBox(MessageType.Success, "Transaction saved successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
            }

            
            if (configData.SendSMS)
            {
                var sendsmsobj = new SMSHelperForTrans();
                sendsmsobj.SMSProcess(fmData.MenuItemId, configData);
            }
            if(voucherMethod == Convert.ToInt32(VoucherMethod.Sales))
            {
                SendWhatsapp(configData, fmData);
            }
            // Started without waiting; the method returns while the notification may still be in
            // progress.
            SendMobAppNotification(configData, fmData);
        }
        /// <summary>
        /// The async void wrapper lets a synchronous caller start the send; any exception inside
        /// SendNotificationsToMbileApp is caught there.
        /// </summary>
        async void SendMobAppNotification(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            await SendNotificationsToMbileApp(configData, fmData);
        }
       /// <summary>
       /// Sends nothing unless AssignSendMobAppNotifications has set MobAppNotifications. The title
       /// is the menu caption, or the menu name when the caption equals string.Empty. Any exception
       /// from the send is caught and dropped, so it never reaches the save flow.
       /// </summary>
       async Task SendNotificationsToMbileApp( FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            if (configData._editTransDetails.MobAppNotifications)
            {
                string msg = string.Empty;
                try
                {
                    string voucherNumber = configData._headerData.GetStringTValue(FCols.VoucherNo.ToString());
                    string notificationTitle = fmData.MenuItemCaption == string.Empty ? fmData.MenuItemName : fmData.MenuItemCaption;
                    string message = "New Voucher '" + voucherNumber + "' Received.";
                    await new GetDataBaseResultHelper().SendtMobileNotification(notificationTitle, message);
                }
                catch (Exception)
                {
                }

            }
        }
        /// <summary>
        /// Sends only when the header column WhatsappBill is true, passing the whole header
        /// dictionary, the menu id and an empty list.
        /// </summary>
        private void SendWhatsapp(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {

            if (configData._headerData.GetBooleanTValue(FCols.WhatsappBill.ToString()))
            {
                var obj = new WhatsappHelper();
                obj.SendWhatsappMessage(configData._headerData._MyDict, fmData.MenuItemId, new List<string>());
            }
        }
        /// <summary>
        /// For an edit, this uses _EditTransId in place of _transId for both attachments and
        /// authorization. It does not call SetVSNOToFMData, so the last voucher values on fmData
        /// stay unchanged.
        /// </summary>
        public void GetMsgAfterUpdateForSoc_ERP(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            vsd.SaveDocumentAttachmentInDocumnetLocation(configData, configData._editTransDetails._EditTransId);

            if (fmData.WithoutPostings == 0)
            {
                decimal AuthValue = GetAuthValue(configData, fmData);

                TransAuthHelper th = new TransAuthHelper();
                th.SetAuthStatusForTransUpdateSoc_ERP(fmData.MenuItemId, configData._editTransDetails._EditTransId, AuthValue);
            }

            FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
            msgh.MessageBox(MessageType.Success, "Transaction updated successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
        }
        /// <summary>
        /// Matches the int overload of GetMsgAfterSaveForDontPrompt, but uses
        /// SetAuthorizationStatusForSoc_ERP and sends no WhatsApp message or mobile notification.
        /// </summary>
        public void GetMsgAfterSaveForSoc_ERP(FTransFeaturesData configData, LandevelMenuItemData fmData, int voucherMethod)
        {
            SetVSNOToFMData(configData, fmData);

            vsd.SaveDocumentAttachmentInDocumnetLocation(configData, _transId);

            if (fmData.WithoutPostings == 0)
            {
                decimal AuthValue = GetAuthValue(configData, fmData);

                TransAuthHelper th = new TransAuthHelper();
                th.SetAuthorizationStatusForSoc_ERP(fmData.MenuItemId, _transId, AuthValue);
            }

            FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
            if (voucherMethod == Convert.ToInt32(VoucherMethod.ReverseSalesReturn))
            {
                if (!configData.DPSMWPIS)
                {
                    msgh.MessageBox(MessageType.Success, "Transaction saved successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
                }
            }
            else
            {
                msgh.MessageBox(MessageType.Success, "Transaction saved successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
            }

            if (configData.SendSMS)
            {
                var sendsmsobj = new SMSHelperForTrans();
                sendsmsobj.SMSProcess(fmData.MenuItemId, configData);
            }
        }

        /// <summary>
        /// Here printMode takes the place of the ReverseSalesReturn check: the message is skipped
        /// only when printMode is true and DPSMWPIS is set.
        /// </summary>
        public void GetMsgAfterSaveForDontPrompt(FTransFeaturesData configData, LandevelMenuItemData fmData, bool printMode)
        {
            SetVSNOToFMData(configData, fmData);

            vsd.SaveDocumentAttachmentInDocumnetLocation(configData, _transId);

            if (fmData.WithoutPostings == 0)
            {
                decimal AuthValue = GetAuthValue(configData, fmData);

                TransAuthHelper th = new TransAuthHelper();
                th.SetAuthorizationStatus(fmData.MenuItemId, _transId, AuthValue);
            }

            FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
            if (printMode)
            {
                if (!configData.DPSMWPIS)
                {
                    msgh.MessageBox(MessageType.Success, "Transaction saved successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
                }
            }
            else
            {
                msgh.MessageBox(MessageType.Success, "Transaction saved successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
            }

            if (configData.SendSMS)
            {
                var sendsmsobj = new SMSHelperForTrans();
                sendsmsobj.SMSProcess(fmData.MenuItemId, configData);
            }
        }
        /// <summary>
        /// Update counterpart of GetMsgAfterSave: it uses _EditTransId and
        /// SetAuthorizationStatusForTransUpdate, and sends no SMS.
        /// </summary>
        public void GetMsgAfterUpdate(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            vsd.SaveDocumentAttachmentInDocumnetLocation(configData, configData._editTransDetails._EditTransId);

            if (fmData.WithoutPostings == 0)
            {
                decimal AuthValue = GetAuthValue(configData, fmData);

                TransAuthHelper th = new TransAuthHelper();
                th.SetAuthorizationStatusForTransUpdate(fmData.MenuItemId, configData._editTransDetails._EditTransId, AuthValue);
            }

            FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
            msgh.MessageBox(MessageType.Success, "Transaction updated successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
        }

        /// <summary>
        /// Shows the update message unless printMode is true and DPSMWPIS is set; no SMS is sent.
        /// </summary>
        public void GetMsgAfterUpdateForDontPrompt(FTransFeaturesData configData, LandevelMenuItemData fmData, bool printMode)
        {
            vsd.SaveDocumentAttachmentInDocumnetLocation(configData, configData._editTransDetails._EditTransId);

            if (fmData.WithoutPostings == 0)
            {
                decimal AuthValue = GetAuthValue(configData, fmData);

                TransAuthHelper th = new TransAuthHelper();
                th.SetAuthorizationStatusForTransUpdate(fmData.MenuItemId, configData._editTransDetails._EditTransId, AuthValue);
            }

            FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
            if (printMode)
            {
                if (!configData.DPSMWPIS)
                {
                    msgh.MessageBox(MessageType.Success, "Transaction updated successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
                    return;
                }
            }
            else
            {
                msgh.MessageBox(MessageType.Success, "Transaction updated successfully with VoucherNo " + configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()));
            }
        }

        /// <summary>
        /// True only when authorization is enabled and the user's L1ValueOrQty for this menu item
        /// is non-zero and below the transaction value. A limit of 50000 with a value of 75000
        /// returns 1, so the result is true; a value of 40000 returns 0.
        /// </summary>
        public bool ValidateAuthLedgerPosting(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            if (LoginUserOptions.EnableAuthorization)
            {
                decimal AuthValue = GetAuthValue(configData, fmData);

                // With no AuthConfig row, @value becomes 0 and no select runs, so the result is
                // empty and the method returns false.
                string qString = @"begin
Declare @value as decimal(18,6)
declare @vValue as decimal(18,6)
Set @value = ISNULL((Select L1ValueOrQty from dbo.AuthConfig 
Where UserId = {0} and TransactionId = {1}),0)
Set @vValue = {2}
If (@value != 0)
Begin
If(@value < @vValue)
Begin
select 1
End
else
Begin
Select 0
end
End
End";

                // {0} is the logged-in user id, {1} is the MenuItemId compared with the
                // TransactionId column, and {2} is the value from GetAuthValue.
                qString = string.Format(qString, LoginUserSessionForDataLib._userId, fmData.MenuItemId, AuthValue);

                string result = new GetDataBaseResultHelper().GetResultFromDB(qString);
                if (!string.IsNullOrEmpty(result) && result.Equals("1"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get value of trans which triggers AL 
        /// </summary>
        /// <param name="configData"></param>
        /// <param name="fmData"></param>
        /// <returns></returns>
        private decimal GetAuthValue(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            // The base menu item id, when positive, picks the column. The header value is returned
            // if the header has that column; otherwise the column is summed over the body rows.
            int MenuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                MenuItemId = fmData.BaseMenuItemId;
            }

            string colName = string.Empty;

            // For example, FIJournalEntries reads DrCrSum, the party receipts and payments read
            // HAmount, and the listed stock and order screens read LineTotal.
            switch (MenuItemId)
            {
                //to AL on 'amount' col for below trans
                case (int)CalroVio.Enums.MenuItemId.FIContraEntries:
                case (int)CalroVio.Enums.MenuItemId.FIReceivablesPayablesSetOff:
                    colName = FCols.Amount.ToString();
                    break;
                case (int)CalroVio.Enums.MenuItemId.FIJournalEntries:
                case (int)CalroVio.Enums.MenuItemId.FIOpeningBalances:
                    colName = FCols.DrCrSum.ToString();
                    break;
                case (int)CalroVio.Enums.MenuItemId.FIPartyReceipts:
                case (int)CalroVio.Enums.MenuItemId.FIPartyPayments:
                    colName = FCols.HAmount.ToString();
                    break;
                case (int)CalroVio.Enums.MenuItemId.FIStockAudit:
                    colName = FCols.DiffValue.ToString();
                    break;
                case (int)CalroVio.Enums.MenuItemId.Soc_BankPayments:
                case (int)CalroVio.Enums.MenuItemId.Soc_CashPayments:
                case (int)CalroVio.Enums.MenuItemId.Soc_BankReceipts:
                case (int)CalroVio.Enums.MenuItemId.Soc_CashReceipts:
                case (int)CalroVio.Enums.MenuItemId.Soc_Transfers:
                    colName = FCols.BAmount.ToString();
                    break;

                //for below trans use to get value from datatable in case of key value not present
                case (int)CalroVio.Enums.MenuItemId.FIOpeningStock:
                case (int)CalroVio.Enums.MenuItemId.FIShortages:
                case (int)CalroVio.Enums.MenuItemId.FIStockTransfers:
                case (int)CalroVio.Enums.MenuItemId.FIStockConversion:
                case (int)CalroVio.Enums.MenuItemId.FISimpleProduction:
                case (int)CalroVio.Enums.MenuItemId.FIPurchaseOrders:
                case (int)CalroVio.Enums.MenuItemId.FIPurchaseOrdersCancellation:
                case (int)CalroVio.Enums.MenuItemId.FISalesOrders:
                case (int)CalroVio.Enums.MenuItemId.FISalesOrdersCancellation:
                case (int)CalroVio.Enums.MenuItemId.FIStockTransferToBranch:
                case (int)CalroVio.Enums.MenuItemId.FIStockReceivedFromBranch:
                case (int)CalroVio.Enums.MenuItemId.CYRARELShortages:
                case (int)CalroVio.Enums.MenuItemId.CYRARELExcess:
                case (int)CalroVio.Enums.MenuItemId.CYRARELStockTransfers:
                case (int)CalroVio.Enums.MenuItemId.CYRARELStockTransferToBranch:
                case (int)CalroVio.Enums.MenuItemId.CYRARELStockReceivedFromBranch:
                case (int)CalroVio.Enums.MenuItemId.CYRARELStockTransferToBin:
                case (int)CalroVio.Enums.MenuItemId.CYRARELStockReceivedFromBin:
                case (int)CalroVio.Enums.MenuItemId.CYRARELStockPlanning:
                case (int)CalroVio.Enums.MenuItemId.CYRARELStockAuditExecution:
                case (int)CalroVio.Enums.MenuItemId.CYRARELSalesOrders:
                case (int)CalroVio.Enums.MenuItemId.CYRARELSalesOrdersCancellation:
                    colName = FCols.LineTotal.ToString();
                    break;
                // Any menu item not listed uses HAmount, so colName is never empty after the
                // switch.
                default:
                    colName = FCols.HAmount.ToString();
                    break;
            }

            if (!string.IsNullOrEmpty(colName))
            {
                // Body rows with LineTotal 100 and 250.5 give 350.5; a null or empty body gives 0.
                if (!configData._headerData._MyDict.ContainsKey(colName))
                {
                    BFD bFD = new LandevelDesignerHelper().GetBFD(FTabs.BodyTab.ToString(), configData);

                    ObservableCollection<FTransDynamicData> collection = _dexph.GetBodyDataSource(bFD);
                    if (collection != null && collection.Count > 0)
                    {
                        return collection.Sum(x => x.GetDecimalTValue(colName));
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return configData._headerData.GetDecimalTValue(colName);
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds a hold-save batch from the series and number the caller passes in, with an empty
        /// voucher time. It includes the key, header, body, hold-stock and other-table fragments
        /// only. It overwrites _transId but leaves _voucherSeries and voucherNo as they were.
        /// </summary>
        public string HoldTransSaveQuery(FTransFeaturesData configData, LandevelMenuItemData holdMenuData, string vs, int vno, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            string _transKeyQry = string.Empty;
            string _headerQry = string.Empty;
            string _bodyQry = string.Empty;
            string _holdStockQry = string.Empty;
            string _otherTablesPostingsQry = string.Empty;

            _qh.SetRNoToBody(configData);
            // Reads the branch only under the FCols key BranchId, without the "Branch" fallback
            // used in GetingTransKeyValues.
            long BranchId = configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            _transId = vsd.GetMaxTransId(BranchId);
            _transKeyQry = vsd.GetAdvancedVoucherDataXElement(holdMenuData.MenuItemId, vs, vno, _transId, string.Empty);
            _headerQry = _qh.HeaderQueryPreparation(configData, _transId);
            _bodyQry = _qh.BodyQueryPreparation(_transId, configData);
            _holdStockQry = _qh.HoldStockQueryPreparation(_transId, configData, configData._headerData, holdMenuData, screenFunctionalityList);
            // Receives holdMenuData, so other-table postings are keyed to the hold menu and not
            // the screen's own menu.
            _otherTablesPostingsQry = _qh.OtherTablesPostingsQueryPreparation(_transId, configData, configData._headerData, holdMenuData, screenFunctionalityList);

            StringBuilder SB = new StringBuilder();
            SB.AppendLine(_transKeyQry);
            SB.AppendLine(_headerQry);
            SB.AppendLine(_bodyQry);
            SB.AppendLine(_holdStockQry);
            SB.AppendLine(_otherTablesPostingsQry);
            return SB.ToString();
        }

        #region RRP Updation
        /// <summary>
        /// Returns true when UpdateRRP is off, or when an RRP price list with a positive Id is
        /// selected. Otherwise it warns and returns false.
        /// </summary>
        public bool RRPPriceListValidation(FTransFeaturesData configData)
        {
            if (configData._headerData.GetBooleanTValue("UpdateRRP"))
            {
                if (configData._headerData.GetCMDTValue("RRPPriceList") != null && configData._headerData.GetCMDTValue("RRPPriceList").Id > 0)
                {
                    return true;
                }
                else
                {
                    FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
                    msgh.MessageBox(MessageType.Warning, "Please select RRP PriceList.");
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Runs one rate query per body row at once, outside the save batch. Only serial-number
        /// products with RRP above 0 are included. An exception stops the loop and is dropped, and
        /// queries already run for earlier rows remain.
        /// </summary>
        public void UpdateRRP(FTransFeaturesData configData)
        {
            if (configData._headerData.GetBooleanTValue("UpdateRRP"))
            {

                try
                {
                    BFD bFD = new LandevelDesignerHelper().GetBFD(FTabs.BodyTab.ToString(), configData);
                    ObservableCollection<FTransDynamicData> collection = new FIDevExpHelper().GetBodyDataSource(bFD);
                    for (int i = 0; i < collection.Count; i++)
                    {
                        // The base unit data supplies both the serial-number flag tested next and
                        // the base unit id written into the rate row.
                        MstBaseUnitData BaseUnitData = new MasterPropertiesHelper().GetMstBaseUnitDataByGivenId(collection[i].GetCMDTValue("Product").Id);
                        if (BaseUnitData.IsSerialNoProduct.Equals(Convert.ToInt64(MstIdsEnum.IsSerialNumberProduct)) && collection[i].GetDecimalTValue("RRP") > 0)
                        {
                            string Qry = RRPUpdationQuery(collection[i], BaseUnitData.BaseUnit.Id, configData);
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(Qry);
                        }
                    }
                }
                catch { }
            }
        }
        private string RRPUpdationQuery(FTransDynamicData data, long baseUnit, FTransFeaturesData configData)
        {
            string qry = " declare @Rno int " + Environment.NewLine +
                " Set @Rno=ISNULL((Select Max(RNo) from dbo.MstRates Where MstId=" + data.GetCMDTValue("Product").Id.ToString() + "),1) " + Environment.NewLine +
                " If Not Exists(Select 1 from dbo.MstRates Where MstId=" + data.GetCMDTValue("Product").Id.ToString() + " and PriceListId=" + configData._headerData.GetCMDTValue("RRPPriceList").Id.ToString() + " and EffectiveFrom='" + configData._headerData.GetDateyyyyMMddTValue("Date") + "') " + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " Insert into dbo.MstRates Values(1119,1119,@Rno," + data.GetCMDTValue("Product").Id.ToString() + "," + configData._headerData.GetCMDTValue("RRPPriceList").Id.ToString() + ",'" + configData._headerData.GetDateyyyyMMddTValue("Date") + "', " + data.GetDecimalTValue("SRate").ToString() + ",0,0,0," + baseUnit.ToString() + ",0, " + data.GetDecimalTValue("RRP").ToString() + ",0) " + Environment.NewLine +
                " End " + Environment.NewLine +
                " Else If Exists(Select 1 from dbo.MstRates Where MstId=" + data.GetCMDTValue("Product").Id.ToString() + " and PriceListId=" + configData._headerData.GetCMDTValue("RRPPriceList").Id.ToString() + " and EffectiveFrom='" + configData._headerData.GetDateyyyyMMddTValue("Date") + "') " + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " Update dbo.MstRates Set  Rate=  " + data.GetDecimalTValue("SRate").ToString() + ", MaxRate= " + data.GetDecimalTValue("RRP").ToString() + " Where MstId=" + data.GetCMDTValue("Product").Id.ToString() + " and PriceListId=" + configData._headerData.GetCMDTValue("RRPPriceList").Id.ToString() + " and EffectiveFrom='" + configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "' " + Environment.NewLine +
                " End ";
            return qry;
        }
        #endregion
        public void EnableForPendingBaseValues(DataTable paramsDict, FTransFeaturesData configData)
        {
            if (paramsDict != null && paramsDict.Rows.Count > 0)
            {
                for (int i = 0; i < paramsDict.Rows.Count; i++)
                {
                    string parm = paramsDict.Rows[i]["Parameter_name"].ToString().Replace("@", "");
                    new LandevelDesignerHelper().MakeControlEnable(configData.HeaderColsList.ToArray(), parm.Trim());
                }
            }
        }
        /// <summary>
        /// Resets the key fields to 0 and empty, clears body and header, and reapplies the branch
        /// id. It then enables the controls named in paramsDict and moves focus to the first
        /// control. EnableBARelatedColumns runs while the header still holds the saved Credit and
        /// category values, before HeaderClearProcess.
        /// </summary>
        public void TransClearProcessAfterSave(FTransFeaturesData configData, DataTable paramsDict)
        {
            _transId = 0;
            voucherNo = 0;
            _voucherSeries = string.Empty;

            EnableBARelatedColumns(configData);

            new LandevelDesignerHelper().BodyClearProcess(configData);

            new LandevelDesignerHelper().HeaderClearProcess(configData);

            LandevelTransProcess ftp = new LandevelTransProcess();
            ftp.SetBranchId(configData._headerData);
            EnableForPendingBaseValues(paramsDict, configData);

            FControlsFocusHelper fch = new FControlsFocusHelper();
            fch.FirstControlFocusToScreen(configData);
        }

        /// <summary>
        /// The branch (BranchId) and party (AccountId) are re-enabled only when the header shows a
        /// credit amount or a voucher type category.
        /// </summary>
        public void EnableBARelatedColumns(FTransFeaturesData configData)
        {
            // For example, Credit 0 with a category Id of 3 still enables both controls.
            if (configData._headerData.GetDecimalTValue(FCols.Credit.ToString()) > 0 ||
                configData._headerData.GetCMDTValue(FCols.VoucherTypeCategory.ToString()).Id > 0)
            {
                new LandevelDesignerHelper().MakeControlEnable(configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                new LandevelDesignerHelper().MakeControlEnable(configData.HeaderColsList.ToArray(), FCols.AccountId.ToString());
            }
        }

        /// <summary>
        /// Mirror of EnableBARelatedColumns: it disables the BranchId and AccountId controls under
        /// the same condition.
        /// </summary>
        public void ReadOnlyBARelatedColumns(FTransFeaturesData configData)
        {
            if (configData._headerData.GetDecimalTValue(FCols.Credit.ToString()) > 0 ||
                configData._headerData.GetCMDTValue(FCols.VoucherTypeCategory.ToString()).Id > 0)
            {
                new LandevelDesignerHelper().MakeControlDisable(configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                new LandevelDesignerHelper().MakeControlDisable(configData.HeaderColsList.ToArray(), FCols.AccountId.ToString());
            }
        }
        /// <summary>
        /// Method to recalculate taxes, charges and deducations in case of changing tax class in advanced tax expanded window.
        /// </summary>
        /// <param name="configData"></param>
        public void CalculateTaxesInCDInTaxClassChange(FTransFeaturesData configData)
        {
            // The header's TransDataObject must hold another FTransFeaturesData. Each of that
            // object's body rows is recalculated against this screen's header, and totals are
            // carried forward into this header. Any exception is dropped, leaving values partly
            // recalculated.
            try
            {
                if (configData._headerData.GetTValue(FCols.TransDataObject.ToString()) != null)
                {
                    if (configData._headerData.GetTValue(FCols.TransDataObject.ToString()) is FTransFeaturesData)
                    {
                        FTransFeaturesData outConfigData = (FTransFeaturesData)configData._headerData.GetTValue(FCols.TransDataObject.ToString());
                        BFD bFD = _dexph.GetBFD(FTabs.BodyTab.ToString(), outConfigData);

                        if (bFD.bodyColsList != null && bFD.bodyColsList.Count > 0)
                        {
                            ObservableCollection<FTransDynamicData> collection = _dexph.GetBodyDataSource(bFD);
                            if (collection.Count() > 0)
                            {
                                for (int i = 0; i < collection.Count; i++)
                                {
                                    new LandevelTransHelper().CalculateChargesDeductionsTaxes(collection[i], configData._headerData, true);
                                }
                                // Runs only after every row is recalculated, so the totals include
                                // all of them.
                                new LandevelFormulaAndFunctionProcess().CarryForwordTotals(outConfigData.BfdList.ToArray(), configData._headerData);
                            }
                        }
                    }
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Shows only the draft number passed in; configData is not read.
        /// </summary>
        public void GetDraftSaveMessage(string dvs, FTransFeaturesData configData)
        {
            _msgh.MessageBox(MessageType.Success, "Draft Saved Successfully with Draft Voucher No " + dvs);
        }

        /// <summary>
        /// Builds the header, body and buttons fragments while LoginUserSession.isDraftSave is
        /// true, converts them to XElements and stores the non-empty ones under a Trans root. It
        /// returns empty on success, and otherwise returns the string from DraftSaveVoucherHistory.
        /// </summary>
        public string TransDraftSaveProcess(FTransFeaturesData configData, LandevelMenuItemData FMData, int voucherMethod, out string dvs)
        {
            DraftsHelper drafts = new DraftsHelper();
            LoginUserSession.isDraftSave = true;
            string _headerQry = _qh.HeaderQueryPreparation(configData, _transId);
            XElement _headerData = drafts.ConvertInsertQueryToXElement(_headerQry, "HeaderData");
            string _bodyQry = _qh.BodyQueryPreparation(_transId, configData);
            XElement _bodyData = drafts.ConvertInsertQueryToXElement(_bodyQry, "BodyData");
            XElement _buttonsData = _qh.ButtonsQueryPreparationForDraft(configData, _transId, configData._headerData, FMData);
            dvs = string.Empty;
            // With series SAL the prefix is DS-SAL; an empty series gives DS.
            string vs = vsd.GetAdvancedVoucherSeries(GetVoucherSeriesTextProperties(configData, FMData), configData.DefaultVS);
            if (!string.IsNullOrEmpty(vs))
            {
                dvs = "DS-" + vs;
            }
            else
            {
                dvs = "DS";
            }
            LoginUserSession.isDraftSave = false;

            XElement _transData = new XElement("Trans");

            if (_headerData != null && _headerData.HasElements)
            {
                _transData.Add(_headerData);
            }
            if (_bodyData != null && _bodyData.HasElements)
            {
                _transData.Add(_bodyData);
            }
            if (_buttonsData != null && _buttonsData.HasElements)
            {
                _transData.Add(_buttonsData);
            }

            string qry = drafts.DraftSaveVoucherHistory(_transData, configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id, FMData.MenuItemId, voucherMethod, dvs);
            int result = 0;
            // A positive integer result is the draft number, so SAL with 17 makes dvs "DS-SAL 17";
            // any other string is returned unchanged to the caller.
            int.TryParse(qry, out result);
            if (result > 0)
            {
                dvs = dvs + " " + result.ToString();
                return string.Empty;
            }
            else
            {
                LoginUserSession.isDraftSave = false;
                return qry;
            }
        }
        /// <summary>
        /// Keeps an existing tax class with a positive Id by reassigning it. Otherwise, when an
        /// account is set, it queries the local or central class from the branch, or company, GST
        /// prefix and state. If nothing is found, it falls back to the branch's preferred class.
        /// Without an account nothing is assigned.
        /// </summary>
        public void AssignTaxclassAsperAccountState(FTransDynamicData headerData)
        {
            FTransValuesData vtv = headerData.GetValue(FCols.TaxClass.ToString());
            if (vtv != null)
            {
                if (vtv.CommonMst != null && vtv.CommonMst.Id > 0)
                {
                    headerData.AssignKeyValue(FCols.TaxClass.ToString(), vtv.CommonMst.Id);
                }
                else
                {
                    long PartyOrAccount = headerData.GetCMDTValue(FCols.AccountId.ToString()).Id;
                    long Branch = headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;

                    long TaxClassLocal = Convert.ToInt64(MstIdsEnum.LocalSalesTaxClass);
                    long TaxClassCentral = Convert.ToInt64(MstIdsEnum.CentralSalesTaxClass);

                    if (PartyOrAccount > 0)
                    {
                        // The branch is checked first and the company only when the branch has
                        // neither a GST nor a state. When the first two GST characters or the
                        // states match, the local class is chosen; otherwise the central one. An
                        // account with neither value gets the class from MstBranchPreferences.
                        string qry = @"
declare @compGST nvarchar(250) set @compGST = (select LEFT(GST,2) From dbo.CompanyDetails)
declare @compState bigint set @compState = (select ISNULL(State,0) From dbo.CompanyDetails)
declare @brGST nvarchar(250) set @brGST = (select LEFT(GST,2) From dbo.MstRegistrationInfo where MstId = " + Branch.ToString() +
@")
declare @brState bigint set @brState = (select ISNULL(State,0) From dbo.MstAddress where MstId = " + Branch.ToString() +
@")
declare @accGST nvarchar(250) set @accGST = (select LEFT(GST,2) From dbo.MstRegistrationInfo where MstId = " + PartyOrAccount.ToString() +
@")
declare @accState bigint set @accState = (select ISNULL(State,0) From dbo.MstAddress where MstId = " + PartyOrAccount.ToString() +
@")

if @brGST != '' or @brState != 0
begin
if @accGST != ''  or @accState != 0
begin
if ((@brGST = @accGST) or (@brState = @accState))
begin
select " + TaxClassLocal.ToString() + @" as TaxClassId, ISNULL(dbo.MstName(" + TaxClassLocal.ToString() +
@"),'') as TaxClassIdName
end
else 
begin
select " + TaxClassCentral.ToString() + @" as TaxClassId,ISNULL(dbo.MstName(" + TaxClassCentral.ToString() +
@"),'') as TaxClassIdName
end
end
else
begin
select TaxClassId, ISNULL(dbo.MstName(TaxClassId),'') as TaxClassIdName from dbo.MstBranchPreferences where MstId = " + Branch.ToString() +
@"
End
end
else if @compGST != ''  or @compState != 0
begin
if @accGST != ''  or @accState != 0
Begin
if ((@compGST = @accGST) or (@compState = @accState))
begin
select " + TaxClassLocal.ToString() + @" as TaxClassId, ISNULL(dbo.MstName(" + TaxClassLocal.ToString() +
@"),'') as TaxClassIdName
end
else
begin
select " + TaxClassCentral.ToString() + @" as TaxClassId, ISNULL(dbo.MstName(" + TaxClassCentral.ToString() +
@"),'') as TaxClassIdName
end
end
else
begin
select TaxClassId, ISNULL(dbo.MstName(TaxClassId),'') as TaxClassIdName from dbo.MstBranchPreferences where MstId = " + Branch.ToString() +
@"
end
end
else 
begin
select TaxClassId, ISNULL(dbo.MstName(TaxClassId),'') as TaxClassIdName from dbo.MstBranchPreferences where MstId = " + Branch.ToString() +
@"
end";
                        // Only the first row is used; a non-numeric TaxClassId leaves taxclassId
                        // at 0, which is still assigned together with the name.
                        DataTable dtTaxClass = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
                        if (dtTaxClass != null && dtTaxClass.Rows.Count > 0)
                        {

                            long taxclassId = 0;
                            long.TryParse(dtTaxClass.Rows[0]["TaxClassId"].ToString(), out taxclassId);
                            headerData.AssignKeyValue(FCols.TaxClass.ToString(), new CommonMstData()
                            {
                                Id = taxclassId,
                                Name = dtTaxClass.Rows[0]["TaxClassIdName"].ToString()
                            });
                        }
                    }
                }
            }
        }
        #endregion
    }
}
