/*
 * Copies an existing voucher into the open transaction, identified by its voucher series number.
 * The number is resolved to a transaction id, and a non-positive id ends with a warning and a
 * return of 0. Otherwise the number is turned into a quoted SQL literal and passed to two stored
 * procedures. The header result is applied first, then the body result is applied through the
 * Table16 body definition. The current transaction date is kept across the header step.
 */
namespace BrasaVio.Transactions.Helpers
{
    using System;
    using System.Data;

    using CalroVio.Enums;

    using FI_MessageLib.Helper;

    using FI_SessionLib.Constants;

    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.TransData;

    /// <summary>
    /// copy Voucher FillProcess
    /// </summary>
    public struct FMCGCopyVoucherNoFillProcess
    {
        public long CopyVNoFillProcess(
        LandevelBaseTrans baseTrans,
        string voucherSeriesNo,
        LandevelMenuItemData fmData,
        FTransFeaturesData configData)
        {
            // A result above zero means the series number matched a transaction; that id is also
            // the method's return value.
            long transIdfrmvsno = new LandevelDesignerHelper().GetVoucherTransIdByVSNo(voucherSeriesNo);         
            if (transIdfrmvsno > 0)
            {
                // Quotes are doubled and the value is wrapped as a literal for the procedure
                // calls, e.g. AB'1 becomes 'AB''1'; a null number is treated as empty.
                voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";
                using (new LandevelTransViewProcess(baseTrans))
                {
                    // Reading the date before the header fill and writing it back afterwards keeps
                    // today's transaction date instead of any date the copied header brings.
                    DateTime tdate = configData._headerData.GetDateTimeTValue(FCols.TransDate.ToString());
                        HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.moduleTrans_V_1_Sp_FMCG_CopyVoucher_Header.ToString());
                    configData._headerData.AssignKeyValue(FCols.TransDate.ToString(), tdate);
                    BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.moduleTrans_V_1_Sp_FMCG_CopyVoucher_Body.ToString());
                }

                return transIdfrmvsno;
            }
            else
            {
                MSGHelper MSTHlpr = default(MSGHelper);
                MSTHlpr.MessageBox(MessageType.Warning, "Please enter valid Voucher No.");
                // A return of 0 tells the caller that nothing was copied.
                return 0;
            }
        }

        /// <summary>
        /// Table 16
        /// </summary>
        private void BodyFillingProcess(LandevelBaseTrans baseTrans,
        string voucherSeriesNo,
        FTransFeaturesData configData, string spName)
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Table16.ToString(), configData);
            LandevelTransProcess processTrnas = new LandevelTransProcess();
            // The already quoted series number is passed as the procedure argument.
            DataTable dtDataBody = processTrnas.GetResultBySP(spName, voucherSeriesNo);                       
                // A null or empty result leaves the body grid as it was.
                if (dtDataBody != null && dtDataBody.Rows.Count > 0)
                {
                    new LandevelTransViewProcess(baseTrans).BodyFilling1(dtDataBody, bfd);
                }           
         
        }

        /// <summary>
        /// Voucherseriesno
        /// </summary>
        private void HeaderFillingProcess(LandevelBaseTrans baesTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            LandevelTransProcess processTrnas = new LandevelTransProcess();
            DataTable dtData = processTrnas.GetResultBySP(spName, voucherSeriesNo);           
                // With no header rows, the existing header values stay unchanged.
                if (dtData != null && dtData.Rows.Count > 0)
                {
                    new LandevelTransViewProcess(baesTrans).HeaderFillingProcess(dtData, configData);
                }           
        }
    }   
}
