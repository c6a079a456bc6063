/*
 * Builds a pop-up window that lists held vouchers for one branch and menu item, so the user can
 * find them by date range, by voucher number or by customer. The constructor takes the default
 * layout from UnHoldTransactionDesign, applies the role's saved configuration, and builds the
 * header and body of one grid inside a CustomWindow. Header buttons reach ButtonProcess, which
 * runs one of three searches. Each search first rebuilds the body definition through
 * AssignDynamicBody, then runs a SQL query and loads the rows through FillingBodyDataSource.
 * _configData is shared by every step: it holds the header input values and the body definition.
 * Every query leaves out vouchers whose TransId appears as a LinkedId in dbo.FLinkedData.
 */
using BelveLin.Helpers;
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

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Window logic for the un-hold search. It takes button events and configuration callbacks from
    /// its base class and from IFSubWindowConfig.
    /// </summary>
    public class ERPUnHoldTransaction : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        public LandevelTransProcess _oth;
        FIDevExpHelper _dexph;
        /// <summary>
        /// Branch that every query filters on. A value of 0 or less blocks all three searches
        /// through BranchValidation, but Clear still works.
        /// </summary>
        long _branchId;
        /// <summary>
        /// The date-range and bill-number queries compare this value with Voucher.MenuItemId. The
        /// customer query compares it with dbo.GetTransMenuId of the TransId.
        /// </summary>
        int _menuItemId;
        MSGHelper _msgh;
        /// <summary>
        /// Reassigned after each design call, because the design helpers return the grid they
        /// worked on. A rebuilt body therefore replaces the earlier one.
        /// </summary>
        CustomGrid mainGrid;

        /// <summary>
        /// The order matters. The default layout is built first, the role configuration is applied
        /// over it, and the grid is designed from the result. The window is created around that
        /// grid and sized last.
        /// </summary>
        public ERPUnHoldTransaction(long branchId, int menuItemId)
        {
            _branchId = branchId;
            _menuItemId = menuItemId;
            _dh = new LandevelTransDesigner(this);
            _configData = new UnHoldTransactionDesign().GetUnHolTransactionCols();
            // The role's saved layout for the UnHoldTransaction screen overrides the defaults
            // before any control is created.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.UnHoldTransaction), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The body is designed onto the grid that already holds the header, so both parts
            // share one grid.
            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Un Hold Transactionchange", false, this);
            // A saved size of zero falls back to defaults here, before the values are copied onto
            // the window.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
        }

        /// <summary>
        /// Fills in only the dimensions that are zero. For example, a height of 0 and a width of
        /// 800 return 600 and 800. Values that are not zero, including negative ones, pass through
        /// unchanged.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 650;
            }
            return configdata;

        }

        /// <summary>
        /// Acts only on header buttons, matched by column name. A null column, a body column or an
        /// unknown name does nothing. The method returns 1 in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {

            // Header groups get addresses from the FTabs.Header_Set_N names, which begin with "H".
            // The body address "Body" does not, so clicks in body cells are ignored here.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {

                    case "Get":
                        // Each of the three searches needs a branch. If the branch check fails,
                        // the grid is left as it was.
                        if (BranchValidation())
                        {
                            DateRangeGetProcess();
                        }
                        break;
                    case "GetBillNo":
                        if (BranchValidation())
                        {
                            BillNoGetProcess();
                        }
                        break;
                    case "GetCID":
                        if (BranchValidation())
                        {
                            CustomerIdButtonProcess();

                        }
                        break;
                    // Clear runs without a branch check, so the fields can be reset even with no
                    // branch.
                    case "Clear":
                        ClearProcess();
                        break;
                    default:
                        break;
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns true only for a positive branch id. Otherwise it shows "Branch required." and
        /// returns false.
        /// </summary>
        private bool BranchValidation()
        {
            if (_branchId > 0)
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Normal, "Branch required.");
            return false;
        }

        /// <summary>
        /// Resets the header inputs and the body rows stored in _configData.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }

        /// <summary>
        /// A customer id above zero is used first and the name is ignored. The name is used only
        /// when the id is zero or below and the name is not empty. If neither is given, the user is
        /// asked for one.
        /// </summary>
        private void CustomerIdButtonProcess()
        {
            AssignDynamicBody();
            long customerId = _configData._headerData.GetLongTValue(FCols.CustomerId.ToString());
            if (customerId > 0)
            {
                string query = string.Empty;
                // For any user id other than 1, a ticked "All Users" box appends a filter. The
                // filter keeps vouchers whose UserId is in dbo.UserBranches for this branch. User
                // id 1 never gets this filter.
                if (LoginUserSessionForDataLib._userId != 1)
                {
                    if (_configData._headerData.GetBooleanTValue(UnHoldEnum.AllUsers.ToString()))
                    {
                        query = $"   and a.UserId IN(select UserId from dbo.UserBranches where BranchId = {_branchId.ToString()}) ";
                    }
                }
                // The join with FI_Trans_ERP_SalesHeader keeps only vouchers that have a sales
                // header row. CONVERT style 105 returns the date as dd-mm-yyyy text. The three
                // aliases match the body column names that FillingBodyDataSource fills.
                string qry = " select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                    " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                    " b.TransId as TransId  " + Environment.NewLine +
                    " from dbo.Voucher a " + Environment.NewLine +
                    " join dbo.FI_Trans_ERP_SalesHeader  c  on a.TransId = c.TransId " + Environment.NewLine +
                    " join dbo.FHeader b on a.TransId = b.TransId  " + Environment.NewLine +

                    " where CustomerId IN(" + customerId.ToString() + ")  " + Environment.NewLine +
                    " and b.BranchId =  " + _branchId.ToString() + Environment.NewLine +
                    " and  dbo.GetTransMenuId(a.TransId) = " + Convert.ToInt32(_menuItemId).ToString() + Environment.NewLine +
                    " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData) " + query;
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Normal, "No bills found to this Id");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString())))
            {
                string query = string.Empty;
                if (LoginUserSessionForDataLib._userId != 1)
                {
                    if (_configData._headerData.GetBooleanTValue(UnHoldEnum.AllUsers.ToString()))
                    {
                        query = $"   and a.UserId IN(select UserId from dbo.UserBranches where BranchId = {_branchId.ToString()}) ";
                    }
                }
                // Single quotes in the name are doubled before it goes into the LIKE clause, so
                // O'Neil becomes O''Neil. With no wildcard the pattern matches the whole name.
                // With %ram% it matches any customer name that contains ram, which is what the
                // Note label tells the user.
                string qry = " Select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine + " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                    " b.TransId as TransId " + Environment.NewLine +
                    " from dbo.Voucher a " + Environment.NewLine +
                    " join dbo.FI_Trans_ERP_SalesHeader  d on a.TransId = d.TransId " + Environment.NewLine +
                    " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                    " join dbo.FCustomerMst c on d.CustomerId = c.CustomerId " + Environment.NewLine +
                    " where c.Name like ('" + _configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString()).Replace("'", "''") + "') " + Environment.NewLine +
                    " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                    " and dbo.GetTransMenuId(a.TransId) = " + Convert.ToInt32(_menuItemId).ToString() + Environment.NewLine +
                    " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData) " + query;
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Normal, "No bills found to this name");
                }
            }
            else
            {
                // Reached when the id is zero or below and the name is null or empty.
                _msgh.MessageBox(MessageType.Normal, "Please enter customer id or customer name");
            }

        }

        /// <summary>
        /// Finds vouchers whose computed series number equals the text typed in the Voucher No
        /// field. The lookup is limited to this menu item and branch.
        /// </summary>
        private void BillNoGetProcess()
        {
            AssignDynamicBody();
            string query = string.Empty;
            if (LoginUserSessionForDataLib._userId != 1)
            {
                if (_configData._headerData.GetBooleanTValue(UnHoldEnum.AllUsers.ToString()))
                {
                    query = $"   and a.UserId IN(select UserId from dbo.UserBranches where BranchId = {_branchId.ToString()}) ";
                }
            }
            string billNo = _configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString());
            // A null bill number adds nothing when concatenated, so the query compares against ''.
            // Any other value has its single quotes doubled before it goes in.
            string qry = "select dbo.VoucherSeriesNo(a.TransId) as VoucherNo," + Environment.NewLine +
                " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                " b.TransId as TransId " + Environment.NewLine +
                " from dbo.Voucher a" + Environment.NewLine +
                " join dbo.FHeader b on a.TransId = b.TransId" + Environment.NewLine +
                " Where a.MenuItemId = " + Convert.ToInt32(_menuItemId).ToString() + Environment.NewLine +
                " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)" + Environment.NewLine +
                " and dbo.VoucherSeriesNo(a.TransId) = '" + (billNo == null ? billNo : billNo.Replace("'", "''")) + "'" + query;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                FillingBodyDataSource(dt);
            }
            else
            {
                // An empty result and a null table both give this message. The body has already
                // been rebuilt empty by AssignDynamicBody.
                _msgh.MessageBox(MessageType.Normal, "Invalid voucher no");
            }

        }

        /// <summary>
        /// Replaces the body grid with a fresh definition. Each search therefore starts from an
        /// empty body that carries the role's configuration.
        /// </summary>
        private void AssignDynamicBody()
        {
            // The current body definition must be fetched before BfdList is cleared. Otherwise its
            // grid control could not be found and removed from mainGrid.
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            mainGrid = _dexph.RemoveDevBodyGrid(bfd.DevExpGC, mainGrid);
            _configData.BfdList.Clear();
            // Adds exactly one new body definition to the emptied list.
            new UnHoldTransactionDesign().GetBFD(_configData);
            // Configuration is applied again because the new body definition starts from the
            // defaults.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.UnHoldTransaction), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);
        }

        /// <summary>
        /// Lists vouchers for this menu item and branch whose FHeader date falls between the From
        /// Date and To Date header values.
        /// </summary>
        private void DateRangeGetProcess()
        {
            AssignDynamicBody();
            string query = string.Empty;
            if (LoginUserSessionForDataLib._userId != 1)
            {
                if (_configData._headerData.GetBooleanTValue(UnHoldEnum.AllUsers.ToString()))
                {
                    query = $"   and a.UserId IN(select UserId from dbo.UserBranches where BranchId = {_branchId.ToString()}) ";
                }
            }
            // Both dates are written as yyyy-MM-dd, which drops the time part. BETWEEN includes
            // both ends, so choosing the same day for both finds that day's vouchers if the stored
            // dates carry no time.
            string qry = "select dbo.VoucherSeriesNo(a.TransId) as VoucherNo," + Environment.NewLine +
                " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                " b.TransId as TransId " + Environment.NewLine +
                " from dbo.Voucher a" + Environment.NewLine +
                " join dbo.FHeader b on a.TransId = b.TransId" + Environment.NewLine +
                " Where a.MenuItemId = " + Convert.ToInt32(_menuItemId).ToString() + Environment.NewLine +
                " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)" + Environment.NewLine +
                " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                " and b.Date between '" + _configData._headerData.GetDateTimeTValue(UnHoldEnum.FromDate.ToString()).ToString("yyyy-MM-dd") + "' and '" + _configData._headerData.GetDateTimeTValue(UnHoldEnum.ToDate.ToString()).ToString("yyyy-MM-dd") + "'" + query;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                FillingBodyDataSource(dt);
            }
            else
            {
                _msgh.MessageBox(MessageType.Normal, "No bills found in this date range");
            }

        }

        /// <summary>
        /// Loads the query result into the body grid. Old rows are removed first, then one grid row
        /// is added for each result row.
        /// </summary>
        private void FillingBodyDataSource(DataTable dt)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // Removes existing rows so that a new search does not append to earlier results.
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row starts from the body columns' default values. Columns that the query
                // does not return, such as Select, keep their defaults.
                FTransDynamicData dynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string colName = dt.Columns[j].ColumnName.ToString();
                    // Values are copied by column name. A column only shows data if its name in
                    // the query equals a body column name, as VoucherNo, VoucherDate and TransId
                    // do.
                    dynamicData.AssignKeyValue(colName, dt.Rows[i][colName]);
                }

                _dexph.AddItemsToSource(bfd, dynamicData);
            }
        }

        /// <summary>
        /// The saved sub-window configuration applies the next time the window opens. This window
        /// stays open, since the calling screen takes the picked voucher from it.
        /// </summary>
        public void GetConfigData(object sender)
        {
            new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.UnHoldTransaction, _configData, this);
        }

        /// <summary>
        /// Returns the plain default layout, with no role configuration and no size fallback. The
        /// restore handler below adds the size fallback.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new UnHoldTransactionDesign().GetUnHolTransactionCols();
        }

        /// <summary>
        /// Same default layout as the button handler, but with zero sizes replaced by 600 by 650.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configdata = new UnHoldTransactionDesign().GetUnHolTransactionCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }

    /// <summary>
    /// Has no fields. Each call builds new configuration objects, so creating a new instance for
    /// every call gives the same result.
    /// </summary>
    public struct UnHoldTransactionDesign
    {
        public FTransFeaturesData GetUnHolTransactionCols()
        {
            // Five layout rows. Rows 0 to 3 hold the four header groups through their
            // RowDefinitions, and row 4 holds the body.
            FTransFeaturesData cd = new FTransFeaturesData(Transtypes.Normal);
            cd.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 15
            });
            cd.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 15
            });
            cd.DesignList.Add(new TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 25
            });
            cd.DesignList.Add(new TransConfigDesignData()
            {
                Row = 3,
                RowHeight = 15
            });
            cd.DesignList.Add(new TransConfigDesignData()
            {
                Row = 4,
                RowHeight = 30
            });


            cd.DefaultVS = "POS Hold";


            HFD gbDateRange = new HFD(Transtypes.Normal)
            {
                GBName = "All bills within the date range",
                address = FTabs.Header_Set_1.ToString(),
                RowDefinitions = 0,
                ColumnDefinitions = 0
            };

            // Gives the date-range group positions 1, 2 and 3 for From Date, To Date and its
            // button.
            int cnt = 0;
            cd.HeaderColsList.Add(GetFromDate(++cnt, gbDateRange.address));
            cd.HeaderColsList.Add(GetToDate(++cnt, gbDateRange.address));
            cd.HeaderColsList.Add(GetBtn(++cnt, gbDateRange.address));

            HFD gbVoucherNo = new HFD(Transtypes.Normal)
            {
                GBName = "By bill number",
                address = FTabs.Header_Set_2.ToString(),
                RowDefinitions = 1,
                ColumnDefinitions = 0
            };
            // The list holds three columns at this point, so Voucher No gets position 3. The
            // shared counter then continues, giving its button 4 and Clear 5.
            cd.HeaderColsList.Add(GetBillNo(cd.HeaderColsList.Count(), gbVoucherNo.address));
            cd.HeaderColsList.Add(GetBillNoBtn(++cnt, gbVoucherNo.address));
            cd.HeaderColsList.Add(GetClearHeaderBtn(++cnt, gbVoucherNo.address));

            HFD gbCustomerId = new HFD(Transtypes.Normal)
            {
                GBName = "All bills of the customer",
                address = FTabs.Header_Set_3.ToString(),
                RowDefinitions = 2,
                ColumnDefinitions = 0
            };
            // The customer group restarts counting, so Cust Id, Or, Cust Name, Get and Note get
            // positions 1 to 5.
            int cnt1 = 0;
            cd.HeaderColsList.Add(GetCustomerId(++cnt1, gbCustomerId.address));
            cd.HeaderColsList.Add(GetOrLabel(++cnt1, gbCustomerId.address));
            cd.HeaderColsList.Add(GetCustomerName(++cnt1, gbCustomerId.address));
            cd.HeaderColsList.Add(GetCustomerIdBtn(++cnt1, gbCustomerId.address));
            cd.HeaderColsList.Add(GetNote(++cnt1, gbCustomerId.address));

            HFD gbAllUsers = new HFD(Transtypes.Normal)
            {
                GBName = "Apply all Users",
                address = FTabs.Header_Set_4.ToString(),
                RowDefinitions = 3,
                ColumnDefinitions = 0
            };
            int cnt3 = 0;
            cd.HeaderColsList.Add(GetApplyAllUsers(++cnt3, gbAllUsers.address));


            // Groups are added after their columns. The columns are linked to a group only by the
            // shared address string.
            cd.HfdList.Add(gbDateRange);
            cd.HfdList.Add(gbVoucherNo);
            cd.HfdList.Add(gbCustomerId);
            cd.HfdList.Add(gbAllUsers);

            return cd;
        }

        /// <summary>
        /// Marked required and shares its group with Cust Id. The search itself needs only one of
        /// the two.
        /// </summary>
        private TransColumnPropertiesData GetCustomerName(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Name"
            };
        }

        private TransColumnPropertiesData GetCustomerId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.CustomerId.ToString(),
                DataType = FDataTypes.Int64.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Id"
            };
        }

        private TransColumnPropertiesData GetOrLabel(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.Or.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Or"
            };
        }

        /// <summary>
        /// A label only, widened to 450 so that the hint about % wildcards fits on one line.
        /// </summary>
        private TransColumnPropertiesData GetNote(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Note",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = 450,
                Caption = "If customer name does not know exactly then give name like %name%."
            };
        }

        /// <summary>
        /// The GetCID name sends this button to CustomerIdButtonProcess.
        /// </summary>
        private TransColumnPropertiesData GetCustomerIdBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.GetCID.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }

        /// <summary>
        /// Adds a single body definition with four columns and places it on layout row 4.
        /// AssignDynamicBody calls this after clearing BfdList, so only this body is ever present.
        /// </summary>
        internal void GetBFD(FTransFeaturesData configData)
        {

            BFD bfd = new BFD(1)
            {
                TabName = "Un Hold Transactions",
                RequiredFooter = 1,
                address = FTabs.Body.ToString(),
                RowDefinitions = 4
            };
            int cnt = 0;
            bfd.bodyColsList.Add(GetSelect(++cnt, bfd.address));
            bfd.bodyColsList.Add(GetVoucherNo(++cnt, bfd.address));
            bfd.bodyColsList.Add(GetVoucherDate(++cnt, bfd.address));
            bfd.bodyColsList.Add(GetTransId(++cnt, bfd.address));
            configData.BfdList.Add(bfd);
        }

        /// <summary>
        /// Same column name as GetApplyAllUsers, but marked required.
        /// </summary>
        private TransColumnPropertiesData GetAllUsers(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.AllUsers.ToString(),
                DataType = FDataTypes.FBoolean.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "All Users"
            };
        }

        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.FromDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "From Date"
            };
        }

        /// <summary>
        /// Optional check box read by every search when building the user filter.
        /// </summary>
        private TransColumnPropertiesData GetApplyAllUsers(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.AllUsers.ToString(),
                DataType = FDataTypes.FBoolean.ToString(),
                Position = position,
                Address = address,
                Caption = "All Users"
            };
        }

        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.ToDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "To Date"
            };
        }

        /// <summary>
        /// Has no caption. The Get name sends it to DateRangeGetProcess.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.Get.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// The Clear name sends it to ClearProcess, which resets both header and body.
        /// </summary>
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.Clear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = $"Clear Fields"
            };
        }

        /// <summary>
        /// The GetBillNo name sends it to BillNoGetProcess.
        /// </summary>
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.GetBillNo.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = $"Get"
            };
        }

        /// <summary>
        /// Its value is read as text and compared with the computed voucher series number.
        /// </summary>
        private TransColumnPropertiesData GetBillNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.BillNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = $"Voucher No",
                IsRequired = true,
            };
        }

        /// <summary>
        /// The only editable body column. The header check box is not enabled, so the column has no
        /// select-all control there.
        /// </summary>
        private TransColumnPropertiesData GetSelect(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.Select.ToString(),
                DataType = FDataTypes.FBoolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                DoNotEnableHeaderCheckBox = true
            };
        }

        /// <summary>
        /// The name matches the VoucherNo alias in every query, so FillingBodyDataSource fills it.
        /// </summary>
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Held as a string because the queries return the date already formatted as dd-mm-yyyy
        /// text.
        /// </summary>
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.VoucherDate.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Hidden and read-only. It keeps each row's TransId from the query alongside the visible
        /// voucher number.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.TransId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
}
