/*
 * Shows a modal credit voucher dialog over a parent transaction's header data. The constructor
 * builds the design, applies role configuration, sizes the window and then blocks in ShowDialog.
 * Pressing Enter in the voucher number field looks up an open sales-order pending with that number
 * and appends a body row with its remaining balance and pending id. OK stores the whole
 * configuration in the header under the CV key, carries totals forward and writes a comma-joined
 * voucher number list. On reopening, cwin_Loaded reads the stored configuration back to refill the
 * grid.
 */
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalroVio.Enums;
using CalveRel;
using System.Collections.ObjectModel;
using CalveRel.Constants;
using BelveLin.Helpers;
using System.Data;
using FI_TransDesigner.OtherWindows;

namespace BelveRel.ERPTransactions
{
    public class ERPCreditVoucherWindow : LandevelBaseTrans, IFSubWindowConfig
    {
        #region Public And Private Data

        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        FTransDynamicData _headerData;
        FIDevExpHelper _dexph;
        MSGHelper _msgh;
        EditTransDetails _editTransDetails;

        #endregion //Public And Private Data

        public ERPCreditVoucherWindow(FTransDynamicData headerData, EditTransDetails editTransDetails)
        {
            this._headerData = headerData;
            this._editTransDetails = editTransDetails;

            this._dh = new LandevelTransDesigner(this);
            ERPCreditVoucherDesign SalesInvoiceDesign = new ERPCreditVoucherDesign(this);
            _configData = SalesInvoiceDesign.GetSystemDefinedColumns();
            // Functionality is computed from the system-defined layout before role configuration
            // replaces _configData on the next line.
            _configData.screenFunctionalityList = SalesInvoiceDesign.Functionality(_configData);

            // The role-specific configuration for the CreditVoucher tab is applied to the built-in
            // design, and the returned object becomes the working configuration.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.CreditVoucher, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);

            var bodyAndFooter = _dh.GetHeaderDesignProcess(_configData);

            cwin = new CustomWindow(bodyAndFooter, "OK", "Close", "Credit Voucher", false, this);

            // Height and width come from the configuration after role settings are applied, with
            // 400 used for either value left at zero.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            // ShowDialog blocks, so the constructor only returns after the dialog closes. Any
            // caller that news up this window waits for the user.
            cwin.ShowDialog();
        }

