/*
 * Shows a dialog listing candidate rows for a scanned barcode and applies the chosen row to the
 * main transaction body. The constructor builds a grid from a fixed design, applies the saved
 * configuration for the user's role, sizes a CustomWindow and hooks its Loaded and OK events. On
 * load, every DataTable row is copied into grid B1 and the first row gets focus. On OK, the
 * focused row's BId is matched against barcode lists already in the main body. The code then
 * raises the quantity of the first matching line, adds a new line, or reports that the quantity is
 * used up. The main body and header data passed in are shared with the caller and changed in
 * place.
 */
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
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Fields set in the constructor hold the main body tab and its feature data so the OK handler
    /// can write into the caller's grid.
    /// </summary>
    public class ERPSIDuplicateBarcodesUC : FusilBaseTrans, IFSubWindowConfig
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        public FusilTransProcess _oth;
        FIDevExpHelper _dexph;
        CustomGrid mainGrid;
        DataTable _dt;
        MSGHelper _msgh;
        BFD _mainbfd;
        FTransFeaturesData _mainconfigData;

        /// <summary>
        /// The grid is built from the default design first. The role configuration then replaces
        /// _configData, and the window size and B1 lookups read that replaced object.
        /// </summary>
        public ERPSIDuplicateBarcodesUC(DataTable dt, BFD mainbfd, FTransFeaturesData mainconfigData)
        {
            _mainbfd = mainbfd;
            _mainconfigData = mainconfigData;
            _dt = dt;
            _dh = new FusilTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new ERPSIDuplicateBarcodesDesign().GetERPDuplicateBarcodeCols(_configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ERPTransSIDuplicateBarcodeItemBrowse), LoginUserSession._userConfigRoleId, _configData);
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Duplicate Barcodes Window", false, this);
            // Size defaults are applied after configuration, so a configured size of 0 still gives
            // a usable window.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }

        /// <summary>
        /// Rows are loaded only once the window exists, then the first row (index 0) gets focus so
        /// OK has a row to act on.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            AssignTableToBody(_dt);
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
        }

        /// <summary>
        /// Does nothing when no row is focused. Otherwise it always closes the window at the end.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            long bid;
            var bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
            var bodyData = _dexph.GetBodyDataSource(_mainbfd);
            var focusedRow = _dexph.GetFocusedRow(bfd);
            if (focusedRow != null)
            {
                bid = 0;
                // TryParse sets bid to 0 when BId is missing or not numeric, so the search then
                // looks for ParentId 0.
                long.TryParse(focusedRow.GetStringTValue("BId"), out bid);
                // Keeps only main-body rows whose BarcodesData list has an entry with ParentId
                // equal to bid. Rows without a dictionary or without that key are skipped.
                var barcodeData = bodyData.Where(mainRowData =>
                {
                    if (mainRowData._MyDict != null)
                    {
                        if (mainRowData._MyDict.ContainsKey((FCols.BarcodesData).ToString()))
                        {
                            return _dexph.GetBarcodeList(mainRowData).ToList().Where(x => x.ParentId.Equals(bid)).ToList().Count > 0;
                        }
                    }
                    return false;
                });
                if (barcodeData != null)
                {
                    var productBarcodeData = barcodeData.ToList();
                    if (productBarcodeData != null && productBarcodeData.Count > 0)
                    {
                        // The two sums read each matching row's Quantity through GetEditTValue and
                        // through GetDecimalTValue respectively.
                        var ProductBarcodesDataOuqty = productBarcodeData.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Quantity.ToString())));
                        var ProductBarcodesDataInqty = productBarcodeData.Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString()));
                        var balqty = Convert.ToDecimal(focusedRow.GetDecimalTValue(FCols.QuantityBalance.ToString()));
                        // A line is added only while room remains and the balance is non-zero.
                        // With sums 3 and 1 and balance 5, 3 − 1 = 2 < 5, so a line is added. With
                        // balance 0, the message is shown instead.
                        if (Math.Abs(ProductBarcodesDataInqty) - ProductBarcodesDataOuqty < balqty && balqty != 0)
                        {
                            // When the header's DNAQWS flag is true, a separate new line is added
                            // rather than raising the existing one.
                            if (!_mainconfigData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
                            {
                                // Only the first matching line is raised, by one from its own
                                // quantity, so other matching lines keep theirs.
                                productBarcodeData[0].AssignKeyValue(FCols.Quantity.ToString(), productBarcodeData[0].GetDecimalTValue(FCols.Quantity.ToString()) + 1);
                                // Recalculates the raised line against the main header so
                                // dependent values follow the new quantity.
                                new ERPCalculationHelper().ERPBarcodeScanCalculations(productBarcodeData[0], _mainconfigData._headerData, false, true, true, false, _mainbfd);
                            }
                            else
                            {
                                AddingDataToMainGrid(focusedRow, bid);
                            }
                        }
                        else
                        {
                            cwin.Close();
                            _msgh.MessageBox(MessageType.Normal, "Already scanned or Qty exceeded.");
                        }
                    }
                    else
                    {
                        // No main-body line carries this bid yet, so the focused row becomes a new
                        // line.
                        AddingDataToMainGrid(focusedRow, bid);
                    }
                }
                else
                {
                    AddingDataToMainGrid(focusedRow, bid);
                }

                cwin.Close();
            }
        }

        /// <summary>
        /// Builds a main-body row from the main tab's default dictionary and extra zeroed members.
        /// It copies every key of the chosen row over those defaults and then sets the values
        /// specific to a scan. The row is added to the main grid and recalculated.
        /// </summary>
        private void AddingDataToMainGrid(FTransDynamicData data, long bid)
        {
            var bodyDict = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_mainbfd)));
            bodyDict.AddMemberToDict(FCols.Id.ToString(), FDataTypes.Long.ToString(), 0);
            bodyDict.AddMemberToDict(FCols.TransQty.ToString(), FDataTypes.Double.ToString(), 0);
            bodyDict.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.Long.ToString(), 0);
            bodyDict.AddMemberToDict(FCols.QuantityBalance.ToString(), FDataTypes.Decimal.ToString(), 0);
            bodyDict.AddMemberToDict(ERPTransCols.SystemQty.ToString(), FDataTypes.Decimal.ToString(), 0);
            // The copy runs after the defaults are added, so the chosen row's values win over the
            // zeros.
            for (int i = 0; i < data._MyDict.Count; i++)
            {
                var item = data._MyDict.ElementAt(i);
                bodyDict.AssignKeyValue(item.Key, item.Value);
            }

            // The chosen row's RackId becomes the new line's FromRackId.
            bodyDict.AssignKeyValue(ERPTransCols.FromRackId.ToString(), data.GetCMDTValue(ERPTransCols.RackId.ToString()));
            // The new line gets a one-entry barcode list whose ParentId is bid, which is what the
            // OK handler's search matches on a later scan.
            var barcodeData = new List<CommonMstData>();
            var commonData = new CommonMstData();
            commonData.Id = data.GetLongTValue(FCols.Id.ToString());
            commonData.Name = data.GetStringTValue(FCols.BarcodeName.ToString());
            commonData.ParentId = bid;
            barcodeData.Add(commonData);
            bodyDict.AddMemberToDict(FCols.BarcodesData.ToString(), FDataTypes.CommonDataList.ToString(), barcodeData);
            bodyDict.AssignKeyValue(FCols.TransId.ToString(), _mainconfigData._headerData.GetCMDTValue(FCols.OriginalTransId.ToString()));
            // Quantity is set after the copy, so every added line starts at 1 whatever the source
            // row held.
            bodyDict.AssignKeyValue(FCols.Quantity.ToString(), 1);
            _dexph.AddItemsToSource(_mainbfd, bodyDict);
            new ERPCalculationHelper().ERPBarcodeScanCalculations(bodyDict, _mainconfigData._headerData, false, true, true, false, _mainbfd);
        }

        /// <summary>
        /// One grid row is made per DataTable row. Every column is copied by name onto a default
        /// dictionary, which also declares BId so the OK handler can read it.
        /// </summary>
        void AssignTableToBody(DataTable dt)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // An empty table leaves the grid empty, and the first-row focus in Cwin_Loaded then
            // has no row to select.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var bodyDict = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                bodyDict.AddMemberToDict(FCols.Id.ToString(), FDataTypes.Long.ToString(), 0);
                bodyDict.AddMemberToDict(FCols.TransQty.ToString(), FDataTypes.Double.ToString(), 0);
                bodyDict.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.Long.ToString(), 0);
                bodyDict.AddMemberToDict(FCols.QuantityBalance.ToString(), FDataTypes.Decimal.ToString(), 0);
                bodyDict.AddMemberToDict(ERPTransCols.SystemQty.ToString(), FDataTypes.Decimal.ToString(), 0);
                bodyDict.AddMemberToDict("BId", FDataTypes.Long.ToString(), 0);
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    DataColumn column = dt.Columns[j];
                    bodyDict.AssignKeyValue(column.ColumnName, dt.Rows[i][column]);
                }
                _dexph.AddItemsToSource(bfd, bodyDict);
            }
        }

        /// <summary>
        /// Only zero values are replaced. For example, height 0 and width 800 become 400 and 800.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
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

        public void GetConfigData(object sender)
        {
            // When the configuration helper reports a change, this window closes and a new
            // instance is built from the same inputs, so the constructor reads the configuration
            // again.
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.ERPTransSIDuplicateBarcodeItemBrowse, _configData, this))
            {
                cwin.Close();
                new ERPSIDuplicateBarcodesUC(_dt, _mainbfd, _mainconfigData).cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the unconfigured design, built on a fresh object.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new ERPSIDuplicateBarcodesDesign().GetERPDuplicateBarcodeCols(new FTransFeaturesData(0));
        }

        /// <summary>
        /// Restore also returns the fresh default design, the same result as the button handler.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new ERPSIDuplicateBarcodesDesign().GetERPDuplicateBarcodeCols(new FTransFeaturesData(0));
        }
    }

    /// <summary>
    /// Defines the single body tab, B1, shown in the duplicate-barcode dialog.
    /// </summary>
    public struct ERPSIDuplicateBarcodesDesign
    {
        internal FTransFeaturesData GetERPDuplicateBarcodeCols(FTransFeaturesData configData)
        {
            // One design row of height 100 holds the body grid.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 100 });

            BFD scanBodyDetails = new BFD(1);
            scanBodyDetails.TabName = "Duplicate";
            scanBodyDetails.RequiredFooter = 1;
            // Footer is enabled and the filter row is turned off through SetDonotShowFilterRow(1).
            scanBodyDetails.SetDonotShowFilterRow(1);
            scanBodyDetails.address = FTabs.B1.ToString();
            // The pre-increment numbers the columns from 1, so FIProduct is 1 and FINarration is
            // 27.
            int colCount = 0;
            scanBodyDetails.bodyColsList.Add(new FIProduct(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FIBarcodes(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FIBalQty(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FIRack(++colCount, scanBodyDetails.address, true, true).colData);
            scanBodyDetails.bodyColsList.Add(new FIBrand(++colCount, scanBodyDetails.address, true, true).colData);
            scanBodyDetails.bodyColsList.Add(new FICategory(++colCount, scanBodyDetails.address, true, true).colData);
            scanBodyDetails.bodyColsList.Add(new FISubCategory(++colCount, scanBodyDetails.address, true, true).colData);
            scanBodyDetails.bodyColsList.Add(new FIType(++colCount, scanBodyDetails.address, true, true).colData);
            scanBodyDetails.bodyColsList.Add(new FIColour(++colCount, scanBodyDetails.address, true, true).colData);
            scanBodyDetails.bodyColsList.Add(new FISize(++colCount, scanBodyDetails.address, true, true).colData);
            scanBodyDetails.bodyColsList.Add(new FIPartNo(++colCount, scanBodyDetails.address, true, true).colData);
            scanBodyDetails.bodyColsList.Add(new FINLC(++colCount, scanBodyDetails.address, true).colData);
            scanBodyDetails.bodyColsList.Add(new FIRate(++colCount, scanBodyDetails.address, true).colData);
            scanBodyDetails.bodyColsList.Add(new FIGross(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FIMRP(++colCount, scanBodyDetails.address, true).colData);
            scanBodyDetails.bodyColsList.Add(new FIDiscRate(++colCount, scanBodyDetails.address, true).colData);
            scanBodyDetails.bodyColsList.Add(new FIDisc(++colCount, scanBodyDetails.address, true).colData);
            scanBodyDetails.bodyColsList.Add(new FIGMD(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FIAV(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FICGSTRate(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FICGST(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FISGSTRate(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FISGST(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FIIGSTRate(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FIIGST(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FINet(++colCount, scanBodyDetails.address).colData);
            scanBodyDetails.bodyColsList.Add(new FINarration(++colCount, scanBodyDetails.address).colData);

            configData.BfdList.Add(scanBodyDetails);
            return configData;
        }

    }
}
