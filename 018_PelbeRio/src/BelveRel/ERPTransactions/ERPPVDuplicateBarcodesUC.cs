/*
 * Shows a modal window listing candidate items that share a scanned barcode, and applies the
 * chosen one to a main transaction grid. The constructor builds the grid from
 * ERPPVDuplicateBarcodesDesign, applies the saved screen configuration and sizes the window.
 * Loading the window fills the grid from the DataTable. Clicking OK either raises the quantity on
 * a matching main-grid line or adds a new line, and then closes the window. The main grid's body
 * and header data are shared with the caller through _mainbfd and _mainconfigData, and both
 * recalculation paths run on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Data.SqlClient;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_MessageLib.Helper;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using System.Security.Policy;
using System.Printing;
using System.Security.Cryptography;
using DevExpress.Printing;
using DevExpress.Xpf.Printing;

namespace BelveRel.ERPTransactions
{
    public class ERPPVDuplicateBarcodesUC : FusilBaseTrans, IFSubWindowConfig
    {
        #region Private Properties
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        public FusilTransProcess _oth;
        private FIDevExpHelper _dexph;
        CustomGrid mainGrid;

        System.Data.DataTable _dt;
        MSGHelper _msgh;
        BFD _mainbfd;
        FTransFeaturesData _mainconfigData;
        #endregion

        #region Constructor

        /// <summary>
        /// dt supplies the rows to list. mainbfd and mainconfigData belong to the calling screen
        /// and are changed when the user clicks OK.
        /// </summary>
        public ERPPVDuplicateBarcodesUC(System.Data.DataTable dt, BFD mainbfd, FTransFeaturesData mainconfigData)
        {
            _mainbfd = mainbfd;
            _mainconfigData = mainconfigData;
            _dt = dt;
            _dh = new FusilTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new ERPPVDuplicateBarcodesDesign().GetERPDuplicateBarcodeCols(_configData);
            // The grid is built from the default design before the stored role configuration is
            // applied to _configData on the next line.
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.DuplicateItemList), LoginUserSession._userConfigRoleId, _configData);

            cwin = new CustomWindow(mainGrid, "OK", "Close", "Duplicate Barcodes Window", false, this);
            // A stored height or width of zero is replaced by 400 or 1000.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }

        /// <summary>
        /// The grid is filled only after the window loads, and then the first row (index 0) gets
        /// focus, so pressing OK at once picks that row.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            AssignTableToBody(_dt);
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Nothing happens if no row is focused, and the window stays open.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            var bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            var mainBodyData = _dexph.GetBodyDataSource(_mainbfd);
            FTransDynamicData focusedData = _dexph.GetFocusedRow(bfd);
            if (focusedData != null)
            {
                long bid = 0;
                // If BId is missing or fails to parse, bid stays 0.
                long.TryParse(focusedData.GetStringTValue(FCols.BId.ToString()), out bid);

                // A main-grid row matches when it has a Barcodes entry and some barcode in that
                // list has ParentId equal to bid. Rows without a dictionary or without Barcodes
                // never match. The filter runs only when ToList is called.
                var BarcodeExists = mainBodyData.Where((mainRowData) =>
                {
                    if (mainRowData._MyDict != null)
                    {
                        if (mainRowData._MyDict.ContainsKey(FCols.Barcodes.ToString()))
                        {
                            return _dexph.GetBarcodeList(mainRowData).ToList().Where((x) => x.ParentId.Equals(bid)).ToList().Count > 0;
                        }
                    }
                    return false;
                });

                if (BarcodeExists != null)
                {
                    List<FTransDynamicData> data = BarcodeExists.ToList();
                    if (data != null && data.Count > 0)
                    {
                        // totalQty sums each matching row's Qty read through GetEditTValue, while
                        // lastQty sums the same key read through GetDecimalTValue.
                        decimal totalQty = data.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString())));
                        decimal lastQty = data.Sum(x => Convert.ToDecimal(x.GetDecimalTValue(FCols.Qty.ToString())));
                        decimal curBal = Convert.ToDecimal(focusedData.GetDecimalTValue(FCols.AltQty.ToString()));
                        // For example, with lastQty 3, totalQty 1 and curBal 5: 3 − 1 = 2, which
                        // is below 5, so the scan is accepted. If curBal is 0, the scan is always
                        // refused.
                        if (Math.Abs(lastQty) - totalQty < curBal && curBal != 0)
                        {
                            // When this header flag is false, the existing line is incremented.
                            // When it is true, a separate new line is added even though a match
                            // exists.
                            if (!_mainconfigData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
                            {
                                // Only data[0] is raised, by one from its own quantity, so other
                                // matching lines keep theirs.
                                data[0].AssignKeyValue(FCols.Qty.ToString(), Convert.ToDecimal(data[0].GetDecimalTValue(FCols.Qty.ToString())) + 1);
                                new ERPCalculationHelper().ERPBarcodeScanCalculations(data[0], _mainconfigData._headerData, false, true, false, false, _mainbfd);
                            }
                            else
                            {
                                AddingDataToMainGrid(focusedData, bid);
                            }
                        }
                        else
                        {
                            // The window is closed before the message is shown.
                            cwin.Close();
                            _msgh.MessageBox(MessageType.Critical, "Already scanned or Qty exceeded.");
                        }
                    }
                    else
                    {
                        // When no main-grid line matches, a new line with quantity 1 is added.
                        AddingDataToMainGrid(focusedData, bid);
                    }
                }
                else
                {
                    AddingDataToMainGrid(focusedData, bid);
                }
                // Reached after every branch once a row was focused.
                cwin.Close();
            }
        }

        /// <summary>
        /// Builds a new main-grid row from the main body's default fields and copies every key and
        /// value of the picked row into it. It then adds the row to the main source and
        /// recalculates it.
        /// </summary>
        private void AddingDataToMainGrid(FTransDynamicData data, long bid)
        {
            FTransDynamicData transData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_mainbfd)));
            // These members are added with zero defaults before the copy loop, so the keys exist
            // even if the picked row lacks them.
            transData.AddMemberToDict(FCols.Id.ToString(), FDataTypes.Long.ToString(), 0);
            transData.AddMemberToDict(FCols.Sno.ToString(), FDataTypes.Integer.ToString(), 0);
            transData.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Long.ToString(), 0);
            transData.AddMemberToDict(FCols.AltQty.ToString(), FDataTypes.Double.ToString(), 0);
            for (int i = 0; i < data._MyDict.Count; i++)
            {
                var item = data._MyDict.ElementAt(i);
                transData.AssignKeyValue(item.Key, item.Value);
            }
            // A one-item barcode list is built with ParentId set to bid. Later OK clicks find this
            // line through that ParentId in the match filter.
            List<CommonMstData> barcodeList = new List<CommonMstData>();
            CommonMstData comData = new CommonMstData();
            comData.Id = data.GetLongTValue(FCols.Id.ToString());
            comData.Name = data.GetStringTValue(FCols.Pid_Product.ToString());
            comData.ParentId = bid;
            barcodeList.Add(comData);
            transData.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.BarcodeList.ToString(), barcodeList);
            transData.AssignKeyValue(FCols.Orgin.ToString(), _mainconfigData._headerData.GetCMDTValue(FCols.PreferedOrigin.ToString()));
            // Qty is set after the copy, so it overrides any Qty taken from the picked row.
            transData.AssignKeyValue(FCols.Qty.ToString(), 1);
            // The row is added to the source before ERPBarcodeScanCalculations runs on it.
            _dexph.AddItemsToSource(_mainbfd, transData);
            new ERPCalculationHelper().ERPBarcodeScanCalculations(transData, _mainconfigData._headerData, false, true, false, false, _mainbfd);
        }

        /// <summary>
        /// Turns each DataTable row into one grid row, using column names as field keys; an empty
        /// table adds no rows.
        /// </summary>
        private void AssignTableToBody(System.Data.DataTable dt)
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                FTransDynamicData transData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                transData.AddMemberToDict(FCols.Id.ToString(), FDataTypes.Long.ToString(), 0);
                transData.AddMemberToDict(FCols.Sno.ToString(), FDataTypes.Integer.ToString(), 0);
                transData.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Long.ToString(), 0);
                transData.AddMemberToDict(FCols.AltQty.ToString(), FDataTypes.Double.ToString(), 0);
                // Colour is pre-added here but not in AddingDataToMainGrid.
                transData.AddMemberToDict(FCols.Colour.ToString(), FDataTypes.Long.ToString(), 0);
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    DataColumn col = dt.Columns[j];
                    // Values are copied as stored in the DataTable cell, including DBNull.
                    transData.AssignKeyValue(col.ColumnName, dt.Rows[i][col]);
                }
                _dexph.AddItemsToSource(bfd, transData);
            }
        }

        /// <summary>
        /// Only zero is treated as unset; any other stored size is kept.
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
        #endregion



        #region Other Tab/Window Click
        /// <summary>
        /// If AssignSubWindowConfiguration returns true, this window is closed and a fresh instance
        /// with the same table and main-grid references is shown modally, so the new configuration
        /// is built from scratch.
        /// </summary>
        public void GetConfigData(Object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.DuplicateItemList, _configData, this))
            {
                cwin.Close();
                new ERPPVDuplicateBarcodesUC(_dt, _mainbfd, _mainconfigData).cwin.ShowDialog();
            }
        }
        #endregion

        #region Windows Config Methods
        /// <summary>
        /// The config button and the restore button both return the default column layout, built
        /// onto the current _configData.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(Object sender)
        {
            return new ERPPVDuplicateBarcodesDesign().GetERPDuplicateBarcodeCols(_configData);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(Object sender)
        {
            return new ERPPVDuplicateBarcodesDesign().GetERPDuplicateBarcodeCols(_configData);
        }
        #endregion
    }
}
