/*
 * Copies an existing voucher into the current transaction by its voucher series number.
 * CopyVNoFillProcess looks up the voucher's transaction id, then fills the header and then the
 * body from two stored procedures while keeping the current transaction date. It returns the id,
 * or 0 after a message when no voucher matches.
 */
using System;
using System.Data;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using CalroVio;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace PelbeRio.ShowRoom.SRHelper
{
    public struct CopyVoucherNoFillProcess
    {
        public long CopyVNoFillProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            long result = 0;
                // The lookup uses the number as typed, before it is quoted below.
                result = new LandevelDesignerHelper().GetVoucherTransIdByVSNo(voucherSeriesNo);
                if (result > 0)
                {
                    // Wraps the number as a SQL string literal with inner quotes doubled, for
                    // example O'B becomes 'O''B', which is the form passed to both stored
                    // procedures.
                    voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";
                    using (new LandevelTransViewProcess(baseTrans))
                    {
                        // The header fill may overwrite TransDate with the copied voucher's value,
                        // so the current date is read first and written back afterwards.
                        DateTime date = configData._headerData.GetDateTimeTValue(FCols.TransDate.ToString());
                        HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.FSP_GetVoucherSeriesTransListHeader.ToString());
                        configData._headerData.AssignKeyValue(FCols.TransDate.ToString(), date);
                        BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.FSP_GetVoucherSeriesTransListBody.ToString());
                    }
                    return result;
                }
                else
                {
                    (new MSGHelper()).MessageBox(MessageType.Information, "Please enter valid Voucher No.");
                    return 0;
                }
        }
        private void BodyFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            // Uses the quoted voucher number as the procedure argument; when it returns no rows,
            // the body grid is left as it was.
            DataTable dt1 = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).BodyFilling1(dt1, bfd);
            }
        }
        private void HeaderFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            // When the header procedure returns no rows, the header is left as it was.
            DataTable dt1 = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).HeaderFillingProcess(dt1, configData);
            }
        }
    }
}
