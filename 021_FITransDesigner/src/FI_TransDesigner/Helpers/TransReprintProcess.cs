/*
 * Reprints a saved transaction, either one picked through a dialog, one handed over from a report
 * through fmData.Tag, or the one matching the header's LBNo value. Every path resolves a TransId,
 * stores it as the reprint id, logs a reprint history row, loads the voucher into the header data,
 * and opens the transaction view for that id.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;

namespace FI_TransDesigner.Helpers
{
    public struct TransReprintProcess
    {
        /// <summary>
        /// Returns the reprinted TransId, or 0 when the dialog is cancelled or no report data with
        /// a positive TransId is present.
        /// </summary>
        public Int64 ReprintTransactionProcess(FusilMenuItemData fmData, FTransFeaturesData configData, FusilBaseTrans baseTrans, bool showWindow)
        {
            Int64 transId = 0;
            transId = ReprintTransProcess(fmData, configData, baseTrans, showWindow, transId);
            return transId;
        }

        /// <summary>
        /// Returns the TransId found for the header's LBNo value, or 0 when no voucher matches.
        /// </summary>
        public Int64 PrintLastTransactionProcess(FusilMenuItemData fmData, FTransFeaturesData configData, FusilBaseTrans baseTrans)
        {
            Int64 transId = 0;
            transId = PrintLastTransProcess(fmData, configData, baseTrans, transId);
            return transId;
        }

        private Int64 PrintLastTransProcess(FusilMenuItemData fmData, FTransFeaturesData configData, FusilBaseTrans baseTrans,Int64 transId)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            TransHelpers th = new TransHelpers();
            // The LBNo header value is matched against dbo.VoucherSeriesNo(TransId) by
            // VoucherTransIdGettingForLB, and only the first matching row is used.
            dt = th.VoucherTransIdGettingForLB(configData._headerData.GetStringTValue("LBNo"));
            if (dt != null && dt.Rows.Count > 0)
            {
                string vs = dt.Rows[0]["VS"].ToString();
                Int32 vno = 0;
                Int32.TryParse(dt.Rows[0]["VN"].ToString(), out vno);
                // Unparsable VN or TransId text leaves the value at 0, and the reprint still
                // proceeds with that id.
                Int64.TryParse(dt.Rows[0]["TransId"].ToString(), out transId);
                configData._editTransDetails._ReprintTransId = transId;
                InsertFTransReprintHistory(transId);
                TransReprintMechanism(baseTrans, transId, fmData, configData, vs, vno);
            }
            return transId;
        }

        /// <summary>
        /// With showWindow set, the dialog is shown until the user cancels or enters a series and
        /// number that resolve to a voucher; without it, only a FReportToTransData tag with a
        /// positive TransId triggers a reprint.
        /// </summary>
        private Int64 ReprintTransProcess(FusilMenuItemData fmData, FTransFeaturesData configData, FusilBaseTrans baseTrans, bool showWindow, Int64 transId)
        {
            if (showWindow)
            {
                V2ReprintTransWindow cwin = new V2ReprintTransWindow(fmData.MenuItemId);
                cwin.txtVoucherSeries.Focus();
                cwin.cwin.ShowDialog();
                if (cwin.cwin.OKClicked)
                {
                    TransHelpers helper = new TransHelpers();
                    transId = helper.VoucherTransIdGetting(cwin.VoucherSeries, cwin.VoucherNo, fmData.MenuItemId);

                    if (transId > 0)
                    {
                        configData._editTransDetails._ReprintTransId = transId;

                        InsertFTransReprintHistory(transId);

                        TransReprintMechanism(baseTrans, transId, fmData, configData, cwin.VoucherSeries, cwin.VoucherNo);
                        return transId;
                    }
                    else
                    {
                        MSGHelper msgHelper = new MSGHelper();
                        msgHelper.MessageBox(MessageType.information, "Please enter valid Voucher No.");
                        // An invalid entry re-opens the dialog through a recursive call, so each
                        // retry adds a stack frame until a valid number is entered or the dialog
                        // is cancelled.
                        transId = ReprintTransProcess(fmData, configData, baseTrans, showWindow, transId);
                        return transId;
                    }
                }
            }
            else
            {
                if (fmData.Tag != null && fmData.Tag is FReportToTransData)
                {
                    FReportToTransData reportData = (FReportToTransData)fmData.Tag;
                    if (reportData.TransId > 0)
                    {
                        configData._editTransDetails._ReprintTransId = reportData.TransId;

                        InsertFTransReprintHistory(reportData.TransId);

                        TransReprintMechanism(baseTrans, reportData.TransId, fmData, configData, reportData.VS, reportData.VNo);
                        return reportData.TransId;
                    }
                }
            }
            return transId;
        }

        /// <summary>
        /// Writes one FTransReprintHistory row for the user, machine, date and time. Any failure is
        /// swallowed, so the reprint continues even when the history row is not written.
        /// </summary>
        private void InsertFTransReprintHistory(Int64 transId)
        {
            try
            {
                DateTime date = DateTime.Now;
                string currentDate = date.ToString("yyyy-MM-dd");
                var currenttime = String.Format("{0:HH:mm:ss}", DateTime.Now);
                PrepareQueryHelper helper = new PrepareQueryHelper();
                System.Collections.Generic.Dictionary<string, object> lstInsertQueryData = new System.Collections.Generic.Dictionary<string, object>();
                lstInsertQueryData.Add("TransId", transId);
                lstInsertQueryData.Add("UserId", LoginUserSessionForDataLib._userId);
                // This uses GetStringValueForPostingNew, unlike the audit rows in TransHelpers,
                // which use GetStringValueForPosting.
                lstInsertQueryData.Add("CreatedDate", helper.GetStringValueForPostingNew(currentDate));
                lstInsertQueryData.Add("CreatedTime", helper.GetStringValueForPostingNew(currenttime));
                lstInsertQueryData.Add("MachineId", helper.GetStringValueForPostingNew(LoginUserSessionForDataLib._SysCode));
                string analysisQry = helper.PrepareInsertQuery(FTables.FTransReprintHistory.ToString(), lstInsertQueryData);
                new GetDataBaseResultHelper().ExecuteQueryFromDB(analysisQry);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The voucher fields are assigned before ViewMechanism runs, so the view loads with the
        /// series, number and combined label already set. CREATED is refreshed from the stored
        /// voucher time only when the header defines that key.
        /// </summary>
        private void TransReprintMechanism(FusilBaseTrans baseTrans, Int64 transId, FusilMenuItemData fmData, FTransFeaturesData configData,string vs,Int32 vno)
        {
            VSDisplayHelper helper = new VSDisplayHelper(fmData);
            string vsnoWithChar = helper.GetVoucherSeriesNoWithCharacter(vs, vno);
            configData._headerData.AssignKeyValue("VoucherNo", vno);
            configData._headerData.AssignKeyValue("VoucherSeries",  vs);
            configData._headerData.AssignKeyValue("VoucherSeriesNo", vsnoWithChar);

            // The using block disposes the view process after the view is loaded and CREATED is
            // updated.
            using (FusilTransViewProcess _viewProcess = new FusilTransViewProcess(baseTrans))
            {
                _viewProcess.ViewMechanism(transId, fmData.MenuItemId, configData, TypeOfInterface.FusilNew.ToString(),string.Empty, fmData.BaseMenuItemId);
                if (configData._headerData._MyDict.ContainsKey(FCols.CREATED.ToString()))
                {
                    string savetime;
                    TransHelpers helper1 = new TransHelpers();
                    savetime = helper1.VoucherTimeGetting(transId);
                    configData._headerData.AssignKeyValue(FCols.CREATED.ToString(), savetime);
                }
            }
        }
    }
}
