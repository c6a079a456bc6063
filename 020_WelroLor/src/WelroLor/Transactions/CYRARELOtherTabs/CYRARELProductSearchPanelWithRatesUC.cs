/*
 * Shows a modal search panel that loads product rows from a DataTable into a grid, lets the user
 * tick rows and enter quantities, and closes with OK once every ticked row has a positive Qty. The
 * constructor builds the layout from design defaults overlaid with the role's saved configuration,
 * then opens the window. Its Loaded handler fills the grid through GetQuery and
 * BodyFillingProcessByBarcode, and confirms on its own when only one row exists.
 * AddAllProductsToBody merges a chosen row into a body grid. It either adds the row's Qty to an
 * existing row with the same batch value, or builds a new row through AddProductsToBody and
 * AddProducts, then recalculates and refreshes summaries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions.CYRARELOtherTabs
{
    /// <summary>
    /// Sub-window for the product search with rates; _configData, _dt and _mainHeaderData are
    /// shared by the constructor, the Loaded handler and the reopen path in GetConfigData.
    /// </summary>
    public class CYRARELProductSearchPanelWithRatesUC:LandevelBaseTrans, IFSubWindowConfig
    {
        private FIDevExpHelper _dexph = new FIDevExpHelper();
        private LandevelTransDesigner _dh;
        public CustomWindow cwin;
        private FRGFHelper _cyrarelHelp = new FRGFHelper();
        private CustomContextMenu _contextMenu;
        /// <summary>
        /// Set by GetQuery when there are no rows to show, and checked before ShowDialog.
        /// </summary>
        private bool _isclose;
        /// <summary>
        /// Source rows for the grid, kept so GetConfigData can rebuild the window with the same
        /// data.
        /// </summary>
        private DataTable _dt;
        /// <summary>
        /// Header values passed to the calculation helper for every row filled from _dt.
        /// </summary>
        private FTransDynamicData _mainHeaderData;
        /// <summary>
        /// Order matters: design columns, then role configuration, then the header grid and B1
        /// context menu, then the window, size defaults and event wiring, and only then the dialog
        /// is shown.
        /// </summary>
        public CYRARELProductSearchPanelWithRatesUC(DataTable dt, FTransDynamicData mainHeaderData)
        {
            _dt = dt;
            _mainHeaderData = mainHeaderData;
            this._contextMenu = new CustomContextMenu();
            this._dh = new LandevelTransDesigner(this);
           
            CYRARELProductSearchPanelWithRatesDesign d = new CYRARELProductSearchPanelWithRatesDesign(this);
            _configData = d.GetSearchPanelCols();

            // Overlays the role's saved settings for this screen on the design defaults, replacing
            // the object built just above.
            this._configData = new global::FI_TransDesigner.Helpers.FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.CYRARELProductSearchPanelWithRatesUC, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
      
            Grid header = this._dh.GetHeaderDesignProcess(_configData);

            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _cyrarelHelp.AddContextMenuToGrid(bfd, this._contextMenu);

            cwin = new CustomWindow(header, "OK", "Close", "Search Panel", false, this);
            // Saved configuration may carry zero sizes, so defaults are applied before the window
            // is sized.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            cwin.Loaded += new RoutedEventHandler(cwin_Loaded);
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);

            if (!this._isclose)
                cwin.ShowDialog();
        }

        /// <summary>
        /// Replaces only zero values and mutates the object it is given. Example: height 0 and
        /// width 800 become 400 by 800.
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
        /// Filling happens here rather than in the constructor because cwin must already exist when
        /// GetQuery closes it; focus is set after the rows are in place.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            GetQuery();
            FControlsFocusHelper fcthp = new FControlsFocusHelper();
            fcthp.ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// OK closes the window only when at least one row is ticked and every ticked row has a Qty
        /// above zero; otherwise it stays open.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            bool isvalidate = false;
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var rows = Enumerable.ToList(_dexph.GetBodyDataSource(bfd));
            // With no grid rows, nothing is shown and isvalidate stays false, so the window stays
            // open.
            if (rows != null && rows.Count > 0)
            {
                var grpList = Enumerable.ToList(Enumerable.Where(rows, (x) => x.GetBooleanTValue(CYRARELColNames.Select.ToString())));
                if (grpList.Count > 0)
                {
                    // Stops at the first ticked row with a non-positive Qty. Example: ticked Qty
                    // values 2, 0 and 5 show the message at the second row and leave the window
                    // open.
                    for (int i = 0; i < grpList.Count; i++)
                    {
                        if (grpList[i].GetDecimalTValue(FCols.Qty.ToString()) > 0)
                        {
                            isvalidate = true;
                        }
                        else
                        {
                            isvalidate = false;
                            new MSGHelper().MessageBox(MessageType.Information, "Qty should be greaterthan zero.");
                            break;
                        }
                    }
                }
                else
                {                
                    new MSGHelper().MessageBox(MessageType.Information, "Please select atleast one row");
                }
            }

            if(isvalidate)
            {
                cwin.OKClicked = true;
                cwin.Close();
            }            
        }

        /// <summary>
        /// Returns the body row that was added or updated, or null when a merge is refused, so
        /// callers must handle null.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

            // When the header's DNAQWS flag is true, no merge is attempted and each call adds a
            // new body row.
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
            {
                var existData = _dexph.GetBodyDataSource(bfd);
                if (existData != null && existData.Count > 0)
                {
                    // Finds existing body rows whose batch matches the incoming row's BBatchName;
                    // only the first match is merged into.
                    List<FTransDynamicData> bodyData = new GetVarValue().GetListByBIdValues(existData, rowData.GetLongTValue(FCols.BBatchName.ToString()));
                    if (bodyData != null && bodyData.Count() > 0)
                    {
                        // tmpQty is the value from GetEditTValue, subtracted in the limit check
                        // below.
                        decimal tmpQty = System.Convert.ToDecimal(bodyData[0].GetEditTValue(FCols.Qty.ToString()));
                        decimal bodyQty = bodyData[0].GetDecimalTValue(FCols.Qty.ToString());
                        decimal avlQty = rowData.GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString());
                        // The merge is allowed only when available stock is non-zero and the
                        // absolute body quantity minus the edit-time quantity, plus the row's Qty,
                        // does not exceed it.
                        // Example: body Qty 3, edit value 1, row Qty 2, available 5:
                        // 3 - 1 + 2 = 4 <= 5, so the row's Qty is added to 3.
                        if ((Math.Abs(bodyQty) - tmpQty + rowData.GetDecimalTValue(FCols.Qty.ToString())) <= avlQty && avlQty != 0)
                        {
                            // The merge path runs the calculation helper with a different flag set
                            // than the new-row path, then reapplies row-add calculations and
                            // summaries.
                            bodyData[0].AssignKeyValue(FCols.Qty.ToString(), bodyData[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString()));
                            new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyData[0], configData._headerData, false, false, false, true, FMData);
                            new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, bodyData[0], configData);
                            _dexph.UpdateBodySummaryData(bfd);
                            return bodyData[0];
                        }
                        else
                        {
                            // Covers both a full quantity and a zero available stock.
                            new MSGHelper().MessageBox(MessageType.Information, "Already scanned or Qty exceeded.");
                            return null;
                        }
                    }
                    else
                    {
                        return AddProductsToBody(bfd, rowData, configData);
                    }
                }
                else
                {
                    return AddProductsToBody(bfd, rowData, configData);
                }
            }
            else
                return AddProductsToBody(bfd, rowData, configData);

        }

        /// <summary>
        /// Builds a new row from the grid's default column dictionary, fills it from rowData, and
        /// adds it to the grid before running calculations and the summary update.
        /// </summary>
        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

            bodyData = AddProducts(rowData, bodyData, configData, bfd);
            _dexph.AddItemsToSource(bfd, bodyData);

            // Rows with an MRP above zero pass false as the first calculation flag; rows without
            // one pass true.
            if (rowData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyData, configData._headerData, false, true, true, false, FMData);
            }
            else
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyData, configData._headerData, true, true, true, false, FMData);
            }
            _dexph.UpdateBodySummaryData(bfd);
            return bodyData;
        }

        /// <summary>
        /// Copies item, tax, attribute, batch and rate fields from rowData into bodyData, then adds
        /// header-derived values and barcode details.
        /// </summary>
        private FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData, BFD bfd)
        {
            bodyData.AssignKeyValue(FCols.ItemId.ToString(), rowData.GetCMDTValue(FCols.ItemId.ToString()));
            bodyData.AssignKeyValue(FCols.ItemName.ToString(), rowData.GetStringTValue(FCols.ItemName.ToString()));
            bodyData.AssignKeyValue(FCols.BIGSTId.ToString(), rowData.GetCMDTValue(FCols.BIGSTId.ToString()));
            bodyData.AssignKeyValue(FCols.BCGSTId.ToString(), rowData.GetCMDTValue(FCols.BCGSTId.ToString()));
            bodyData.AssignKeyValue(FCols.BSGSTId.ToString(), rowData.GetCMDTValue(FCols.BSGSTId.ToString()));
            bodyData.AssignKeyValue(FCols.BCessId.ToString(), rowData.GetCMDTValue(FCols.BCessId.ToString()));
            bodyData.AssignKeyValue(FCols.BHCessId.ToString(), rowData.GetCMDTValue(FCols.BHCessId.ToString()));
            bodyData.AssignKeyValue(FCols.BBrandId.ToString(), rowData.GetCMDTValue(FCols.BBrandId.ToString()));
            bodyData.AssignKeyValue(FCols.BStyleId.ToString(), rowData.GetCMDTValue(FCols.BStyleId.ToString()));
            bodyData.AssignKeyValue(FCols.BColorId.ToString(), rowData.GetCMDTValue(FCols.BColorId.ToString()));
            bodyData.AssignKeyValue(FCols.BSizeId.ToString(), rowData.GetCMDTValue(FCols.BSizeId.ToString()));
            bodyData.AssignKeyValue(FCols.BPatternId.ToString(), rowData.GetCMDTValue(FCols.BPatternId.ToString()));
            bodyData.AssignKeyValue(FCols.PrintBarcode.ToString(), rowData.GetStringTValue(FCols.PrintBarcode.ToString()));
            bodyData.AssignKeyValue(FCols.BatchName.ToString(), rowData.GetStringTValue(FCols.BatchName.ToString()));
            bodyData.AssignKeyValue(FCols.ItemCode.ToString(), rowData.GetStringTValue(FCols.ItemCode.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), rowData.GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString()));
            bodyData.AssignKeyValue(FCols.MRP.ToString(), rowData.GetDecimalTValue(FCols.MRP.ToString()));
            bodyData.AssignKeyValue(FCols.CessPer.ToString(), rowData.GetDecimalTValue(FCols.CessPer.ToString()));
            bodyData.AssignKeyValue(FCols.GSTPercent.ToString(), rowData.GetDecimalTValue(FCols.GSTPercent.ToString()));
            bodyData.AssignKeyValue(FCols.Rate.ToString(), rowData.GetDecimalTValue(FCols.Rate.ToString()));
            bodyData.AssignKeyValue(FCols.FCC.ToString(), rowData.GetDecimalTValue(FCols.FCC.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), rowData.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
            // Token, WSP and OSP values are copied only when the matching login feature is on;
            // otherwise bodyData keeps its default for those keys.
            if (LoginUserFeatures.EnableToken)
            {
                bodyData.AssignKeyValue(CYRARELColNames.TokenRate.ToString(), rowData.GetDecimalTValue(CYRARELColNames.TokenRate.ToString()));
                bodyData.AssignKeyValue(CYRARELColNames.TokenAmt.ToString(), rowData.GetDecimalTValue(CYRARELColNames.TokenAmt.ToString()));
            }
            if (LoginUserFeatures.EnableWSP)
            {
                bodyData.AssignKeyValue(CYRARELColNames.WSP.ToString(), rowData.GetDecimalTValue(CYRARELColNames.WSP.ToString()));
            }
            if (LoginUserFeatures.EnableOSP)
            {
                bodyData.AssignKeyValue(CYRARELColNames.OSP.ToString(), rowData.GetDecimalTValue(CYRARELColNames.OSP.ToString()));
            }
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));

            // Barcode and batch are added as Long-typed members, though read from rowData as
            // strings.
            bodyData.AddMemberToDict(FCols.BBarcodeId.ToString(), FDataTypes.Long.ToString(), rowData.GetStringTValue(FCols.BBarcodeId.ToString()));
            bodyData.AddMemberToDict(FCols.BBatchName.ToString(), FDataTypes.Long.ToString(), rowData.GetStringTValue(FCols.BBatchName.ToString()));
            // Holds a single entry built from the values just stored: barcode id, item name
            // trimmed of leading and trailing commas, and the batch as parent.
            bodyData.AddMemberToDict(FCols.RefBarVarBatchList.ToString(), FDataTypes.ListCommonMstData.ToString(),
                                                            new List<CommonMstData>
                                                            {
                                                            new CommonMstData
                                                            {
                                                                Id = bodyData.GetLongTValue(FCols.BBarcodeId.ToString()),
                                                                Name = bodyData.GetStringTValue(FCols.ItemName.ToString()).Trim(','),
                                                                ParentId = rowData.GetLongTValue(FCols.BBatchName.ToString()),
                                                            }
                                                            });
            // Company and bin come from the header, not from rowData.
            bodyData.AssignKeyValue(FCols.ClmId.ToString(), configData._headerData.GetCMDTValue(FCols.CompId.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            // Runs last, so it sees every field set above.
            new BarcodeVersion2Helper().BarcodeDetailsProcess(rowData, bodyData);
            return bodyData;
        }

        /// <summary>
        /// When the body Qty cell loses focus with a Qty greater than SPAvlQty, Qty is reset to 0.
        /// Example: available 4 and Qty 6 gives 0; Qty 4 is kept.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {

            if (columnData != null)
            {
                if (columnData.Address.StartsWith("B"))
                {
                    BFD _bfd;
                    _bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        if (columnData.ColumnName == "Qty")
                        {
                            if (rowData.GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()) < rowData.GetDecimalTValue(FCols.Qty.ToString()))
                                rowData.AssignKeyValue(FCols.Qty.ToString(), 0);
                        }
                    }
                }
            }

            // The base handler runs in every case, after any Qty reset.
            return base.LostKeyboardFocus(sender, columnData, rowData);

        }
        /// <summary>
        /// Fills the grid and focuses the first row; with exactly one row it confirms at once,
        /// since that row is already ticked, without going through btnOk_Click.
        /// </summary>
        private void GetQuery()
        {
            if (_dt != null && _dt.Rows.Count > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                BodyFillingProcessByBarcode(_dt, bfd);
                _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                if(_dt.Rows.Count==1)
                {
                    cwin.OKClicked = true;
                    cwin.Close();
                }


            }
            else
            {
                // No rows: the user is told, _isclose is set and the window closes without OK.
                new MSGHelper().MessageBox(MessageType.Information, "There are no barcodes for selected attributies.");
                this._isclose = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// For each DataTable row, builds a grid row with barcode, IGST percent and batch preset to
        /// 0, then copies each column's value over them.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    bodyData.AddMemberToDict(FCols.BBarcodeId.ToString(), FDataTypes.Long.ToString(), 0);
                    bodyData.AddMemberToDict(FCols.IGSTPer.ToString(), FDataTypes.Decimal.ToString(), 0);
                    bodyData.AddMemberToDict(FCols.BBatchName.ToString(), FDataTypes.Long.ToString(), 0);
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        // With no body columns configured, no DataTable values are copied and rows
                        // keep their defaults.
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // Matches a DataTable column to a grid column by TableColumnName. On a
                            // match the value is stored as a string under the grid's ColumnName;
                            // otherwise it is stored raw under the DataTable column name.
                            var columnName = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (columnName != null && columnName.Count() > 0)
                            {
                                string bColName = dt.Rows[i][dc].ToString();
                                bodyData.AssignKeyValue(columnName[0].ColumnName, bColName);
                            }
                            else
                            {
                                bodyData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                            }
                        }
                    }

                    // Uses the header passed to the constructor, not the one in _configData.
                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyData, _mainHeaderData, true, false, false, false, FMData);
                    // A single row is ticked so GetQuery's automatic close returns it as selected.
                    if (dt.Rows.Count == 1)
                    {
                        bodyData.AssignKeyValue(CYRARELColNames.Select.ToString(), true);
                    }
                    _dexph.AddItemsToSource(bfd, bodyData);
                }
            }
        }

        /// <summary>
        /// When the configuration helper reports a change, closes this window and opens a new
        /// instance with the same rows and header, so the new settings take effect.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.CYRARELProductSearchPanelWithRatesUC, _configData, this))
            {
                this.cwin.Close();
                new CYRARELProductSearchPanelWithRatesUC(_dt, _mainHeaderData);
            }
        }

        /// <summary>
        /// Returns the design defaults without the window-size defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            CYRARELProductSearchPanelWithRatesDesign dpd = new CYRARELProductSearchPanelWithRatesDesign();
            return dpd.GetSearchPanelCols();
        }
        /// <summary>
        /// Restoring returns the design defaults with zero sizes replaced by 400 by 1000.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            CYRARELProductSearchPanelWithRatesDesign d = new CYRARELProductSearchPanelWithRatesDesign();

            FTransFeaturesData configData = d.GetSearchPanelCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
