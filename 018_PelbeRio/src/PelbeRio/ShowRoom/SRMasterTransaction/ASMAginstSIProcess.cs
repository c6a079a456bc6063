using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using System;
using System.Windows;
using CalroVio.Enums;

namespace PelbeRio.ShowRoom.SRMasterTransaction
{
    /// <summary>
    /// This is a struct with no fields, so every call works only on the arguments it is given. Each
    /// public method returns 0 whether or not the voucher was accepted. After loading, it writes
    /// the caller's unquoted number back into the header field, even when validation refused the
    /// voucher.
    /// </summary>
    public struct ASMAginstSIProcess
    {
        /// <summary>
        /// fmData is accepted but never read in any of the load methods.
        /// </summary>
        public long ASMAgainstInvoiceFillProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FI_SessionLib.Constants.LandevelMenuItemData fmData, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            //Temp var is used to store the value send already to SP, to avoid double quotes in invocie No.
            var tempVar = voucherSeriesNo;
            // Wraps the number in single quotes and doubles any embedded quote, so it reaches the
            // stored procedure as one SQL string literal. A null number becomes an empty literal
            // ''. For example, AB'12 becomes 'AB''12'.
            voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";

            //To check wheather voucher no valid 
            if (CheckVoucherNo(voucherSeriesNo, SPName.spSRAutoASM_InvoiceValidate.ToString()))
            {
                // The header is filled before the body so header fields are set before the item
                // rows are bound.
                HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_InvoiceSelectHeader.ToString());
                BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_InvoiceSelectBody.ToString());
            }
            //Reassign to avoid double quotes issues - start
            configData._headerData.AssignKeyValue(AutoSR_TransCols.SIInvNo.ToString(), tempVar);
            //Reassign to avoid double quotes issues - end
            return 0;
        }


        public long ASMAgainstSaleEnquireFillProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FI_SessionLib.Constants.LandevelMenuItemData fmData, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            //Temp var is used to store the value send already to SP, to avoid double quotes in invocie No.
            var tempVar = voucherSeriesNo;
            voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";
            //To check wheather voucher no valid 
            if (CheckVoucherNo(voucherSeriesNo, SPName.spSRAutoASM_ASEValidate.ToString()))
            {
                HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_ASESelectHeader.ToString());
                BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_ASESelectBody.ToString());
            }
            //Reassign to avoid double quotes issues - start
            configData._headerData.AssignKeyValue(AutoSR_TransCols.ASENo.ToString(), tempVar);
            //Reassign to avoid double quotes issues - end
            return 0;
        }

        public long ASMProformaAgainstFillProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FI_SessionLib.Constants.LandevelMenuItemData fmData, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            //Temp var is used to store the value send already to SP, to avoid double quotes in invocie No.
            var tempVar = voucherSeriesNo;
            voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";

            //To check wheather voucher no valid 
            if (CheckVoucherNo(voucherSeriesNo, SPName.spSRAutoASM_ProformaSelectHeader.ToString()))
            {
                // The proforma is checked with its own header procedure, but the header and
                // standard body are filled with the invoice select procedures. After that, the B2
                // rows go to the BB tab.
                HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_InvoiceSelectHeader.ToString());
                BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_InvoiceSelectBody.ToString());
                // This runs after the standard body fill. Each fill clears only its own tab, so
                // the two grids never empty each other.
                BodyFillingProcessforB2(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_ProformaSelectBodyB2.ToString());
            }
            //Reassign to avoid double quotes issues - start
            configData._headerData.AssignKeyValue(AutoSR_TransCols.ASENo.ToString(), tempVar);
            //Reassign to avoid double quotes issues - end
            return 0;
        }

        public long AgainstInvoiceFillProcessForPR(LandevelBaseTrans baseTrans, string voucherSeriesNo, FI_SessionLib.Constants.LandevelMenuItemData fmData, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            //Temp var is used to store the value send already to SP, to avoid double quotes in invocie No.
            var tempVar = voucherSeriesNo;
            voucherSeriesNo = "'" + (voucherSeriesNo ?? string.Empty).Replace("'", "''") + "'";

            // The EFRIS check takes precedence. ZRA is considered only when EFRIS validation
            // fails, and the plain invoice procedures are used when neither applies.
            if (new ZRAHelper().EFRISValidation())
            {
                if (CheckVoucherNo(voucherSeriesNo, SPName.spSRAutoASMPRSelectHeaderEFRIS.ToString()))
                {
                    HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_PRSelectHeaderEFRIS.ToString());
                    BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_PRSelectBodyEFRIS.ToString());
                }
            }
            else if (new ZRAHelper().ZRAValidation())
            {
                // The ZRA variant validates with the ZRA header procedure, then fills using the
                // non-suffixed PR select procedures.
                if (CheckVoucherNo(voucherSeriesNo, SPName.spSRAutoASMPRSelectHeaderZRA.ToString()))
                {
                    HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_PRSelectHeader.ToString());
                    BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_PRSelectBody.ToString());
                }
            }
            else
            {
                //To check wheather voucher no valid 
                if (CheckVoucherNo(voucherSeriesNo, SPName.spSRAutoASMPRSelectHeader.ToString()))
                {
                    // With neither tax variant active, the PR header check is followed by the
                    // ordinary invoice header and body fills.
                    HeaderFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_InvoiceSelectHeader.ToString());
                    BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.spSRAutoASM_InvoiceSelectBody.ToString());
                }
            }
            //Reassign to avoid double quotes issues - start
            configData._headerData.AssignKeyValue(AutoSR_TransCols.SIInvNo.ToString(), tempVar);
            //Reassign to avoid double quotes issues - end

            return 0;
        }


        #region Methods

        void BodyFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FI_TransDesigner.TransData.FTransFeaturesData configData, string spName)
        {
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);

            //To remove existing body data inorder avoid double opening of vouchers
            new FIDevExpHelper().ClearBodyDataSource(bfd, configData._editTransDetails._EditTransId);

            var tsl = new LandevelTransProcess();
            var dtTemp = tsl.GetResultBySP(spName, voucherSeriesNo);
            // The body grid has already been cleared at this point, so an empty result leaves the
            // grid empty rather than keeping older rows.
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                //Added to assign body data area
                var tvp = new LandevelTransViewProcess(baseTrans);
                // Body rows are bound into the grid's data source, which was cleared just before.
                // The two zeros are passed the same way in both body fills.
                tvp.BodyFilling1(dtTemp, bfd, 0, 0);
            }
        }

        void BodyFillingProcessforB2(LandevelBaseTrans baseTrans, string voucherSeriesNo, FI_TransDesigner.TransData.FTransFeaturesData configData, string spName)
        {
            // BB is a separate grid from Body. Clearing it here leaves the standard
            // body untouched.
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.BB.ToString(), configData);

            //To remove existing body data inorder avoid double opening of vouchers
            new FIDevExpHelper().ClearBodyDataSource(bfd, configData._editTransDetails._EditTransId);

            var tsl = new LandevelTransProcess();
            var dtTemp = tsl.GetResultBySP(spName, voucherSeriesNo);
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                //Added to assign body data area
                var tvp = new LandevelTransViewProcess(baseTrans);
                tvp.BodyFilling1(dtTemp, bfd, 0, 0);
            }
        }

        void HeaderFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, FI_TransDesigner.TransData.FTransFeaturesData configData, string spName)
        {
            var tsl = new LandevelTransProcess();
            var dtTemp = tsl.GetResultBySP(spName, voucherSeriesNo);
            // An empty result leaves the existing header values unchanged, so a voucher that
            // passes validation but has no header row causes no change.
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).HeaderFillingProcess(dtTemp, configData);
            }
        }

        /// <summary>
        /// To check the selected vocuher is valid or not
        /// </summary>
        /// <param name="vno"></param>
        /// <returns></returns>
        bool CheckVoucherNo(string vno, string spName)
        {
            var tsl = new LandevelTransProcess();
            var dtTemp = tsl.GetResultBySP(spName, vno);
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                // The validation procedure reports acceptance by returning "0" in the Result
                // column of its first row. Any other value is the refusal text, and it is shown to
                // the user unchanged.
                var resultstr = dtTemp.Rows[0]["Result"].ToString();
                if (resultstr == "0")
                {
                    return true;
                }
                else
                {
                    new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Information, resultstr);
                }
            }
            // No rows, a null table, or any Result other than "0" counts as invalid, so no header
            // or body is loaded.
            return false;
        }
        #endregion
    }
}
