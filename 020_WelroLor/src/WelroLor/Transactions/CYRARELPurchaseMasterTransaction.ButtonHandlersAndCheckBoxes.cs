/*
 * Handles the button clicks, check box toggles and Enter key presses of a purchase-style
 * transaction screen, handing each one to a helper process class and then recalculating totals.
 * The handlers share the header dictionary in _configData._headerData and the body grid fetched
 * for tab B1, reading and writing both in place. Many of them finish with the same sequence:
 * CalculateBVBfrRoundoff, then CalculateBillValueAndBalance, and in some cases
 * CalculateLineWiseCosts. Handlers that open a sub-window construct it in a using block and
 * recalculate inside that block right after construction, so header values the window changed feed
 * the new totals. The two overrides, CheckBoxProcess and TextBoxPreviewKeyDown, do their own work
 * first and then return the base implementation's result.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Input;
using CopyVoucherNoFillProcess = BelveRel.ERPTransactions.CopyVoucherNoFillProcess;

namespace WelroLor.Transactions
{
    public partial class CYRARELPurchaseMasterTransaction : LandevelBaseTrans
    {
        /// <summary>
        /// Takes one of two paths depending on the EnableProductBarcodes header flag. With the flag
        /// on, header calculations run, then the add step sets the out flag scanBarcodeFalse, and
        /// garment products are added only when that flag comes back false. Totals, line costs and
        /// rate conversion follow, and then the product entry fields in the header are cleared.
        /// With the flag off, garment products are added directly and the same totals, line costs
        /// and rate conversion follow, but the header fields are not cleared.
        /// </summary>
        private void GarmentsButtonClickProcess(BFD bfd)
        {
            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.EnableProductBarcodes.ToString()))
            {
                // Runs before the add step, so any header values it recalculates are already in
                // place when AddButtonClickProcess reads _headerData.
                new CYRARELCalculationHelper().CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true, this.FMData);
                bool scanBarcodeFalse = false;
                RGFSIAddProcess _cyrarelSIProcess = new RGFSIAddProcess();
                // Passing true as the fifth argument selects the barcode-scanning behaviour of
                // this overload; OutAddButtonClickProcess calls the same overload with false.
                _cyrarelSIProcess.AddButtonClickProcess(_configData._headerData, _configData, FMData, null, true, out scanBarcodeFalse);
                if (!scanBarcodeFalse)
                {
                    RGFPVAddProductsProcess _cyrarelPVAddProductProcess = new RGFPVAddProductsProcess();
                    _cyrarelPVAddProductProcess.GarmentsAddProductsButtonProcess(this._configData, this.FMData);
                }
                // Bill value before round-off is computed first because
                // CalculateBillValueAndBalance comes right after it; line-wise costs are computed
                // only once both have run.
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                _cyrarelCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd, true);
                RateConversionProcess(_configData);
                // A fresh add-process instance clears the product fields. This happens after every
                // calculation above, so the cleared fields do not feed into them.
                _cyrarelSIProcess = new RGFSIAddProcess();
                _cyrarelSIProcess.ClearProductsFieldsInHeader(_configData);
            }
            else
            {
                // Barcodes are off on this path, so products go straight into the grid through the
                // garment add-products process, with no header calculation or scan step before it.
                AddGarmentsProductsButtonProcess();
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                _cyrarelCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd, true);
                RateConversionProcess(_configData);
            }
        }
        /// <summary>
        /// Fills the body grid with the lines of an earlier invoice whose number is typed into
        /// AgInvoiceNo. Nothing happens unless a branch is selected (BranchId id above zero). The
        /// number is resolved to a TransId by a SQL lookup limited to RetailInvoice and Invoice
        /// menu items. That TransId then goes to the stored procedure
        /// FSP_CYRAREL_PRAPVFillingQuery, whose rows become grid lines. A failed lookup or an empty
        /// result shows the same error and resets header TransId to 0; an empty invoice number only
        /// shows a prompt.
        /// </summary>
        private void AgainstInvoiceProcess(TransColumnPropertiesData columnData)
        {
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id > 0)
            {
                string invoiceNo = _configData._headerData.GetStringTValue(FCols.AgInvoiceNo.ToString());
                if (!string.IsNullOrEmpty(invoiceNo))
                {
                    // Single quotes in the typed number are doubled before it is placed inside the
                    // SQL literal, so 12'A becomes '12''A'. The two menu item ids are the integer
                    // values of the enums, joined into one comma-separated string for
                    // dbo.GetMultiMenuItemIds.
                    string getVNoQuery = "select a.TransId from dbo.Voucher a " + Environment.NewLine +
                        " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                        " where dbo.VoucherSeriesNo(a.TransId) = '" + invoiceNo.Replace("'", "''") + "'" + Environment.NewLine +
                        " and  a.MenuItemId in( select * from dbo.GetMultiMenuItemIds('" + Convert.ToInt32(CalroVio.Enums.MenuItemId.RetailInvoice).ToString() + "," + Convert.ToInt32(CalroVio.Enums.MenuItemId.Invoice).ToString() + "'))";
                    // The first result comes back as a string; null or empty means no voucher
                    // matched.
                    string getVNo = new GetDataBaseResultHelper().GetResultFromDB(getVNoQuery);
                    if (!string.IsNullOrEmpty(getVNo))
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);
                        LandevelTransProcess _fvp = new LandevelTransProcess();
                        // The found TransId is wrapped in single quotes to form the procedure's
                        // parameter text.
                        DataTable dt = _fvp.GetResultBySP("FSP_CYRAREL_PRAPVFillingQuery", "'" + getVNo + "'");
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // The TransId is written into the header before the grid is cleared
                            // and refilled. A later failure on the no-rows path resets it to 0.
                            _configData._headerData.AssignKeyValue(FCols.TransId.ToString(), getVNo);
                            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                            List<FTransDynamicData> QPurchaseLineData = new List<FTransDynamicData>();
                            // One grid line is built per result row. Every result column is
                            // copied: columns already in the body dictionary are assigned, and
                            // unknown ones are added as String members, so no column of the result
                            // is dropped.
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Each line starts from the body's default dictionary, then
                                // receives the result row's values.
                                FTransDynamicData fTransDynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                for (int j = 0; j < dt.Columns.Count; j++)
                                {
                                    string column = dt.Columns[j].ColumnName.ToString();
                                    if (fTransDynamicData._MyDict.ContainsKey(column))
                                    {
                                        fTransDynamicData.AssignKeyValue(column, dt.Rows[i][column]);
                                    }
                                    else
                                    {
                                        fTransDynamicData.AddMemberToDict(column, FDataTypes.String.ToString(), dt.Rows[i][column]);
                                    }
                                    // ToBranchId is also copied into the header. With several
                                    // result rows, the value from the last row processed is the
                                    // one that remains.
                                    if (column.Equals(FCols.ToBranchId.ToString()))
                                    {
                                        _configData._headerData.AssignKeyValue(FCols.ToBranchId.ToString(), dt.Rows[i][column]);
                                    }
                                }
                                CYRARELCalculationHelper rowCalHelper = new CYRARELCalculationHelper();
                                // Reads LinkedTransId and LinkedRNo from the values just copied,
                                // so it must run after the column loop above.
                                rowCalHelper.AssignBarcodesList(fTransDynamicData.GetLongTValue(CYRARELColNames.LinkedTransId.ToString()),
                                  fTransDynamicData.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()), fTransDynamicData, 4, 0, FCols.FMisc9Id.ToString(), false, string.Empty);

                                // Only the first barcode's Id and ParentId are used to fill
                                // barcode properties; an empty list leaves the line as copied.
                                List<CommonMstData> qTable = _dexph.GetBarcodeList(fTransDynamicData);
                                if (qTable.Count > 0)
                                {
                                    new LandevelTransViewProcess(this).FillingBarcodeProperties(fTransDynamicData, qTable[0].Id, qTable[0].ParentId);
                                }
                                rowCalHelper = new CYRARELCalculationHelper();
                                // Recalculates this line on its own with every flag false, after
                                // its barcode properties are set.
                                rowCalHelper.CYRARELCalculations(bfd, fTransDynamicData, _configData._headerData, false, false, false, false, FMData);
                                if (fTransDynamicData != null)
                                {
                                    QPurchaseLineData.Add(fTransDynamicData);
                                }
                            }
                            // The whole collection is assigned to the grid in one step, then
                            // totals are recomputed from it.
                            _dexph.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(QPurchaseLineData));
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                            // After a successful load, both branch columns are made read-only
                            // through ReadonlyColumn.
                            ReadonlyColumn(FCols.BranchId.ToString());
                            ReadonlyColumn(FCols.ToBranchId.ToString());
                        }
                        else
                        {
                            // The grid is cleared here so lines from an earlier load do not remain
                            // next to a reset TransId.
                            _msgh.MessageBox(MessageType.Error, "Invalid Voucher no (or) Return Days Exceeded.");
                            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                            _configData._headerData.AssignKeyValue(FCols.TransId.ToString(), 0);
                        }
                    }
                    else
                    {
                        // Only TransId is reset on this path; the body grid keeps whatever it
                        // held.
                        _msgh.MessageBox(MessageType.Error, "Invalid Voucher no (or) Return Days Exceeded.");
                        _configData._headerData.AssignKeyValue(FCols.TransId.ToString(), 0);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please enter InvNo.");
                }
            }
        }
        /// <summary>
        /// Makes a header column's bound UI element read-only. It does nothing when the column is
        /// not in the header or has no element.
        /// </summary>
        private void ReadonlyColumn(string colName)
        {
            FTransValuesData fTransValuesData = _configData._headerData.GetValue(colName);
            if (fTransValuesData != null && fTransValuesData.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(fTransValuesData.Element);
            }
        }
        /// <summary>
        /// Hands the row to BarcodeVersion2Helper; a null row is ignored.
        /// </summary>
        private void BtnBarcodeDetailsProcess(FTransDynamicData rowData, bool openPopup)
        {
            if (rowData != null)
            {
                BarcodeVersion2Helper barcodeVersion2Helper = new BarcodeVersion2Helper();
                barcodeVersion2Helper.BtnBarcodeDetailsProcess(rowData, openPopup);

            }
        }
        /// <summary>
        /// Acts only when the row's ProductId equals one of seven MstIdsEnum barcode product ids.
        /// In that case it constructs RGFFBBranchRatesUC with the row and edit details and disposes
        /// it at the end of an empty block, so all its effect comes from its constructor and
        /// disposal. Any other product id does nothing.
        /// </summary>
        private void BranchWiseRatesProcess(FTransDynamicData rowData)
        {
            long productId = rowData.GetLongTValue(FCols.ProductId.ToString());
            if (productId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || productId.Equals((long)MstIdsEnum.SplitableBarcodeProduct) || productId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || productId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) ||
                productId.Equals((long)MstIdsEnum.BatchWithMultiUnits) || productId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || productId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                using (RGFFBBranchRatesUC rgffBBranchRatesUC = new RGFFBBranchRatesUC(rowData, this._configData._editTransDetails, null))
                {
                }
            }
        }
        /// <summary>
        /// Requires a selected branch. The branch id is read as a long and passed with the fixed
        /// arguments null, 1, false, false to CreateBarcodeWinUC, which is disposed at the end of
        /// an empty block. Without a branch only an error is shown.
        /// </summary>
        private void BarcodeGenerationButtonProcess()
        {
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id > 0)
            {
                using (CreateBarcodeWinUC _createBarcodeWinUC = new CreateBarcodeWinUC(_configData._headerData.GetLongTValue(FCols.BranchId.ToString()), null, 1, false, false))
                {
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Branch should not be empty.");
            }
        }
        /// <summary>
        /// Passes the header's CopyVNo text, together with this screen and the shared config, to
        /// CopyVoucherNoFillProcess, which does all of the work.
        /// </summary>
        private void CopyVNoFillProcess()
        {
            CopyVoucherNoFillProcess _cpProcess = new CopyVoucherNoFillProcess();
            _cpProcess.CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(FCols.CopyVNo.ToString()), FMData, _configData);
        }
        /// <summary>
        /// Opens bill adjustments with a pending type chosen by menu item: CustomerBA for
        /// RetailReturnInvoice and SupplierBA for any other menu item. The type is passed as the
        /// enum's integer value in string form. After construction, totals are recomputed and the
        /// branch columns are disabled if the bill value is positive.
        /// </summary>
        private void BAButtonProcess()
        {
            // A positive BaseMenuItemId takes the place of MenuItemId; this effective id also
            // decides the mode in GetSubWindowsConfigData, ChargesDeductionsProcess and
            // PaymentsProcess.
            int menuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
            {
                menuItemId = this.FMData.BaseMenuItemId;
            }
            string pendType = string.Empty;
            if (menuItemId == (int)CalroVio.Enums.MenuItemId.RetailReturnInvoice)
            {
                pendType = Convert.ToInt32(PendingType.CustomerBA).ToString();
            }
            else
            {
                pendType = Convert.ToInt32(PendingType.SupplierBA).ToString();
            }
            if (!string.IsNullOrEmpty(pendType))
            {
                using (FBillsAdjustments _fba = new FBillsAdjustments(this._configData._headerData, pendType, this._configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, this._configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                    ReadOnlyBARelatedColumns();
                }
            }
        }
        /// <summary>
        /// Disables BranchId and ToBranchId only when BillValue is above zero. At zero or below it
        /// leaves them as they are, and it never re-enables them.
        /// </summary>
        private void ReadOnlyBARelatedColumns()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) > 0)
            {
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.ToBranchId.ToString());
            }
        }
        /// <summary>
        /// Dispatches on the column's Address: any address starting with "H" is handled as a header
        /// check box, selected by ColumnName, and an address exactly equal to B1 is handled as a
        /// body check box. Unknown column names and other addresses fall through unchanged, and
        /// every path returns the base implementation's result.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);
                    switch (columnData.ColumnName)
                    {
                        case "Inclusive":
                            // Inclusive recalculates the header first. Rows, purchase costs and
                            // totals are recalculated only when the grid has at least one row;
                            // with an empty grid only the header calculation runs.
                            _cyrarelCalHelper.CYRARELCalculations(_bfd, _configData._headerData, _configData._headerData, false, true, false, false, FMData);
                            List<FTransDynamicData> qList = _dexph.GetBodyDataSource(_bfd).ToList();
                            if (qList != null && qList.Count > 0)
                            {
                                _cyrarelCalHelper.CYRARELCalculationsForAllRows(_bfd, _configData._headerData, false, true, false, false, FMData);
                                // Runs after the all-rows calculation so the cost steps read the
                                // row values it just produced.
                                RGFPCostCalculationsForAllRows();
                                _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, this._configData);
                                _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                            }
                            break;
                        // Keeps LoginUserOptions.EnableFootwear in step with the EFW header box.
                        // RefreshTransaction runs only when the option actually changes, so
                        // ticking a box that already matches does not refresh the screen.
                        case "EFW":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.EFW.ToString()))
                            {
                                if (LoginUserOptions.EnableFootwear == false)
                                {
                                    LoginUserOptions.EnableFootwear = true;
                                    RefreshTransaction();
                                }
                            }
                            else
                            {
                                if (LoginUserOptions.EnableFootwear)
                                {
                                    LoginUserOptions.EnableFootwear = false;
                                    RefreshTransaction();
                                }
                            }
                            break;
                        // E-invoice and e-waybill columns are added to the header dictionary
                        // before the default values are filled, because the filling step reads
                        // header columns. The defaults use ToBranchId as the address column, and
                        // the result replaces _eWaybillDict.
                        case "IsEWaybill":
                            TransReqValsHelper _reqHelper = new TransReqValsHelper();
                            _reqHelper.AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                            string addrColName = FCols.ToBranchId.ToString();
                            if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Sales)) ||
                                FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Sales)) ||
                                FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)) ||
                                FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)))
                                addrColName = FCols.ToBranchId.ToString();
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, addrColName);
                            break;
                        // The seven Copy…ToRate boxes exclude each other: ticking one sets the
                        // other six to 0. Unticking a box changes none of the others, so after
                        // ticks made through these cases at most one is on, and all may be off.
                        case "CopyWSPToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyWSPToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyPRateToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPRateToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyMRPToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyPCostToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPCostToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyOSPToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyOSPToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyBRSP1ToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP1ToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyBRSP2ToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP2ToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                            }
                            break;
                    }
                }
                else if (columnData.Address.Equals(FTabs.B1.ToString()))
                {
                    // Body check boxes look at the clicked row; a null row is skipped.
                    BFD _bfd = _fdh.GetBFD(columnData.Address, this._configData);
                    if (rowData != null)
                    {
                        // DNADisc zeroes RSPDiscRate and RSPDisc only on scheme rows. Non-scheme
                        // rows and the box's own value are left as they are.
                        if (columnData.ColumnName == "DNADisc")
                        {
                            if (rowData.GetBooleanTValue(FCols.IsScheme.ToString()))
                            {
                                rowData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), 0.00m);
                                rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), 0.00m);
                            }
                        }
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Recalculates purchase cost fields for every B1 grid row, skipping null rows and rows
        /// flagged IsScheme. Per row, the order matters: discount per quantity comes from
        /// PDAmtPerItem and NDPerItem, then purchase cost from PCPerItem and PDiscPerQty, then the
        /// amounts derived from margins using the header. An empty grid does nothing.
        /// </summary>
        public void RGFPCostCalculationsForAllRows()
        {
            BFD _bfd = _fdh.GetBFD("B1", this._configData);
            List<FTransDynamicData> _bodyList = new FIDevExpHelper().GetBodyDataSource(_bfd).ToList();
            if (_bodyList != null && _bodyList.Count > 0)
            {
                for (int i = 0; i < _bodyList.Count; i++)
                {
                    FTransDynamicData rowData = _bodyList[i];
                    if (rowData != null && !rowData.GetBooleanTValue("IsScheme"))
                    {
                        _cyrarelHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.PDAmtPerItem.ToString()), rowData.GetDecimalTValue(FCols.NDPerItem.ToString()));
                        // Reads PDiscPerQty after CalculatePDiscPerQty has run on the same row, so
                        // the cost uses this pass's discount.
                        _cyrarelHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.PCPerItem.ToString()), rowData.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                        _cyrarelHelper.CalculateAmountsByMargins(rowData, _configData._headerData);
                    }
                }
            }
        }
        /// <summary>
        /// Acts only on the Enter key, and only when EditCatogery is empty. Three columns are
        /// handled: ProductBarcode, GridAddRemove and AgInvoiceNo. Any other key or column goes
        /// straight to the base implementation, which is called on every path.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return && columnData != null && string.IsNullOrEmpty(this._configData._editTransDetails.EditCatogery))
            {
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.ColumnName.Equals(FCols.ProductBarcode.ToString()))  // Product 
                {
                    CYRARELHelper productsProcess = new CYRARELHelper();
                    // Adds the product for the scanned barcode, then the barcode field is emptied
                    // for the next entry and totals are recomputed.
                    productsProcess.ProductBarcodeProcessWithoutBin(this._configData, this.FMData);
                    rowData.AssignKeyValue(FCols.ProductBarcode.ToString(), string.Empty);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, this._configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                }
                else if (columnData.ColumnName.Equals(FCols.GridAddRemove.ToString()))
                {
                    // Does nothing while the header GridAddRemove value is empty.
                    if (!string.IsNullOrEmpty(this._configData._headerData.GetStringTValue(FCols.GridAddRemove.ToString())))
                    {
                        string queryName = CYRARELQueriesSP.CYRARELBarcodeFillingQuery.ToString();
                        SIBarcodeAddingProcess _barcodeProcess = new SIBarcodeAddingProcess();
                        // Uses the CYRARELBarcodeFillingQuery name and an empty loyalty card
                        // collection.
                        _barcodeProcess.BarcodeAddingProcessNew(columnData, this._configData, this.FMData, queryName, new ObservableCollection<LoyalityCardsDefinationData>());
                        rowData.AssignKeyValue(FCols.GridAddRemove.ToString(), string.Empty);
                        // The tab name of the GridAddRemove header entry becomes the address whose
                        // header fields are cleared below, after the body summary is updated.
                        string key = this._configData._headerData._MyDict[FCols.GridAddRemove.ToString()].TabName;

                        _dexph.UpdateBodySummaryData(_bfd);
                        _fdh.HeaderClearProcessByAddress(this._configData, key);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                }
                else if (columnData.ColumnName.Equals(FCols.AgInvoiceNo.ToString()))
                {
                    // Enter in AgInvoiceNo loads the matching invoice's lines into the grid.
                    AgainstInvoiceProcess(columnData);
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        /// <summary>
        /// Builds the transaction columns fresh from CYRARELScreenConfigData on each call.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            CYRARELScreenConfigData _sConfig = new CYRARELScreenConfigData();
            return _sConfig.GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        /// <summary>
        /// Identical to GetTransConfigBtnClick, so restoring gives the same column set as
        /// configuring.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            CYRARELScreenConfigData _sConfig = new CYRARELScreenConfigData();
            return _sConfig.GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        /// <summary>
        /// Chooses btnId from the effective menu item: 1 for RetailInvoice or Invoice, 2 for
        /// RetailReturnInvoice, otherwise 0. The menuItemId argument is passed through unchanged,
        /// so only btnId depends on this screen's menu item.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            int btnId = 0;
            int newMenuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
            {
                newMenuItemId = this.FMData.BaseMenuItemId;
            }
            if (newMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.RetailInvoice)) || newMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Invoice)))
            {
                btnId = 1;
            }
            else if (newMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.RetailReturnInvoice)))
            {
                btnId = 2;
            }
            CYRARELScreenConfigData _sConfig = new CYRARELScreenConfigData();
            return _sConfig.GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, btnId);
        }
        private void AddProductsButtonProcess()
        {
            RGFPVAddProductsProcess _cyrarelPVAddProductProcess = new RGFPVAddProductsProcess();
            _cyrarelPVAddProductProcess.AddProductsButtonProcess(this._configData, this.FMData);
        }
        /// <summary>
        /// The garment add path; GarmentsButtonClickProcess also calls it when product barcodes are
        /// off.
        /// </summary>
        private void AddGarmentsProductsButtonProcess()
        {
            RGFPVAddProductsProcess _cyrarelPVAddProductProcess = new RGFPVAddProductsProcess();
            _cyrarelPVAddProductProcess.GarmentsAddProductsButtonProcess(this._configData, this.FMData);
        }
        /// <summary>
        /// Calls the same overload as the barcode path in GarmentsButtonClickProcess, but with
        /// false as its fifth argument. The out flag is discarded and only the returned bool is
        /// passed back.
        /// </summary>
        private bool OutAddButtonClickProcess()
        {
            bool scanBarcodeFalse = false;
            RGFSIAddProcess _cyrarelSIProcess = new RGFSIAddProcess();
            return _cyrarelSIProcess.AddButtonClickProcess(this._configData._headerData, this._configData, this.FMData, null, false, out scanBarcodeFalse);
        }
        /// <summary>
        /// Uses the overload that takes a line list, starting from an empty one.
        /// </summary>
        private bool AddButtonClickProcess()
        {
            RGFSIAddProcess _cyrarelSIProcess = new RGFSIAddProcess();
            return _cyrarelSIProcess.AddButtonClickProcess(this._configData._headerData, new List<FTransDynamicData>(), this._configData, this.FMData);
        }
        /// <summary>
        /// Opens charges and deductions in mode 1 for RetailInvoice or Invoice, mode 2 for
        /// RetailReturnInvoice and mode 0 for any other menu item. Every mode then recomputes
        /// totals and line-wise costs; only mode 0 also recalculates purchase costs for all rows.
        /// </summary>
        private void ChargesDeductionsProcess()
        {
            int menuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
            {
                menuItemId = this.FMData.BaseMenuItemId;
            }
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.RetailInvoice)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Invoice)))
            {
                using (FChargesDeductionsUC _fcdWin = new FChargesDeductionsUC(this._configData._headerData, 1, this._configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, this._configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                    _cyrarelCalHelper.CalculateLineWiseCosts(_configData._headerData, _bfd, true);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.RetailReturnInvoice)))
            {
                using (FChargesDeductionsUC _fcdWin = new FChargesDeductionsUC(this._configData._headerData, 2, this._configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, this._configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                    _cyrarelCalHelper.CalculateLineWiseCosts(_configData._headerData, _bfd, true);
                }
            }
            else
            {
                using (FChargesDeductionsUC _fcdWin = new FChargesDeductionsUC(this._configData._headerData, 0, this._configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, this._configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                    _cyrarelCalHelper.CalculateLineWiseCosts(_configData._headerData, _bfd, true);
                    RGFPCostCalculationsForAllRows();
                }
            }
        }
        /// <summary>
        /// Opens payments in mode 1 for RetailInvoice or Invoice and mode 2 for
        /// RetailReturnInvoice, then recomputes totals but not line-wise costs. Any other menu item
        /// opens nothing and recalculates nothing.
        /// </summary>
        private void PaymentsProcess()
        {
            int menuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
            {
                menuItemId = this.FMData.BaseMenuItemId;
            }
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.RetailInvoice)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Invoice)))
            {
                using (FPayments _fpWin = new FPayments(this._configData._headerData, 1, this._configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, this._configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.RetailReturnInvoice)))
            {
                using (FPayments _fpWin = new FPayments(this._configData._headerData, 2, this._configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, this._configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(this._configData, null);
                }
            }
        }
        /// <summary>
        /// Constructs FCustomerSearch with the header and disposes it at the end of an empty block;
        /// there is no recalculation afterwards.
        /// </summary>
        private void BtnCustomerSearch()
        {
            using (FCustomerSearch _fps = new FCustomerSearch(this._configData._headerData))
            {
            }
        }
    }
}
