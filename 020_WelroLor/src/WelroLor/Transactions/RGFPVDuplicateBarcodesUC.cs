/*
 * Shows a modal grid of candidate rows for a barcode that matched more than one item. On OK it
 * either raises the quantity of a matching line already in the calling screen's main grid or
 * appends a new line to it. The constructor builds the grid layout from
 * RGFPVDuplicateBarcodesDesign, applies the role's saved screen configuration and wires the window
 * events. The rows themselves are loaded from the supplied DataTable only when the window's Loaded
 * event fires. The popup and the main grid are linked through the BId value: OK looks for main
 * rows whose Barcodes list holds an entry with that ParentId, and AddingDataToMainGrid writes that
 * same ParentId into each row it creates.
 */
using CalroVio;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public class RGFPVDuplicateBarcodesUC : FusilBaseTrans, IFSubWindowConfig
    {
        private FusilTransDesigner _dh;
        public FI_MessageLib.Default.CustomWindow cwin;
        public FusilTransProcess _oth;
        private FIDevExpHelper _dexph;
        CustomGrid mainGrid;
        DataTable _dt;
        private MSGHelper _msgh;
        /// <summary>
        /// _mainbfd and _mainconfigData belong to the calling screen; rows are added to or updated
        /// in _mainbfd's source, and header values are read from _mainconfigData, while _configData
        /// describes only this popup.
        /// </summary>
        BFD _mainbfd;
        FTransFeaturesData _mainconfigData;

        public RGFPVDuplicateBarcodesUC(DataTable dt, BFD mainbfd, FTransFeaturesData mainconfigData)
        {
            _mainbfd = mainbfd;
            _mainconfigData = mainconfigData;
            _dt = dt;
            _dh = new FusilTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // Starts from an empty feature set and adds the popup's single body grid, so the
            // column layout is defined in code before any stored configuration is applied.
            _configData = new RGFPVDuplicateBarcodesDesign().GetCYRARELDuplicateBarcodeCols(_configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The role-specific configuration is applied after the grid has been built from the
            // base design; the window size read below comes from this configured result.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.RGFPVDuplicateBarcodes), LoginUserSession._userConfigRoleId, _configData);
            cwin = new FI_MessageLib.Default.CustomWindow(mainGrid, "OK", "Close", "Duplicate Barcodes Window", false, this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;

        }

        /// <summary>
        /// Rows are loaded only once the window has loaded, and then the first row is focused, so
        /// OK acts on row 0 unless the user moves the focus.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            AssignTableToBody(_dt);
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
        }

        /// <summary>
        /// Resolves the focused popup row against the main grid; when no row is focused nothing
        /// happens and the window stays open.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            long bid;
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> mainterms = _dexph.GetBodyDataSource(_mainbfd);

            var data = _dexph.GetFocusedRow(bfd);
            if (data != null)
            {
                bid = 0L;
                // A BId that is missing or not a number leaves bid at 0, so only main rows whose
                // barcode entries have ParentId 0 will match.
                long.TryParse(data.GetStringTValue("BId"), out bid);
                // Selects main-grid rows that carry a Barcodes member with at least one entry
                // whose ParentId equals bid; a row with no dictionary or no Barcodes key never
                // matches. The query is deferred and runs when ToList is called.
                var Filtered = mainterms.Where(mainRowData =>
                 {
                     if (mainRowData._MyDict != null)
                     {
                         if (mainRowData._MyDict.ContainsKey(FCols.Barcodes.ToString()))
                         {
                             return _dexph.GetBarcodeList(mainRowData).
                             ToList().
                             Where(x => x.ParentId.Equals(bid)).
                             ToList().Count > 0;
                         }
                     }
                     return false;
                 });
                if (Filtered != null)
                {
                    var FilteredList = Filtered.ToList();

                    if (FilteredList != null && FilteredList.Count > 0)
                    {
                        // softwarequantity sums the Qty edit values of the matching rows and
                        // physicalquantity sums their current Qty values; reqQty is the focused
                        // popup row's BalQty.
                        decimal softwarequantity = FilteredList.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString())));
                        decimal physicalquantity = FilteredList.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                        decimal reqQty = Convert.ToDecimal(data.GetDecimalTValue(FCols.BalQty.ToString()));

                        // Another unit is accepted only while the absolute physical total minus
                        // the software total stays below BalQty, and a BalQty of 0 always goes to
                        // the error. Example: physical 5, software 3, BalQty 4 gives 2 < 4,
                        // accepted; physical 7 gives 4, which is not below 4, so the error is
                        // shown.
                        if (Math.Abs(physicalquantity) - softwarequantity < reqQty && reqQty != 0)
                        {
                            // When the header flag DNAQWS is false, a repeat scan adds to the
                            // existing line; when it is true, each scan gets its own new line of
                            // quantity 1.
                            if (!_mainconfigData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
                            {
                                // The new value is the first row's own quantity plus one,
                                // written into the first row only.
                                FilteredList[0].AssignKeyValue(FCols.Qty.ToString(), FilteredList[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                                // Recalculates the changed row's derived values and then the main
                                // grid's row-add calculations, so the increment shows in the
                                // amounts as well as in the quantity.
                                new CYRARELCalculationHelper().CYRARELCalculations(bfd, FilteredList[0], _mainconfigData._headerData, false, true, false, false, FMData);
                                new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, FilteredList[0], _mainconfigData);
                            }
                            else
                            {
                                AddingDataToMainGrid(data, bid, bfd);
                            }
                        }
                        else
                        {
                            this.cwin.Close();
                            _msgh.MessageBox(MessageType.Error, "Already scanned or Qty exceeded.");
                        }
                    }
                    else
                    {
                        AddingDataToMainGrid(data, bid, bfd);
                    }
                }
                else
                {
                    AddingDataToMainGrid(data, bid, bfd);
                }
                // Every path that had a focused row ends by closing the popup.
                cwin.Close();
            }
        }

        /// <summary>
        /// Builds a new main-grid row from the main body's default dictionary, copies every value
        /// of the chosen popup row into it, and appends it to the main source with Qty 1.
        /// </summary>
        private void AddingDataToMainGrid(FTransDynamicData data, long bid, BFD bfd)
        {
            #region Data Modification
            var dessss = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_mainbfd)));
            // Int1, Sno, PId and BalQty are declared with 0 before the popup row's values are
            // copied over them.
            dessss.AddMemberToDict(FCols.Int1.ToString(), FDataTypes.Integer.ToString(), 0);
            dessss.AddMemberToDict(FCols.Sno.ToString(), FDataTypes.Long.ToString(), 0);
            dessss.AddMemberToDict(FCols.PId.ToString(), FDataTypes.Integer.ToString(), 0);
            dessss.AddMemberToDict(FCols.BalQty.ToString(), FDataTypes.Decimal.ToString(), 0);

            for (int i = 0; i < data._MyDict.Count; i++)
            {
                var KeyVal = data._MyDict.ElementAt(i);
                dessss.AssignKeyValue(KeyVal.Key, KeyVal.Value);
            }
            var lst = new List<CommonMstData>();

            // The single barcode entry stores the popup row's Int1 as Id, its Barcode text with
            // leading and trailing commas trimmed as Name (",8901," becomes "8901"), and bid as
            // ParentId, which is the value the OK handler matches on for later scans.
            var cmd = new CommonMstData();
            cmd.Id = data.GetLongTValue(FCols.Int1.ToString());
            cmd.Name = (data.GetStringTValue(FCols.Barcode.ToString())).Trim(new char[] { ',' });
            cmd.ParentId = bid;
            lst.Add(cmd);

            dessss.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.ConcurrentBag.ToString(), lst);
            // OTId and BBinId are taken from the calling header's PVTId and HBinId, so the new
            // line follows the header's selections rather than the popup row's.
            dessss.AssignKeyValue(FCols.OTId.ToString(), _mainconfigData._headerData.GetCMDTValue(FCols.PVTId.ToString()));
            dessss.AssignKeyValue(CYRARELColNames.BBinId.ToString(), _mainconfigData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            // Qty is set after the copy, so any Qty carried by the popup row is replaced by 1.
            dessss.AssignKeyValue(FCols.Qty.ToString(), 1);
            #endregion
            _dexph.AddItemsToSource(_mainbfd, dessss);
            new CYRARELCalculationHelper().CYRARELCalculations(bfd, dessss, _mainconfigData._headerData, false, true, false, false, FMData);
        }

        /// <summary>
        /// Turns each DataTable row into a dynamic row for the popup grid, matching values to
        /// members by column name; an empty table leaves the grid empty.
        /// </summary>
        private void AssignTableToBody(DataTable dt)
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            for (int k = 0; k < dt.Rows.Count; k++)
            {
                var tData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                tData.AddMemberToDict(FCols.Int1.ToString(), FDataTypes.Integer.ToString(), 0);
                tData.AddMemberToDict(FCols.Sno.ToString(), FDataTypes.Long.ToString(), 0);
                tData.AddMemberToDict(FCols.PId.ToString(), FDataTypes.Integer.ToString(), 0);
                tData.AddMemberToDict(FCols.BalQty.ToString(), FDataTypes.Decimal.ToString(), 0);
                // BId is declared here because the OK handler reads it from the focused row to
                // find matching main-grid lines.
                tData.AddMemberToDict("BId", FDataTypes.Integer.ToString(), 0);

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    DataColumn column = dt.Columns[i];
                    tData.AssignKeyValue(column.ColumnName, dt.Rows[k][column]);
                }
                _dexph.AddItemsToSource(bfd, tData);
            }
        }

        /// <summary>
        /// Fills in a default only for a dimension stored as 0, for example a saved height of 0
        /// becomes 400 while a saved width of 1200 is kept.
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
        /// When the helper reports that the sub-window configuration was saved, the popup is closed
        /// and a fresh instance is opened with the same data, since layout and size are only read
        /// in the constructor.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.RGFPVDuplicateBarcodes, _configData, this))
            {
                cwin.Close();
                new RGFPVDuplicateBarcodesUC(_dt, _mainbfd, _mainconfigData).cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Both the configure and the restore actions return the column design from
        /// RGFSIDuplicateBarcodesDesign applied to the current _configData.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new RGFSIDuplicateBarcodesDesign().GetCYRARELDuplicateBarcodeCols(_configData);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new RGFSIDuplicateBarcodesDesign().GetCYRARELDuplicateBarcodeCols(_configData);
        }
    }

    /// <summary>
    /// Defines the popup's layout: one design row of height 100 and one body grid named Duplicate,
    /// with a footer, no filter row and 30 columns.
    /// </summary>
    public struct RGFPVDuplicateBarcodesDesign
    {
        internal FTransFeaturesData GetCYRARELDuplicateBarcodeCols(FTransFeaturesData configData)
        {
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 100
            });
            BFD bfd;
            int j = 0;

            bfd = new BFD(1);
            bfd.TabName = "Duplicate";
            bfd.RequiredFooter = 1;
            bfd.SetDonotShowFilterRow(1);
            bfd.address = FTabs.Body.ToString();

            #region Body Columns
            // Each column takes its position from ++j, so positions run from 1 to 30 in the order
            // added; inserting a column shifts every later position by one.
            j = 0;
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIProduct(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIBarcodes(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIBalQty(++j, bfd.address).colData);

            #region Brand
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIBrand(++j, bfd.address, true, true).colData);
            #endregion

            #region Category
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICategory(++j, bfd.address, true, true).colData);
            #endregion

            #region SubCategory
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISubCategory(++j, bfd.address, true, true).colData);
            #endregion

            #region Type
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIType(++j, bfd.address, true, true).colData);
            #endregion

            #region Colour
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIColour(++j, bfd.address, true, true).colData);
            #endregion

            #region Size
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISize(++j, bfd.address, true, true).colData);
            #endregion

            #region SubType
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISubType(++j, bfd.address, true, true).colData);
            #endregion

            #region Fit
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIFit(++j, bfd.address, true, true).colData);
            #endregion

            #region Fashion
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIFashion(++j, bfd.address, true, true).colData);
            #endregion

            #region Pattern
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIPattern(++j, bfd.address, true, true).colData);
            #endregion

            #region PartNo
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIPartNo(++j, bfd.address, true, true).colData);
            #endregion

            #region NLC
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINLC(++j, bfd.address, true).colData);
            #endregion

            #region Rate
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIRate(++j, bfd.address, true).colData);
            #endregion

            #region Gross
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGross(++j, bfd.address).colData);
            #endregion

            #region MRP
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIMRP(++j, bfd.address, true).colData);
            #endregion

            #region DiscRate
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIDiscRate(++j, bfd.address, true).colData);
            #endregion

            #region Disc
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIDisc(++j, bfd.address, true).colData);
            #endregion

            #region GMD
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGMD(++j, bfd.address).colData);
            #endregion

            #region AV
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIAV(++j, bfd.address).colData);
            #endregion

            #region CGSTRate
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICGSTRate(++j, bfd.address).colData);
            #endregion

            #region CGST
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICGST(++j, bfd.address).colData);
            #endregion

            #region SGSTRate
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISGSTRate(++j, bfd.address).colData);
            #endregion

            #region SGST
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISGST(++j, bfd.address).colData);
            #endregion

            #region IGSTRate
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIIGSTRate(++j, bfd.address).colData);
            #endregion

            #region IGST
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIIGST(++j, bfd.address).colData);
            #endregion

            #region Net
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINet(++j, bfd.address).colData);
            #endregion

            #region Narration
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINarration(++j, bfd.address).colData);
            #endregion
            #endregion

            // The finished body descriptor is added to BfdList, where GetBFD later finds it by the
            // Body address.
            configData.BfdList.Add(bfd);
            return configData;
        }
    }
}
