
/*
 * Drives a stock search report screen where users bulk-edit barcode values in the result grid and
 * open per-row barcode editors from a context menu. Header buttons are routed by column name. View
 * runs the base report only after at least one filter is chosen. The fill buttons rewrite Qty or
 * NewRSP in every grid row from values in the shared report options. The Update buttons hand the
 * whole grid table to an updation control and then rebind it. UpdateNewRSP turns the NewRSP column
 * into one SQL batch, and the context menu is built from the user's permissions before it is
 * attached to the grid.
 */
using CalroVio;

using FI_MessageLib.Helper;

using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;

using FI_SessionLib.Constants;

using FI_TransDesigner.CustomControls;

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Report screen whose grid (_design, provided by DynamicUserReports) holds barcode rows with
    /// columns such as Qty, RSP, NewRSP, vid, BarcodeId and BarCode, which the methods below read
    /// and write by name.
    /// </summary>
    public class StockSearchReportUC : DynamicUserReports
    {
        /// <summary>
        /// Kept so RestoreDefaultConfig can rebuild the default design for the same menu entry.
        /// </summary>
        private int menuItemId;
        /// <summary>
        /// Shared option store: header filters and the HQtyToPrint, MulQtyToPrint, RSPInc and
        /// RSPDec inputs are read from it, and some are reset to zero through it after use.
        /// </summary>
        private LandevelUserReportData _reportData;
        /// <summary>
        /// Every row handler acts only when this menu's Tag holds a DataRowView, and that row is
        /// what gets edited.
        /// </summary>
        private CustomContextMenu _contextMenu;
        /// <summary>
        /// The base constructor runs first, so _design exists before the menu is attached to it.
        /// </summary>
        public StockSearchReportUC(int fmmenuItemId, LandevelUserReportData reportData, LandevelMenuItemData fmData) : base(fmmenuItemId, reportData, fmData)
        {

            menuItemId = fmmenuItemId;
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            // The menu items must be added before the menu is handed to the grid under the
            // "Barcodes" key.
            GetMenuItem();
            _design.AddContextMenuToGrid(_contextMenu, "Barcodes");
            _design.EnableQtyToPrintToEditMode();
        }

        public override void HeaderButtonProcess(object sender, System.Windows.RoutedEventArgs e, LandevelReportColumnsData columnData
            , DynamicReportDataObject rowData)
        {
            // A null column leaves the click unhandled, not even passed to the base class.
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {

                    case "View":
                        // When no filter is set, Validation shows its own message, and returning
                        // here keeps the base report from running.
                        if (!Validation())
                            return;
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;

                    case "View1":
                        {
                            // IsTrans is 1 only while ViewReport runs and is put back to 0
                            // afterwards, so a later plain View sees 0.
                            _reportData._reportOptData.AssignKeyValue("IsTrans", 1);
                            base.ViewReport();
                            _reportData._reportOptData.AssignKeyValue("IsTrans", 0);
                            break;
                        }
                    case "UpdateRSP":
                        UpdateRSPProcess();
                        break;

                    case "UpdateToken":
                        UpdateTokenProcess();
                        break;
                    case "UpdateAttributes":
                        UpdateAttributesProcess();
                        break;
                    case "UpdateWSP":
                        UpdateWSPProcess();
                        break;
                    case "UpdateOSP":
                        UpdateOSPProcess();
                        break;
                    case "UpdateExpDate":
                        UpdateExpiryDate();
                        break;
                    case "UpdateRSPDisc":
                        UpdateBarcodeRSPDiscRates();
                        break;
                    case "FillQty":
                        FillQtyToPrintProcess();
                        break;
                    case "MulQty":
                        MultifyFillQtyToPrintProcess();
                        break;
                    case "NewRSPFill":
                        NewRSPFillProcess();
                        break;
                    case "UpdateNewRSP":
                        UpdateNewRSP();
                        break;

                    // Any column name not listed, including unknown ones, falls through to the
                    // base handling.
                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// Has no cases of its own, so every body button with a non-null column is forwarded to the
        /// base class unchanged.
        /// </summary>
        public override void BodyButtonProcess(object sender, System.Windows.RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    default:
                        base.BodyButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }

        }
        /// <summary>
        /// Unlike most of the Update handlers, this one has no feature flag check and no summary
        /// refresh after the table is rebound.
        /// </summary>
        private void UpdateBarcodeRSPDiscRates()
        {
            DataTable dt = _design.GetBodyDataSource();
            if (dt != null && dt.Rows.Count > 0)
            {
                // The control is constructed with the grid's own DataTable and disposed when the
                // block ends. Rebinding that same table afterwards shows whatever the control
                // changed in it.
                using (CYRARELBarcodesRSPDicRatesUpdationUC uc = new CYRARELBarcodesRSPDicRatesUpdationUC(dt))
                {

                    _design.SetBodyDataSource(dt);

                }
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for update RSP Disc Rates.");
            }
        }

        private void UpdateExpiryDate()
        {
            // If the expiry date feature is off, the button does nothing and shows no message.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (CYRARELBarcodesExpDateUpdationUC uc = new CYRARELBarcodesExpDateUpdationUC(dt))
                    {

                        _design.SetBodyDataSource(dt);

                    }
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for update ExpiryDate.");
                }
            }
        }

        private void UpdateWSPProcess()
        {
            // With WSP disabled the button is silently ignored; otherwise it follows the same
            // construct, rebind and summary pattern as UpdateRSPProcess.
            if (LoginUserFeatures.EnableWSP)
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (CYRARELBarcodesWSPUpdationUC uc = new CYRARELBarcodesWSPUpdationUC(dt))
                    {

                        _design.SetBodyDataSource(dt);
                        _design.UpdateSummary();
                    }
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for update WSP.");
                }
            }
        }

        private void UpdateOSPProcess()
        {
            // Same pattern as the WSP update, gated by the OSP feature flag instead.
            if (LoginUserFeatures.EnableOSP)
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (CYRARELBarcodesOSPUpdationUC uc = new CYRARELBarcodesOSPUpdationUC(dt))
                    {

                        _design.SetBodyDataSource(dt);
                        _design.UpdateSummary();
                    }
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for update OSP.");
                }
            }
        }

        private void UpdateAttributesProcess()
        {
            // Runs only when product-master attributes are NOT enabled, matching the condition
            // under which GetMenuItem offers the per-row attributes item.
            if (!LoginUserOptions.EnableProductMasterAttributies)
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (CYRARELBarcodeAttributesUpdationUC uc = new CYRARELBarcodeAttributesUpdationUC(dt))
                    {

                        _design.SetBodyDataSource(dt);
                        _design.UpdateSummary();
                    }
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for update Attributes.");
                }
            }
        }

        private void UpdateTokenProcess()
        {
            // Gated by the token feature flag; a disabled flag means the button does nothing.
            if (LoginUserFeatures.EnableToken)
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (CYRARELBarcodesTokenUpdationUC uc = new CYRARELBarcodesTokenUpdationUC(dt))
                    {

                        _design.SetBodyDataSource(dt);
                        _design.UpdateSummary();
                    }
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for update Token.");
                }
            }
        }

        /// <summary>
        /// Has no feature flag. An empty or missing grid table only shows a message.
        /// </summary>
        private void UpdateRSPProcess()
        {
            DataTable dt = _design.GetBodyDataSource();
            if (dt != null && dt.Rows.Count > 0)
            {
                using (CYRARELBarcodesRatesUpdationUC uc = new CYRARELBarcodesRatesUpdationUC(dt))
                {

                    _design.SetBodyDataSource(dt);
                    _design.UpdateSummary();
                }
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for update RSP.");
            }
        }

        /// <summary>
        /// Writes the header HQtyToPrint value into the Qty column of every row; for example
        /// HQtyToPrint 5 sets Qty to 5 on all rows, whatever they held.
        /// </summary>
        private void FillQtyToPrintProcess()
        {
            decimal qty_toPrint = _reportData._reportOptData.GetDecimalResultOfMember("HQtyToPrint");
            // The option is read a second time here; zero or a negative value is rejected with a
            // message and nothing changes.
            if (_reportData._reportOptData.GetDecimalResultOfMember("HQtyToPrint") > 0)
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dt.Rows[i]["Qty"] = qty_toPrint;
                    }

                    _design.SetBodyDataSource(dt);
                    _design.UpdateSummary();
                    // The input is cleared only after a successful fill, so an empty grid leaves
                    // the entered value in place.
                    _reportData._reportOptData.AssignKeyValue("HQtyToPrint", 0m);
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for fill qty to print.");
                }
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.NORMAL, "Qty To Print should be greater then zero.");
            }
        }

        /// <summary>
        /// Multiplies each row's existing Qty by MulQtyToPrint; for example Qty 3 with
        /// MulQtyToPrint 2 becomes 6.
        /// </summary>
        private void MultifyFillQtyToPrintProcess()
        {
            decimal qty_toPrint = _reportData._reportOptData.GetDecimalResultOfMember("MulQtyToPrint");
            if (_reportData._reportOptData.GetDecimalResultOfMember("MulQtyToPrint") > 0)
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The cell is converted through its string form, so every Qty cell must
                        // parse as a decimal in the current culture. A DBNull cell becomes an
                        // empty string, which Convert.ToDecimal rejects with an exception.
                        dt.Rows[i]["Qty"] = qty_toPrint * Convert.ToDecimal(dt.Rows[i]["Qty"].ToString());
                    }

                    _design.SetBodyDataSource(dt);
                    _design.UpdateSummary();
                    // As with HQtyToPrint, the multiplier is reset only after rows were updated.
                    _reportData._reportOptData.AssignKeyValue("MulQtyToPrint", 0m);
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for fill qty to print.");
                }
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.NORMAL, "Multify Qty should be greater then zero.");
            }
        }

        /// <summary>
        /// Fills NewRSP from RSP by a percentage. RSPInc is checked first, so when both RSPInc and
        /// RSPDec are above zero only the increase is applied. When neither is above zero, only a
        /// message is shown.
        /// </summary>
        private void NewRSPFillProcess()
        {
            decimal RSP_Inc = _reportData._reportOptData.GetDecimalResultOfMember("RSPInc");
            decimal RSP_Dec = _reportData._reportOptData.GetDecimalResultOfMember("RSPDec");

            if (RSP_Inc > 0)
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        // Example: RSP 199.99 with RSPInc 10 gives 199.99 × 1.10 = 219.989. This
                        // is rounded to 219.99. RSP cells must convert to decimal, since DBNull
                        // cannot be converted.
                        decimal RspVal = Convert.ToDecimal(dt.Rows[i]["RSP"]) * ((decimal)1 + (RSP_Inc / 100));
                        // Math.Round on a decimal without a mode rounds halves to the even digit,
                        // so 2.345 becomes 2.34 and 2.355 becomes 2.36.
                        dt.Rows[i]["NewRSP"] = Math.Round(RspVal, 2);
                    }
                    _design.SetBodyDataSource(dt);
                    _design.UpdateSummary();
                    _reportData._reportOptData.AssignKeyValue("MulQtyToPrint", 0m);
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for fill qty to print.");
                }
            }
            else if (RSP_Dec > 0)
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        // Example: RSP 100 with RSPDec 12.5 gives 100 × 0.875 = 87.5. An RSPDec of
                        // 100 gives 0, and values above 100 give negative prices.
                        decimal RspVal = Convert.ToDecimal(dt.Rows[i]["RSP"]) * ((decimal)1 - (RSP_Dec / 100));
                        dt.Rows[i]["NewRSP"] = Math.Round(RspVal, 2);
                    }
                    _design.SetBodyDataSource(dt);
                    _design.UpdateSummary();
                    _reportData._reportOptData.AssignKeyValue("MulQtyToPrint", 0m);
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.NORMAL, "Data not found for fill qty to print.");
                }
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.NORMAL, "Multify Qty should be greater then zero.");
            }
        }

        /// <summary>
        /// After a Yes answer, every row with a positive BarcodeId and positive NewRSP adds three
        /// statements to one batch: the FBRates update, the edited-master record and the history
        /// entry. The batch is then sent to the database in a single call.
        /// </summary>
        private void UpdateNewRSP()
        {
            if (_msgh.MessageBox(Enums.MessageType.NORMAL, "Are you sure, want to update New RSP ?", "Yes", "No"))
            {
                DataTable dt = _design.GetBodyDataSource();


                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // All four cells are parsed with TryParse, so missing or unparsable values
                    // become 0. A zero BarcodeId or NewRSP causes that row to be skipped rather
                    // than raising an error.
                    string RowId = dt.Rows[i][Enums.FCols.vid.ToString()].ToString();
                    string barcodeId = dt.Rows[i][Enums.FCols.BarcodeId.ToString()].ToString();
                    long bId = 0;
                    long.TryParse(barcodeId, out bId);
                    long rowId = 0;
                    long.TryParse(RowId, out rowId);
                    decimal newRSP = 0;
                    decimal.TryParse(dt.Rows[i]["NewRSP"].ToString(), out newRSP);
                    decimal oldRSP = 0;
                    decimal.TryParse(dt.Rows[i]["RSP"].ToString(), out oldRSP);

                    if (bId > 0 && newRSP > 0)
                    {
                        // The vid value (RowId) goes in as the BarcodeId filter of the rate
                        // update, and the BarcodeId column goes in as BId.
                        sb.AppendLine(BarcodeRatesUpdation(RowId, bId, newRSP));
                        sb.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(RowId.ToString()));
                        sb.AppendLine(BarcodeDiscRateUpdateHistory(rowId, bId, oldRSP, newRSP));

                    }
                }
                // The inner if is this statement's only body. Nothing is sent when no row
                // qualified, and the success message appears only when the database call returns a
                // null or empty string.
                if (!string.IsNullOrEmpty(sb.ToString()))

                    if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sb.ToString())))
                    {
                        _msgh.MessageBox(Enums.MessageType.NORMAL, "Barcode New RSP updated successfully.");
                    }


            }
        }
        /// <summary>
        /// Wraps the old and new RSP in an MRPorRSPUpdate XML element and returns the history
        /// insert query built from it. The amounts here are formatted with the current culture
        /// through plain ToString.
        /// </summary>
        private string BarcodeDiscRateUpdateHistory(long barcodeId, long bId, decimal oldRSP, decimal newRSP)
        {
            var elementMstBarcode = new System.Xml.Linq.XElement("MRPorRSPUpdate");
            elementMstBarcode.Add(new CYRARELTransHelper().PrepareEditMstXelement("RSP", oldRSP.ToString(), newRSP.ToString()));

            return new CYRARELTransHelper().InsertEditBarcodeHistoryQuery(barcodeId, bId, elementMstBarcode.ToString(), "MRP or RSPUpdate");

        }
        /// <summary>
        /// Builds the rate update as literal SQL text. Invariant culture keeps the decimal point a
        /// dot under any locale. For example, rsp 249.5, barcodeId "1201" and bId 3 give "Update
        /// dbo.FBRates set RSP =249.5 where BarcodeId =1201 and BId =3".
        /// </summary>
        private string BarcodeRatesUpdation(string barcodeId, long bId, decimal rsp)
        {
            long barcodeNo = 0;
            // An unparsable barcodeId leaves barcodeNo at 0, which still goes into the WHERE
            // clause.
            long.TryParse(barcodeId, out barcodeNo);

            return "Update dbo.FBRates set RSP =" + rsp.ToString(CultureInfo.InvariantCulture) + " where BarcodeId ="
                + barcodeNo.ToString(CultureInfo.InvariantCulture) + " and BId =" + bId.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Passes as soon as any one filter is set: a lookup filter counts when its selected Id is
        /// above zero, and the rack and barcode filters count when their text is non-empty.
        /// </summary>
        private bool Validation()
        {

            if (_reportData._reportOptData.GetCommonMstDataResultOfMember(Enums.FCols.GenItemGrpId.ToString()).Id > 0
                    || _reportData._reportOptData.GetCommonMstDataResultOfMember("GroupId").Id > 0
                    || _reportData._reportOptData.GetCommonMstDataResultOfMember(Enums.FCols.ProductAttribute2.ToString()).Id > 0
                    || _reportData._reportOptData.GetCommonMstDataResultOfMember(Enums.FCols.ProductAttribute3.ToString()).Id > 0
                    || _reportData._reportOptData.GetCommonMstDataResultOfMember(Enums.FCols.ProductAttribute1.ToString()).Id > 0
                    || _reportData._reportOptData.GetCommonMstDataResultOfMember(Enums.FCols.ProductAttribute5.ToString()).Id > 0
                    || _reportData._reportOptData.GetCommonMstDataResultOfMember(Enums.FCols.vFit.ToString()).Id > 0
                    || _reportData._reportOptData.GetCommonMstDataResultOfMember(Enums.FCols.vMrp.ToString()).Id > 0
                    || !string.IsNullOrEmpty(_reportData._reportOptData.GetStringResultOfMember(Enums.FCols.vRak.ToString()))
                    || !string.IsNullOrEmpty(_reportData._reportOptData.GetStringResultOfMember(Enums.FCols.BarCode.ToString()))
                )
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.NORMAL, "Please select atleast one Attribute.");
                return false;
            }
        }

        /// <summary>
        /// Builds every menu item, but adds one only when the user's menu list contains the
        /// matching report id or a login option or feature flag allows it. The order of the Add
        /// calls is the order shown in the menu. Clearing first keeps repeated calls from
        /// duplicating items.
        /// </summary>
        private void GetMenuItem()
        {
            _contextMenu.Items.Clear();

            #region Rename
            MenuItem RenameMi = new MenuItem();
            RenameMi.Header = "Barcode Rename";
            RenameMi.Click += rgfbarRenameMi_Click;
            #endregion

            #region RatesUpdation
            MenuItem RatesUpdationMi = new MenuItem();
            RatesUpdationMi.Header = "Barcode Rates Updation";
            RatesUpdationMi.Click += rgfbarRatesUpdationMi_Click;
            #endregion

            #region RSPDiscRatesUpdation
            // This item drives the RSP discount-rates editor; the branch-wise item built in the
            // nested region is a separate entry with its own handler.
            MenuItem RSPDiscRatesUpdationMi = new MenuItem();
            #region BarcodeBranchWiseRates
            MenuItem rgfbardicRatesUpdationMi = new MenuItem();
            rgfbardicRatesUpdationMi.Header = "Barcode Branch Wise Rates Updation";
            rgfbardicRatesUpdationMi.Click += rgfbarBranchWiseRatesUpdationMi_Click;
            #endregion
            RSPDiscRatesUpdationMi.Header = "Barcode DiscRates Updation";

            RSPDiscRatesUpdationMi.Click += RgfbardicRatesUpdationMi_Click;

            #endregion

            #region AttributesUpdation
            MenuItem AttributiesUpdationMi = new MenuItem();
            AttributiesUpdationMi.Header = "Barcode Attributes Updation";
            AttributiesUpdationMi.Click += rgfbarAttributesUpdationMi_Click;
            #endregion

            #region TokenUpdation
            MenuItem TokenUpdationMi = new MenuItem();
            TokenUpdationMi.Header = "Barcode Token Updation";
            TokenUpdationMi.Click += rgfbarTokenUpdationMi_Click;
            #endregion

            #region WSPUpdation
            MenuItem WSPUpdationMi = new MenuItem();
            WSPUpdationMi.Header = "Barcode WSP Updation";
            WSPUpdationMi.Click += rgfbarWSPUpdationMi_Click;
            #endregion

            #region OSPUpdation
            MenuItem OSPUpdationMi = new MenuItem();
            OSPUpdationMi.Header = "Barcode OSP Updation";
            OSPUpdationMi.Click += rgfbarOSPUpdationMi_Click;
            #endregion

            #region ExpiryDate
            MenuItem RgfbarcodeExpDateMi = new MenuItem();
            RgfbarcodeExpDateMi.Header = "Barcode Expiry Date Updation";
            RgfbarcodeExpDateMi.Click += RgfbarcodeExpDateMi_Click;
            #endregion

            #region Barcode History

            MenuItem RgfbarcodehistoryMi = new MenuItem();
            RgfbarcodehistoryMi.Header = "Barcode History";
            RgfbarcodehistoryMi.Click += RgfbarcodehistoryMi_Click;


            #endregion

            // A permission counts as granted when at least one entry in the session's menu list
            // has that report id.
            var ltBarRenameciPermission = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(Enums.ReportIds.BCOAM_Barcode_ONLY_RENAME))).ToList();
            if (ltBarRenameciPermission != null && ltBarRenameciPermission.Count > 0)
            {
                _contextMenu.Items.Add(RenameMi);
            }



            var ltBarRatesciPermission = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(Enums.ReportIds.BCOAM_Barcode_ONLY_RATES_UPDATION))).ToList();
            if (ltBarRatesciPermission != null && ltBarRatesciPermission.Count > 0)
            {
                _contextMenu.Items.Add(RatesUpdationMi);
            }



            // Branch-wise rates depend only on this login option, not on a menu permission.
            if (LoginUserOptions.EnableBranchWiseBarcodeRates)
                _contextMenu.Items.Add(rgfbardicRatesUpdationMi);


            var ltBarAttributesciPermission = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(Enums.ReportIds.BCOAM_Barcode_ONLY_ATTRIBUTES_UPDATION))).ToList();
            if (ltBarAttributesciPermission != null && ltBarAttributesciPermission.Count > 0)
            {
                // Requires both the attributes permission and product-master attributes being
                // disabled.
                if (!LoginUserOptions.EnableProductMasterAttributies)
                    _contextMenu.Items.Add(AttributiesUpdationMi);
            }


            var ltBarRSPDiscciPermission = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(Enums.ReportIds.BCOAM_Barcode_ONLY_RSP_DISC_RATES_UPDATION))).ToList();
            // This if has no braces, so only the following Add depends on the RSP discount
            // permission.
            if (ltBarRSPDiscciPermission != null && ltBarRSPDiscciPermission.Count > 0)



                _contextMenu.Items.Add(RSPDiscRatesUpdationMi);

            // Token, WSP and OSP items need their feature flag and their own permission. Their
            // click handlers check the flag again.
            if (LoginUserFeatures.EnableToken)
            {
                var ltBarTokenciPermission = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(Enums.ReportIds.BCOAM_Barcode_ONLY_TOKEN_UPDATION))).ToList();
                if (ltBarTokenciPermission != null && ltBarTokenciPermission.Count > 0)
                {
                    _contextMenu.Items.Add(TokenUpdationMi);
                }
            }

            if (LoginUserFeatures.EnableWSP)
            {
                var ltBarWSPciPermission = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(Enums.ReportIds.BCOAM_Barcode_ONLY_WSP_UPDATION))).ToList();
                if (ltBarWSPciPermission != null && ltBarWSPciPermission.Count > 0)
                {
                    _contextMenu.Items.Add(WSPUpdationMi);
                }
            }

            if (LoginUserFeatures.EnableOSP)
            {
                var ltBarOSPciPermission = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(Enums.ReportIds.BCOAM_Barcode_ONLY_OSP_UPDATION))).ToList();
                if (ltBarOSPciPermission != null && ltBarOSPciPermission.Count > 0)
                {
                    _contextMenu.Items.Add(OSPUpdationMi);
                }
            }

            // The expiry date item reuses the attributes permission rather than having its own,
            // and also needs the expiry date feature.
            if (ltBarAttributesciPermission != null && ltBarAttributesciPermission.Count > 0)
            {
                if (LoginUserFeatures.EnableExpiryDate)
                {

                    _contextMenu.Items.Add(RgfbarcodeExpDateMi);
                }
            }

            var ltBarHistoryPermission = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(Enums.ReportIds.ITEM_BARCODE_HISTORY))).ToList();
            if (ltBarHistoryPermission != null && ltBarHistoryPermission.Count > 0)
            {
                _contextMenu.Items.Add(RgfbarcodehistoryMi);
            }

        }

        /// <summary>
        /// Each row handler below uses the same guard: it acts only when sent by a MenuItem and
        /// when the menu's Tag is a DataRowView. It then passes that view's underlying DataRow to
        /// the editor control.
        /// </summary>
        private void RgfbardicRatesUpdationMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView fbar = (DataRowView)_contextMenu.Tag;
                if (fbar != null)
                {
                    // The summary is recomputed inside the using block, after the editor has been
                    // constructed with the row.
                    using (CYRARELBarcodesRSPDicRatesUpdationUC uc = new CYRARELBarcodesRSPDicRatesUpdationUC(fbar.Row))
                    {
                        { _design.UpdateSummary(); }
                    }
                }
            }
        }
        private void RgfbarcodeExpDateMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView fbar = (DataRowView)_contextMenu.Tag;
                if (fbar != null)
                {
                    using (CYRARELBarcodesExpDateUpdationUC uc = new CYRARELBarcodesExpDateUpdationUC(fbar.Row))
                    {
                        { _design.UpdateSummary(); }
                    }
                }
            }
        }
         private void rgfbarWSPUpdationMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This if has no braces, so its body is the whole following guard. With WSP turned
            // off, the click does nothing.
            if(LoginUserFeatures.EnableWSP)
            if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView fbar = (DataRowView)_contextMenu.Tag;
                if (fbar != null)
                {
                    using (CYRARELBarcodesWSPUpdationUC uc = new CYRARELBarcodesWSPUpdationUC(fbar.Row))
                    {

                        { _design.UpdateSummary(); }
                    }
                }
            }
        }

        private void rgfbarOSPUpdationMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This OSP handler checks the OSP flag, the same flag under which the menu item itself
            // is added.
            if (LoginUserFeatures.EnableOSP)
                if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
                {
                    DataRowView fbar = (DataRowView)_contextMenu.Tag;
                    if (fbar != null)
                    {
                        using (CYRARELBarcodesOSPUpdationUC uc = new CYRARELBarcodesOSPUpdationUC(fbar.Row))
                        {

                            { _design.UpdateSummary(); }
                        }
                    }
                }
        }
        private void rgfbarTokenUpdationMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (LoginUserFeatures.EnableToken)
                if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
                {
                    DataRowView fbar = (DataRowView)_contextMenu.Tag;
                    if (fbar != null)
                    {
                        using (CYRARELBarcodesTokenUpdationUC uc = new CYRARELBarcodesTokenUpdationUC(fbar.Row))
                        {

                            { _design.UpdateSummary(); }
                        }
                    }
                }
        }
        private void rgfbarAttributesUpdationMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView fbar = (DataRowView)_contextMenu.Tag;
                if (fbar != null)
                {
                    using (CYRARELBarcodeAttributesUpdationUC uc = new CYRARELBarcodeAttributesUpdationUC(fbar.Row))
                    {

                        { _design.UpdateSummary(); }
                    }
                }
            }
        }
        private void rgfbarRatesUpdationMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView fbar = (DataRowView)_contextMenu.Tag;
                if (fbar != null)
                {
                    using (CYRARELBarcodesRatesUpdationUC uc = new CYRARELBarcodesRatesUpdationUC(fbar.Row))
                    {

                        _design.UpdateSummary();
                    }
                }
            }
        }
        /// <summary>
        /// The first two constructor arguments are passed as null; only the selected row is given
        /// to the branch rates control.
        /// </summary>
        private void rgfbarBranchWiseRatesUpdationMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView fbar = (DataRowView)_contextMenu.Tag;
                if (fbar != null)
                {
                    DataRow d = fbar.Row;

                    using (RGFFBBranchRatesUC uc = new RGFFBBranchRatesUC(null, null, d))
                    {
                        _design.UpdateSummary();
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the other row handlers, renaming does not refresh the grid summary.
        /// </summary>
        private void rgfbarRenameMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView fbar = (DataRowView)_contextMenu.Tag;
                if (fbar != null)
                {
                    using (CYRARELBarcodeRenameUC uc = new CYRARELBarcodeRenameUC(fbar.Row))
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Opens the barcode history report for the selected row's BarCode value. The permission
        /// lookup is repeated, so the screen opens only when the user holds the history report.
        /// </summary>
        private void RgfbarcodehistoryMi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView fbar = (DataRowView)_contextMenu.Tag;
                if (fbar != null)
                {

                    string BCode = fbar.Row[Enums.FCols.BarCode.ToString()].ToString();

                    var ltMaterialpermission = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(Enums.ReportIds.ITEM_BARCODE_HISTORY))).ToList();
                    if (ltMaterialpermission != null && ltMaterialpermission.Count > 0)
                    {
                        // A new dictionary replaces any earlier options on that menu entry, so the
                        // history screen receives only the Barcode key.
                        ltMaterialpermission[0].reportoptDict = new Dictionary<string, object>();
                        ltMaterialpermission[0].reportoptDict.Add("Barcode", BCode);
                        // The screen is opened by menu id in the main window panel list, and the
                        // options dictionary set just above is what hands it the barcode.
                        new ReportListHelper().AssignScreenToContentPanel(ltMaterialpermission[0].MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                    }
                }
            }
        }
        /// <summary>
        /// Resetting returns the default design from StockSearchReportDesign for the menu id given
        /// to the constructor.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            return new StockSearchReportDesign().ReportDesign(menuItemId);
        }
    }
}
