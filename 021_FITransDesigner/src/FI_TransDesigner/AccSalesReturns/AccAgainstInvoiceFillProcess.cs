/*
 * Fills a return transaction from an existing sales invoice picked by its voucher series number.
 * Each public fill method turns the number into a quoted literal and asks a validating stored
 * procedure through CheckVoucherNo. Only on a "0" answer does it load header rows and then body
 * rows through further stored procedures into the transaction view. Loading the body first clears
 * the Body grid for the current edit transaction. Afterwards the raw number is written to the
 * header's BillNo, and the method returns 0 on every path.
 */
using System.Data;

using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.AccSalesReturns
{
    public struct AccAgainstInvoiceFillProcess
    {
        public long AgainstInvoiceFillProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, LandevelMenuItemData fmData,FTransFeaturesData configData)
        {
            // Keeps the number as entered, because the parameter is rewritten into a quoted
            // literal next and BillNo must get the bare text.
            string refNo= voucherSeriesNo;
            // Wraps the number in single quotes and doubles any inner quote, so A'12 becomes
            // 'A''12', and a null number becomes ''. Every stored procedure call below gets this
            // quoted form.
            voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";
            if (CheckVoucherNo(voucherSeriesNo, SPName.FSP_Colving_SalesInvForSR.ToString()))
            {
                HeaderFillingProcess(baseTrans, voucherSeriesNo,configData, SPName.FSP_Select_Acc_SalesInvoiceHeader.ToString());
                ZRAHelper zRAHelper=new ZRAHelper();
                // The extra header procedure runs only when this returns true. It runs after the
                // main header fill and before the body is loaded.
                if (zRAHelper.ZRASmartInvoiceValidation())
                {
                    HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, "FSP_Acc_ZRA_OriginalInvData");
                }
                BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.FSP_Select_Acc_SalesInvoiceBody.ToString());
            }
            // Runs whether or not the check passed, so a rejected number still lands unquoted in
            // the header's BillNo field.
            configData._headerData.AssignKeyValue(FCols.BillNo.ToString(), refNo);
            return 0;
        }
        /// <summary>
        /// Same flow as AgainstInvoiceFillProcess, with the same check, header and body procedures,
        /// but without the extra ZRA header step.
        /// </summary>
        public long AgainstInvoiceFillProcessForPR(LandevelBaseTrans baseTrans, string voucherSeriesNo, LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            string refNo = voucherSeriesNo;
            voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";
            if (CheckVoucherNo(voucherSeriesNo, SPName.FSP_Colving_SalesInvForSR.ToString()))
            {
                HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.FSP_Select_Acc_SalesInvoiceHeader.ToString());
                BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.FSP_Select_Acc_SalesInvoiceBody.ToString());
            }
            configData._headerData.AssignKeyValue(FCols.BillNo.ToString(), refNo);
            return 0;
        }

        /// <summary>
        /// Clears the Body grid (where the accounting ERP returns keep their lines) for the current
        /// edit transaction before loading rows, so an empty result leaves an empty grid.
        /// </summary>
        private void BodyFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
           BFD bfd =new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            new FIDevExpHelper().ClearBodyDataSource(bfd, configData._editTransDetails._EditTransId);
            DataTable resultTable=new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            // A null or empty result leaves the grid as the clearing step above left it.
            if (resultTable!= null && resultTable.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).BodyFilling1(resultTable, bfd, 0, 0L);
            }
        }
        /// <summary>
        /// Loads header values from the given procedure. A null or empty result leaves the header
        /// unchanged.
        /// </summary>
        public void HeaderFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo,FTransFeaturesData configData, string spName)
        {
            DataTable resultTable=new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            if (resultTable != null && resultTable.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).HeaderFillingProcess(resultTable, configData);
            }
        }

        /// <summary>
        /// Returns true only when the first row's Result column reads "0". Any other text is shown
        /// as an error message and yields false. A null or empty table yields false with no
        /// message.
        /// </summary>
        public bool CheckVoucherNo(string vno, string spName)
        {
            DataTable dataTable=new LandevelTransProcess().GetResultBySP(spName, vno);
            if(dataTable!=null && dataTable.Rows.Count>0)
            {
                string result=dataTable.Rows[0]["Result"].ToString();
                if (result == "0")
                {
                    return true;
                }
                else
                {
                    new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Error, result);
                }

            }
            return false;
        }
    }
}
