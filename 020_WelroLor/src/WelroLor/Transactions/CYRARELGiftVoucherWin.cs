/*
 * Runs a modal gift voucher dialog for a transaction and writes the result back into the caller's
 * header data. The constructor builds the layout from CYRARELGiftVoucherDesign, applies the role's
 * saved configuration, sizes the window and then blocks in ShowDialog. When the user presses Enter
 * in the header voucher box, the number is checked for duplicates, bill value and expiry. A
 * voucher that passes is added as a row in the "Add Products" grid. On OK, once
 * GenerateOTPByCustomer returns true, the whole configuration is stored under the GV key, totals
 * are carried forward and the row voucher numbers are joined into one string; reopening reloads
 * the rows from that stored configuration.
 */
using BelveLin.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Builds and shows the dialog inside its own constructor. The caller gets control back only
    /// after the window closes, and reads the outcome from the header data it passed in.
    /// </summary>
    public class CYRARELGiftVoucherWin : LandevelBaseTrans, IFSubWindowConfig
    {

        /// <summary>
        /// The designer helper is built around this window; the constructor uses it to create the
        /// header controls, and delete requests go through it.
        /// </summary>
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// This is the caller's transaction header, not this window's own header. OK writes GV and
        /// GVNo into it, and the bill value check reads its totals.
        /// </summary>
        FTransDynamicData _headerData;
        FIDevExpHelper _dexph; MSGHelper _msgh;
        EditTransDetails _editTransDetails;
        /// <summary>
        /// Passed on to the OTP check and to the reopened window, so the new window keeps the same
        /// menu context.
        /// </summary>
        int _menuItemId;

        public CYRARELGiftVoucherWin(FTransDynamicData headerData, EditTransDetails editTransDetails, int menuItemId)
        {
            _headerData = headerData;
            _editTransDetails = editTransDetails;
            _dh = new LandevelTransDesigner(this);
            _menuItemId = menuItemId;
            CYRARELGiftVoucherDesign design = new CYRARELGiftVoucherDesign(this);
            this._configData = design.GetSystemDefinedColumns();
            this._configData.screenFunctionalityList = design.Functionality(this._configData);
            // Role-specific configuration for the FOtherTabs.CV screen replaces the system-defined
            // columns. Window size is settled only after this, so any saved size in that
            // configuration wins over the defaults.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CV), LoginUserSession._userConfigRoleId, this._configData);
            var header = _dh.GetHeaderDesignProcess(this._configData);
            cwin = new CustomWindow(header, "OK", "Close", "Gift Voucher", false, this);
            this._configData = SetWindowHeightWidth(this._configData);
            this.cwin.Height = _configData.WindowHeight;
            this.cwin.Width = _configData.WindowWidth;
            // Both handlers must be attached before ShowDialog, because ShowDialog does not return
            // until the window is closed.
            this.cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            this.cwin.ShowDialog();
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Handles only the "Delete" context item. Any other sender, a null sender, or a delete
        /// attempted in edit mode returns null, and edit mode also shows an error.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                var mnuItem = sender as CustomMenuItem;
                if (mnuItem != null && mnuItem.Header.Equals("Delete"))
                {
                    // An _EditTransId of zero means a new transaction; voucher rows can be removed
                    // only then.
                    if (_editTransDetails._EditTransId == 0)
                    {
                        return _dh.RowDeleteProcessForSubWindows(mnuItem, this._configData, this, _editTransDetails);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "You can't delete row in edit mode.");
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Copies grid rows from a previously saved configuration into the freshly built grids.
        /// Each saved body is matched to the current one by its address, and bodies with no rows
        /// are skipped.
        /// </summary>
        private void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int m = 0; m < existConfigData.BfdList.Count(); m++)
                {
                    var dataSource = _dexph.GetBodyDataSource(existConfigData.BfdList[m]);
                    if (dataSource.Count() > 0)
                    {
                        var bfd = _fdh.GetBFD(existConfigData.BfdList[m].address, this._configData);
                        _dexph.AssignItemSourceToDataGrid(bfd, dataSource);
                    }
                }
            }
        }

        /// <summary>
        /// All OK work depends on GenerateOTPByCustomer returning true. If it returns false, the
        /// window stays open and nothing is written to the header.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            OTPHelper otp = new OTPHelper();
            if (otp.GenerateOTPByCustomer(_menuItemId, _headerData, "Gift Voucher"))
            {
                cwin.OKClicked = true;
                // Stores the entire configuration object, grids included, under the GV key.
                // cwin_Loaded reads it back the next time the dialog opens.
                _headerData.AssignKeyValue(CYRARELColNames.GV.ToString(), this._configData);
                new LandevelFormulaAndFunctionProcess().CarryForwordTotals(this._configData.BfdList.ToArray( ), _headerData);
                var bfd2 = _fdh.GetBFD(FTabs.RefundProduct.ToString(), this._configData);
                var dgItemsSource2 = _dexph.GetBodyDataSource(bfd2).ToList();

                if (dgItemsSource2.Count() > 0)
                {
                    // GVNo is assigned only when this validation passes. If it fails with rows
                    // present, the header keeps whatever GVNo value it already had.
                    if (new LandevelTransValidationHelper().PendingSetoffPostingsValidation(this._configData, this._configData.screenFunctionalityList))
                    {
                        string gvNo = string.Empty;
                        // Joins the numbers with commas and adds no trailing comma. For example,
                        // rows "A1" and "B2" give "A1,B2".
                        for (int i = 0; i < dgItemsSource2.Count; i++)
                        {
                            // This is true only on the last row, which is the one appended without
                            // a comma.
                            if (dgItemsSource2.Count <= i + 1)
                            {
                                gvNo = gvNo + dgItemsSource2[i].GetStringTValue(CYRARELColNames.GVNo.ToString());
                            }
                            else
                            {
                                gvNo = gvNo + dgItemsSource2[i].GetStringTValue(CYRARELColNames.GVNo.ToString()) + ",";
                            }
                        }
                        _headerData.AssignKeyValue(CYRARELColNames.GVNo.ToString(), gvNo);
                    }
                }
                else
                {
                    // An empty grid clears GVNo, so vouchers removed before OK do not stay in the
                    // header.
                    _headerData.AssignKeyValue(CYRARELColNames.GVNo.ToString(), string.Empty);
                }
                cwin.Close();
            }
        }

        /// <summary>
        /// Checks every grid row so that CVAmount plus ConsumedValue does not exceed TotalValue.
        /// For example, 50 + 30 against 100 passes. At the first failing row it shows the 1-based
        /// row number and returns false. An empty grid returns true.
        /// </summary>
        private bool ValidateCVBalance()
        {
            bool match = false;
            var bfd = _fdh.GetBFD(FTabs.RefundProduct.ToString(), this._configData);
            var dgItemsSource = _dexph.GetBodyDataSource(bfd).ToList();
            if (dgItemsSource != null && dgItemsSource.Count > 0)
            {
                for (int j = 0; j < dgItemsSource.Count; j++)
                {
                    var cvAmount = dgItemsSource[j].GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                    var consumedValue = dgItemsSource[j].GetDecimalTValue("ConsumedValue");
                    var totalValue = dgItemsSource[j].GetDecimalTValue("TotalValue");
                    if (cvAmount + consumedValue <= totalValue)
                    {
                        match = true;
                    }
                    else
                    {
                        var count = j + 1;
                        _msgh.MessageBox(MessageType.Error, "Plese enter less then or equal to pending balance.\n Row No " + count + ".");
                        return false;
                    }
                }
            }
            else
            {
                return true;
            }
            return match;
        }

        /// <summary>
        /// Focuses the first control, then restores grid rows only when the GV key holds a stored
        /// FTransFeaturesData; any other value type is ignored.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(this._configData);
            if (_headerData.GetTValue(CYRARELColNames.GV.ToString()) != null)
            {
                if (_headerData.GetTValue(CYRARELColNames.GV.ToString()) is FTransFeaturesData)
                {
                    GetExistingData((FTransFeaturesData)_headerData.GetTValue(CYRARELColNames.GV.ToString()));
                }
            }
        }

        /// <summary>
        /// Fills in only zero dimensions, using 500 for height and 560 for width, and keeps any
        /// configured size. It changes and returns the same object.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 560;
            }
            return configdata;
        }

        /// <summary>
        /// Reports an error and returns false when the "Add Products" grid has no rows.
        /// </summary>
        private bool OKCLickValidation()
        {
            var bfdb = _fdh.GetBFD(FTabs.RefundProduct.ToString(), this._configData);
            if (_dexph.GetRowsCountOfBody(bfdb) > 0)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Body should have atleast one row");
                return false;
            }
        }

        /// <summary>
        /// Reacts only to Return in the GVNo column, where it starts the voucher lookup. It always
        /// returns 0 whatever the key.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (columnData != null && e.Key == Key.Return)
            {
                if (columnData.ColumnName.Equals(CYRARELColNames.GVNo.ToString()))
                {
                    GiftVoucherProcess();
                }
            }
            return 0;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// O'K becomes O''K. Null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs three steps in order: the duplicate/empty check, the bill value check, and then the
        /// lookup that loads the voucher details. Each earlier step stops the later ones on
        /// failure.
        /// </summary>
        private void GiftVoucherProcess()
        {
            var creditVoucherNo = _configData._headerData.GetStringTValue(CYRARELColNames.GVNo.ToString());
            if (GVValidation(creditVoucherNo))
            {
                if (GVBillValuesValidate())
                {
                    // Takes at most one voucher whose expiry date is on or after the transaction
                    // date. The transaction date is formatted as yyyyMMdd, so an expired voucher
                    // returns no rows.
                    var query = " select top(1) a.GiftVoucherNo as GVNo,dbo.MstName(b.GiftVoucherId) as GVName,Value as GiftVoucher,b.ForSaleValue as GVForSaleValue,b.ExpiryDate From FI_Trans_GV_CurrentGiftVouchers a\r\n" +
                                "join dbo.GV_TransHeaderData b on a.GiftVoucherNo = b.GiftVoucherNo where a.GiftVoucherNo = '" + EscapeSql(creditVoucherNo) + "' and b.ExpiryDate >= '" + _headerData.GetDateyyyyMMddTValue(FCols.TDate.ToString()) + "'";
                    var CreditVoucherDt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (CreditVoucherDt != null && CreditVoucherDt.Rows.Count > 0)
                    {
                        var bfd = _fdh.GetBFD(FTabs.RefundProduct.ToString(), this._configData);
                        // The new row starts from the grid's default column values before the five
                        // voucher fields are filled in from the query result.
                        var cdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        cdata.AssignKeyValue(CYRARELColNames.GVNo.ToString(), CreditVoucherDt.Rows[0]["GVNo"].ToString());
                        cdata.AssignKeyValue(CYRARELColNames.GVName.ToString(), CreditVoucherDt.Rows[0]["GVName"]);
                        cdata.AssignKeyValue(CYRARELColNames.GiftVoucher.ToString(), CreditVoucherDt.Rows[0]["GiftVoucher"]);
                        cdata.AssignKeyValue(CYRARELColNames.GVForSaleValue.ToString(), CreditVoucherDt.Rows[0]["GVForSaleValue"]);
                        cdata.AssignKeyValue(CYRARELColNames.GVExpiryDate.ToString(), CreditVoucherDt.Rows[0]["ExpiryDate"]);
                        _dexph.AddItemsToSource(bfd, cdata);
                        // Clears the header box and refocuses it, so the next voucher number can
                        // be typed at once.
                        _configData._headerData.AssignKeyValue(CYRARELColNames.GVNo.ToString(), string.Empty);
                        GetGVNoFocus();
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Given Gift Voucher No Invalid or Expired.");
                        _configData._headerData.AssignKeyValue(CYRARELColNames.GVNo.ToString(), string.Empty);
                        GetGVNoFocus();
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure the bill can absorb the voucher. The billValues sum is subtracted from
        /// NetAmount, and what remains must cover the for-sale value of this voucher plus all
        /// vouchers already in the grid.
        /// </summary>
        private bool GVBillValuesValidate()
        {
            var billValues = (decimal)0;
            var headerTotal = _headerData.GetDecimalTValue(FCols.NetAmount.ToString());
            var tTotalAmount = _headerData.GetDecimalTValue(FCols.TotalAmount.ToString());
            var tTotalDiscountAmount = _headerData.GetDecimalTValue(FCols.TotalDiscountAmount.ToString());
            var tCVAmount = _headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
            var tTotalGiftVoucher = _headerData.GetDecimalTValue(CYRARELColNames.GiftVoucher.ToString());
            var tTotalCreditVoucher = _headerData.GetDecimalTValue(FCols.TotalCV.ToString());
            billValues = tTotalAmount + tTotalDiscountAmount + tCVAmount + tTotalCreditVoucher + tTotalGiftVoucher;

            // Returns the for-sale value of a voucher that exists with InputQty = 1, or 0 when the
            // voucher number is not found at all.
            var query = "if exists(select GiftVoucherNo From dbo.FI_Trans_GV_CurrentGiftVouchers where GiftVoucherNo = '" + EscapeSql(_configData._headerData.GetStringTValue(CYRARELColNames.GVNo.ToString())) + "')\r\nbegin\r\n" +
                       "select ForSaleValue From dbo.FI_Trans_GV_CurrentGiftVouchers a\r\njoin dbo.GV_TransHeaderData b on a.GiftVoucherNo = b.GiftVoucherNo\r\n" +
                       "where a.GiftVoucherNo = '" + EscapeSql(_configData._headerData.GetStringTValue(CYRARELColNames.GVNo.ToString())) + "' and InputQty = 1\r\nend\r\nelse\r\nbegin\r\nselect 0\r\nend";


            var result = new GetDataBaseResultHelper().GetResultFromDB(query);
            // An empty result is handled the same way as an unknown voucher.
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                {
                    _msgh.MessageBox(MessageType.Error, "Given Gift Voucher No Invalid or Expired.");
                    _configData._headerData.AssignKeyValue(CYRARELColNames.GVNo.ToString(), string.Empty);
                    GetGVNoFocus();
                    return false;
                }
                decimal ggvValues;
                // If parsing fails, ggvValues stays 0, so only the for-sale values of the existing
                // rows are checked.
                decimal.TryParse(result, out ggvValues);

                var bfd = _dexph.GetBFD(FTabs.RefundProduct.ToString(), this._configData);
                var getdgItemsSource = _dexph.GetBodyDataSource(bfd).ToList();

                if (getdgItemsSource != null && getdgItemsSource.Count > 0)
                {
                    // Adds the for-sale values of the vouchers already in the grid, so the limit
                    // applies to all vouchers together and not to each one alone.
                    ggvValues = ggvValues + getdgItemsSource.Sum(x => x.GetDecimalTValue(CYRARELColNames.GVForSaleValue.ToString()));
                }
                // Worked example: NetAmount 1000 and billValues 300 leave 700. A new voucher at
                // 200 plus existing rows at 400 gives 600, which passes; existing rows at 550
                // would give 750 and fail.
                if ((headerTotal - billValues) >= ggvValues)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "For redeem this gift voucher('" + _configData._headerData.GetStringTValue(CYRARELColNames.GVNo.ToString()) + "') bill value should be greater then or equal to " + ggvValues.ToString("0.00"));
                    _configData._headerData.AssignKeyValue(CYRARELColNames.GVNo.ToString(), string.Empty);
                    GetGVNoFocus();
                    return false;
                }

            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Given Gift Voucher No Invalid or Expired.");
                _configData._headerData.AssignKeyValue(CYRARELColNames.GVNo.ToString(), string.Empty);
                GetGVNoFocus();
                return false;
            }
        }

        /// <summary>
        /// Rejects an empty number and a number already in the grid, comparing through ToUpper so
        /// case is ignored. Either failure shows an error and refocuses the box.
        /// </summary>
        private bool GVValidation(string creditVoucherNo)
        {
            if (!string.IsNullOrEmpty(creditVoucherNo))
            {
                var bfd = _fdh.GetBFD(FTabs.RefundProduct.ToString(), this._configData);
                var dgItemsSource = _dexph.GetBodyDataSource(bfd).ToList();
                var filterData = dgItemsSource.ToList().Where(x => x.GetStringTValue(CYRARELColNames.GVNo.ToString()).ToUpper().Equals(creditVoucherNo.ToUpper())).ToList();
                if (filterData.Count == 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Already GV No Eneterd.");
                    GetGVNoFocus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please enter GV No.");
                GetGVNoFocus();
            }
            return false;
        }

        /// <summary>
        /// Puts focus back in the header GVNo text box when that column's element is a TextBox.
        /// Otherwise it does nothing.
        /// </summary>
        private void GetGVNoFocus()
        {
            var dgNewItemRow = _configData._headerData.GetValue(CYRARELColNames.GVNo.ToString());
            if (dgNewItemRow != null && dgNewItemRow.Element != null)
            {
                if (dgNewItemRow.Element is TextBox)
                {
                    TextBox tb = dgNewItemRow.Element as TextBox;
                    if (tb != null)
                    {
                        tb.Focus();
                    }
                }
            }
        }


        /// <summary>
        /// When the configuration helper saves a sub-window setup, this window closes and a new
        /// instance opens with the same arguments, so the new layout takes effect.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.CV, this._configData, this))
            {
                cwin.Close();
                new CYRARELGiftVoucherWin(_headerData, _editTransDetails, _menuItemId);
            }
        }

        /// <summary>
        /// Returns the built-in layout without role changes or window defaults, for the
        /// configuration editor.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELGiftVoucherDesign().GetSystemDefinedColumns();
        }

        /// <summary>
        /// Same as the built-in layout, but with zero window dimensions replaced by the defaults so
        /// that a restored layout has a usable size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configData = new CYRARELGiftVoucherDesign().GetSystemDefinedColumns();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }

    /// <summary>
    /// Describes the dialog's fixed layout: a header with one voucher-number field, and one body
    /// grid with a Delete context item.
    /// </summary>
    public struct CYRARELGiftVoucherDesign
    {
        IFContextMenu _iContextMenu;

        /// <summary>
        /// The cast yields null when the object is not an IFContextMenu. The parameterless struct
        /// constructor, used by the configuration button handlers, also leaves it null.
        /// </summary>
        public CYRARELGiftVoucherDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Returns a new configuration object on every call, so changes made by the window do not
        /// alter later calls.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData();
            // Row 0, at height 30, holds the header voucher field; row 1, at height 70, holds the
            // grid.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });

            HFD hFD = new HFD();
            hFD.address = FTabs.TransBillCategoryHeaderWF.ToString();
            hFD.RowDefinitions = 0;
            hFD.GBName = "Gift Voucher";
            // The header field is indexed by the current header column count and uses the header's
            // address, so key presses arrive with the GVNo column name.
            configData.HeaderColsList.Add(new RGFGVNo(configData.HeaderColsList.Count(), hFD.address, false).colData);

            configData.HfdList.Add(hFD);
            int iBodyPropertiesCounter = 0;
            // The body address RefundProduct is the key every grid lookup in the window uses to
            // find this grid.
            BFD bFD2 = new BFD(1);
            bFD2.TabName = "Add Products";
            bFD2.address = FTabs.RefundProduct.ToString();
            bFD2.RequiredFooter = 1;
            bFD2.RowDefinitions = 1;

            // The menu item carries the body address so that the delete handler can find which
            // grid the row belongs to.
            CustomMenuItem mnuItemDeleteForBD = new CustomMenuItem(_iContextMenu, "Delete");
            mnuItemDeleteForBD.address = bFD2.address;
            bFD2._menuItemsList = new CustomMenuItem[] { mnuItemDeleteForBD };

            // The counter gives the columns consecutive indexes from 0 to 4 in the order they are
            // added.
            bFD2.bodyColsList.Add(new RGFGVNo(iBodyPropertiesCounter++, bFD2.address, true, false, false, 120).colData);
            bFD2.bodyColsList.Add(new RGFGVName(iBodyPropertiesCounter++, bFD2.address).colData);
            bFD2.bodyColsList.Add(new RGFGVExpiryDate(iBodyPropertiesCounter++, bFD2.address).colData);
            bFD2.bodyColsList.Add(new RGFGVValue(iBodyPropertiesCounter++, bFD2.address).colData);
            bFD2.bodyColsList.Add(new RGFGVForSaleValue(iBodyPropertiesCounter++, bFD2.address, false).colData);

            configData.BfdList.Add(bFD2);

            return configData;
        }

        /// <summary>
        /// This screen defines no screen-level functionality, so the list is always empty.
        /// </summary>
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
}
