/*
 * Shows the rows of a supplied DataTable in a popup grid and moves the row the user picks into the
 * calling screen's main grid. The constructor builds the popup grid from the layout in
 * RGFSIDuplicateBarcodesDesign, applies the role's saved settings and wraps the grid in a
 * CustomWindow. The grid is filled only once the window has loaded. Pressing OK or Return reads
 * the focused row's BId and looks for main-grid rows whose barcode list already carries that BId
 * as ParentId. Based on the balance quantity and a header flag, it then either raises the quantity
 * of the first such row or appends a new row built by AddingDataToMainGrid, and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FenlaTra;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Implements IFSubWindowConfig, so the popup's column layout can be saved through
    /// GetConfigData and reset through the two config overrides at the end of the class.
    /// </summary>
    public class RGFSIDuplicateBarcodesUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        public LandevelTransProcess _oth;
        FIDevExpHelper _dexph;
        LandevelMenuItemData _fmData;
        CustomGrid mainGrid;
        /// <summary>
        /// Rows to show in the popup; they are read once, in Cwin_Loaded.
        /// </summary>
        DataTable _dt;
        MSGHelper _msgh;
        /// <summary>
        /// Grid descriptor of the calling screen's main body grid. Rows added or updated here go
        /// into that grid, while the popup's own grid is looked up by FTabs.B1.
        /// </summary>
        BFD _mainbfd;
        /// <summary>
        /// Configuration of the calling screen. Its header data supplies the quantity flag, the
        /// customer, the bin and the rate options used when a row is added.
        /// </summary>
        FTransFeaturesData _mainconfigData;
        /// <summary>
        /// The last row appended to the main grid by AddingDataToMainGrid. It stays null when OK
        /// only raised the quantity of an existing row.
        /// </summary>
        public FTransDynamicData addingrowData;
        /// <summary>
        /// Builds everything and wires the window, but nothing goes into the grid until the
        /// window's Loaded event fires.
        /// </summary>
        public RGFSIDuplicateBarcodesUC(DataTable dt, BFD mainbfd, FTransFeaturesData mainconfigData,LandevelMenuItemData fmData)
        {
            this._mainbfd = mainbfd;
            this._mainconfigData = mainconfigData;
            _dt = dt;
            _fmData = fmData;
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();

            // _configData is built in steps: a fresh object, then the default column layout, then
            // the layout saved for this tab and the logged-in user's role, which may override the
            // defaults.
            _configData = new RGFSIDuplicateBarcodesDesign().GetCYRARELDuplicateBarcodeCols(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.RGFSIDuplicateBarcodes), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            cwin = new CustomWindow(mainGrid, "OK", "Close", "Duplicate Barcodes Window", false, this);

            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            // The handlers are attached after the size is set. Return and the OK button share one
            // handler, so both paths behave the same.
            cwin.Loaded += Cwin_Loaded;
            cwin.PreviewKeyDown += _cwin_PreviewKeyDown;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }

        /// <summary>
        /// Only Return is handled, and other keys pass through untouched. The KeyEventArgs is
        /// passed on as RoutedEventArgs, the type it derives from.
        /// </summary>
        private void _cwin_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Cwin__ButtonOkClickEvent(sender, e);
            }
        }

        /// <summary>
        /// Fills the popup grid after the window has loaded, then focuses index 0, so pressing OK
        /// straight after opening picks the first row.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            AssignTableToBody(_dt);
            // barcodes focus to row
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
        }
       
        /// <summary>
        /// When no row is focused, nothing happens and the window stays open. A missing or
        /// non-numeric BId parses to 0, so the match below then looks for barcode entries whose
        /// ParentId is 0.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
            var mainRows = _dexph.GetBodyDataSource(_mainbfd);
            var data = _dexph.GetFocusedRow(bfd);
            if (data!=null)
            {
                var bid = 0L;
                long.TryParse(data.GetStringTValue("BId"), out bid);

                // Matches main-grid rows that have a BarcodeDT entry whose barcode list holds an
                // item with ParentId equal to bid. Rows added by AddingDataToMainGrid get such an
                // item, so picking the same BId again finds them.
                var totalRows = mainRows.Where(mainRowData => mainRowData._MyDict != null && mainRowData._MyDict.ContainsKey(FCols.BarcodeDT.ToString()) && _dexph.GetBarcodeList(mainRowData).Where(x => x.ParentId.Equals(bid)).ToList().Count > 0);
                if (totalRows != null)
                {
                    var newRowData = totalRows.ToList();
                    if (newRowData != null && newRowData.Count > 0)//existing rows
                    {

                        // Two sums are taken over the matched rows: one from each row's edit value
                        // of Qty, one from its current decimal Qty. For example, current
                        // quantities 2 and 1 with edit values of 0 give 3 - 0 = 3, which is
                        // compared below with the chosen row's BalQty.
                        var existingTotalQty =Convert.ToDecimal( newRowData.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString()))));
                        var existingTrueQty = newRowData.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                        var systemQty = Convert.ToDecimal(data.GetDecimalTValue(FCols.BalQty.ToString()));

                        // A BalQty of 0 always falls to the else branch. With the difference of 3
                        // from above, a BalQty of 5 passes (3 < 5) and another unit is allowed; a
                        // BalQty of 3 fails, so the window closes and the message is shown.
                        if (Math.Abs(existingTrueQty) - existingTotalQty < systemQty && systemQty!=0)////greater than qty-check
                        {
                            //if true qty
                            if (!_mainconfigData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))//if do not affect qty column check tick
                            {
                                // Only the first matching row gets the extra unit, raised from
                                // its own quantity, so other matching rows keep theirs.
                                newRowData[0].AssignKeyValue(FCols.Qty.ToString(), newRowData[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                                // Recalculates the raised row with the header and menu data. It
                                // then focuses the row in the main grid by its index among the
                                // main rows and runs the row-add calculations for it.
                                new CYRARELCalculationHelper().CYRARELCalculations(bfd, newRowData[0], _mainconfigData._headerData, false,true, false,false,FMData);

                                var index = mainRows.IndexOf(newRowData[0]);
                                _dexph.AssignGridControlRowFocusforAppendrow(_mainbfd, index);
                                _dexph.RowAddFunctionsCalculations(bfd.address, newRowData[0], _mainconfigData);
                            }
                            else
                            {
                                AddingDataToMainGrid(data, bid, bfd,_fmData);
                            }
                        }
                        else
                        {
                            cwin.Close();
                            _msgh.MessageBox(MessageType.Critical, $"Already scanned or Qty exceeded.");
                        }
                    }
                    else
                    {
                        // No main-grid row holds this BId yet, so a new row is appended.
                        AddingDataToMainGrid(data,bid,bfd,_fmData);

                    }
                }
                else
                {
                    AddingDataToMainGrid(data, bid, bfd,_fmData);
                }
                // Runs after either path. It is not reached when no row is focused.
                cwin.Close();
            }
        }

        /// <summary>
        /// Builds a new main-grid row from the chosen popup row, appends it to _mainbfd and keeps
        /// it in addingrowData.
        /// </summary>
        private void AddingDataToMainGrid(FTransDynamicData data,long bid,BFD bfd, LandevelMenuItemData fmData)
        {

            // Starts from the main grid's default dictionary, then declares ArticleId,
            // SetMasterId, SizeId, BalQty and ProductId with their data types and zero values, so
            // the values copied from the popup row have members to land in.
            addingrowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_mainbfd)));
            addingrowData.AddMemberToDict(FCols.ArticleId.ToString(), FDataTypes.Long.ToString(), 0);
            addingrowData.AddMemberToDict(FCols.SetMasterId.ToString(), FDataTypes.CMD.ToString(), 0);
            addingrowData.AddMemberToDict(FCols.SizeId.ToString(), FDataTypes.Long.ToString(), 0);
            addingrowData.AddMemberToDict(FCols.BalQty.ToString(), FDataTypes.Decimal.ToString(), 0);
            addingrowData.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.Long.ToString(), 0);
            // Copies every entry of the popup row by key. Barcode is the one exception: only its
            // TValue is assigned, not the whole stored entry.
            for (int i = 0; i < data._MyDict.Count; i++)
            {
                var item = data._MyDict.ElementAt(i);
                if (item.Key.Equals(FCols.Barcode.ToString()))
                {
                    if (item.Value != null)
                    {
                        var KV = item.Value;
                        if (KV != null)
                        {
                            addingrowData.AssignKeyValue(item.Key, KV.TValue);
                        }
                    }
                }
                else
                {
                    addingrowData.AssignKeyValue(item.Key, item.Value);
                }
            }
            // A positive BaseMenuItemId takes precedence over MenuItemId. Screens based on a sales
            // order or proforma invoice therefore also get SystemQty from the popup row's BalQty.
            var menuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId>0)
            {
                menuItemId = fmData.BaseMenuItemId;
            }
            if (menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.MiSalesOrder))|| menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.MiProformaInvoice)))
            {
                addingrowData.AssignKeyValue(CYRARELColNames.SystemQty.ToString(), data.GetDecimalTValue(FCols.BalQty.ToString()));
            }
            new CYRARELHelper().AssignRateByOptions(_mainconfigData._headerData, addingrowData, data);

            // The barcode list holds a single item. Its Id comes from ArticleId, its Name from
            // Barcodes with leading and trailing commas trimmed (",123," becomes "123"), and its
            // ParentId is bid, which the OK handler matches on later.
            List<CommonMstData> CommonMstBarcodeData = new List<CommonMstData>();
            CommonMstData commonMstData = new CommonMstData();
            commonMstData.Id = data.GetLongTValue(FCols.ArticleId.ToString());
            commonMstData.Name = data.GetStringTValue(FCols.Barcodes.ToString()).Trim(',');
            commonMstData.ParentId = bid;
            CommonMstBarcodeData.Add(commonMstData);
            addingrowData.AddMemberToDict(FCols.BarcodeDT.ToString(), FDataTypes.ListCMD.ToString(), CommonMstBarcodeData);
            // The customer and bin come from the calling screen's header, not from the popup row.
            addingrowData.AssignKeyValue(FCols.CustomerId.ToString(), _mainconfigData._headerData.GetCMDTValue(FCols.BillSundryDebtorsId.ToString()));
            addingrowData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), _mainconfigData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            // Quantity is set to 1 after the copy above, so any Qty carried by the popup row is
            // replaced.
            addingrowData.AssignKeyValue(FCols.Qty.ToString(), 1);
            // Runs after Qty and the barcode list are set and before the calculations below, with
            // the same row passed as both arguments.
            new BarcodeVersion2Helper().BarcodeDetailsProcess(addingrowData, addingrowData);
            // Only the first flag passed to the calculations depends on the price-list-wise rate
            // option; the other flags are the same in both branches.
            if (LoginUserOptions.EnablePricelistWiseRatesForBatchAndSerialNoBarcodes)
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, addingrowData, _mainconfigData._headerData, true, true, true, false, FMData);
            }
            else
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, addingrowData, _mainconfigData._headerData, false, true, true, false, FMData);
            }
            // The row is appended only after all calculations, so the main grid receives it fully
            // computed.
            _dexph.AddItemsToSource(_mainbfd, addingrowData);
        }
        /// <summary>
        /// Adds one popup grid row per DataTable row, in table order, copying every column by its
        /// name.
        /// </summary>
        private void AssignTableToBody(DataTable dt)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                rowData.AddMemberToDict(FCols.ArticleId.ToString(), FDataTypes.Long.ToString(), 0);
                rowData.AddMemberToDict(FCols.SetMasterId.ToString(), FDataTypes.CMD.ToString(), 0);
                rowData.AddMemberToDict(FCols.SizeId.ToString(), FDataTypes.Long.ToString(), 0);
                rowData.AddMemberToDict(FCols.BalQty.ToString(), FDataTypes.Decimal.ToString(), 0);
                // BId is declared as a long so the value from the table can be read back from the
                // focused row and parsed in the OK handler.
                rowData.AddMemberToDict("BId", FDataTypes.Long.ToString(), 0);
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    var column = dt.Columns[j];
                    rowData.AssignKeyValue(column.ColumnName, dt.Rows[i][column]);
                }
                _dexph.AddItemsToSource(bfd, rowData);
            }
        }
        /// <summary>
        /// A zero value means no size was configured: height defaults to 400 and width to 1000, and
        /// any non-zero value is kept.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 1000;
            }
            return configdata;
        }
        /// <summary>
        /// Passes the current _configData, which already includes the role-level settings applied
        /// in the constructor.
        /// </summary>
        public void GetConfigData(object sender)
        {
            // The saved configuration applies the next time the window opens. This window stays
            // open, since the calling screen reads the added row from it.
            new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.RGFSIDuplicateBarcodes, _configData, this);
        }
        /// <summary>
        /// Both config buttons return a freshly built default layout rather than _configData, so
        /// saved settings are not part of what they return.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new RGFSIDuplicateBarcodesDesign().GetCYRARELDuplicateBarcodeCols(new FTransFeaturesData());
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new RGFSIDuplicateBarcodesDesign().GetCYRARELDuplicateBarcodeCols(new FTransFeaturesData());
        }
    }
    /// <summary>
    /// Produces the popup's default layout: one design row 100 high and one body grid at address
    /// B1, the address that every lookup in the window class uses.
    /// </summary>
    public struct RGFSIDuplicateBarcodesDesign
    {
        internal FTransFeaturesData GetCYRARELDuplicateBarcodeCols(FTransFeaturesData configData)
        {
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 100 });
            var bfd = new BFD(1);
            bfd.TabName = "Duplicate";
            // The footer is shown and the filter row is hidden.
            bfd.RequiredFooter = 1;
            bfd.SetDonotShowFilterRow(1);
            bfd.address = FTabs.B1.ToString();
            // count gives each column its position number. Optional columns take the next number
            // only when they are added, so the columns after them move up by one for each feature
            // that is turned on.
            int count = 0;
            bfd.bodyColsList.Add(new FIProduct(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBarcodes(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBalQty(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBrand(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubType(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFit(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFashion(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPattern(++count, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(++count, bfd.address, true, true).colData);
            // The expiry date, WSP and OSP columns appear only when the matching login feature is
            // on.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                bfd.bodyColsList.Add(new CYRARELExpiryDate(++count, bfd.address, true).colData);
            }
            bfd.bodyColsList.Add(new FINLC(++count, bfd.address, true).colData);
            bfd.bodyColsList.Add(new CYRARELWinPRate(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIGross(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRP(++count, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FIRate(++count, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FIDiscRate(++count, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FIDisc(++count, bfd.address, true).colData);
            bfd.bodyColsList.Add(new RGFRSP(++count, bfd.address, true, true).colData);
            // The RSP discount rate and RSP discount columns are added but hidden.
            TransColumnPropertiesData RSpDiscRate = new RGFRSPDiscRate(++count, bfd.address, true).colData;
            RSpDiscRate.IsHidden = true;
            bfd.bodyColsList.Add(RSpDiscRate);
            TransColumnPropertiesData RSPDisc = new RGFRSPDisc(++count, bfd.address, true).colData;
            RSPDisc.IsHidden = true;
            bfd.bodyColsList.Add(RSPDisc);
            bfd.bodyColsList.Add(new CYRARELWinPCost(++count, bfd.address, true).colData);
            if (LoginUserFeatures.EnableWSP)
            {
                bfd.bodyColsList.Add(new RGFWSP(bfd.bodyColsList.Count(), bfd.address, true).colData);
            }
            if (LoginUserFeatures.EnableOSP)
            {
                bfd.bodyColsList.Add(new RGFOSP(++count, bfd.address, true).colData);
            }
            // Branch-wise barcode rates add two columns that are both hidden and read-only.
            if (LoginUserOptions.EnableBranchWiseBarcodeRates)
            {
                TransColumnPropertiesData BRSP1 = new FBRBRSP1(++count, bfd.address).colData;
                BRSP1.IsReadOnly = true;
                BRSP1.IsHidden = true;
                bfd.bodyColsList.Add(BRSP1);
                TransColumnPropertiesData BRSP2 = new FBRBRSP2(++count, bfd.address).colData;
                BRSP2.IsReadOnly = true;
                BRSP2.IsHidden = true;
                bfd.bodyColsList.Add(BRSP2);
            }
            bfd.bodyColsList.Add(new FIGMD(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAV(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGSTRate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGST(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGSTRate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGST(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGSTRate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGST(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FINet(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELVendorId(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELCreatedDate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(++count, bfd.address).colData);
            // The single grid is added to BfdList, and the config object passed in is returned
            // with it.
            configData.BfdList.Add(bfd);
            return configData;
        }
    }
}