        #region methods
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Only a CustomMenuItem whose Header equals "Delete" is handled. Any other sender,
        /// including null, yields null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                var m = sender as CustomMenuItem;
                if (m != null && m.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcessForSubWindows(m, _configData, this, _editTransDetails);
                }
            }
            return null;
        }

        /// <summary>
        /// Refills the grids from a configuration stored by an earlier OK click. Each stored body
        /// with rows is matched by address to the current configuration's body, and its rows become
        /// that grid's item source.
        /// </summary>
        void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (var i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    ObservableCollection<FTransDynamicData> _bodyDataSource = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);

                    if (_bodyDataSource.Count() > 0)
                    {
                        BFD _bfd = _fdh.GetBFD(existConfigData.BfdList[i].address, _configData);

                        _dexph.AssignItemSourceToDataGrid(_bfd, _bodyDataSource);
                    }
                }
            }
        }

        /// <summary>
        /// The header CV value is updated on every OK click. The voucher number list is written
        /// only when the grid has rows and set-off validation passes, and the window closes in
        /// every case.
        /// </summary>
        void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;

            // The entire configuration object is kept in the header data, which lets cwin_Loaded
            // restore the rows the next time the dialog opens.
            _headerData.AssignKeyValue(ERPTransCols.CV.ToString(), _configData);

            new LandevelFormulaAndFunctionProcess().CarryForwordTotals(_configData.BfdList.ToArray(), _headerData);


            var _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> _bodyDataSource = _dexph.GetBodyDataSource(_bfd).ToList();

            if (_bodyDataSource.Count() > 0)
            {
                if (new LandevelTransValidationHelper().PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
                {

                    string txtCVNo = string.Empty;
                    // Joins the row voucher numbers with commas and no trailing comma. The
                    // condition Count <= i + 1 holds only for the last index, so rows A, B and C
                    // give "A,B,C".
                    for (var i = 0; i < _bodyDataSource.Count; i++)
                    {
                        if (_bodyDataSource.Count <= i + 1)
                        {
                            txtCVNo += _bodyDataSource[i].GetStringTValue(ERPTransCols.CVNo.ToString());
                        }
                        else
                        {
                            txtCVNo += _bodyDataSource[i].GetStringTValue(ERPTransCols.CVNo.ToString()) + ",";
                        }
                    }
                    _headerData.AssignKeyValue(ERPTransCols.CVNo.ToString(), txtCVNo);
                }

            }
            else
            {
                // With an empty grid, the header voucher number is cleared and the amount is set
                // to 0.00.
                _headerData.AssignKeyValue(ERPTransCols.CVNo.ToString(), string.Empty);
                _headerData.AssignKeyValue(ERPTransCols.CVAmount.ToString(), 0.00M);
            }
            cwin.Close();
        }

        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);

            // The rows are only restored when the CV entry holds a FTransFeaturesData, so a null
            // or differently typed value leaves the grid empty.
            if (_headerData.GetTValue(ERPTransCols.CV.ToString()) != null)
            {
                if (_headerData.GetTValue(ERPTransCols.CV.ToString()) is FTransFeaturesData)
                {
                    GetExistingData((FTransFeaturesData)_headerData.GetTValue(ERPTransCols.CV.ToString()));
                }
            }
        }

        /// <summary>
        /// A zero height or width counts as unset and becomes 400. Non-zero values pass through
        /// unchanged.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 400;
            }
            return configdata;
        }

        private bool OKCLickValidation()
        {
            var _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            if (_dexph.GetRowsCountOfBody(_bfd) > 0)
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Warning, "Body should have atleast one row");
            return false;
        }
        #endregion  //methods

        #region General Methods

        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, System.Windows.Input.KeyEventArgs e)
        {
            // Enter in the CVNo column starts the lookup. Every key returns 0.
            if (columnData != null && e.Key == Key.Return)
            {
                if (columnData.ColumnName.Equals(ERPTransCols.CVNo.ToString()))
                {
                    CreditVoucherProcess();
                }
            }
            return 0;
        }

        /// <summary>
        /// Flow: the typed number is validated, one pending is queried, and a body row is appended.
        /// The input is then cleared and refocused so the next number can be typed.
        /// </summary>
        private void CreditVoucherProcess()
        {
            string creditVoucherNo = _configData._headerData.GetStringTValue(ERPTransCols.CVNo.ToString());

            if (CVValidation(creditVoucherNo))
            {
                #region Old Query
                // Selects Sales_Order_21 pendings with the typed voucher number whose summed
                // set-offs are still below PendingValue. PendingBalance is PendingValue minus
                // those set-offs, so a pending of 500 with 200 already set off gives 300. Single
                // quotes in the number are doubled inside the literal.
                string query = " Select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                               " ISNULL((select sum(psf.PendingSetoffValue) from dbo.PendingSetoff psf where a.PendingId = psf.PendingId ),0) as PendingSetOffValue, " + Environment.NewLine +
                               " (a.PendingValue - ISNULL((select sum(psf.PendingSetoffValue) from dbo.PendingSetoff psf where a.PendingId = psf.PendingId ),0)) as PendingBalance, " + Environment.NewLine +
                               " a.PendingId,a.RNo,a.MenuItemId,a.TransId,a.PendingTypeId,a.PendingBranchId,a.PendingBaseId,a.PendingItemId,a.PendingValue,a.PendingToBranchId " + Environment.NewLine +
                               " From dbo.Pending a   " + Environment.NewLine +
                               " join FHeader h on a.TransId = h.TransId " + Environment.NewLine +
                               " Where a.PendingTypeId = " + (int)PendingType.Sales_Order_21 + Environment.NewLine +
                               " And dbo.VoucherSeriesNo(a.TransId) = '" + creditVoucherNo.Replace("'", "''") + "' " + Environment.NewLine +
                               " and ISNULL((select sum(pss.PendingSetoffValue) from dbo.PendingSetoff pss where a.PendingId = pss.PendingId),0) < a.PendingValue ";
                #endregion

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

                if (dt != null && dt.Rows.Count > 0)
                {
                    #region body Data
                    var _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // The new row starts from the body's default column dictionary, so the columns
                    // not assigned below keep their defaults.
                    FTransDynamicData _bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));

                    // Only the first result row is used, even when several pendings share the
                    // voucher number.
                    _bodyData.AssignKeyValue(ERPTransCols.CVNo.ToString(), dt.Rows[0]["VoucherNo"].ToString());
                    // The amount is the remaining balance, not the original pending value. This is
                    // the value the set-off mapping for CVAmount refers to.
                    _bodyData.AssignKeyValue(ERPTransCols.CVAmount.ToString(), dt.Rows[0]["PendingBalance"]);
                    // CVPendingId is added with an explicit INT type, so it is added to the
                    // dictionary rather than only assigned.
                    _bodyData.AddMemberToDict(ERPTransCols.CVPendingId.ToString(), FDataTypes.INT.ToString(), dt.Rows[0]["PendingId"]);

                    _dexph.AddItemsToSource(_bfd, _bodyData);

                    #endregion  //body Data
                    // The header input is cleared only after a row was added. When nothing is
                    // found, the typed number stays so the user can correct it.
                    _configData._headerData.AssignKeyValue(ERPTransCols.CVNo.ToString(), string.Empty);

                    GetCVNoFocus();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "There are no pendings.");
                }
            }
        }

        /// <summary>
        /// Rejects an empty number and any number already in the grid, comparing both in upper
        /// case, so "cv1" matches "CV1". Each rejection shows a warning and refocuses the input.
        /// </summary>
        bool CVValidation(string creditVoucherNo)
        {
            if (!string.IsNullOrEmpty(creditVoucherNo))
            {
                var _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (_dexph.GetBodyDataSource(_bfd).ToList().Where(x => x.GetStringTValue(ERPTransCols.CVNo.ToString()).ToUpper().Equals(creditVoucherNo.ToUpper())).ToList().Count == 0)
                {
                    return true;
                }
                _msgh.MessageBox(MessageType.Warning, "Already CV No Eneterd.");
                GetCVNoFocus();
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please enter CV No.");
                GetCVNoFocus();
            }
            return false;
        }

        /// <summary>
        /// Focus is moved only when the header CVNo element is a TextBox. Any other element is left
        /// alone.
        /// </summary>
        private void GetCVNoFocus()
        {
            FTransValuesData ctrlData = _configData._headerData.GetValue(ERPTransCols.CVNo.ToString());
            if (ctrlData != null)
            {
                if (ctrlData.Element != null)
                {
                    if (ctrlData.Element is System.Windows.Controls.TextBox)
                    {
                        System.Windows.Controls.TextBox txt = ctrlData.Element as System.Windows.Controls.TextBox;
                        if (txt != null)
                        {
                            txt.Focus();
                        }
                    }
                }
            }
        }

        #endregion  //General Methods

        #region Config

        /// <summary>
        /// When the sub-window configuration is saved, this dialog closes and a fresh one opens
        /// with the same header data and edit details, so the new settings take effect.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.CreditVoucher, _configData, this))
            {
                cwin.Close();
                new ERPCreditVoucherWindow(_headerData, _editTransDetails);
            }
        }

        /// <summary>
        /// Returns the built-in design without role configuration, and without the window size
        /// defaults that the restore action applies.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            var SalesInvoiceDesign = new ERPCreditVoucherDesign();
            return SalesInvoiceDesign.GetSystemDefinedColumns();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var SalesInvoiceDesign = new ERPCreditVoucherDesign();
            var configData = SalesInvoiceDesign.GetSystemDefinedColumns();

            configData = SetWindowHeightWidth(configData);
            return configData;
        }

        #endregion  //Config
    }
}
