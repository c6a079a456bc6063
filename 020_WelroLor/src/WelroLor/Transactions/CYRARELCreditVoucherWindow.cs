/*
 * Runs a modal credit-voucher dialog in which the user types a voucher number, looks up that
 * voucher's open customer advance in the database and adds it as a row to the B1 body grid, then
 * on OK writes the chosen vouchers back into the caller's header data. The window class builds its
 * layout from the design struct, which defines the header and body columns and links the amount
 * and pending-id columns to pending set-off handling. On open, rows kept from an earlier OK are
 * put back into the grids. On OK, each row's amount is checked against its pending balance and an
 * OTP check must pass before anything is written back or the window closes.
 */
using BelveLin;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Acts as both the transaction base and the sub-window config handler, so the dialog's context
    /// menus, key handling and config buttons come back to this instance.
    /// </summary>
    public class CYRARELCreditVoucherWindow: LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        FTransDynamicData _headerData;
        FIDevExpHelper _dexph;
        MSGHelper _msgh;
        EditTransDetails _editTransDetails;
        int _menuItemId;
        /// <summary>
        /// The whole dialog runs inside the constructor, because ShowDialog at the end blocks until
        /// the window closes. Setup order matters: system columns come first, then set-off
        /// functionality, then the role's saved configuration, then the grid built from that
        /// result. Window size is applied after the grid is built, and both event handlers are
        /// attached before the dialog is shown.
        /// </summary>
        public CYRARELCreditVoucherWindow(FTransDynamicData headerData, EditTransDetails editTransDetails, int menuItemId)
        {
            _headerData = headerData;
            _editTransDetails = editTransDetails;
            _dh = new LandevelTransDesigner(this);
            _menuItemId = menuItemId;
            CYRARELCreditVoucherDesign design = new CYRARELCreditVoucherDesign(this);
            _configData = design.GetSystemDefinedColumns();
            _configData.screenFunctionalityList = design.Functionality(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CreditVoucher), LoginUserSession._userConfigRoleId, _configData);
            var myDataGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(myDataGrid, "OK", "Close", "Credit Voucher", false, this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }
        override public FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Only a CustomMenuItem whose header is "Delete" is handled, by passing it on to the
        /// designer's row delete for sub-windows. Any other sender returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem menuItem = sender as CustomMenuItem;
                if (menuItem != null && menuItem.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcessForSubWindows(menuItem, _configData, this, _editTransDetails);
                }
            }
            return null;
        }
        /// <summary>
        /// Puts rows back from a config object saved on an earlier OK. For each body in it, the
        /// saved rows are read and given to the current body with the same address; bodies with no
        /// rows are skipped.
        /// </summary>
        void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    var existdata = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (existdata.Count() > 0)
                    {
                        var bfdD = _fdh.GetBFD(existConfigData.BfdList[i].address, _configData);
                        _dexph.AssignItemSourceToDataGrid(bfdD, existdata);
                    }
                }
            }
        }
        /// <summary>
        /// Nothing changes and the dialog stays open if the balance check or the OTP check fails.
        /// On success the whole config is stored under the CV header key, and cwin_Loaded reads it
        /// back there the next time the dialog opens. Totals are then carried forward to the
        /// header.
        /// </summary>
        void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (ValidateCVBalance())
            {
                OTPHelper otpH = new OTPHelper();
                if (otpH.GenerateOTPByCustomer(_menuItemId, _headerData, "Credit Voucher"))
                {
                    cwin.OKClicked = true;
                    _headerData.AssignKeyValue(CYRARELColNames.CV.ToString(), _configData);
                    new LandevelFormulaAndFunctionProcess().CarryForwordTotals(_configData.BfdList.ToArray(), _headerData);
                    var bfdD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    var datagridList = _dexph.GetBodyDataSource(bfdD).ToList();
                    if (datagridList.Count() > 0)
                    {
                        // The CVNo list is written only when the pending set-off validation
                        // passes. If it fails, the window still closes with the config already
                        // stored.
                        if (new LandevelTransValidationHelper().PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
                        {
                            string cvNo = string.Empty;
                            // Joins the voucher numbers with commas and no comma after the last
                            // one. For example, rows A, B and C give "A,B,C", because the test is
                            // true only when i + 1 reaches Count.
                            for (int i = 0; i < datagridList.Count; i++)
                            {
                                if (datagridList.Count <= i + 1)
                                {
                                    cvNo += datagridList[i].GetStringTValue(CYRARELColNames.CVNo.ToString());
                                }
                                else
                                {
                                    cvNo += datagridList[i].GetStringTValue(CYRARELColNames.CVNo.ToString()) + ",";
                                }
                            }
                            _headerData.AssignKeyValue(CYRARELColNames.CVNo.ToString(), cvNo);
                        }
                    }
                    else
                    {
                        // An empty grid clears the voucher number and sets the amount to zero, so
                        // earlier values do not stay in the header.
                        _headerData.AssignKeyValue(CYRARELColNames.CVNo.ToString(), string.Empty);
                        _headerData.AssignKeyValue(CYRARELColNames.CVAmount.ToString(), 0m);
                    }
                    cwin.Close();
                }
            }
        }
        /// <summary>
        /// Returns true for an empty grid. Otherwise each row must meet amount + consumed &lt;=
        /// total, and the first row that fails shows its 1-based row number and returns false. For
        /// example, amount 600, consumed 400 and total 1000 passes, because 1000 &lt;= 1000, while
        /// amount 601 fails.
        /// </summary>
        bool ValidateCVBalance()
        {
            bool result = false;
            var bfdD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var datagridList = _dexph.GetBodyDataSource(bfdD).ToList();
            if (datagridList != null && datagridList.Count > 0)
            {
                for (int i = 0; i < datagridList.Count; i++)
                {
                    decimal CVAmount = datagridList[i].GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                    decimal consumedValue = datagridList[i].GetDecimalTValue("ConsumedValue");
                    decimal totaltValue = datagridList[i].GetDecimalTValue("TotalValue");

                    if(CVAmount + consumedValue <= totaltValue)
                    {
                        result = true;
                    }
                    else
                    {
                        int rowNo = i + 1;
                        _msgh.MessageBox(MessageType.Error, "Plese enter less then or equal to pending balance.\n Row No " + rowNo + ".");
                        return false; ;
                    }
                }
            }
            else
            {
                return true;
            }           
            return result;
        }
        /// <summary>
        /// First focuses the screen's first control. Then, if the header holds a saved CV config of
        /// the right type, its rows are loaded back into the grids.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
            if (_headerData.GetTValue(CYRARELColNames.CV.ToString()) != null)
            {
                if (_headerData.GetTValue(CYRARELColNames.CV.ToString()) is FTransFeaturesData)
                {
                    GetExistingData((FTransFeaturesData)_headerData.GetTValue(CYRARELColNames.CV.ToString()));
                }
            }
        }
        /// <summary>
        /// Sets a missing size to 400 high and 650 wide; a value that is not zero is kept. The same
        /// object is changed and returned.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 650;
            }
            return configdata;
        }
        /// <summary>
        /// Passes only when the B1 body has at least one row; otherwise it shows an error and
        /// returns false.
        /// </summary>
        bool OKCLickValidation()
        {
            var bfdCVD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            if (_dexph.GetRowsCountOfBody(bfdCVD) > 0)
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
        /// Pressing Enter in the CVNo column starts the voucher lookup. This method returns 0 in
        /// every case.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (columnData != null)
            {
                if (e.Key == Key.Return)
                {
                    if (columnData.ColumnName.Equals(CYRARELColNames.CVNo.ToString()))
                    {
                        CreditVoucherProcess();
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// The voucher number is read from the header text field, not from a grid cell. After a row
        /// is added, the field is cleared and focused again so the next number can be typed.
        /// </summary>
        void CreditVoucherProcess()
        {
            string cvNo = _configData._headerData.GetStringTValue(CYRARELColNames.CVNo.ToString());
            if (CVValidation(cvNo))
            {
                // Picks customer advance-received pendings whose voucher series number matches,
                // leaving out those already fully set off. PendingBalance is PendingValue minus
                // the sum of its set-offs. For example, 1000 with 400 set off gives a balance of
                // 600. Single quotes in the number are doubled before it is placed inside the SQL
                // literal.
                string query = @" Select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                               @" ISNULL((select sum(psf.PendingSetoffValue) from dbo.PendingSetoff psf where a.PendingId = psf.PendingId ),0) as PendingSetOffValue, " + Environment.NewLine +
                               @" (a.PendingValue - ISNULL((select sum(psf.PendingSetoffValue) from dbo.PendingSetoff psf where a.PendingId = psf.PendingId ),0)) as PendingBalance, " + Environment.NewLine +
                               @" a.PendingId,a.RNo,a.MenuItemId,a.TransId,a.PendingTypeId,a.PendingBranchId,a.PendingBaseId,a.PendingItemId,a.PendingValue,a.PendingToBranchId " + Environment.NewLine +
                               @" From dbo.Pending a   " + Environment.NewLine +
                               @" join FHeader h on a.TransId = h.TransId " + Environment.NewLine +
                               @" Where a.PendingTypeId = " + Convert.ToInt32(PendingType.Customer_AdvanceReceived).ToString() + @"" + Environment.NewLine +
                               @" And dbo.VoucherSeriesNo(a.TransId) = '" + cvNo.Replace("'", "''") + "' " + Environment.NewLine +
                               @" and ISNULL((select sum(pss.PendingSetoffValue) from dbo.PendingSetoff pss where a.PendingId = pss.PendingId),0) < a.PendingValue ";

                DataTable dtPendings = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dtPendings != null && dtPendings.Rows.Count > 0)
                {
                    // Only the first returned row is used. The new row takes its defaults from the
                    // body's column dictionary and is then filled with the voucher number, the
                    // balance as CVAmount, PendingValue as TotalValue and the set-off sum as
                    // ConsumedValue. These are the three values that ValidateCVBalance compares.
                    // The pending id is added as an Int32 member.
                    var bfdD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    var fData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfdD)));
                    fData.AssignKeyValue(CYRARELColNames.CVNo.ToString(), dtPendings.Rows[0]["VoucherNo"].ToString());
                    fData.AssignKeyValue(CYRARELColNames.CVAmount.ToString(), dtPendings.Rows[0]["PendingBalance"]);
                    fData.AssignKeyValue("TotalValue", dtPendings.Rows[0]["PendingValue"]);
                    fData.AssignKeyValue("ConsumedValue", dtPendings.Rows[0]["PendingSetOffValue"]);
                    fData.AddMemberToDict(CYRARELColNames.CVPendingId.ToString(), FDataTypes.Int32.ToString(), dtPendings.Rows[0]["PendingId"]);
                    _dexph.AddItemsToSource(bfdD, fData);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.CVNo.ToString(), string.Empty);
                    GetCVNoFocus();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "There are no pendings.");
                }
            }
        }
        /// <summary>
        /// Rejects an empty number, and a number already in the grid, compared without regard to
        /// case. Both cases show an error and move focus back to the CVNo field.
        /// </summary>
        bool CVValidation(string creditVoucherNo)
        {
            if (!string.IsNullOrEmpty(creditVoucherNo))
            {
                var bfdCVD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (_dexph.GetBodyDataSource(bfdCVD).ToList().Where(x => x.GetStringTValue(CYRARELColNames.CVNo.ToString()).ToUpper().Equals(creditVoucherNo.ToUpper())).ToList().Count == 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Already CV No Eneterd.");
                    GetCVNoFocus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please enter CV No.");
                GetCVNoFocus();
            }
            return false;
        }
        /// <summary>
        /// Focuses the header CVNo element, but only if that element is a TextBox. Otherwise it
        /// does nothing.
        /// </summary>
        void GetCVNoFocus()
        {
            var vd = _configData._headerData.GetValue(CYRARELColNames.CVNo.ToString());
            if (vd != null)
            {
                if (vd.Element != null && vd.Element is TextBox)
                {
                    TextBox txt = vd.Element as TextBox;
                    if (txt != null)
                    {
                        txt.Focus();
                    }
                }
            }
        }
        /// <summary>
        /// If the sub-window configuration is saved, the current window closes and a new instance
        /// opens. The new instance reads the configuration again and blocks until its own dialog is
        /// closed.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper config = new FConfigHelper();
            if (config.AssignSubWindowConfiguration(FOtherTabs.CreditVoucher, _configData, this))
            {
                cwin.Close();
                new CYRARELCreditVoucherWindow(_headerData, _editTransDetails, _menuItemId);
            }
        }
        /// <summary>
        /// Built with the struct's default constructor, so the context menu given to the Delete
        /// item is null here.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            CYRARELCreditVoucherDesign crv = new CYRARELCreditVoucherDesign();
            return crv.GetSystemDefinedColumns();
        }
        /// <summary>
        /// Unlike GetTransConfigBtnClick, the restored layout also gets the default window size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configdata = new CYRARELCreditVoucherDesign().GetSystemDefinedColumns();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
    /// <summary>
    /// Defines the dialog's layout. There is one header group with a CVNo field and one body tab,
    /// B1, with five columns and a Delete context menu.
    /// </summary>
    public struct CYRARELCreditVoucherDesign
    {
        IFContextMenu _iContextMenu;
        public CYRARELCreditVoucherDesign(object iContextMenu)
        {
            // Any object that does not implement IFContextMenu gives a null menu handler.
            this._iContextMenu = iContextMenu as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            var configData = new FTransFeaturesData(0);
            // Two layout rows are defined, 30 high for the header and 70 for the body.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });

            HFD hfd = new HFD(0);
            hfd.address = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            hfd.GBName = "Credit Voucher";
            configData.HeaderColsList.Add(new RGFCVNo(configData.HeaderColsList.Count(), hfd.address, false, false, false, 0).colData);

            configData.HfdList.Add(hfd);

            BFD bfdCVD = new BFD(1);
            bfdCVD.TabName = "Add Products";
            bfdCVD.address = FTabs.B1.ToString();
            bfdCVD.RequiredFooter = 1;
            bfdCVD.RowDefinitions = 1;

            // The post-increment numbers the five body columns 0 to 4 in the order they are added.
            int cvCol = 0;
            CustomMenuItem mItem_CV = new CustomMenuItem(_iContextMenu, "Delete");
            mItem_CV.address = bfdCVD.address;
            bfdCVD._menuItemsList = new CustomMenuItem[] { mItem_CV };
            bfdCVD.bodyColsList.Add(new RGFCVNo(cvCol++, bfdCVD.address, true, false, false, 120).colData);
            bfdCVD.bodyColsList.Add(new CVAmount(cvCol++, bfdCVD.address, false, false, 120).colData);
            bfdCVD.bodyColsList.Add(new CVSetOffAmount(cvCol++, bfdCVD.address, true, false, 120).colData);
            bfdCVD.bodyColsList.Add(new CVTotalAmount(cvCol++, bfdCVD.address, true, false, 120).colData);
            bfdCVD.bodyColsList.Add(new RGFCVPendingId(cvCol++, bfdCVD.address, true, true, 120).colData);

            configData.BfdList.Add(bfdCVD);

            return configData;
        }
        /// <summary>
        /// Registers one pending set-off entry for B1. CVAmount is used as the set-off value and
        /// CVPendingId as the pending to set off, under the credit voucher tab id. No entry is
        /// created when the config has no bodies.
        /// </summary>
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData slf_CV = new ScreenLevelFunctionalityData(0);
                slf_CV.address = FTabs.B1.ToString();

                TransPendingsSettoffData pf = new TransPendingsSettoffData(0);
                pf.Key = CYRARELColNames.CVAmount.ToString();
                pf.PendingSetoffValue = CYRARELColNames.CVAmount.ToString();
                pf.PendingId = CYRARELColNames.CVPendingId.ToString();
                pf.TabId = PendingSetoffTabIds.CreditVoucher.ToString();
                slf_CV._screenLevelPendingsSetoffList.Add(pf);

                screenLevelFunctionalityDataList.Add(slf_CV);
            }
            return screenLevelFunctionalityDataList;
        }
    }
}
