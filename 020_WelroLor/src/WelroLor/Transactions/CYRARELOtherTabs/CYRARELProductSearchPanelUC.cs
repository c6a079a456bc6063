/*
 * Shows a product search panel in a dialog window and merges chosen stock rows into a
 * transaction's body grid. The constructor builds the window from the panel's column design and
 * the user's role configuration, seeds the header with bin, date and product, and opens it. Its
 * Loaded handler fills the body grid either from a DataTable passed in or from the SearchPanel
 * stored procedure. Header buttons re-run the search, clear the panel, or copy available quantity
 * into Qty, and OK accepts only when at least one row is selected and every selected row has a
 * positive quantity. AddAllProductsToBody takes one picked row and either adds its quantity to a
 * matching line or builds a new line through AddProductsToBody and AddProducts.
 */
using CalroVio.Enums;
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
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions.CYRARELOtherTabs
{
    /// <summary>
    /// Panel window plus the row-merging logic that places picked search rows into a transaction
    /// body. The search UI and the merge methods share _dexph, so the grid helper must be set
    /// before either side runs.
    /// </summary>
    public class CYRARELProductSearchPanelUC : FusilBaseTrans, IFSubWindowConfig
    {
        FIDevExpHelper _dexph;
        FusilTransDesigner _dh;
        /// <summary>
        /// Dialog that hosts the header grid. GetQuery and btnOk_Click set OKClicked on it before
        /// closing to mark an accepted selection.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// Bin passed to the constructor. It is written into the header so the search runs against
        /// it, and it is kept so GetConfigData can reopen the panel with the same arguments.
        /// </summary>
        private CommonMstData _binId;
        FRGFHelper _cyrarelHelp;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// Kept only so GetConfigData can pass it on when it rebuilds the panel.
        /// </summary>
        private int _menuItemId;
        private DateTime _date;
        /// <summary>
        /// Set to true when a search ends with no rows and the window is closed by the panel
        /// itself.
        /// </summary>
        private bool _isclose;
        private CommonMstData _product;
        /// <summary>
        /// Preloaded search result. When it is null, GetQuery runs the stored procedure from the
        /// header filters instead of using this table.
        /// </summary>
        private DataTable _dt;
        
        /// <summary>
        /// Builds the column configuration first, because the header grid, the body BFD and the
        /// window size are all read from _configData. It then adds BinId and Date to the header and
        /// shows the window.
        /// </summary>
        public CYRARELProductSearchPanelUC(DataTable dt,CommonMstData binId,int menuItemId,DateTime date,CommonMstData product)
        {
            _dt = dt;
            _menuItemId = menuItemId;
            _contextMenu = new CustomContextMenu();
            _binId = binId;
            _date = date;
            _product = product;
            _dh = new FusilTransDesigner(this);
            CYRARELProductSearchPanelDesign tsd = new CYRARELProductSearchPanelDesign(this);
            _configData = tsd.GetSearchPanelCols();
            // Overlays the stored screen configuration for the logged-in user's role on the design
            // defaults, so visible columns and sizes can differ per role.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ProductSearchPanel), LoginUserSession._userConfigRoleId, _configData);

            Grid g = _dh.GetHeaderDesignProcess(_configData);
            BFD bfdBody = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // Attaches the panel's context menu to the body grid found from the same configuration
            // used to build the header.
            _cyrarelHelp.AddContextMenuToGrid(bfdBody, _contextMenu);
            // BinId and Date become header members here, so the header data sent to the
            // SearchPanel procedure in GetQuery carries them as parameters.
            _configData._headerData.AddMemberToDict(FCols.BinId.ToString(), FDataTypes.CMD.ToString(),binId);
            _configData._headerData.AddMemberToDict(FCols.Date.ToString(), FDataTypes.DT.ToString(), date);

            // The grid goes into the window with OK and Close buttons. The panel passes itself so
            // the window can reach its configuration callbacks.
            cwin = new CustomWindow(g, "OK", "Close", "Search Panel", false, this);
            // A stored size of zero means no size was configured, so the 400 by 1000 defaults
            // apply before the window dimensions are set.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            // The search is started from Loaded rather than here, because GetQuery may close the
            // window, and closing needs the window to be open.
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent +=btnOk_Click;
            // The product must be in the header before ShowDialog, because the Loaded handler
            // searches on the header values and a set product satisfies the attribute check.
            _configData._headerData.AssignKeyValue(FCols.Product.ToString(), product);
            // _isclose is only set inside GetQuery, which runs from Loaded, so at this point the
            // dialog is opened.
            if (!_isclose)
                cwin.ShowDialog();
        }

        /// <summary>
        /// Replaces a zero height or width with 400 or 1000 and returns the same object it was
        /// given, so callers can chain it onto a configuration they already hold.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
                configdata.WindowHeight = 400;
            if (configdata.WindowWidth == 0)
                configdata.WindowWidth = 1000;
            return configdata;
        }

        /// <summary>
        /// Runs the search as soon as the window appears, then moves focus to the first focusable
        /// control named in the configuration.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // With a preloaded table this fills the grid immediately. Without one it queries using
            // the header values set in the constructor.
            FindProcess();
            FControlsFocusHelper fh = new FControlsFocusHelper();
            fh.ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Accepts the dialog only when at least one row has Select checked and every selected row
        /// has Qty above zero. Otherwise it shows an error and leaves the window open.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            bool isValiad = false;
            BFD bodybfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(bodybfd).ToList();
            // An empty or missing body list leaves isValiad false and shows no message, so OK does
            // nothing.
            if (lstBodyData != null && lstBodyData.Count > 0)
            {
                // Only rows whose Select flag is true are validated. Unselected rows with a zero
                // quantity do not block OK.
                List<FTransDynamicData> lstBodyDataIsSlected = lstBodyData.Where(x => x.GetBooleanTValue(CYRARELColNames.Select.ToString())).ToList();
                if (lstBodyDataIsSlected.Count > 0)
                {
                    // isValiad is set to true for each passing row, and the loop breaks on the
                    // first failure, so one zero or negative quantity among the selected rows
                    // keeps the window open.
                    for (int i = 0; i < lstBodyDataIsSlected.Count; i++)
                    {
                        if (lstBodyDataIsSlected[i].GetDecimalTValue(FCols.Qty.ToString()) > 0)
                        {
                            isValiad = true;
                        }
                        else
                        {
                            isValiad = false;
                            MSGHelper msg = new MSGHelper();
                            msg.MessageBox(MessageType.Error, "Qty should be greaterthan zero.");
                            break;
                        }
                    }
                }
                else
                {
                    MSGHelper msg = new MSGHelper();
                    msg.MessageBox(MessageType.Error, "Please select atleast one row");
                }
            }
            // Setting OKClicked before Close is what marks the close as an accepted selection, as
            // opposed to the Close button.
            if (isValiad)
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Merges one picked search row into the body grid and returns the line that received it,
        /// or null when the quantity check fails after an error message is shown. When the header
        /// flag DNAQWS is set, the grid is empty, or no existing line matches, a new line is added
        /// instead.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData, FusilMenuItemData fmData)
        {
            BFD bodybfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            // A true DNAQWS header value skips every merge check and always appends a new line.
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
            {
                // The body's current lines. Matches are looked up in this list, and its index is
                // used later to move focus onto a merged line.
                ObservableCollection<FTransDynamicData> lstData = _dexph.GetBodyDataSource(bodybfd);
                if (lstData != null && lstData.Count > 0)
                {
                    // The six sale menus are matched on either MenuItemId or BaseMenuItemId, so a
                    // menu derived from a sale screen takes the sale path as well.
                    List<FTransDynamicData> lstBodyData = new List<FTransDynamicData>();
                    //To get the avail quantiy in selected bin
                    if (fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoice) ||
                         fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SalePickList) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SalePickList) ||
                        fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceRetail) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceRetail) ||
                        fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceHO) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceHO) ||
                        fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceJobWork) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceJobWork) ||
                        fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SalePosScreen) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SalePosScreen))
                    {
                        // Sale screens look up the matching line with the whole header and picked
                        // row. Other screens look it up only by the picked row's SBinId.
                        lstBodyData = new GetVarValue().GetListByBIdValuesForSaleInvoice(lstData, configData, rowData);
                    }
                    else
                    {
                        // Only the first element of the matches is used from here on. The merge
                        // always targets lstBodyData[0].
                        lstBodyData = new GetVarValue().GetListByBIdValues(lstData, rowData.GetLongTValue(FCols.SBinId.ToString()));
                    }

                    // Any match leads to a merge attempt. With no match, the picked row becomes a
                    // new line through AddProductsToBody.
                    if (lstBodyData != null && lstBodyData.Count() > 0)
                    {
                        //To check whether the same prooduct exist other wise additional row will be create
                        if (fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoice) ||
                          fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SalePickList) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SalePickList) ||
                         fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceRetail) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceRetail) ||
                         fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceHO) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceHO) ||
                         fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceJobWork) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SaleInvoiceJobWork) ||
                         fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.SalePosScreen) || fmData.BaseMenuItemId == Convert.ToInt32(Enums.MenuItemId.SalePosScreen))
                        {
                            // BIdCMDList on a line records one entry per sub-bin already merged
                            // into it. AddProducts creates it with the first entry, so each
                            // entry's ParentId is a SBinId.
                            List<CommonMstData> cmBIdList = new List<CommonMstData>();
                            if(lstBodyData[0].GetTValue(FCols.BIdCMDList.ToString()) != null)
                            {
                                // The list is only used when it holds a List of CommonMstData. Any
                                // other value falls through to the plain quantity check below.
                                if (lstBodyData[0].GetTValue(FCols.BIdCMDList.ToString()) is List<CommonMstData>)
                                {
                                    cmBIdList = lstBodyData[0].GetTValue(FCols.BIdCMDList.ToString()) as List<CommonMstData>;
                                    // Builds the entry for the picked row: Id from BId, Name from
                                    // SBin without commas, ParentId from SBinId, and the quantity
                                    // kept as text in TypeName.
                                    CommonMstData cmmData = new CommonMstData();
                                    cmmData.Id = rowData.GetLongTValue(FCols.BId.ToString());
                                    cmmData.Name = rowData.GetStringTValue(FCols.SBin.ToString()).Trim(',');
                                    cmmData.ParentId = rowData.GetLongTValue(FCols.SBinId.ToString());
                                    cmmData.TypeName = rowData.GetDecimalTValue(FCols.Qty.ToString()).ToString();
                                    // No entry with this SBinId means the sub-bin is new to the
                                    // line. Its quantity is added with no stock check, and the
                                    // sub-bin is recorded.
                                    if (cmBIdList.Where(x => x.ParentId.Equals(cmmData.ParentId)).ToList().Count == 0)
                                    {
                                        // The picked quantity is added to the line's quantity.
                                        // Example: a line at 3 and a picked Qty of 2 leaves the
                                        // line at 5.
                                        lstBodyData[0].AssignKeyValue(FCols.Qty.ToString(), lstBodyData[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString()));
                                        cmBIdList.Add(cmmData);
                                        lstBodyData[0].AssignKeyValue(FCols.BIdCMDList.ToString(), cmBIdList);
                                        // SBin is kept as a comma-separated list with a trailing
                                        // comma, which is why names are trimmed of commas when
                                        // entries are built. Example: "A," plus bin B becomes
                                        // "A,B,".
                                        string bins = lstBodyData[0].GetStringTValue(FCols.SBin.ToString());
                                        lstBodyData[0].AssignKeyValue(FCols.SBin.ToString(), bins + cmmData.Name + ",");

                                        // After the quantity change, the line's totals and row
                                        // functions are recalculated, and then the body summary is
                                        // refreshed so footer totals match.
                                        new CYRARELCalculationHelper().CYRARELCalculations(bodybfd, lstBodyData[0], configData._headerData, false, false, false, true, FMData);
                                        new FIDevExpHelper().RowAddFunctionsCalculations(bodybfd.address, lstBodyData[0], configData);
                                        _dexph.UpdateBodySummaryData(bodybfd);
                                    }
                                    else
                                    {
                                        // GetEditTValue holds the quantity as it was before the
                                        // current edit, and GetDecimalTValue holds the current
                                        // value. The difference between the two is what this pass
                                        // has already added. Example: an edit value of 2, a
                                        // current value of 5, a picked quantity of 1 and an
                                        // available quantity of 4 gives 5 - 2 + 1 = 4 <= 4, so the
                                        // merge goes ahead.
                                        decimal qty = Convert.ToDecimal(lstBodyData[0].GetEditTValue(FCols.Qty.ToString()));
                                        decimal newQty = lstBodyData[0].GetDecimalTValue(FCols.Qty.ToString());
                                        decimal bcptQty = rowData.GetDecimalTValue("SPAvlQty");

                                        // Merges the picked quantity only when the line's
                                        // quantity, net of the edit-time value, plus the picked
                                        // quantity does not exceed the available stock on the
                                        // picked row. A zero available
                                        // quantity always rejects the merge, so an item with no
                                        // stock in the bin cannot be added this way.
                                        if (((Math.Abs(newQty)) - qty + rowData.GetDecimalTValue(FCols.Qty.ToString())) <= bcptQty && bcptQty != 0)
                                        {
                                            lstBodyData[0].AssignKeyValue(FCols.Qty.ToString(), lstBodyData[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString()));

                                            int AutoScanIndex = lstData.IndexOf(lstBodyData[0]);
                                            _dexph.AssignGridControlRowFocusforAppendrow(bodybfd, AutoScanIndex);
                                            
                                            new CYRARELCalculationHelper().CYRARELCalculations(bodybfd, lstBodyData[0], configData._headerData, false, false, false, true, FMData);
                                            new FIDevExpHelper().RowAddFunctionsCalculations(bodybfd.address, lstBodyData[0], configData);
                                            _dexph.UpdateBodySummaryData(bodybfd);
                                            return lstBodyData[0];
                                        }
                                        else
                                        {
                                            MSGHelper msg = new MSGHelper();
                                            msg.MessageBox(MessageType.Error, "Already scanned or Qty exceeded.");
                                            return null;
                                        }
                                    }
                                    // Returns the line after adding a new sub-bin. The else branch
                                    // returns on its own.
                                    return lstBodyData[0];
                                }
                            }

                            // Reached on sale screens when the line has no usable BIdCMDList. This
                            // check compares only the change since the edit value with the
                            // available quantity and leaves out the incoming quantity. Example:
                            // edit value 2, current 5, available 4 gives 3 < 4, so the merge is
                            // accepted.
                            decimal qty1 = Convert.ToDecimal(lstBodyData[0].GetEditTValue(FCols.Qty.ToString()));

                            decimal newQty1 = lstBodyData[0].GetDecimalTValue(FCols.Qty.ToString());
                            decimal avl1 = rowData.GetDecimalTValue("SPAvlQty");

                            // A strict less-than is used here, so a line whose added quantity
                            // already equals the available stock is rejected. Example: edit 2,
                            // current 6, available 4 gives 4 < 4, which is false.
                            if (((Math.Abs(newQty1)) - qty1) < avl1 && avl1 != 0)
                            {
                                lstBodyData[0].AssignKeyValue(FCols.Qty.ToString(), lstBodyData[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString()));

                                new CYRARELCalculationHelper().CYRARELCalculations(bodybfd, lstBodyData[0], configData._headerData, false, false, false, true, FMData);
                                new FIDevExpHelper().RowAddFunctionsCalculations(bodybfd.address, lstBodyData[0], configData);
                                _dexph.UpdateBodySummaryData(bodybfd);
                                return lstBodyData[0];
                            }
                            else
                            {
                                MSGHelper msg = new MSGHelper();
                                msg.MessageBox(MessageType.Error, "Already scanned or Qty exceeded.");
                                return null;
                            }
                        }

                        // Non-sale screens use the same strict check as the sale fallback above.
                        // In addition, they move grid focus to the merged line before
                        // recalculating.
                        decimal qty2 = Convert.ToDecimal(lstBodyData[0].GetEditTValue(FCols.Qty.ToString()));
                        decimal newQty2 = lstBodyData[0].GetDecimalTValue(FCols.Qty.ToString());
                        decimal avl2 = rowData.GetDecimalTValue("SPAvlQty");

                        if (((Math.Abs(newQty2)) - qty2) < avl2 && avl2 != 0)
                        {
                            lstBodyData[0].AssignKeyValue(FCols.Qty.ToString(), lstBodyData[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString()));

                            // IndexOf finds the matched line in the grid source, so the focus
                            // lands on the line that was just increased.
                            int AutoScanIndex1 = lstData.IndexOf(lstBodyData[0]);
                            _dexph.AssignGridControlRowFocusforAppendrow(bodybfd, AutoScanIndex1);

                            new CYRARELCalculationHelper().CYRARELCalculations(bodybfd, lstBodyData[0], configData._headerData, false, false, false, true, FMData);
                            new FIDevExpHelper().RowAddFunctionsCalculations(bodybfd.address, lstBodyData[0], configData);
                            _dexph.UpdateBodySummaryData(bodybfd);
                            return lstBodyData[0];
                        }
                        else
                        {
                            // A null return tells the caller that nothing was added or changed.
                            MSGHelper msg = new MSGHelper();
                            msg.MessageBox(MessageType.Error, "Already scanned or Qty exceeded.");
                            return null;
                        }
                    }
                    else
                    {
                        //To Add Additionally missing data

                        return AddProductsToBody(bodybfd, rowData, configData);
                    }
                }
                else
                {
                    // An empty body grid has nothing to merge into, so the picked row always
                    // becomes the first line.
                    return AddProductsToBody(bodybfd, rowData, configData);
                }
            }
            else
            {
                return AddProductsToBody(bodybfd, rowData, configData);
            }
        }

        /// <summary>
        /// Builds a fresh body line from the body's default dictionary, fills it from the picked
        /// row, recalculates it, appends it to the grid source, refreshes the summary and returns
        /// it.
        /// </summary>
        FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            // Starting from the body defaults means every body column exists on the new line
            // before AddProducts copies values over the ones it knows.
            FTransDynamicData p = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));        
            p= AddProducts(rowData, p, configData, bfd);
            {
                // The first flag passed to CYRARELCalculations is true only when there is no current
                // quantity. That flag controls which calculations run for a zero-stock row
                // compared with a row that has stock.
                if (p.GetDecimalTValue(FCols.CurQty.ToString()) > 0)
                {
                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, p, configData._headerData, false, true, true, false, FMData);
                }
                else
                {
                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, p, configData._headerData, true, true, true, false, FMData);
                }
            }
            // The line is added only after calculation, so the grid and the summary refresh see
            // the computed values.
            _dexph.AddItemsToSource(bfd, p);
            _dexph.UpdateBodySummaryData(bfd);
            return p;
        }

        /// <summary>
        /// Copies product attributes, rates and quantity from a search row onto a body line. It
        /// seeds the sub-bin list used by later merges and takes lot and bin from the header.
        /// </summary>
        FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData, BFD bfd)
        {   
            // Master-data columns are copied as CMD values, while Unit, Brand, PRate, PCost and
            // BCPT are copied as strings, and the remaining columns by their own typed getters.
            bodyData.AssignKeyValue(FCols.Product.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()));
            bodyData.AssignKeyValue(FCols.SBin.ToString(), rowData.GetStringTValue(FCols.SBin.ToString()));
            bodyData.AssignKeyValue(FCols.Category.ToString(), rowData.GetCMDTValue(FCols.Category.ToString()));
            bodyData.AssignKeyValue(FCols.Section.ToString(), rowData.GetCMDTValue(FCols.Section.ToString()));
            bodyData.AssignKeyValue(FCols.Color.ToString(), rowData.GetCMDTValue(FCols.Color.ToString()));
            bodyData.AssignKeyValue(FCols.Pattern.ToString(), rowData.GetCMDTValue(FCols.Pattern.ToString()));
            bodyData.AssignKeyValue(FCols.Material.ToString(), rowData.GetCMDTValue(FCols.Material.ToString()));
            bodyData.AssignKeyValue(FCols.Size.ToString(), rowData.GetCMDTValue(FCols.Size.ToString()));
            bodyData.AssignKeyValue(FCols.DesignCharge.ToString(), rowData.GetCMDTValue(FCols.DesignCharge.ToString()));
            bodyData.AssignKeyValue(FCols.FixChargeGroup.ToString(), rowData.GetCMDTValue(FCols.FixChargeGroup.ToString()));
            bodyData.AssignKeyValue(FCols.CostCenter.ToString(), rowData.GetCMDTValue(FCols.CostCenter.ToString()));
            bodyData.AssignKeyValue(FCols.Margin.ToString(), rowData.GetCMDTValue(FCols.Margin.ToString())); 
            bodyData.AssignKeyValue(FCols.Unit.ToString(), rowData.GetStringTValue(FCols.Unit.ToString()));
            bodyData.AssignKeyValue(FCols.Brand.ToString(), rowData.GetStringTValue(FCols.Brand.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.PRate.ToString(), rowData.GetStringTValue(CYRARELColNames.PRate.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.PCost.ToString(), rowData.GetStringTValue(CYRARELColNames.PCost.ToString()));
            bodyData.AssignKeyValue(FCols.BCPT.ToString(), rowData.GetStringTValue(FCols.BCPT.ToString())); 

            bodyData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), rowData.GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), rowData.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
            bodyData.AssignKeyValue(FCols.Stock.ToString(), rowData.GetDecimalTValue(FCols.Stock.ToString()));
            bodyData.AssignKeyValue(FCols.Rate.ToString(), rowData.GetDecimalTValue(FCols.Rate.ToString()));
            // Runs after Stock and Rate have been copied, so the rate options applied here work on
            // a line that already carries the search row's rate.
            new CYRARELHelper().AssignRateByOptions(configData._headerData, bodyData, rowData);
            // Token, WSP and OSP values are copied only when the matching login feature is
            // enabled. Otherwise those columns keep their default values.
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
            // The line's quantity is the picked row's quantity. AddAllProductsToBody later adds to
            // this value on merges.
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));

            // BId and SBinId are added as Long-typed members but are given the search row's string
            // values.
            bodyData.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Long.ToString(), rowData.GetStringTValue(FCols.BId.ToString()));
            bodyData.AddMemberToDict(FCols.SBinId.ToString(), FDataTypes.Long.ToString(), rowData.GetStringTValue(FCols.SBinId.ToString()));

            // Seeds BIdCMDList with one entry for this sub-bin. A later pick from the same SBinId
            // on a sale screen goes to the stock check, while a pick from a different SBinId is
            // appended.
            List<CommonMstData> cmBIdList = new List<CommonMstData>();
            CommonMstData cmmData = new CommonMstData();
            cmmData.Id = bodyData.GetLongTValue(FCols.BId.ToString());
            cmmData.Name = bodyData.GetStringTValue(FCols.SBin.ToString()).Trim(',');
            cmmData.ParentId = rowData.GetLongTValue(FCols.SBinId.ToString());
            cmmData.TypeName = rowData.GetDecimalTValue(FCols.Qty.ToString()).ToString();
            cmBIdList.Add(cmmData);
            bodyData.AddMemberToDict(FCols.BIdCMDList.ToString(), FDataTypes.ObjArr.ToString(), cmBIdList);

            {
                // The lot and bin come from the transaction header rather than the search row, so
                // every line added in one pass carries the same lot and bin.
                bodyData.AssignKeyValue(FCols.ChildTigLot.ToString(), configData._headerData.GetCMDTValue(FCols.TigLot.ToString()));
                bodyData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));//bin has to be carried from header

                // Barcode details are processed last, after the line has all the values copied
                // above.
                BarcodeVersion2Helper bv2 = new BarcodeVersion2Helper();
                bv2.BarcodeDetailsProcess(rowData, bodyData);
            }
            return bodyData;
        }

        /// <summary>
        /// Handles only header buttons, recognised by an address that starts with the first letter
        /// of the Header tab name. Every button still reaches the base handler afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Example: a header address starting with H matches, while body addresses are
                // ignored here.
                if (columnData.Address.StartsWith(FTabs.Header.ToString()[0].ToString()))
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
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// On leaving a body Qty cell, a quantity above the row's available stock SPAvlQty is reset
        /// to zero. The base handler still runs afterwards.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // The body check uses the first letter of the Body tab name, in the same way the
                // header check in ButtonProcess uses the Header tab name.
                if (columnData.Address.StartsWith(FTabs.Body.ToString()[0].ToString()))
                {
                    BFD bodyBFD = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        if (columnData.ColumnName == FCols.Qty.ToString())
                        {
                            // Example: SPAvlQty 4 and Qty 6 resets Qty to 0, and OK then rejects
                            // the row if it is selected. Qty 4 is kept because the check is
                            // strictly less-than.
                            if (rowData.GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()) < rowData.GetDecimalTValue(FCols.Qty.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.Qty.ToString(), 0);
                            }
                        }
                        
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Copies each row's available quantity SPAvlQty into its Qty, so every row is set to take
        /// the full stock. The summary is refreshed after each row.
        /// </summary>
        private void QtyFillingProcess()
        {
            BFD bodybfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> lstData = _dexph.GetBodyDataSource(bodybfd);
            if (lstData != null && lstData.Count() > 0)
            {
                for (int i = 0; i < lstData.Count(); i++)
                {
                    // This also changes rows that are not selected, but btnOk_Click checks only
                    // the selected ones.
                    lstData[i].AssignKeyValue(FCols.Qty.ToString(), lstData[i].GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()));
                    _dexph.UpdateBodySummaryData(bodybfd);

                }
            }
        }

        /// <summary>
        /// Clears the header first and then the body.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }

        /// <summary>
        /// Shared entry for the Loaded event and the Find button.
        /// </summary>
        private void FindProcess()
        {
            {
               GetQuery();
            }
        }

        /// <summary>
        /// Fills the body grid from the preloaded table when one was given, or else from the
        /// SearchPanel stored procedure. A single result closes the window as accepted, and no
        /// result shows an error and closes it.
        /// </summary>
        private void GetQuery()
        {
            // The attribute check applies only to live searches. A preloaded table is used as it
            // stands.
            if(_dt == null)
            { 
                // A search needs at least one filter: a master value with an Id above zero, or a
                // non-empty Unit or Barcode. With none, an error is shown and the window stays
                // open.
                if (_configData._headerData.GetCMDTValue(FCols.Product.ToString()).Id <= 0 &&
                _configData._headerData.GetCMDTValue(FCols.Category.ToString()).Id <= 0 &&
                _configData._headerData.GetCMDTValue(FCols.Section.ToString()).Id <= 0 &&
                _configData._headerData.GetCMDTValue(FCols.Color.ToString()).Id <= 0 &&
                _configData._headerData.GetCMDTValue(FCols.Pattern.ToString()).Id <= 0 &&
                _configData._headerData.GetCMDTValue(FCols.Material.ToString()).Id <= 0 &&
                _configData._headerData.GetCMDTValue(FCols.Size.ToString()).Id <= 0 &&
                string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.Unit.ToString())) &&
                 string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.Barcode.ToString())))
                {
                    MSGHelper msg = new MSGHelper();
                    msg.MessageBox(MessageType.Error, "Please select atleast one Attribute.");
                    return;
                }
                // The body is cleared before the query, so a failed or empty search does not leave
                // earlier results in place.
                _fdh.BodyClearProcess(_configData);

                FusilTransProcess ftp = new FusilTransProcess();
                // The whole header dictionary is passed to the procedure, including the BinId and
                // Date added in the constructor.
                DataTable dt = ftp.GetResultBySP(CYRARELQueriesSP.SearchPanel.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BFD bodyBFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    BodyFillingProcessByBarcode(dt, bodyBFD);
                    _dexph.AssignGridControlRowFocusByIndex(bodyBFD, 0);//PASSING 0 FOR AUTO FOCUS
                    // With exactly one result, BodyFillingProcessByBarcode has already marked it
                    // as selected, so closing as accepted passes that row on without the OK
                    // button.
                    if (dt.Rows.Count == 1)
                    {
                        cwin.OKClicked = true;
                        cwin.Close();
                    }
                }
                else
                {
                    // No rows closes the window without setting OKClicked, and _isclose records
                    // that it closed itself.
                    MSGHelper msg = new MSGHelper();
                    msg.MessageBox(MessageType.Error, "There are no barcodes for selected attributies.");
                    _isclose = true;
                    cwin.Close();
                }
            }
            else if (_dt != null && _dt.Rows.Count > 0)
            {
                // Same fill, focus and single-row close as the live search, applied to the table
                // passed to the constructor.
                BFD bodyBFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                BodyFillingProcessByBarcode(_dt, bodyBFD);
                _dexph.AssignGridControlRowFocusByIndex(bodyBFD, 0);//PASSING 0 FOR AUTO FOCUS
                if (_dt.Rows.Count == 1)
                {
                    cwin.OKClicked = true;
                    cwin.Close();
                }
            }
            else
            {
                // An empty preloaded table is handled like a live search that returned nothing.
                MSGHelper msg = new MSGHelper();
                msg.MessageBox(MessageType.Error, "There are no barcodes for selected attributies.");
                _isclose = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Turns each result row into a body line and replaces the grid's source with the full
        /// list. Columns mapped to a body column are stored as strings under that column's name,
        /// and the others are stored raw under the result's own column name.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                List<FTransDynamicData> rowDataList = new List<FTransDynamicData>();
                
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each line starts from the body defaults. BId, StoneCost and SBinId are then
                    // added as zero, so these keys exist even when the result has no such columns.
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    rowData.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Long.ToString(), 0);
                    rowData.AddMemberToDict(FCols.StoneCost.ToString(), FDataTypes.Dec.ToString(), 0);
                    rowData.AddMemberToDict(FCols.SBinId.ToString(), FDataTypes.Long.ToString(), 0);
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        // With no body column definitions, no values are copied, and the lines
                        // keep only their defaults.
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // Matching is on TableColumnName, and the first match wins. Example: a
                            // result column whose name equals one body column's TableColumnName is
                            // stored under that column's ColumnName.
                            TransColumnPropertiesData[] tcpd = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (tcpd != null && tcpd.Count() > 0)
                            {
                                // Mapped values are converted with ToString, so numbers and dates
                                // arrive as text and are converted later by the typed getters.
                                string sValue = dt.Rows[i][dc].ToString();
                                rowData.AssignKeyValue(tcpd[0].ColumnName, sValue);
                            }
                            else
                            {

                                // When the result has CurQty but no Rate column, CurQty is also
                                // written as Rate. CurQty itself is still stored on the next line.
                                if (dc.ColumnName.Equals(FCols.CurQty.ToString()))
                                {
                                    if (!(dt.Columns.Contains(FCols.Rate.ToString())))
                                    {
                                        rowData.AssignKeyValue(FCols.Rate.ToString(), dt.Rows[i][dc]);
                                    }
                                }

                                // Unmapped columns keep their original type, and SPAvlQty and
                                // CurQty, which are read as decimals elsewhere, can arrive this
                                // way.
                                rowData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);//ALTERNATE FOR DECIMAL
                            }
                        }
                    }
                    // A single result is preselected, which lets GetQuery close the window as
                    // accepted with that row.
                    if (dt.Rows.Count == 1)
                    {
                        rowData.AssignKeyValue("Select", true);
                    }
                    rowDataList.Add(rowData);
                }
                // A new collection replaces the grid's source rather than adding to it, so each
                // fill shows only the latest results.
                _dexph.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(rowDataList));
            }
        }
        #region Interface settings
        /// <summary>
        /// When the sub-window configuration is saved, the panel closes and a new one opens with
        /// the original arguments, so the new layout is applied from the start.
        /// </summary>
        public void GetConfigData(object sender)
        {
            // The close and reopen happen only when AssignSubWindowConfiguration returns true.
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.ProductSearchPanel, _configData, this))
            {
                cwin.Close();
                new CYRARELProductSearchPanelUC(_dt, _binId, _menuItemId,_date,_product);
            }
        }

        /// <summary>
        /// Returns the panel's design columns with no role configuration applied, for the
        /// configuration editor to start from.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            CYRARELProductSearchPanelDesign tsd = new CYRARELProductSearchPanelDesign();
            return tsd.GetSearchPanelCols();
        }

        /// <summary>
        /// Restores the design defaults and also resets a zero window size to 400 by 1000, so a
        /// restored layout never has a zero-sized window.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData tsfd = new FTransFeaturesData();
            CYRARELProductSearchPanelDesign tsd = new CYRARELProductSearchPanelDesign();
            tsfd = tsd.GetSearchPanelCols();
            tsfd = SetWindowHeightWidth(tsfd);
            return tsfd;
        }
        #endregion
    }
}
