/*
 * Runs a sub window that lists vouchers of one menu item in one branch, leaving out any
 * transaction recorded as a LinkedId in FLinkedData, and lets the user find them by date range, by
 * voucher number or by customer. The constructor builds the layout from UnHoldTransactionDesign,
 * overlays the saved screen configuration for the user's role, draws header and body into a grid
 * and wraps it in a CustomWindow with OK and Close. Header buttons reach ButtonProcess, which
 * checks the branch and runs one of three queries. Each search first rebuilds the body through
 * AssignDynamicBody, then copies result rows into it with FillingBodyDataSource. In SPOS mode the
 * constructor runs the date-range search at once.
 */
using System;
using System.Linq;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using BelveLin.Helpers;
using System.Data;
using Microsoft.VisualBasic;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public class UnHoldTransaction : FusilBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Turns _configData into the header and body of mainGrid; created in the constructor with
        /// this window as its owner.
        /// </summary>
        private FusilTransDesigner _dh;
        public FI_MessageLib.Default.CustomWindow cwin;
        public FusilTransProcess _oth;
        private FIDevExpHelper _dexph;
        /// <summary>
        /// Branch written into every query; zero or less makes BranchValidation refuse each search.
        /// </summary>
        long _branchId;
        int _menuItemId;
        MSGHelper _msgh;
        /// <summary>
        /// Grid shown inside cwin; AssignDynamicBody swaps its body grid out and in, so the field
        /// is reassigned after each rebuild.
        /// </summary>
        private FI_TransDesigner.CustomControls.CustomGrid mainGrid;
        /// <summary>
        /// When true, the constructor loads the date-range list on open and that query keeps only
        /// the current user's vouchers unless the user id is 1.
        /// </summary>
        bool _isSPOS;
        public UnHoldTransaction(long branchId, int menuItemId, bool isSPOS)
        {
            _branchId = branchId;
            _menuItemId = menuItemId;
            this._isSPOS = isSPOS;
            _dh = new FusilTransDesigner(this);
            // The design defaults come first and the saved configuration for this screen and role
            // is applied over them, so stored changes win over the defaults.
            this._configData = new UnHoldTransactionDesign().GetUnHolTransactionCols();
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.UnHoldTransactionNew), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, this._configData);
            // The header is drawn first and BodyDesignProcess adds the body to the grid that call
            // returned.
            mainGrid = this._dh.GetHeaderDesignProcess(this._configData);
            mainGrid = this._dh.BodyDesignProcess(this._configData, mainGrid);
            cwin = new FI_MessageLib.Default.CustomWindow(mainGrid, "OK", "Close", "Un Hold Transactionchange",false,(IFSubWindowConfig)this);
            // The size is set after the window exists; a zero height or width in the configuration
            // falls back to 600 by 750.
            this._configData = SetWindowHeightWidth(_configData);
            cwin.Height = this._configData.WindowHeight;
            cwin.Width = this._configData.WindowWidth;
            // Only SPOS mode loads the list on open, and only when a branch above zero is set.
            if (this._isSPOS == true)
            {
                if (BranchValidation() == true)
                {
                    DateRangeGetProcess();
                }
            }

        }


        /// <summary>
        /// Fills in only the dimensions left at zero; a configured height of 500 with width 0 gives
        /// 500 by 750, while 500 by 900 is returned unchanged.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0.0)
            {
                configdata.WindowHeight = 600;
            }
            if (configdata.WindowWidth == 0.0)
            {
                configdata.WindowWidth = 750;
            }
            return configdata;
        }


        /// <summary>
        /// Handles only buttons in header groups, recognised by an address starting with H, and
        /// dispatches on the column name UnHoldTransactionDesign gave each button. The three search
        /// buttons need a branch; Clear does not. A null column, a body button or any other name
        /// does nothing, and 1 is returned in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {

                        case nameof(UnHoldEnum.Get):
                            if (BranchValidation() == true)
                                DateRangeGetProcess();
                            break;

                        case nameof(UnHoldEnum.GetBillNo):
                            if (BranchValidation() == true)
                                BillNoGetProcess();
                            break;

                        case nameof(UnHoldEnum.GetCID):
                            if (BranchValidation() == true)
                                CustomerIdButtonProcess();
                            break;

                        case nameof(UnHoldEnum.Clear):
                            ClearProcess();
                            break;


                    }

                }
            }
            return 1;
        }

        /// <summary>
        /// Returns true for any branch id above zero; otherwise shows a message and returns false
        /// so the caller skips the search.
        /// </summary>
        private bool BranchValidation()
        {
            if (_branchId > 0)
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Information, "Branch required.");
            return false;
        }

        /// <summary>
        /// Empties the header fields and the body rows through the base helper, using the current
        /// configuration.
        /// </summary>
        private void ClearProcess()
        {
            this._fdh.HeaderClearProcess(this._configData);
            this._fdh.BodyClearProcess(this._configData);
        }

        /// <summary>
        /// Searches by customer. A customer id above zero takes precedence; the name is tried only
        /// when the id is zero or less, and with neither the user is asked to enter one.
        /// </summary>
        private void CustomerIdButtonProcess()
        {
            AssignDynamicBody();
            long customerId = this._configData._headerData.GetLongTValue(FCols.SalesCustomerId.ToString());

            if (customerId > 0)
            {
                string str = string.Empty;
                // For users other than id 1 with All Users ticked, an extra clause keeps vouchers
                // whose user is listed for this branch in UserBranches; user 1 or an unticked box
                // adds nothing.
                if (CalroVio.Enums.LoginUserSessionForDataLib._userId != 1)
                {
                    if (this._configData._headerData.GetBooleanTValue(UnHoldEnum.AllUsers.ToString()))
                    {
                        str = "   and a.UserId IN(select UserId from dbo.UserBranches where BranchId = " + this._branchId.ToString() + ") ";
                    }
                }

                // Returns voucher number, date in SQL Server style 105 (dd-mm-yyyy) and TransId
                // for this customer's sales headers in this branch whose transaction menu, from
                // GetTransMenuId, equals _menuItemId.
                string query = " select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                                " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                " b.TransId as TransId  " + Environment.NewLine +
                                " from dbo.Voucher a " + Environment.NewLine +
                                " join dbo.CYRARELSalesHeader  c  on a.TransId = c.TransId " + Environment.NewLine +
                                " join dbo.FHeader b on a.TransId = b.TransId  " + Environment.NewLine +
                                " where CustomerId IN(" + customerId.ToString() + ")  " + Environment.NewLine +
                                " and b.BranchId =  " + this._branchId.ToString() + Environment.NewLine +
                                " and  dbo.GetTransMenuId(a.TransId) = " + Convert.ToInt32(this._menuItemId).ToString() + Environment.NewLine +
                                " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData) " + str;


                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                // A null or empty result leaves the body as AssignDynamicBody left it and shows a
                // message.
                if (dt != null && dt.Rows.Count > 0)
                {
                    this.FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "No bills found to this Id");
                }

            }
            else if (!string.IsNullOrEmpty(this._configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString())))
            {
                string str = string.Empty;
                if (CalroVio.Enums.LoginUserSessionForDataLib._userId != 1)
                {
                    if (this._configData._headerData.GetBooleanTValue(UnHoldEnum.AllUsers.ToString()))
                    {
                        str = "   and a.UserId IN(select UserId from dbo.UserBranches where BranchId = " + this._branchId.ToString() + ") ";
                    }
                }

                // The name goes into a LIKE with single quotes doubled, so a quote in the name
                // stays inside the literal and typed % wildcards still match. The menu filter in
                // this query uses the StockTransfer_Deliver_CustomerBilled menu id.
                string query = " Select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                                " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                " b.TransId as TransId " + Environment.NewLine +
                                " from dbo.Voucher a " + Environment.NewLine +
                                " join dbo.CYRARELSalesHeader  d on a.TransId = d.TransId " + Environment.NewLine +
                                " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                                " join dbo.FCustomerMst c on d.CustomerId = c.CustomerId " + Environment.NewLine +
                                " where c.Name like ('" + (this._configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString()) ?? string.Empty).Replace("'", "''") + "') " + Environment.NewLine +
                                " and b.BranchId = " + this._branchId.ToString() + Environment.NewLine +
                                " and dbo.GetTransMenuId(a.TransId) = " + Convert.ToInt32(Enums.MenuItemId.StockTransfer_Deliver_CustomerBilled).ToString() + Environment.NewLine +
                                " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData) " + str;

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    this.FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "No bills found to this name");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please enter customer id or customer name");
            }

        }

        /// <summary>
        /// Finds vouchers whose series number equals the typed voucher number exactly, with quotes
        /// doubled and a null field treated as empty. The menu is matched on a.MenuItemId directly
        /// rather than through GetTransMenuId.
        /// </summary>
        private void BillNoGetProcess()
        {
            AssignDynamicBody();

            string str = string.Empty;
            if (CalroVio.Enums.LoginUserSessionForDataLib._userId != 1)
            {
                if (this._configData._headerData.GetBooleanTValue(UnHoldEnum.AllUsers.ToString()))
                {
                    str = "   and a.UserId IN(select UserId from dbo.UserBranches where BranchId = " + this._branchId.ToString() + ") ";
                }
            }

            // The All Users clause in str comes last, after the closing quote of the voucher
            // number literal.
            string query = "select dbo.VoucherSeriesNo(a.TransId) as VoucherNo," + Environment.NewLine +
                            " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                            " b.TransId as TransId " + Environment.NewLine +
                            " from dbo.Voucher a" + Environment.NewLine +
                            " join dbo.FHeader b on a.TransId = b.TransId" + Environment.NewLine +
                            " Where a.MenuItemId = " + Convert.ToInt32(this._menuItemId).ToString() + Environment.NewLine +
                            " and b.BranchId = " + this._branchId.ToString() + Environment.NewLine +
                            " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)" + Environment.NewLine +
                             " and dbo.VoucherSeriesNo(a.TransId) = '" + (this._configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString()) ?? string.Empty).Replace("'", "''") + "'" + str;


            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                this.FillingBodyDataSource(dt);
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Invalid voucher no");
            }
        }

        /// <summary>
        /// Rebuilds the body before each search: the current B2 grid is removed from mainGrid,
        /// BfdList is emptied and refilled with the single B2 definition from
        /// UnHoldTransactionDesign, the saved configuration is applied again and the body is
        /// redrawn. Emptying BfdList first keeps a repeated search from adding a second B2
        /// definition.
        /// </summary>
        private void AssignDynamicBody()
        {
            BFD body = _fdh.GetBFD(FTabs.B2.ToString(), this._configData);
            this.mainGrid = _dexph.RemoveDevBodyGrid(body.DevExpGC, this.mainGrid);
            this._configData.BfdList.Clear();
            UnHoldTransactionDesign unhold = new UnHoldTransactionDesign();
            unhold.GetBFD(this._configData);

            // Reapplying the configuration also restores any saved changes to the freshly added
            // body columns.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.UnHoldTransactionNew), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, this._configData);

            this.mainGrid = this._dh.BodyDesignProcess(this._configData, this.mainGrid);


        }

        /// <summary>
        /// Lists vouchers of this menu item and branch, newest first, with customer name, mobile
        /// number and bill value. Unlike the other two searches, it shows no message when nothing
        /// is found.
        /// </summary>
        private void DateRangeGetProcess()
        {

            AssignDynamicBody();

            string _whereuserUsers = string.Empty;
            string _whereUser = string.Empty;

            if (CalroVio.Enums.LoginUserSessionForDataLib._userId != 1)
            {
                if (this._configData._headerData.GetBooleanTValue(UnHoldEnum.AllUsers.ToString()))
                {
                    _whereuserUsers = "   and a.UserId IN(select UserId from dbo.UserBranches where BranchId = " + this._branchId.ToString() + ") ";
                }
            }

            // The user id is written into the SQL, so for user 7 the clause reads And(7 = 1 or
            // a.UserId = 7) and keeps only that user's vouchers, while for user 1 it becomes 1 = 1
            // and lets every user through.
            if (this._isSPOS)
            {
                _whereUser = " And(" + CalroVio.Enums.LoginUserSessionForDataLib._userId +
                    " = 1 or a.UserId = " + CalroVio.Enums.LoginUserSessionForDataLib._userId + ")";
            }

            // Left joins keep vouchers with no sales header or customer, whose name and mobile
            // come back null. BillValue adds the round-off amount to the value before round-off.
            // Dates are sent as yyyy-MM-dd and between includes both end days.
            string query = "select dbo.VoucherSeriesNo(a.TransId) as VoucherNo," + Environment.NewLine +
                            " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                            " b.TransId as TransId, cm.Name as BCustName, cm.MobileNo as BCustMobileNo, fh.BVBfrRoundoff + fh.RoundoffAmt as BillValue " + Environment.NewLine +
                            " from dbo.Voucher a" + Environment.NewLine +
                            " join dbo.FHeader b on a.TransId = b.TransId  " + Environment.NewLine +
                            " join dbo.FSecHeader fh on b.TransId = fh.TransId" + Environment.NewLine +
                            " left join dbo.CYRARELSalesHeader sh on b.TransId = sh.TransId" + Environment.NewLine +
                            " left join dbo.FCustomerMst cm on sh.CustomerId = cm.CustomerId" + Environment.NewLine +
                            " Where a.MenuItemId = " + Convert.ToInt32(this._menuItemId).ToString() + Environment.NewLine +
                            " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)" + Environment.NewLine +
                            " and b.BranchId = " + this._branchId.ToString() + Environment.NewLine +
                            " and b.Date between '" + this._configData._headerData.GetDateTimeTValue(UnHoldEnum.FromDate.ToString()).ToString("yyyy-MM-dd") + "' and '" + this._configData._headerData.GetDateTimeTValue(UnHoldEnum.ToDate.ToString()).ToString("yyyy-MM-dd") + "'" +
                            _whereuserUsers + " " + _whereUser + " order by b.Date desc";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                this.FillingBodyDataSource(dt);
            }

        }

        /// <summary>
        /// Clears the B2 body source, then adds one row per result row. Each row starts from the
        /// default dictionary for the body's columns and then takes every result column's value
        /// under that column's name, so the query aliases must match the body column keys.
        /// </summary>
        private void FillingBodyDataSource(DataTable dt)
        {

            BFD bdesgin = this._fdh.GetBFD(FTabs.B2.ToString(), this._configData);
            this._dexph.ClearBodyDataSource(bdesgin, this._configData._editTransDetails._EditTransId);

            for (int row = 0; row < dt.Rows.Count; row++)
            {
                // A fresh dictionary per row keeps values of one row from carrying into the next.
                FTransDynamicData fData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bdesgin)));
                for (int colm = 0; colm < dt.Columns.Count; colm++)
                {
                    string fieldName = dt.Columns[colm].ColumnName.ToString();
                    fData.AssignKeyValue(fieldName, dt.Rows[row][fieldName]);

                }
                this._dexph.AddItemsToSource(bdesgin, fData);

            }
        }

        /// <summary>
        /// Passes this window's current configuration to be stored under
        /// FOtherTabs.UnHoldTransactionNew.
        /// </summary>
        public void GetConfigData(object sender)
        {
            // The saved configuration applies the next time the window opens. This window stays
            // open, since the calling screen takes the picked voucher from it.
            new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.UnHoldTransactionNew, this._configData, this);
        }

        /// <summary>
        /// Returns the plain design defaults, without the saved configuration or the size fallback.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new UnHoldTransactionDesign().GetUnHolTransactionCols();
        }

        /// <summary>
        /// Restores the design defaults with the 600 by 750 fallback filled in, since the design
        /// sets no window size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {

            FTransFeaturesData configdata = new UnHoldTransactionDesign().GetUnHolTransactionCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
}
