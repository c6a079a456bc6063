/*
 * Opens a modal customer search window and copies the chosen customer into the caller's row. The
 * constructor builds the column layout, applies the user's role configuration and shows the
 * dialog. It returns only once the dialog closes, so results reach the caller solely through the
 * FTransDynamicData it passed in. Header Search builds a LIKE query on the customer master from
 * the entered name and/or mobile number and loads each hit as a body row. A body Fill button, or
 * OK when exactly one row is listed, passes that row to FillingProcess. Header and body data live
 * in the shared _configData, which the steps read and clear.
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
using System.Data;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// Customer Detail Search
    /// </summary>
    public class FCustomerSearch : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer that builds the header grid and performs row deletes for this window.
        /// </summary>
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        FTransDynamicData _rowData;
        MSGHelper _msgh;
        
        public FCustomerSearch(FTransDynamicData rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            FCCDesign fcc = new FCCDesign(this);
            _configData = fcc.GetCustomerSearchCols();
           
            // Overlays the saved settings for the customer-search screen, keyed by the user's
            // role, on the default columns before the grid is built from them.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs._CustomerSearch, LoginUserSession._userConfigRoleId, _configData);
            CustomGrid headerGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(headerGrid, "OK", "Close", "Customer  Search", false, this);
            // Size is applied after the grid is created; a stored 0 means no size was saved and is
            // replaced by a default.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            // ShowDialog blocks here, so the constructor does not return until the window closes;
            // the Loaded and OK handlers must be attached before this call.
            cwin.ShowDialog();
        }

        /// <summary>
        /// Runs on Loaded so focus goes to the first configured control once the window is shown.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper _ucfh = new FControlsFocusHelper();
            _ucfh.ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Fills in defaults only for dimensions left at 0: a saved height of 0 and width of 700
        /// yields 450 by 700. The same object is changed and returned.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
                configdata.WindowHeight = 450;
            if (configdata.WindowWidth == 0)
                configdata.WindowWidth = 550;
            return configdata;
        }

        /// <summary>
        /// OK requires both header and body to pass validation; if either fails, the window stays
        /// open. Otherwise the customer is copied only when the result grid holds exactly one row.
        /// With none or several, the window closes with nothing copied and the search fields are
        /// cleared.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            LandevelTransValidationHelper tv = new LandevelTransValidationHelper();
            if (tv.HeaderValidation(_configData, _configData._headerData))
            {
                if (tv.BodyValidation(_configData))
                {
                    cwin.OKClicked = true;
                    var itemsSource = FTabs.Body.ToString();
                    var bfd = _fdh.GetBFD(itemsSource, _configData);
                    FIDevExpHelper _devh = new FIDevExpHelper();
                    var _itemsSource = _devh.GetBodyDataSource(bfd).Cast<FTransDynamicData>().ToList();
                    if (_itemsSource.Count == 1)
                    {
                        FillingProcess(_itemsSource[0]);
                    }
                    cwin.Close();
                    ClearProcess();
                }
            }
        }

        /// <summary>
        /// Dispatches grid buttons by the address prefix of their column: H for the header buttons
        /// Search and Clear, B for the per-row Fill button, which needs the clicked row. The base
        /// handler is called afterwards in every case, including a null column.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Search":
                            SearchProcess();
                            break;
                        case "Clear":
                            ClearProcess();
                            break;
                        default:
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B") && rowData != null)
                {
                    if (columnData.ColumnName == "Fill")
                    {
                        FillingProcess(rowData);
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Empties both the search fields and the result rows held in _configData.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }

        /// <summary>
        /// Replaces the result rows with the customers matching the entered criteria, one body row
        /// per database row, then clears the search fields whether or not anything was found. With
        /// no name or mobile number entered, nothing is queried and the previous results stay.
        /// </summary>
        private void SearchProcess()
        {
            var query = GetQuery();
            if (!string.IsNullOrEmpty(query))
            {
                var itemsSource = FTabs.Body.ToString();
                var bfd = _fdh.GetBFD(itemsSource, _configData);
                FIDevExpHelper _devh = new FIDevExpHelper();
                // Clears the existing results first so a new search never appends to the previous
                // list.
                _devh.GetBodyDataSource(bfd).Clear();
                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    var _bfd = _fdh.GetBFD(itemsSource, _configData);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        FTransDynamicData dData;
                        FV2DesignerHelper _v2dh = new FV2DesignerHelper();
                        // Each row starts as a fresh dictionary with default values for every body
                        // column, so columns not copied below still have entries.
                        dData = new FTransDynamicData(_v2dh.GetDefaultDictionary(_devh.GetBodyDict(_bfd)));

                        if (dt.Rows[i][FCols.CustomerId.ToString()] != null)
                            dData.AssignKeyValue(FCols.CustomerId.ToString(), dt.Rows[i][FCols.CustomerId.ToString()]);

                        if (dt.Rows[i][FTableColumns.Name.ToString()] != null)
                            dData.AssignKeyValue(FCols.CustomerName.ToString(), dt.Rows[i][FTableColumns.Name.ToString()]);

                        if (dt.Rows[i][FTableColumns.MobileNo.ToString()] != null)
                            dData.AssignKeyValue(FCols.MobileNo.ToString(), dt.Rows[i][FTableColumns.MobileNo.ToString()]);

                        if (dt.Rows[i][FTableColumns.Email.ToString()] != null)
                            dData.AssignKeyValue(FCols.Email.ToString(), dt.Rows[i][FTableColumns.Email.ToString()]);

                        // Address lines go through AddMemberToDict with both their text form and
                        // raw value, unlike the other fields, which use AssignKeyValue.
                        if (dt.Rows[i][FTableColumns.Address1.ToString()] != null)
                            dData.AddMemberToDict(FCols.Address1.ToString(), dt.Rows[i][FTableColumns.Address1.ToString()].ToString(), dt.Rows[i][FTableColumns.Address1.ToString()]);

                        if (dt.Rows[i][FTableColumns.Address2.ToString()] != null)
                            dData.AddMemberToDict(FCols.Address2.ToString(), dt.Rows[i][FTableColumns.Address2.ToString()].ToString(), dt.Rows[i][FTableColumns.Address2.ToString()]);

                        if (dt.Rows[i][FTableColumns.Address3.ToString()] != null)
                            dData.AddMemberToDict(FCols.Address3.ToString(), dt.Rows[i][FTableColumns.Address3.ToString()].ToString(), dt.Rows[i][FTableColumns.Address3.ToString()]);

                        if (dt.Rows[i][FTableColumns.GSTN.ToString()] != null)
                            dData.AssignKeyValue(FCols.GSTN.ToString(), dt.Rows[i][FTableColumns.GSTN.ToString()]);

                        _devh.AddItemsToSource(_bfd, dData);
                    }
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please Enter Valid Details.");
                }

                _fdh.HeaderClearProcess(_configData);
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please Enter Name Or Mobile Number.");
            }

        }

        /// <summary>
        /// Builds a substring search on the customer master. With both a name and a mobile number
        /// it matches rows containing both; with one, it filters on that one. With neither, it
        /// returns an empty string, which SearchProcess treats as no input. For example, the name
        /// ab'c alone gives the clause Name like '%ab''c%'.
        /// </summary>
        private string GetQuery()
        {
            string strQuery = string.Empty, strMainQry = "Select * from dbo." + FTables.FCustomerMst.ToString() + " where ";

            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.CustomerName.ToString())) && !string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.MobileNo.ToString())))
                strQuery = "Select * from dbo." + FTables.FCustomerMst.ToString() + " where " +
                    " " + FTableColumns.Name.ToString() + "  like " +
                    "'%" + EscapeSqlValue(_configData._headerData.GetStringTValue(FCols.CustomerName.ToString())) + "%' and " +
                    " " + FTableColumns.MobileNo.ToString() + "  Like " +
                    "'%" + EscapeSqlValue(_configData._headerData.GetStringTValue(FCols.MobileNo.ToString())) + "%'";
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.CustomerName.ToString())))
            {
                strMainQry = strMainQry + " " + FTableColumns.Name.ToString() + " like " +
                    "'%" + EscapeSqlValue(_configData._headerData.GetStringTValue(FCols.CustomerName.ToString())) + "%'";
                strQuery = strMainQry;
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.MobileNo.ToString())))
            {
                // No leading space is added because strMainQry already ends with the space after
                // where.
                strMainQry = strMainQry + FTableColumns.MobileNo.ToString() + "  Like " +
                    "'%" + EscapeSqlValue(_configData._headerData.GetStringTValue(FCols.MobileNo.ToString())) + "%'";
                strQuery = strMainQry;
            }

            return strQuery;
        }

        /// <summary>
        /// Doubles each single quote so typed text stays inside the quoted SQL literal; null is
        /// returned unchanged.
        /// </summary>
        private string EscapeSqlValue(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Copies the selected customer's id into the caller's row as a long, then carries the
        /// matching header fields over from the selected row's dictionary, and closes the window.
        /// </summary>
        private void FillingProcess(FTransDynamicData rowData)
        {
            #region Connected Row Value To Another Row
            _rowData.AssignKeyValue(FCols.CustomerId.ToString(), rowData.GetLongTValue(FCols.CustomerId.ToString()));

            LandevelFormulaAndFunctionProcess _ffp = new LandevelFormulaAndFunctionProcess();
            _ffp.CarryForwardButtonHeadersFeilds(_rowData, rowData._MyDict);
            cwin.Close();
            #endregion
        }

        /// <summary>
        /// Only the Delete menu item is handled; it removes the row through the designer and
        /// returns that result. Any other item, or a sender that is not a CustomMenuItem, returns
        /// null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {

            if (sender != null)
            {
                var menuItem = sender as CustomMenuItem;

                if (menuItem != null)
                {
                    string header = menuItem.Header.ToString();
                    switch (header)
                    {
                        case "Delete":
                            {
                                return _dh.RowDeleteProcess(menuItem, _configData, this, false);
                            }
                        default:
                            break;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// When new sub-window settings are assigned, this window closes and a fresh one opens for
        /// the same caller row, so the new layout is used. The new instance's dialog blocks this
        /// call until it closes.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper cfh = new FConfigHelper();
            if (cfh.AssignSubWindowConfiguration(FOtherTabs._CustomerSearch, _configData, this))
            {
                cwin.Close();
                new FCustomerSearch(_rowData);
            }
        }

        /// <summary>
        /// Returns the default column set with no role configuration and no default size applied.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            FCCDesign fcc = new FCCDesign();
            return fcc.GetCustomerSearchCols();
        }

        /// <summary>
        /// Returns the default column set with the default 450 by 550 size filled in.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configRestoreData;
            FCCDesign _fcc = new FCCDesign();
            configRestoreData = _fcc.GetCustomerSearchCols();
            configRestoreData = SetWindowHeightWidth(configRestoreData);
            return configRestoreData;
        }
    }
}
