/*
 * Copies an existing service voucher into the current screen. The voucher series number is first
 * resolved to a transaction id; then the header, Body and Body2 are filled from three stored
 * procedures, each keyed by the quoted series number. The date already on the screen survives the
 * copy.
 */
using PelbeRio.Transactions;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Data;

namespace PelbeRio.Transactions
{
    public struct ServiceCopyVoucherNoFillProcess
    {
        public long CopyVNoFillProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            long transId; LandevelDesignerHelper fdh = default(LandevelDesignerHelper);
            // A result of zero or below means no voucher has that series number, and 0 is returned
            // after an error message.
            transId = fdh.GetVoucherTransIdByVSNo(voucherSeriesNo);
            if (transId > 0)
            {
                // The number is wrapped as a SQL string literal with its apostrophes doubled, so
                // AB'1 becomes 'AB''1' before it reaches the procedures.
                voucherSeriesNo = "'" + voucherSeriesNo.Replace("'", "''") + "'";
                using (new LandevelTransViewProcess(baseTrans))
                {
                    // The date is read before the header fill and written back after it, so the
                    // copy keeps the screen's own date.
                    DateTime orgDate = configData._headerData.GetDateTimeTValue(FCols.Date.ToString());
                    HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.GetServiceCopyVoucherHeaderDetails.ToString());
                    configData._headerData.AssignKeyValue(FCols.Date.ToString(), orgDate);
                    BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.GetServiceCopyVoucherBodyDetails.ToString());
                    BodyFillingProcess1(baseTrans, voucherSeriesNo, configData, SPName.GetServiceCopyVoucherBody1Details.ToString());
                }
                return transId;
            }
            else
            {
                new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, "Please enter valid Voucher No.");
                return 0;
            }
        }

        /// <summary>
        /// Fills the Body tab from the procedure result; a result with no rows leaves the tab
        /// untouched.
        /// </summary>
        void BodyFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            BFD bData;
            DataTable dt;
            bData = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            dt = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).BodyFilling1(dt, bData);
            }
        }

        /// <summary>
        /// Same as BodyFillingProcess, but for the Body2 tab.
        /// </summary>
        void BodyFillingProcess1(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            BFD bData;
            DataTable dt;
            bData = new LandevelDesignerHelper().GetBFD(FTabs.Body2.ToString(), configData);
            dt = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).BodyFilling1(dt, bData);
            }
        }

        /// <summary>
        /// Fills the header fields from the procedure result, and only when it has rows.
        /// </summary>
        void HeaderFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            DataTable result;
            result = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            if (result != null && result.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).HeaderFillingProcess(result, configData);
            }
        }
    }
}
