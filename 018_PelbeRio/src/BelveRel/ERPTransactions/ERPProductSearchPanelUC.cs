/*
 * Shows a modal search dialog that loads the products found for a bin, date and product into a
 * selectable grid, and adds the chosen rows to another transaction's body. The constructor builds
 * the layout from the design struct, applies the saved screen configuration, fills in the header
 * values and opens the window with ShowDialog. The window's Loaded handler runs the search
 * straight away. A single result is selected and the dialog closes with OK; no result closes it.
 * Otherwise the user picks rows and quantities, and OK checks them. AddAllProductsToBody then
 * either raises an existing line's quantity or appends a new line.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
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
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    public class ERPProductSearchPanelUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private FIDevExpHelper _dexph;
        private LandevelTransDesigner _dh;
        public FI_MessageLib.Default.CustomWindow cwin;
        /// <summary>
        /// The bin, menu item id, date and product passed to the constructor are kept so that
        /// GetConfigData can build a fresh dialog with the same arguments.
        /// </summary>
        private CommonMstData _binId;
        private FERPHelper _erpHelp;
        private CustomContextMenu _contextMenu;
        private int _menuItemId;
        private DateTime _date;
        /// <summary>
        /// Set to true by GetQuery when the search returns no rows, at the same point where the
        /// window is closed.
        /// </summary>
        private bool _isclose;
        private CommonMstData _product;

        /// <summary>
        /// Everything happens inside the constructor, including ShowDialog, so the constructor does
        /// not return until the dialog closes. The caller can then read the OKClicked flag and the
        /// body rows.
        /// </summary>
        public ERPProductSearchPanelUC(CommonMstData binId, int menuItemId, DateTime date,CommonMstData product)
        {
            _menuItemId = menuItemId;
            _contextMenu = new CustomContextMenu();
            _binId = binId;
            _date = date;
            _product = product;
            _dh = new LandevelTransDesigner(this);

            ERPProductSearchPanelDesign d = new ERPProductSearchPanelDesign(this);
            // The column layout is built first and then passed through the saved configuration for
            // this user's role, so user settings override the defaults in the design struct.
            _configData = d.GetSearchPanelCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ProductSearchPanel),
                        LoginUserSession._userConfigRoleId, _configData);

            Grid g = _dh.GetHeaderDesignProcess(_configData);

            BFD bfd = _fdh.GetBFD( FTabs.Body.ToString(),_configData);
            _erpHelp.AddContextMenuToGrid(bfd, _contextMenu);
            // BIN and Date are added to the header dictionary before the dialog opens because
            // GetQuery passes the whole header to the stored procedure.
            _configData._headerData.AddMemberToDict(FCols.BIN.ToString(), FDataTypes.CMD.ToString(), binId);
            _configData._headerData.AddMemberToDict(FCols.Date.ToString(), FDataTypes.DateTime.ToString(), date);
            cwin = new FI_MessageLib.Default.CustomWindow(g, "OK", "Close", "Search Panel", false, this);

            // Applied after the saved configuration, so a stored height or width of zero falls
            // back to the defaults instead of producing a window with no size.
            _configData = SetWindowHeightWidth(_configData);

            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            // The product must be assigned before ShowDialog, because the Loaded handler searches
            // at once and GetQuery needs a product Id above zero.
            _configData._headerData.AssignKeyValue(FCols.Product.ToString(), product);
            if (!_isclose)
            {
                cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Changes the object it is given and returns that same object. Only zero counts as unset,
        /// so a window with no saved size opens at 400 by 850.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 850;
            }

            return configdata;
        }

        /// <summary>
        /// Runs the search as soon as the window loads, so the user sees results without pressing
        /// Find, and then moves focus to the first control.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FindProcess();
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// The dialog closes only when at least one row is ticked Select and every row in the grid,
        /// ticked or not, has a Qty above zero. For example, with quantities 3 and 0 the loop stops
        /// at the second row, shows a message and leaves the window open. An empty grid shows no
        /// message and does nothing.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            bool isSucceed = false;
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyList != null && bodyList.Count > 0)
            {
                if (bodyList.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList().Count > 0)
                {
                    for (int i = 0; i < bodyList.Count; i++)
                    {
                        if (bodyList[i].GetDecimalTValue(FCols.Qty.ToString()) > 0)
                        {
                            isSucceed = true;
                        }
                        else
                        {
                            isSucceed = false;
                            new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Information, "Qty should be greaterthan zero.");
                            break;
                        }
                    }
                }
                else
                {
                    new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Information, "Please select atleast one row");
                }
            }
            if (isSucceed)
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Takes a row chosen in this dialog and adds it to the B1 body of the given configuration.
        /// If the header flag DNAQWS is false, the method first looks for existing lines whose
        /// value matches the row's ProductConfig. If one is found, it adds the incoming quantity to
        /// the first such line, provided the total stays within SPAvlQty. Otherwise, and whenever
        /// the flag is set or the body is empty, it appends a new line. It returns null only when a
        /// merge is refused.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
            {
                ObservableCollection<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd);
                if (bodyList != null && bodyList.Count > 0)
                {
                    List<FTransDynamicData> list = new GetVarValue().GetListByBIdValues(bodyList, (rowData.GetLongTValue(FCols.ProductConfig.ToString())));
                    if (list != null && list.Count() > 0)
                    {
                        // The edit value of the existing line's quantity is compared with its
                        // current decimal value, using the absolute value of the current value,
                        // plus the incoming quantity. For example, body 5, edit value 2, incoming 4
                        // and available 10 gives 7 <= 10, so the lines are merged.
                        decimal Qty = (Convert.ToDecimal(list[0].GetEditTValue(FCols.Qty.ToString())));
                        decimal bodyQty = list[0].GetDecimalTValue(FCols.Qty.ToString());
                        decimal specifiedavlQty = rowData.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString());

                        // A SPAvlQty of zero always refuses the merge, whatever the quantities
                        // are. Equal to the available quantity is still accepted.
                        if (((Math.Abs(bodyQty) - Qty + rowData.GetDecimalTValue(FCols.Qty.ToString())) <= specifiedavlQty) && specifiedavlQty != 0)
                        {
                            // A matched line that carries a serial number is never merged: the
                            // incoming row goes in as a separate new line instead.
                            if(list[0].GetLongTValue(FCols.SerialNoId.ToString()) > 0)
                            {
                                return AddProductsToBody(bfd, rowData, configData);
                            }  
                            list[0].AssignKeyValue(FCols.Qty.ToString(), (list[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString())));
                            // After the quantity changes, the line's derived values are
                            // recalculated and the body summary is refreshed, so totals follow the
                            // merged quantity.
                            new ERPCalculationHelper().ERPCalculations(list[0], configData._headerData, false, false, false, true, bfd);
                            _dexph.UpdateBodySummaryData(bfd);
                            return list[0];
                        }
                        else
                        {
                            new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Information, "Already scanned or Qty exceeded.");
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
            {
                return AddProductsToBody(bfd, rowData, configData);
            }
        }

        /// <summary>
        /// Builds a fresh row from the default values of the body's column dictionary, fills it
        /// from the chosen row, appends it to the grid and refreshes the summary totals.
        /// </summary>
        private FTransDynamicData AddProductsToBody(BFD bfd,FTransDynamicData rowData, FTransFeaturesData configData)
        {
            FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            bodyData = AddProducts(rowData, bodyData, configData);
            _dexph.AddItemsToSource(bfd, bodyData);
            _dexph.UpdateBodySummaryData(bfd);
            return bodyData;
        }

        /// <summary>
        /// Copies the product attributes and quantity into the new body line, recalculates it and
        /// returns it.
        /// </summary>
        private FTransDynamicData AddProducts(FTransDynamicData rowData,FTransDynamicData bodyData,FTransFeaturesData configData)
        {
            bodyData.AssignKeyValue(FCols.Product.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()));
            bodyData.AssignKeyValue(FCols.BarCode.ToString(), rowData.GetStringTValue(FCols.BarCode.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.RackId.ToString(),rowData.GetCMDTValue(ERPTransCols.RackId.ToString()));
            // The chosen row has only one rack, so the same rack fills both RackId and FromRackId
            // on the new line.
            bodyData.AssignKeyValue(ERPTransCols.FromRackId.ToString(), rowData.GetCMDTValue(ERPTransCols.RackId.ToString()));
            bodyData.AssignKeyValue(FCols.Brand.ToString(), rowData.GetCMDTValue(FCols.Brand.ToString()));
            bodyData.AssignKeyValue(FCols.Category.ToString(), rowData.GetCMDTValue(FCols.Category.ToString()));
            bodyData.AssignKeyValue(FCols.SubCategory.ToString(), rowData.GetCMDTValue(FCols.SubCategory.ToString()));
            bodyData.AssignKeyValue(FCols.Type.ToString(), rowData.GetCMDTValue(FCols.Type.ToString()));
            bodyData.AssignKeyValue(FCols.Colour.ToString(), rowData.GetCMDTValue(FCols.Colour.ToString()));
            bodyData.AssignKeyValue(FCols.Size.ToString(), rowData.GetCMDTValue(FCols.Size.ToString()));
            bodyData.AssignKeyValue(FCols.PartNo.ToString(), rowData.GetStringTValue(FCols.PartNo.ToString()));
            bodyData.AssignKeyValue(FCols.StyleNo.ToString(), rowData.GetStringTValue(FCols.StyleNo.ToString()));
            bodyData.AssignKeyValue(FCols.ProdDesc.ToString(), rowData.GetStringTValue(FCols.ProdDesc.ToString()));
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));
            bodyData.AddMemberToDict(FCols.ProdConfigId.ToString(), FDataTypes.Long.ToString(), rowData.GetStringTValue(FCols.ProdConfigId.ToString()));
            bodyData.AddMemberToDict(FCols.ProductConfig.ToString(), FDataTypes.Long.ToString(), rowData.GetStringTValue(FCols.ProductConfig.ToString()));
            // The line gets a one-entry view list: the configuration id as Id, the barcode as Name
            // and the product configuration as ParentId.
            List<CommonMstData> viewProductConfigList = new List<CommonMstData>();
            CommonMstData cmd = new CommonMstData();
            cmd.Id = bodyData.GetLongTValue(FCols.ProdConfigId.ToString());
            cmd.Name = bodyData.GetStringTValue(FCols.BarCode.ToString());
            cmd.ParentId = rowData.GetLongTValue(FCols.ProductConfig.ToString());
            viewProductConfigList.Add(cmd);
            bodyData.AddMemberToDict(FCols.ViewProductConfigList.ToString(), FDataTypes.ObservableCollection.ToString(), viewProductConfigList);
            // The calculation uses the Body tab of the caller's configuration, not the B1 tab that
            // the line is added to.
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), configData);
            // The first calculation flag is false when the chosen row has a Weight above zero and
            // true otherwise. The remaining flags are the same in both calls.
            if (rowData.GetDecimalTValue(FCols.Weight.ToString()) > 0)
            {
                new ERPCalculationHelper().ERPCalculations(bodyData, configData._headerData, false, true, true, false, bfd);
            }
            else
            {
                new ERPCalculationHelper().ERPCalculations(bodyData, configData._headerData, true, true, true, false, bfd);
            }
            return bodyData;
        }

        /// <summary>
        /// Only buttons whose address starts with "H", meaning header buttons, are routed here by
        /// their column name. Names other than Find, Refresh and FillQty do nothing here, and the
        /// base handler runs in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Find":
                        FindProcess();
                        break;
                    case "Refresh":
                        ClearProcess();
                        break;
                    case "FillQty":
                        QtyFillingProcess();
                        break;
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Checks a body row when its Qty cell loses focus. A quantity above the row's SPAvlQty is
        /// reset to zero rather than capped. For example, with SPAvlQty 5, a Qty of 7 becomes 0,
        /// while a Qty of 5 is kept.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
                if (columnData.Address.StartsWith("B"))
                {
                    BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        if (columnData.ColumnName == "Qty")
                        {
                            if (rowData.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) < rowData.GetDecimalTValue(FCols.Qty.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.Qty.ToString(), 0);
                            }
                        }
                    }
                }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Sets each row's Qty to its SPAvlQty, so every listed product is asked for in full, and
        /// refreshes the summary after each row.
        /// </summary>
        private void QtyFillingProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd);
            if (bodyList != null && bodyList.Count() > 0)
            {
                for (int i = 0; i < bodyList.Count(); i++)
                {
                    bodyList[i].AssignKeyValue(FCols.Qty.ToString(), bodyList[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()));
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
        }

        /// <summary>
        /// Clears both the header inputs and the result rows. The header product is cleared too, so
        /// Find shows its message until a product is chosen again.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }

        private void FindProcess()
        {
            GetQuery();
        }

        /// <summary>
        /// Searches only when the header product has an Id above zero. The body is cleared first,
        /// so repeated searches replace the results instead of adding to them. The stored procedure
        /// receives the full header, including BIN, Date and Product.
        /// </summary>
        private void GetQuery()
        {
            if (_configData._headerData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                _fdh.BodyClearProcess(_configData);
                DataTable dt = new LandevelTransProcess().GetResultBySP(ERPQueriesSP.erpProductSearchPanel.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    BodyFillingProcessByBarcode(dt, bfd);
                    _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                    // A single result is already ticked Select by BodyFillingProcessByBarcode, so
                    // the dialog closes with OK and the caller gets that row without the user
                    // confirming it.
                    if (dt.Rows.Count == 1)
                    {
                        cwin.OKClicked = true;
                        cwin.Close();
                    }
                }
                else
                {
                    new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Information, "There are no barcodes for selected attributies.");
                    // With no matching rows the window closes without OKClicked being set, so the
                    // caller sees the dialog as cancelled.
                    _isclose = true;
                    cwin.Close();
                }
            }
            else
            {
                new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Information, "Please select atleast one Attribute.");
            }
        }

        /// <summary>
        /// Turns each row of the result table into a grid row. Each new row starts from the body
        /// column defaults, plus zeroed configuration and rack members that the result may fill in.
        /// Nothing is mapped when the body has no columns.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int RESULT_ITEM = 0; RESULT_ITEM < dt.Rows.Count; RESULT_ITEM++)
                {
                    FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    bodyData.AddMemberToDict(FCols.ProdConfigId.ToString(), FDataTypes.Long.ToString(), 0);
                    bodyData.AddMemberToDict(FCols.CFactor.ToString(), FDataTypes.Int.ToString(), 0);
                    bodyData.AddMemberToDict(FCols.ProductConfig.ToString(), FDataTypes.Long.ToString(), 0);
                    bodyData.AddMemberToDict(ERPTransCols.RackId.ToString(), FDataTypes.Long.ToString(), 0);
                    bodyData.AddMemberToDict(ERPTransCols.FromRackId.ToString(), FDataTypes.Long.ToString(), 0);

                    for (int COL_ITEM = 0; COL_ITEM < dt.Columns.Count; COL_ITEM++)
                    {

                        DataColumn dc = dt.Columns[COL_ITEM];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // A result column is matched to the first grid column whose
                            // TableColumnName equals it. The value is then stored as a string
                            // under the grid column's name. An unmatched column keeps its raw
                            // value under its own name, so fields such as SPAvlQty or SerialNoId
                            // can still reach the row.
                            TransColumnPropertiesData[] FIColumnsData = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (FIColumnsData != null && FIColumnsData.Count() > 0)
                            {
                                string value = dt.Rows[RESULT_ITEM][dc].ToString();
                                bodyData.AssignKeyValue(FIColumnsData[0].ColumnName, value);

                            }
                            else
                            {
                                bodyData.AssignKeyValue(dc.ColumnName, dt.Rows[RESULT_ITEM][dc]);
                            }
                        }
                    }
                    // Ticking Select here, when there is exactly one result, lets GetQuery close
                    // with OK without any user input.
                    if (dt.Rows.Count == 1)
                    {
                        bodyData.AssignKeyValue("Select", true);
                    }
                    _dexph.AddItemsToSource(bfd, bodyData);
                }
            }
        }

        /// <summary>
        /// When the sub-window configuration is applied, the current dialog closes and a new one is
        /// built with the stored arguments. That new dialog shows itself, so this call blocks until
        /// it is closed.
        /// </summary>
        public void GetConfigData(Object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.ProductSearchPanel, _configData, this))
            {
                cwin.Close();
                ERPProductSearchPanelUC complayout = new ERPProductSearchPanelUC(_binId, _menuItemId, _date, _product);
            }
        }

        /// <summary>
        /// The design is built with the parameterless struct constructor, which leaves the context
        /// menu null, so the returned layout has no Delete menu item.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            ERPProductSearchPanelDesign d = new ERPProductSearchPanelDesign();
            return d.GetSearchPanelCols();
        }

        /// <summary>
        /// Returns the default layout with the default window size applied, so a restore never
        /// returns a zero height or width.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            ERPProductSearchPanelDesign d = new ERPProductSearchPanelDesign();
            FTransFeaturesData configData = d.GetSearchPanelCols();

            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }

    /// <summary>
    /// Builds the layout for the dialog: a header group holding one add-product column and a body
    /// grid with selection, product attributes, available quantity and quantity.
    /// </summary>
    public struct ERPProductSearchPanelDesign
    {
        private IFContextMenu _iContextMenu;
        public ERPProductSearchPanelDesign(object iContextMenu)
        {
            // Anything that does not implement IFContextMenu becomes null here, and then the body
            // gets no Delete menu.
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetSearchPanelCols()
        {
            FTransFeaturesData trans = new FTransFeaturesData(0);
            // Two layout rows: 30 high for the header and 70 for the body grid.
            trans.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            trans.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });
            trans.DefaultVS = "SO";

            //Header
            HFD hfd = new HFD(0);
            hfd.GBName = "Search Panel";
            hfd.address = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            hfd.RequiredPopup = false;
            hfd.ColumnDefinitions = 0;
            hfd.RequiredValidation = false;
            // Each column's index is the list count at the time it is added, so the order of these
            // Add calls sets the column positions.
            trans.HeaderColsList.Add(new FIAddProduct(trans.HeaderColsList.Count(), hfd.address, true).colData);
            trans.HfdList.Add(hfd);


            //Body
            BFD bfd = new BFD(1);
            bfd.TabName = "Search Panel";
            bfd.address = FTabs.Body.ToString();
            bfd.SetDonotShowFilterRow(1);
            bfd.RequiredFooter = 1;
            bfd.RowDefinitions = 1;
            if (_iContextMenu != null)
            {
                CustomMenuItem deleteItem = new CustomMenuItem(_iContextMenu, "Delete");
                deleteItem.address = bfd.address;
                bfd._menuItemsList = new CustomMenuItem[] { deleteItem };
            }

            // The column order shown here is the grid order: Select first and Qty last, just after
            // the available quantity that limits it.
            bfd.bodyColsList.Add(new ERPSelect(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIProduct(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIBarcodes(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIRackReadOnly(bfd.bodyColsList.Count(), bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new FIBrand(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new ERPSPAvlQty(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIQty(bfd.bodyColsList.Count(), bfd.address).colData);

            trans.BfdList.Add(bfd);

            return trans;
        }

    }
}
