/*
 * Copies an existing voucher into the current transaction by its voucher series number. The number
 * is resolved to a transaction id, and then the header and body filling procedures are run with
 * it. CopyVNoFillProcess drives the steps; the two private helpers each run one stored procedure
 * and fill only when rows come back.
 */
using BelveLin.Helpers;

using CalroVio.Enums;

using FI_MessageLib.Helper;


using FI_SessionLib.Constants;

using FI_TransDesigner.TransData;

using System;
using System.Windows.Forms;

namespace FI_TransDesigner.Helpers
{
    public struct LandevelCopyVoucherNoFillProcess
    {
        public long CopyVNoFillProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, LandevelMenuItemData fmData, FTransFeaturesData configData)
        {

            var vsNoTransId = new LandevelDesignerHelper().GetVoucherTransIdByVSNo(voucherSeriesNo);

            // A non-positive id means no voucher was found; the user is told and 0 is returned,
            // leaving the form unchanged.
            if (vsNoTransId > 0)
            {

                // The number is wrapped in single quotes with inner quotes doubled, so the
                // procedures receive it as a string literal.
                voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";

                configData._headerData.AssignKeyValue(FCols.TransId.ToString(), vsNoTransId);

                using (var landevelView = new LandevelTransViewProcess(baseTrans))
                {
                    // The current voucher date is saved and written back after header filling, so
                    // the copy keeps the date already on the form rather than taking the source
                    // voucher's date.
                    var vDate = configData._headerData.GetDateTimeTValue(FCols.VoucherDate.ToString());
                    HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.USP_HeaderFilling.ToString());

                    configData._headerData.AssignKeyValue(FCols.VoucherDate.ToString(), vDate);

                    BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.USP_BodyFilling.ToString());
                }

                return vsNoTransId;
            }
            else
            {

                new MSGHelper().MessageBox(MessageType.Information, "Please enter valid Voucher No.");
                return 0;
            }


        }
        private void BodyFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            // Rows always go into the body for TableName1.
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.TableName1.ToString(), configData);
            var getResult = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            if (getResult != null && getResult.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).BodyFilling1(getResult, bfd, 0, 0L);
            }
        }
        private void HeaderFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            var getResult = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            if (getResult != null && getResult.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).HeaderFillingProcess(getResult, configData);
            }
        }
    }
}
