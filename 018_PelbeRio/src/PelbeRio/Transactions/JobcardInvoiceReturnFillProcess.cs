/*
 * Loads an existing job invoice into a return transaction. The voucher number is turned into a
 * quoted SQL literal and checked by a stored procedure. If the check passes, the header, then the
 * product grid, then the labour grid are filled from three more stored procedures, in that order.
 * The raw number entered is then written to the header's JIInvNo field, whether or not the check
 * passed. Each helper creates its own data-access and view objects for every call, so nothing is
 * kept between calls.
 */
using BelveLin.Helpers;
using CalroVio;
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
    public struct JobcardInvoiceReturnFillProcess
    {
        /// <summary>
        /// This method returns 0 on every path. A rejected voucher shows up only through the error
        /// box that CheckVoucherNo displays.
        /// </summary>
        public long JBInvoiceFillProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo,LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            // The unquoted number is kept here because voucherSeriesNo is rewritten into a SQL
            // literal on the next line.
            var retINo=voucherSeriesNo;
            // Wraps the number in single quotes and doubles any quote inside it. For example, A1'2
            // becomes 'A1''2'. All four stored-procedure calls receive this quoted form.
            voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";
            // The header and both grids are filled only when the check returns true. Otherwise
            // they are left exactly as they were.
            if (CheckVoucherNo(voucherSeriesNo, SPName.SP_Trans_JIToJBReturn_InvNo.ToString()))
            {
                HeaderFillingProcess(baseTrans, voucherSeriesNo, configData,SPName.SP_Trans_JIToJBReturn_HeaderData.ToString());
                BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.SP_Trans_JIToJBReturn_Products.ToString());
                BodyFillingProcessForLabourProducts(baseTrans, voucherSeriesNo, configData, SPName.SP_Trans_JIToJBReturn_LProducts.ToString());
            }
            // This runs even when the check fails, so the header always shows the number that was
            // entered, not the quoted form.
            configData._headerData.AssignKeyValue(AutoTransCols.JIInvNo.ToString(), retINo);
            return 0;
        }
        /// <summary>
        /// Clears the product grid (tab Body) before loading, so an empty result leaves the grid
        /// empty instead of stale.
        /// </summary>
        private void BodyFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            // Resolves the grid bound to the Body tab. The labour fill below does the same for
            // Body2.
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            FIDevExpHelper dxH = new FIDevExpHelper();
            dxH.ClearBodyDataSource(bfd, configData._editTransDetails._EditTransId);
            var dtList = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            LandevelTransViewProcess transViewH = new LandevelTransViewProcess(baseTrans);
            if (dtList != null && dtList.Rows.Count > 0)
            {
                // Rows are loaded only when the procedure returned at least one. A null table or
                // an empty one leaves the grid cleared.
                transViewH.BodyFilling1(dtList, bfd, 0, 0);
            }

        }

        /// <summary>
        /// Same as the product fill, but for the labour grid on tab Body2.
        /// </summary>
        private void BodyFillingProcessForLabourProducts(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData, string spName)
        {
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body2.ToString(), configData);
            FIDevExpHelper dxH = new FIDevExpHelper();
            dxH.ClearBodyDataSource(bfd, configData._editTransDetails._EditTransId);
            var dtList = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            LandevelTransViewProcess transViewH = new LandevelTransViewProcess(baseTrans);
            if (dtList != null && dtList.Rows.Count > 0)
            {
                transViewH.BodyFilling1(dtList, bfd, 0, 0);
            }

        }

        private void HeaderFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FTransFeaturesData configData,string spName)
        {
            // The header query receives the same quoted voucher literal as the validation call.
            var dr = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            // An empty result leaves the header untouched. Unlike the grids, the header is not
            // cleared beforehand.
            if (dr != null && dr.Rows.Count > 0)
            {
               
                LandevelTransViewProcess transViewH = new LandevelTransViewProcess(baseTrans);
                transViewH.HeaderFillingProcess(dr, configData);                
            }
        }

        /// <summary>
        /// Reads the Result column of the first row. The string "0" means the voucher can be used
        /// and returns true. Any other text is shown as the error message itself, and the method
        /// returns false. A null table or no rows returns false with no message.
        /// </summary>
        private bool CheckVoucherNo(string vno,string spName)
        {
            DataTable resultDT = new LandevelTransProcess().GetResultBySP(spName, vno);
            if (resultDT != null && resultDT.Rows.Count > 0)
            {
                var result = resultDT.Rows[0]["Result"].ToString();
                if (result == "0") return true;
                else
                {
                    new MSGHelper().MessageBox(MessageType.Error, result);
                }
            }
            return false;
        }
    }
}
