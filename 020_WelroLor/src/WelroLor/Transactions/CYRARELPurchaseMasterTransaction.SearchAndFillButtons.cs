/*
 * Handles the header buttons of a purchase transaction screen. These buttons open the customer
 * creation and document attachment windows and a serial-number picker. They also open a search
 * panel that adds ticked rows to the body, and run fill actions that push a header discount,
 * additional discount, RSP margin or RSP discount down to the body lines. The fill routines share
 * one pattern: fetch the B1 body grid through _fdh and _dexph and skip lines flagged IsScheme.
 * They then write the header value into each remaining line, refresh summaries (and, for
 * discounts, costs and bill value), and finally reset the header field to zero.
 */
namespace WelroLor.Transactions
{
    using System;
    using System.Windows;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Linq;
    using CalroVio.Enums;
    using System.Data;
    using CalveRel.Constants;
    using FI_TransDesigner.TransData;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner;
    using FI_TransDesigner.OtherWindows;
    using FI_MessageLib.Helper;

    public partial class CYRARELPurchaseMasterTransaction : LandevelBaseTrans
    {
        #region Methods

        /// <summary>
        /// Looks up the header column definition named Party and passes it, with the header data
        /// and configuration, to the customer creation window. The using block is empty, so all of
        /// the window's work happens in its constructor and Dispose. partyMstCDT is null when no
        /// header column carries that name.
        /// </summary>
        private void BtnCustomerCreation()
        {
            #region Get Party Mst Column Data
            TransColumnPropertiesData partyMstCDT = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.Party.ToString()))
                .FirstOrDefault();
            #endregion
            using (FCustomerCreation pmasterEntryWin = new FCustomerCreation(_configData._headerData, partyMstCDT, _configData))
            {
            }
        }

        /// <summary>
        /// Opens a search panel for the header bin and, on OK, adds the ticked rows with a positive
        /// Qty to the body, then recomputes the bill value. The purchase transaction, purchase
        /// order entry and purchase indent menus get the PurchaseSearchPanel report. Every other
        /// menu gets the PVSearchPanel report, whose AddAllProductsToBody also takes the bin id.
        /// Without a bin it shows an error and opens nothing.
        /// </summary>
        private void BtnSearchPanel()
        {
            int menuItemId = FMData.MenuItemId;
            // When BaseMenuItemId is positive it replaces MenuItemId for the panel choice below,
            // so the menu item is routed as its base; zero or less keeps the item's own id.
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            // HBinId is read from the header; an Id of zero or less is treated as no bin and leads
            // to the error branch.
            CommonMstData binData = _configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString());
            if (binData.Id > 0)
            {
                if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._PurchaseTransaction))
                    || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._PurchaseOrderEntry))
                    || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._PurchaseIndent))
                    )
                {
                    int tabId = Convert.ToInt32(FOtherTabs.PurchaseSearchPanel);
                    RGFSPReportDesignUC _design = new RGFSPReportDesignUC();
                    // The report layout is built by the design control for the same tab id and
                    // handed to the report control together with that id.
                    RGFSPReportUC _reportUC = new RGFSPReportUC(tabId, _design.ReportDesign(Convert.ToInt32(FOtherTabs.PurchaseSearchPanel)));
                    // BinId and the header Date are set as report options before the window is
                    // shown, so they are in place when the panel first loads.
                    _reportUC.reportData._reportOptData.AssignKeyValue("BinId", binData.Id);
                    _reportUC.reportData._reportOptData.AssignKeyValue("Date",
                        _configData._headerData.GetDateTimeTValue(FCols.Date.ToString()));
                    FI_MessageLib.Default.CustomWindow cwin = new FI_MessageLib.Default.CustomWindow(_reportUC, "Ok", "Cancel",
                          "Search Panel", false, _reportUC);
                    cwin.Height = 650;
                    cwin.Width = 1000;
                    // The window is closed only inside this handler and only when rows were found;
                    // if btnOk_Click returns false or nothing is ticked, the dialog stays open.
                    cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler((s, e) =>
                    {
                        if (_reportUC.btnOk_Click())
                        {
                            // The Select column is compared as lowercased text, so any cell
                            // value other than "true" counts as not selected.
                            List<DataRow> selectedItems = _reportUC._design.GetBodyDataSource().AsEnumerable().Where(x => x[FCols.Select.ToString()].ToString().ToLower()
                            .Equals("true")).ToList();
                            if (selectedItems != null && selectedItems.Count > 0)
                            {
                                // The B1 body definition is fetched once before the loop, because
                                // the two bill value steps after it work on the whole body rather
                                // than per row.
                                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                                for (int i = 0; i < selectedItems.Count; i++)
                                {
                                    decimal quantity;
                                    // TryParse leaves quantity at zero for text that does not
                                    // parse, such as an empty cell. Those rows are therefore
                                    // skipped along with rows whose quantity is zero or negative.
                                    decimal.TryParse(selectedItems[i][FCols.Qty.ToString()].ToString(), out quantity);
                                    if (quantity > 0)
                                    {
                                        _reportUC.AddAllProductsToBody(selectedItems[i], _configData, FMData);
                                    }
                                }
                                // Both bill value steps run once, after every selected row has
                                // been added, and in this order: pre-roundoff value first, then
                                // CalculateBV.
                                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _cyrarelCalHelper.CalculateBV(_configData);
                                cwin.Close();
                            }
                        }
                    });
                    // ShowDialog blocks the caller until the window closes, so the method returns
                    // only after OK has succeeded or the dialog is dismissed.
                    cwin.ShowDialog();
                }
                else
                {
                    // Same flow as the purchase branch but with the PVSearchPanel report types;
                    // the other difference is that the bin id is also passed to
                    // AddAllProductsToBody.
                    int tabId = Convert.ToInt32(FOtherTabs.PVSearchPanel);
                    RGFPVSPReportDesignUC _design = new RGFPVSPReportDesignUC();
                    RGFPVSPReportUC _reportUC = new RGFPVSPReportUC(tabId, _design.ReportDesign(Convert.ToInt32(FOtherTabs.PVSearchPanel)));
                    _reportUC.reportData._reportOptData.AssignKeyValue("BinId", binData.Id);
                    _reportUC.reportData._reportOptData.AssignKeyValue("Date",
                        _configData._headerData.GetDateTimeTValue(FCols.Date.ToString()));
                    FI_MessageLib.Default.CustomWindow cwin = new FI_MessageLib.Default.CustomWindow(_reportUC, "Ok", "Cancel",
                          "Search Panel", false, _reportUC);
                    cwin.Height = 650;
                    cwin.Width = 1000;
                    cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler((s, e) =>
                    {
                        if (_reportUC.btnOk_Click())
                        {
                            // Uses the same lowercased "true" test on the Select column as the
                            // purchase branch, so any other cell text is treated as not ticked.
                            List<DataRow> selectedItems = _reportUC._design.GetBodyDataSource().AsEnumerable().Where(x => x[FCols.Select.ToString()].ToString().ToLower()
                            .Equals("true")).ToList();
                            if (selectedItems != null && selectedItems.Count > 0)
                            {
                                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                                for (int i = 0; i < selectedItems.Count; i++)
                                {
                                    decimal quantity;
                                    decimal.TryParse(selectedItems[i][FCols.Qty.ToString()].ToString(), out quantity);
                                    if (quantity > 0)
                                    {
                                        _reportUC.AddAllProductsToBody(selectedItems[i], _configData, FMData, binData.Id);
                                    }
                                }
                                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _cyrarelCalHelper.CalculateBV(_configData);
                                cwin.Close();
                            }
                        }
                    });
                    cwin.ShowDialog();
                }
            }
            else
            {
                // Reached when the header bin Id is zero or less; no panel is created in that
                // case.
                _msgh.MessageBox(MessageType.Error, "Please select the Bin.");
            }
        }

        /// <summary>
        /// Copies the header DiscPercentage into the DiscRate of every non-scheme line and
        /// recalculates each line, then clears the header percentage. Unlike the amount fill there
        /// is no split: a header value of 5 gives every non-scheme line a rate of 5.
        /// </summary>
        private void DiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> ds = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < ds.Count(); i++)
            {
                if (!ds[i].GetBooleanTValue("IsScheme"))
                {
                    // The key is resolved per row through RowName rather than by using the
                    // DiscRate name directly.
                    ds[i].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[i], FCols.DiscRate), _configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()));
                    // The four flags passed here are the same in every CYRARELCalculations call in
                    // this file.
                    _cyrarelCalHelper.CYRARELCalculations(bfd, ds[i], _configData._headerData, false, true, false, false, FMData);
                }
            }
            // After the loop, each discount fill runs the same order: body summaries, per-row
            // costs, pre-roundoff bill value, then bill value and balance.
            _dexph.UpdateBodySummaryData(bfd);
            RGFPCostCalculationsForAllRows();
            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
            // Because the header field is reset, pressing the button again without a new entry
            // writes a zero rate to every non-scheme line.
            _configData._headerData.AssignKeyValue(FCols.DiscPercentage.ToString(), decimal.Zero);
        }
        /// <summary>
        /// Opens the attachment window with the header data and edit details; the empty using block
        /// means its work happens in the constructor and Dispose.
        /// </summary>
        private void DocumentAttachmentProcess()
        {
            using (AccDocAttachmentUC itemWin = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {

            }
        }
        /// <summary>
        /// Lets the user pick serial numbers for one body row and stores them back on that row. The
        /// row's earlier Products list, the bin, the product and Qty are passed to the picker. On
        /// OK the selected picker lines replace that list and their names are joined into
        /// BarcodeName. The same row object is returned, changed only when OK was clicked.
        /// </summary>
        private FTransDynamicData AddSerialNoProductsProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            List<CommonMstData> products = new List<CommonMstData>();
            // Products is used only when it holds a List<CommonMstData>; a null or any other value
            // leaves the empty list created above.
            if(rowData.GetTValue(FCols.Products.ToString()) != null)
            {
                if(rowData.GetTValue(FCols.Products.ToString()) is List<CommonMstData>)
                {
                    products = rowData.GetTValue(FCols.Products.ToString()) as List<CommonMstData>;
                }
            }
            // The bin comes from BinId in the configData parameter, while the search panel uses
            // HBinId from the class's own configuration.
            CommonMstData binData = configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString());
            CommonMstData itemData = rowData.GetCMDTValue(FCols.ProductId.ToString());

            using (RGFBOMBodyBarcodeSearchUC _window = new RGFBOMBodyBarcodeSearchUC(binData, itemData,
                    rowData.GetDecimalTValue(FCols.Qty.ToString()), products, 0))
            {
                // OKClicked is read inside the using block, before the picker is disposed.
                if (_window.cwin.OKClicked)
                {
                    string serialNumbers = string.Empty;
                    long bomId = 0;
                    // A new list is started rather than added to, so the earlier selection is
                    // replaced rather than extended.
                    products = new List<CommonMstData>();
                    // This Body grid belongs to the picker's own configuration, not to the
                    // transaction's B1 grid.
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _window._configData);
                    List<FTransDynamicData> selectedItems = _dexph.GetBodyDataSource(bfd).ToList().Where(x => x.GetBooleanTValue(FCols.HSelected.ToString())).ToList();
                    for (int i = 0; i < selectedItems.Count; i++)
                    {
                        CommonMstData _cdt = new CommonMstData();
                        _cdt.Id = selectedItems[i].GetLongTValue(FCols.BarcodeId.ToString());
                        _cdt.Name= selectedItems[i].GetStringTValue(FCols.BarcodeName.ToString());
                        _cdt.ParentId= selectedItems[i].GetLongTValue(FCols.BarcodeParentId.ToString());
                        // Quantity and AddlQuantity are kept as decimal text in TypeName and
                        // TypeIds of the CommonMstData entry.
                        _cdt.TypeName = selectedItems[i].GetDecimalTValue(FCols.Quantity.ToString()).ToString();
                        _cdt.TypeIds = selectedItems[i].GetDecimalTValue(FCols.AddlQuantity.ToString()).ToString();
                        // The last item is appended without a trailing comma and supplies bomId.
                        // Example: names A, B, C give "A,B,C" and the ParentId of C. With no
                        // selected lines the string stays empty and bomId stays 0.
                        if (i == (selectedItems.Count) - 1)
                        {
                            serialNumbers += _cdt.Name;
                            bomId = _cdt.ParentId;
                            products.Add(_cdt);
                        }
                        else
                        {
                            serialNumbers = serialNumbers + _cdt.Name + ",";
                            products.Add(_cdt);
                        }
                    }
                    rowData.AssignKeyValue(FCols.BarcodeName.ToString(), serialNumbers);
                    rowData.AssignKeyValue(FCols.BarcodeParentId.ToString(), bomId);
                    // Products is stored as an OBJECT member holding the list, which is the form
                    // the check at the start of this method reads back.
                    rowData.AddMemberToDict(FCols.Products.ToString(), FDataTypes.OBJECT.ToString(), products);
                    // HAddSerialNo is copied from the class's own _configData header, not from the
                    // configData parameter.
                    rowData.AddMemberToDict(FCols.HAddSerialNo.ToString(), FDataTypes.BOOLEAN.ToString(), _configData._headerData.GetBooleanTValue(FCols.HAddSerialNo.ToString()));
                }
            }
            return rowData;
        }
        /// <summary>
        /// True only when the row's barcodetypeid is greater than zero.
        /// </summary>
        private bool BarcodeTypeValidation(FTransDynamicData rowData)
        {
            if (rowData.GetLongTValue(FCols.barcodetypeid.ToString()) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Spreads the header DiscAmount over the non-scheme lines, sets each line's DiscRate to
        /// match, recalculates the lines and the bill, then clears the header amount. When the body
        /// is null or empty nothing runs, not even the reset.
        /// </summary>
        private void DiscAmountFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> ds = _dexph.GetBodyDataSource(bfd);
            if (ds != null && ds.Count > 0)
            {
                // With a single line the header amount is copied as is, with no proportional
                // split, so a lone row takes the whole discount even when its LnTotal is zero.
                if (ds.Count == 1)
                {
                    if (!ds[0].GetBooleanTValue("IsScheme"))
                    {
                        ds[0].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[0], FCols.Disc), _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));

                        // The percentage is derived back from the amount and LnTotal so both fields
                        // agree before CYRARELCalculations recomputes the row.
                        decimal discPercentage = _cyrarelHelper.RSPDiscRateCalculation(ds[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[0], FCols.Disc)), ds[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[0], FCols.LnTotal)));
                        ds[0].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[0], FCols.DiscRate), discPercentage);

                        _cyrarelCalHelper.CYRARELCalculations(bfd, ds[0], _configData._headerData, false, true, false, false, FMData);
                    }
                }
                else
                {
                    // The non-scheme LnTotal sum is both the divisor and the base for each share.
                    decimal totDiscountValue = ds.Where(x => !x.GetBooleanTValue("IsScheme")).Sum(x => x.GetDecimalTValue(CYRARELCalculationHelper.RowName(x, FCols.LnTotal)));
                    // If that sum is zero no line is changed, which avoids dividing by zero, but
                    // the summary, bill and reset steps below still run.
                    if (totDiscountValue != decimal.Zero)
                    {
                        for (int i = 0; i < ds.Count(); i++)
                        {
                            if (!ds[i].GetBooleanTValue("IsScheme"))
                            {
                                // Header discount amount is shared out by each non-scheme line's
                                // share of the non-scheme LnTotal total. Example: LnTotal 300 and
                                // 100 with a header 40 give 30 and 10. The shares are not rounded
                                // here, so their sum can differ from the header value after later
                                // rounding.
                                ds[i].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[i], FCols.Disc), ((ds[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[i], FCols.LnTotal)) / totDiscountValue)
                                    * _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString())));

                                decimal discPercentage = _cyrarelHelper.RSPDiscRateCalculation(ds[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[i], FCols.Disc)), ds[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[i], FCols.LnTotal)));
                                ds[i].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[i], FCols.DiscRate), discPercentage);

                                _cyrarelCalHelper.CYRARELCalculations(bfd, ds[i], _configData._headerData, false, true, false, false, FMData);
                            }
                        }
                    }
                }
                _dexph.UpdateBodySummaryData(bfd);
                RGFPCostCalculationsForAllRows();
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                _configData._headerData.AssignKeyValue(FCols.DiscAmount.ToString(), decimal.Zero);
            }
        }
        /// <summary>
        /// Same flow as the discount percentage fill, but the header AddlDiscPercentage goes into
        /// each non-scheme line's AddlDisc_Rate and that header field is cleared.
        /// </summary>
        private void AddlDiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> ds = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < ds.Count(); i++)
            {
                if (!ds[i].GetBooleanTValue("IsScheme"))
                {
                    ds[i].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[i], FCols.AddlDisc_Rate), _configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()));
                    _cyrarelCalHelper.CYRARELCalculations(bfd, ds[i], _configData._headerData, false, true, false, false, FMData);
                }
            }
            _dexph.UpdateBodySummaryData(bfd);
            RGFPCostCalculationsForAllRows();
            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
            _configData._headerData.AssignKeyValue(FCols.AddlDiscPercentage.ToString(), decimal.Zero);
        }
        /// <summary>
        /// Spreads the header AddlDiscAmount the way the discount amount fill does, except that
        /// each line's base is its value after the first discount. A null or empty body skips
        /// everything, including the reset.
        /// </summary>
        private void AddlDiscAmountFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> ds = _dexph.GetBodyDataSource(bfd);
            if (ds != null && ds.Count > 0)
            {
                if (ds.Count == 1)
                {
                    if (!ds[0].GetBooleanTValue("IsScheme"))
                    {
                        // Additional discount works on the value left after the first discount, so
                        // the percentage is taken against LnTotal minus Disc, not against
                        // LnTotal.
                        decimal afterDiscValue = ds[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[0], FCols.LnTotal)) - ds[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[0], FCols.Disc));
                        ds[0].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[0], FCols.AddlDisc), _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));

                        // Example: LnTotal 500, Disc 50 and header 45 give afterDiscValue 450, and
                        // the rate is derived from 45 against 450.
                        decimal discPercentage = _cyrarelHelper.RSPDiscRateCalculation(ds[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[0], FCols.AddlDisc)), afterDiscValue);
                        ds[0].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[0], FCols.AddlDisc_Rate), discPercentage);

                        _cyrarelCalHelper.CYRARELCalculations(bfd, ds[0], _configData._headerData, false, true, false, false, FMData);
                    }
                }
                else
                {
                    // Pool for the additional discount is the non-scheme LnTotal total minus the
                    // Disc of every line, scheme lines included. Each line then gets
                    // (LnTotal - Disc) / pool of the header amount. Example: lines with
                    // gross 600 and 400 and a header 50 get 30 and 20.
                    decimal totDiscountValue = ds.Where(x => !x.GetBooleanTValue("IsScheme")).Sum(x => x.GetDecimalTValue(CYRARELCalculationHelper.RowName(x, FCols.LnTotal)))
                     - ds.Sum(x => x.GetDecimalTValue(CYRARELCalculationHelper.RowName(x, FCols.Disc)));
                    // A zero pool leaves every line unchanged to avoid dividing by zero, while the
                    // bill steps and reset below still run.
                    if (totDiscountValue != decimal.Zero)
                    {
                        for (int i = 0; i < ds.Count(); i++)
                        {
                            if (!ds[i].GetBooleanTValue("IsScheme"))
                            {
                                decimal afterDiscValue = ds[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[i], FCols.LnTotal)) - ds[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[i], FCols.Disc));
                                ds[i].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[i], FCols.AddlDisc), ((afterDiscValue / totDiscountValue)
                                    * _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString())));

                                // The rate is taken against the line's own after-discount value,
                                // not against the pool.
                                decimal discPercentage = _cyrarelHelper.RSPDiscRateCalculation(ds[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(ds[i], FCols.AddlDisc)), afterDiscValue);
                                ds[i].AssignKeyValue(CYRARELCalculationHelper.RowName(ds[i], FCols.AddlDisc_Rate), discPercentage);

                                _cyrarelCalHelper.CYRARELCalculations(bfd, ds[i], _configData._headerData, false, true, false, false, FMData);
                            }
                        }
                    }
                }
                _dexph.UpdateBodySummaryData(bfd);
                RGFPCostCalculationsForAllRows();
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                _configData._headerData.AssignKeyValue(FCols.AddlDiscAmount.ToString(), decimal.Zero);
            }
        }

        /// <summary>
        /// Applies the header RSPMargin to every non-scheme line. It stores the margin, derives
        /// RSP, then recomputes RSPDisc from the line's existing RSPDiscRate and NetRSP from RSP
        /// and RSPDisc. Unlike the discount fills, lines are not passed through CYRARELCalculations
        /// and no cost or bill value step runs; only body summaries are refreshed before the header
        /// margin is cleared.
        /// </summary>
        private void RSPMarginFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> ds = _dexph.GetBodyDataSource(bfd);
            bool disableMRPValidate = _configData._headerData.GetBooleanTValue(CYRARELColNames.DisableMRPValidate.ToString()); //Disable MRP Validate

            for (int i = 0; i < ds.Count(); i++)
            {
                if (!ds[i].GetBooleanTValue("IsScheme"))
                {
                    // The header value is read under FCols.RSPMargin but stored on the row under
                    // CYRARELColNames.RSPMargin, the key the next steps read back.
                    ds[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSPMargin.ToString()));

                    // The RSP is built from the row's rate value and RSPMargin. MRP and the
                    // header DisableMRPValidate flag go into the same calculation.
                    decimal rateValue = _cyrarelCalHelper.GetRateValue(_configData._headerData, ds[i]);
                    decimal rspValue = _cyrarelHelper.RSPCalculationByMargin(ds[i].GetDecimalTValue(CYRARELColNames.RSPMargin.ToString()), rateValue, ds[i].GetDecimalTValue(FCols.MRP.ToString()), disableMRPValidate);
                    ds[i].AssignKeyValue(FCols.RSP.ToString(), rspValue);

                    // RSPDisc depends on the new RSP, so it is recomputed even though the line's
                    // RSPDiscRate is unchanged.
                    decimal rspDisc = _cyrarelHelper.RSPDiscCalculation(rspValue, ds[i].GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));
                    ds[i].AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), rspDisc);

                    // NetRSP reads RSP back from the row, which now holds rspValue.
                    decimal netRSP = _cyrarelHelper.CalculateNetRSP(ds[i].GetDecimalTValue(FCols.RSP.ToString()), rspDisc);
                    ds[i].AssignKeyValue(CYRARELColNames.NetRSP.ToString(), netRSP);
                }
            }
            _dexph.UpdateBodySummaryData(bfd);
            _configData._headerData.AssignKeyValue(FCols.RSPMargin.ToString(), decimal.Zero);
        }

        /// <summary>
        /// Applies the header RSPDiscPercentage to every non-scheme line that is not a display
        /// model, recalculates the line, then sets RSPDisc and NetRSP from the row's RSP.
        /// </summary>
        private void RSPDiscFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Lines with IsDisplayModel set are left out of this collection, so the loop never
            // touches them, while UpdateBodySummaryData below still works on the full grid.
            ObservableCollection<FTransDynamicData> ds = new ObservableCollection<FTransDynamicData>(_dexph.GetBodyDataSource(bfd).Where(x => !x.GetBooleanTValue(FCols.IsDisplayModel.ToString())));

            for (int i = 0; i < ds.Count(); i++)
            {
                if (!ds[i].GetBooleanTValue("IsScheme"))
                {
                    ds[i].AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSPDiscPercentage.ToString()));
                    // The row is recalculated before RSPDisc is taken from RSP, so the discount
                    // uses the RSP value as it stands after CYRARELCalculations.
                    _cyrarelCalHelper.CYRARELCalculations(bfd, ds[i], _configData._headerData, false, true, false, false, FMData);
                    decimal rspDisc = _cyrarelHelper.RSPDiscCalculation(ds[i].GetDecimalTValue(FCols.RSP.ToString()), ds[i].GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));
                    ds[i].AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), rspDisc);

                    decimal netRSP = _cyrarelHelper.CalculateNetRSP(ds[i].GetDecimalTValue(FCols.RSP.ToString()), rspDisc);
                    ds[i].AssignKeyValue(CYRARELColNames.NetRSP.ToString(), netRSP);
                }
            }
            _dexph.UpdateBodySummaryData(bfd);
            // The header percentage is cleared only after the summary refresh, so a second press
            // without a new entry writes a zero RSPDiscRate.
            _configData._headerData.AssignKeyValue(FCols.RSPDiscPercentage.ToString(), decimal.Zero);
        }
        #endregion
    }
}
