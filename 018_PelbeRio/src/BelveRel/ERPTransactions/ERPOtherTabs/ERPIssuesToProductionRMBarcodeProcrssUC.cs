/*
 * Shows a modal dialog where the user picks the barcodes, and the quantity from each, that make up
 * a required raw-material quantity for one product. The constructor builds the body grid from the
 * BOM search panel columns and applies the role's screen configuration. It then stores the bin and
 * product in the header data and shows the window. On load, a stored procedure fills the grid with
 * barcode rows, and the caller's earlier barcode choices are selected again or appended. The
 * AutoFill header button spreads the quantity over the rows in grid order. OK closes the window
 * with OKClicked set only when the selected rows share one rack and their quantities add up
 * exactly to the required total.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_URALib.Helpers;

#endregion

namespace BelveRel.ERPTransactions.ERPOtherTabs
{
    public class
        ERPIssuesToProductionRMBarcodeProcrssUC : FusilBaseTrans
    {
        #region Variable Declaration

        private FIDevExpHelper _dexph;
        private FusilTransDesigner _dh;
        /// <summary>
        /// OKClicked is set to true here only when the quantity validation passes.
        /// </summary>
        public CustomWindow cwin;
        private CustomGrid mainGrid;

        private CommonMstData _binId;
        private FERPHelper erpHelp;
        private CustomContextMenu _contextMenu;
        private bool _isclose = false;
        /// <summary>
        /// Required total quantity. The selected rows must add up to exactly this value, and
        /// AutoFill shares it out across the rows.
        /// </summary>
        private decimal _qty;
        private CommonMstData _product;
        /// <summary>
        /// Earlier choices: Id is the barcode, ParentId the Sp_Id, Name the Sp_Name and TypeName
        /// the quantity as text.
        /// </summary>
        private List<CommonMstData> _barcodeList;
        /// <summary>
        /// Rack id given to rows that are added for earlier barcodes the search did not return.
        /// </summary>
        private long _rackid;

        #endregion

        #region Constructor

        /// <summary>
        /// Steps run in order. _configData first holds the BOM search columns that build the grid,
        /// and is then replaced by the role-specific configuration that the later helpers read.
        /// </summary>
        public ERPIssuesToProductionRMBarcodeProcrssUC(CommonMstData binId, CommonMstData product, decimal qty,
            List<CommonMstData> barcodelist, long rackid)
        {
            _contextMenu = new CustomContextMenu();
            _binId = binId;
            _barcodeList = barcodelist;
            _product = product;
            _qty = qty;
            _rackid = rackid;
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();

            ERPBOMBodySearchPanelDesign ph = new ERPBOMBodySearchPanelDesign(this);
            _configData = ph.GetBOMSearchPanelCols();
            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(
                Convert.ToInt32(FOtherTabs.ERPIssuestoProductionRMBarcodeProcess),
                LoginUserSession._userConfigRoleId, _configData);
            var _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);


            erpHelp.AddContextMenuToGrid(_bfd, _contextMenu);

            _configData._headerData.AddMemberToDict(FCols.DefaultBin.ToString(), FDataTypes.CMDT.ToString(), binId);
            _configData._headerData.AssignKeyValue(ERPTransCols.ProductName.ToString(), product);
            // The window's caption text shows the required quantity with four decimals, for
            // example 12.5 becomes 12.5000.
            cwin = new CustomWindow(mainGrid, "OK", "Close",
                "                    Total Qty : " + qty.ToString("0.0000"), false);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            // GetQuery reads ProductId from the header data to decide whether to search, so the
            // product must be stored before the window loads.
            _configData._headerData.AssignKeyValue(FCols.ProductId.ToString(), product);

            if (!_isclose)
            {
                // ShowDialog blocks until the window closes, so the Loaded and OK handlers run
                // before the constructor returns.
                cwin.ShowDialog();
            }
        }

        #endregion

        #region FusilCommonEvents

        /// <summary>
        /// The search must fill the grid first, because the earlier barcodes are matched against
        /// the rows it creates.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FindProcess();
            QtyAssignToExistsBarcodes();
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        private void FindProcess()
        {
            GetQuery();
        }

        #endregion

        private void GetQuery()

        {
            // If the product id is 0 or less, no search runs and the grid stays empty.
            if (_configData._headerData.GetCMDTValue(FCols.ProductId.ToString()).Id > 0)


            {
                // Clears the existing body rows so that a repeated search does not add duplicates.
                _fdh.BodyClearProcess(_configData);

                // The header data (product, bin and other header values) is passed as the stored
                // procedure's input.
                DataTable ds = new FusilTransProcess().GetResultBySP("FSP_ERP_FG_RMBodyBarcodeSearch",
                    _configData._headerData);
                if (ds != null && ds.Rows.Count > 0)
                {
                    var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    BodyFillingProcessByBarcode(ds, bfd);
                    _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Message, "There are no barcodes for selected product.");
                    // With no rows to pick from, the window closes without OKClicked being set.
                    _isclose = true;
                    cwin.Close();
                }
            }
            else
                new MSGHelper().MessageBox(MessageType.Message, "Please select atleast one Attribute.");
        }


        /// <summary>
        /// Adds one grid row for each result row. A result column is written under the ColumnName
        /// of the grid column whose TableColumnName matches it, as a string. A column with no match
        /// is stored under its own name with its raw value.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData ftd = new FTransDynamicData(
                        new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    // BarcodeId, TransDetailsId and Sp_Id start at 0, so later lookups find these
                    // keys even when the result set has no such column.
                    ftd.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.LongType.ToString(), 0);
                    ftd.AddMemberToDict(FCols.TransDetailsId.ToString(), FDataTypes.IntType.ToString(), 0);
                    ftd.AddMemberToDict(FCols.Sp_Id.ToString(), FDataTypes.LongType.ToString(), 0);
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        // If the grid defines no body columns, nothing from the result row is
                        // copied and the row keeps only its defaults.
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            var colsAry = bfd.bodyColsList
                                .Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (colsAry != null && colsAry.Count() > 0)
                            {
                                var colsData = dt.Rows[i][dc].ToString();
                                ftd.AssignKeyValue(colsAry[0].ColumnName, colsData);
                            }
                            else
                            {
                                ftd.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                            }
                        }
                    }

                    // When only one barcode exists and its stock covers it, it is preselected with
                    // the whole required quantity.
                    if (dt.Rows.Count == 1 && ftd.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) >= _qty)
                    {
                        ftd.AssignKeyValue("Select", true);
                        ftd.AssignKeyValue(FCols.Qty.ToString(), _qty);
                    }

                    _dexph.AddItemsToSource(bfd, ftd);
                }
            }
        }

        /// <summary>
        /// An earlier barcode matches a row only when all three keys agree. For example, Id 15,
        /// ParentId 3 and Name "A" match the row with BarcodeId 15, Sp_Id 3 and Sp_Name "A". That
        /// row is selected and given the quantity parsed from TypeName, for example 2.5.
        /// </summary>
        private void QtyAssignToExistsBarcodes()
        {
            try
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                List<FTransDynamicData> dataSourceList =
                    _dexph.GetBodyDataSource(bfd).ToList();

                if (_barcodeList != null && _barcodeList.Count > 0)
                {
                    for (int i = 0; i < _barcodeList.Count; i++)
                    {
                        var foundRow = dataSourceList
                            .Where(x => x.GetLongTValue(FCols.BarcodeId.ToString()).Equals(_barcodeList[i].Id))
                            .Where(x => x.GetLongTValue(FCols.Sp_Id.ToString()).Equals(_barcodeList[i].ParentId))
                            .FirstOrDefault(x => x.GetStringTValue(FCols.Sp_Name.ToString())
                                .Equals(_barcodeList[i].Name));

                        if (foundRow != null)
                        {
                            foundRow.AssignKeyValue(ERPTransCols.Select.ToString(), true);
                            decimal decimalVal;
                            // If TypeName is not a valid decimal, TryParse yields 0, so the row is
                            // selected with a quantity of 0.
                            Decimal.TryParse(_barcodeList[i].TypeName.ToString(), out decimalVal);
                            foundRow.AssignKeyValue(FCols.Qty.ToString(), decimalVal);
                        }
                        else
                        {
                            // When no row matches, a new selected row is added with the
                            // constructor's rack. Its available quantity stays at the default from
                            // the body dictionary.
                            FTransDynamicData ftd = new FTransDynamicData(
                                new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                            ftd.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.LongType.ToString(),
                                _barcodeList[i].Id);
                            ftd.AddMemberToDict(FCols.Sp_Id.ToString(), FDataTypes.LongType.ToString(),
                                _barcodeList[i].ParentId);
                            ftd.AddMemberToDict(FCols.Sp_Name.ToString(), FDataTypes.LongType.ToString(),
                                _barcodeList[i].Name);
                            decimal decimalVal;
                            Decimal.TryParse(_barcodeList[i].TypeName.ToString(), out decimalVal);
                            ftd.AssignKeyValue(FCols.Qty.ToString(), decimalVal);
                            ftd.AssignKeyValue(ERPTransCols.Select.ToString(), true);
                            ftd.AssignKeyValue(ERPTransCols.RackId.ToString(), _rackid);

                            _dexph.AddItemsToSource(bfd, ftd);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Only zero dimensions are replaced: a height of 0 becomes 400 and a width of 0 becomes
        /// 900. Configured sizes are kept.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 900;
            }

            return configdata;
        }


        #region Events

        /// <summary>
        /// When validation fails, a message is shown and the window stays open.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (ValidationForQty())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }


        /// <summary>
        /// Checks run in order: at least one row is selected, all selected rows have one rack, and
        /// their quantities add up exactly to _qty. For example, with _qty 10, same-rack rows of 6
        /// and 4 pass, but 6 and 3 show the quantity message.
        /// </summary>
        private bool ValidationForQty()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> dataSourceList = _dexph.GetBodyDataSource(bfd).ToList();
            var searchSelectedRow =
                dataSourceList.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString()))
                    .ToList();
            if (searchSelectedRow != null && searchSelectedRow.Count > 0)
            {
                // RackId is read as a master-data value, and its Id is compared.
                var datIdss = searchSelectedRow.Select(x => x.GetCMDTValue(ERPTransCols.RackId.ToString()).Id)
                    .Distinct()
                    .ToList();
                if (datIdss != null && datIdss.Count == 1)
                {
                    // Exact decimal equality is required, so 9.9999 against 10 fails.
                    if (dataSourceList.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString()))
                            .Sum(x => x.GetDecimalTValue(FCols.Qty.ToString())) == _qty)
                    {
                        return true;
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Message, "Qty should be equal to row qty.");
                        return false;
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Message, "Rack should be same.");
                    return false;
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Message, "Please select atleast one row");
                return false;
            }
        }

        /// <summary>
        /// Only the header column named AutoFill triggers the fill. The base handler runs
        /// afterwards for every button.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H") &&
                columnData.ColumnName == "AutoFill")
            {
                AutoFillProcess();
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Fills rows greedily in grid order. For example, with _qty 10 and available quantities 4,
        /// 0 and 8: the first row gets 4, the second is skipped, and the third gets 10 - 4 = 6,
        /// after which the loop stops.
        /// </summary>
        private void AutoFillProcess()
        {
            // With a required quantity of 0 or less, nothing is changed.
            if (_qty > 0M)
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var bodyDt = _dexph.GetBodyDataSource(bfd).ToList();

                // Running total of the quantity already assigned to rows.
                decimal sp_OpenQty = 0M;
                for (int i = 0; i < bodyDt.Count; i++)
                {
                    // Rows with no available stock are left as they are. Selections made earlier
                    // in other rows are not cleared.
                    if (bodyDt[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) > 0M)
                    {
                        bodyDt[i].AssignKeyValue(ERPTransCols.Select.ToString(), true);

                        if (bodyDt[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) >= _qty - sp_OpenQty)
                        {
                            bodyDt[i].AssignKeyValue(FCols.Qty.ToString(), (_qty - sp_OpenQty));
                            sp_OpenQty = _qty;
                        }
                        else
                        {
                            // When total stock is short, every row with stock is taken in full and
                            // the sum stays below _qty, so OK validation then rejects it.
                            bodyDt[i].AssignKeyValue(FCols.Qty.ToString(),
                                bodyDt[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()));
                            sp_OpenQty += bodyDt[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString());
                        }

                        if (sp_OpenQty == _qty)
                            break;
                    }
                }
            }
        }

        #endregion
    }
}
