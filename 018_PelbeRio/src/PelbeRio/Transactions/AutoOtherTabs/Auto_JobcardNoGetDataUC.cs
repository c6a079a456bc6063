/*
 * Builds and runs a search sub-window that finds job cards by date range, voucher number or job
 * card number and lists the matches in a selectable grid. The constructor takes the column layout
 * from Auto_JobcardNoGetDataUCDesign, lays the role's saved screen configuration over it, builds
 * the header grid and wraps it in a CustomWindow with minimum sizes. Header buttons reach
 * ButtonProcess, which checks the branch and then runs one of three stored-procedure lookups
 * against the header values. Each lookup hands its DataTable to FillingBodyDataSourceNew, which
 * rebuilds the body rows. A saved configuration change rebuilds the window by creating a fresh
 * instance.
 */
using CalveRel.Constants;
using BelveLin.Helpers;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;

namespace PelbeRio.Transactions.AutoOtherTabs
{
    public class Auto_JobcardNoGetDataUC : LandevelBaseTrans, IFSubWindowConfig
    {
        #region Declaration
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// The branch id from the constructor. BranchValidation requires it to be above zero before
        /// any lookup runs.
        /// </summary>
        long _branchId;
        public LandevelTransProcess _oth;
        public long _exTransId;
        /// <summary>
        /// The header grid built from _configData; it becomes the content of cwin.
        /// </summary>
        CustomGrid mainGrid;
        MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// The largest allowed day span for the date-range search. Zero or less turns the span
        /// check off.
        /// </summary>
        int exchangeDays = 0;
        /// <summary>
        /// Kept so that GetConfigData can rebuild the window with the same bin.
        /// </summary>
        long _binId;
        FIDevExpHelper _dexph = new FIDevExpHelper();
        #endregion
        public Auto_JobcardNoGetDataUC(long branchId, long binId)
        {
            this._branchId = branchId;
            this._binId = binId;
            _dh = new LandevelTransDesigner(this);
            // Order matters here: the design defaults come first, then the saved configuration for
            // the logged-in user's role is applied to them, and only then is the grid built from
            // the result.
            _configData = new Auto_JobcardNoGetDataUCDesign().GetJobcardnoCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(System.Convert.ToInt32(FOtherTabs.Auto_JobcardNoGetDataUC), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Jobcard No Search", false, this);
            // Runs after the window exists but before the minimum sizes are read, so a configured
            // height or width of zero becomes 600 or 640.
            _configData = SetWindowHeightWidth(_configData);
            cwin.MinHeight = _configData.WindowHeight;
            cwin.MinWidth = _configData.WindowWidth;
            // Focus goes to the first control once the window has loaded, when its controls exist.
            cwin.Loaded += Cwin_Loaded;
        }
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            // Replaces only zero values and keeps configured sizes. For example, a height of 0
            // with a width of 800 becomes 600 by 800.
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 640;
            }
            return configdata;
        }
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Header sections are addressed H_1 to H_3, so this prefix catches every header
                // button. The ColumnName set in the design decides which process runs.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Get":
                            // Every lookup needs a branch. Without one, a message is shown and no
                            // stored procedure is called.
                            if (BranchValidation())
                            {
                                DateRangeGetProcess();
                            }
                            break;
                        case "GetVNo":
                            if (BranchValidation())
                            {
                                VoucherNoGetProcess();
                            }
                            break;
                        case "GetJobcard":
                            if (BranchValidation())
                            {
                                JobcardNoGettingProcess();
                            }
                            break;
                        // Clear needs no branch. It empties the header and body, then puts focus
                        // back on the first control.
                        case "Clear":
                            ClearProcess();
                            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                            break;
                    }
                }
                else if (columnData.Address.Equals(FTabs.Body.ToString()))
                {
                }

            }
            // Returns 1 whichever button was pressed.
            return 1;
        }
        private void DateRangeGetProcess()
        {
            // The stored procedure runs only when the date span passes ExchangeDaysValidation.
            if (ExchangeDaysValidation())
            {
                // The whole header data goes to the procedure, so it reads the date fields from
                // there. A null or empty table gives the no-data message.
                DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.USP_GETALLTEST.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Information, "No data found in this date range.");
                }
            }
        }
        public void FillingBodyDataSourceNew(DataTable dt)
        {
            BFD bodyFd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // Existing rows are cleared first, so each lookup replaces the grid contents rather
            // than adding to them.
            _dexph.ClearBodyDataSource(bodyFd, _configData._editTransDetails._EditTransId);
            for (int x = 0; x < dt.Rows.Count; x++)
            {
                // Each result row starts from the body's default values, so grid columns the
                // procedure does not return keep their defaults.
                FTransDynamicData vl = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bodyFd)));
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    CommonMstData jobcard = new CommonMstData();

                    long johTransId = 0;
                    // TryParse leaves 0 when the JobcardTransId text is not a number, for example
                    // an empty value from DBNull. A missing JobcardTransId or JobcardId column
                    // makes the DataTable indexer throw.
                    long.TryParse(dt.Rows[x]["JobcardTransId"].ToString(), out johTransId);

                    jobcard.Id = johTransId;
                    jobcard.Name = dt.Rows[x]["JobcardId"].ToString();

                    string colName = dt.Columns[i].ColumnName.ToString();
                    // Every result column is copied under its own name, so only columns whose
                    // names match the body columns show in the grid.
                    vl.AssignKeyValue(colName, dt.Rows[x][colName]);

                    // This is assigned after the column copy, so a raw JobcardId column from the
                    // result is always replaced by the Id/Name pair that the ComboBox column
                    // expects.
                    vl.AssignKeyValue(AutoGetEnums.JobcardId.ToString(), jobcard);


                }
                _dexph.AddItemsToSource(bodyFd, vl);
            }
            // Focuses the first row after the fill.
            _dexph.AssignGridControlRowFocusByIndex(bodyFd, 0);
        }
        private void Win__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
        }
        private void VoucherNoGetProcess()
        {
            // The voucher number must be non-empty before the pending-setoff procedure runs.
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(AutoGetEnums.InvoiceNo.ToString())))
            {
                // An empty result is reported as an invalid voucher number.
                DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.USP_GET_PANDING_SETOFF.ToString(), _configData._headerData);

                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Information, "Invalid voucher no.");
                }
            }
            else
            {
                this._msgh.MessageBox(MessageType.Information, "Please enter voucher no.");
            }
        }
        private void JobcardNoGettingProcess()
        {
            // The job card number must be non-empty before the job card details procedure runs.
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(AutoGetEnums.JobcardNo.ToString())))
            {
                DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.USP_GET_JC_DETAILS.ToString(), _configData._headerData);

                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Information, "No data found for this Jobcard No.");
                }

            }
            else
            {
                this._msgh.MessageBox(MessageType.Information, "Please enter Jobcard No.");
            }
        }
        private bool BranchValidation()
        {
            if (_branchId > 0)
            {
                return true;
            }
            this._msgh.MessageBox(MessageType.Information, "Branch required.");
            return false;
        }
        private bool ExchangeDaysValidation()
        {
            // Example: with a limit of 7, a ten-day span fails because 7 >= 10 is false, while a
            // span of exactly 7 days passes.
            if (exchangeDays > 0)
            {
                DateTime fromDate = _configData._headerData.GetDateTimeTValue(AutoGetEnums.FromDate.ToString());
                DateTime toDate = _configData._headerData.GetDateTimeTValue(AutoGetEnums.ToDate.ToString());
                // TotalDays includes fractions of a day, so time-of-day parts of the two dates
                // change the span.
                TimeSpan timeDiff = toDate - fromDate;
                double _totalDays = timeDiff.TotalDays;

                // When both dates are today the span is forced to 0, so it always passes.
                if (fromDate.Date == DateTime.Today && toDate.Date == DateTime.Today)
                {
                    _totalDays = 0;
                }
                if (exchangeDays >= _totalDays)
                {
                    return true;
                }
                this._msgh.MessageBox(MessageType.Information, "From Date Exceeded.");
                return false;
            }
            return true;
        }
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (columnData != null)
                {
                }
            }
            return 1;

        }
        private void ClearProcess()
        {
            // Clears both the header inputs and the body grid.
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }
        #region WindowConfiguration
        public void GetConfigData(object sender)
        {
            // When the helper reports a saved change, the window is closed and a new instance is
            // built with the same branch and bin. The new instance's constructor then applies the
            // new configuration.
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.Auto_JobcardNoGetDataUC, _configData, this))
            {
                cwin.Close();
                new Auto_JobcardNoGetDataUC(_branchId, _binId);
                return;
            }
        }
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Returns the plain design with no window-size defaults. GetTransConfigRestoreClick
            // below adds the 600 by 640 fallback.
            return new Auto_JobcardNoGetDataUCDesign().GetJobcardnoCols();
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configdata = new Auto_JobcardNoGetDataUCDesign().GetJobcardnoCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
        #endregion
    }
    #region Config window

    /// <summary>
    /// Builds the layout the window starts from: four header rows holding three header sections,
    /// plus one body grid. It holds no state, so each call returns a new FTransFeaturesData.
    /// </summary>
    public struct Auto_JobcardNoGetDataUCDesign
    {
        #region Public Methods
        #region Headers
        public FTransFeaturesData GetJobcardnoCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            // Rows 0 to 3 get heights 15, 25, 20 and 40.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 25 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 40 });

            HFD fd1 = new HFD(0);
            fd1.address = FTabs.H_1.ToString();
            fd1.RowDefinitions = (int)FHeaderRow.H_1;
            // i numbers the first section 1, 2 and 3, and it keeps counting into the second
            // section.
            int i = 0;
            configData.HeaderColsList.Add(GetFromDate(++i, fd1.address));
            configData.HeaderColsList.Add(GetToDate(++i, fd1.address));
            configData.HeaderColsList.Add(GetBtn(++i, fd1.address));

            HFD fd2 = new HFD(0);
            fd2.address = FTabs.H_2.ToString();
            fd2.RowDefinitions = (int)FHeaderRow.H_2;
            // Count is 3 here, so the voucher field gets position 3. Its button and the Clear
            // button then get 4 and 5 from i.
            configData.HeaderColsList.Add(GetBillNo(configData.HeaderColsList.Count(), fd2.address));
            configData.HeaderColsList.Add(GetBillNoBtn(++i, fd2.address));
            configData.HeaderColsList.Add(GetClearHeaderBtn(++i, fd2.address));

            HFD fd3 = new HFD(0);
            fd3.address = FTabs.H_3.ToString();
            fd3.RowDefinitions = (int)FHeaderRow.H_3;
            // The job card section restarts at 1, so its field is 1 and its button is 2.
            int j = 0;
            configData.HeaderColsList.Add(GetJobcardNo(++j, fd3.address));
            configData.HeaderColsList.Add(GetJBclickBtn(++j, fd3.address));

            // The body grid has a footer. Its seven columns get positions 1 to 7 from k.
            BFD fd4 = new BFD(1);
            fd4.RequiredFooter = 1;
            fd4.address = FTabs.Body.ToString();
            fd4.RowDefinitions = (int)FHeaderRow.BodyRow;
            int k = 0;
            fd4.bodyColsList.Add(GetSelect(++k, fd4.address));
            fd4.bodyColsList.Add(GetTransId(++k, fd4.address));
            fd4.bodyColsList.Add(GetVoucherNo(++k, fd4.address));
            fd4.bodyColsList.Add(GetVoucherDate(++k, fd4.address));
            fd4.bodyColsList.Add(GetJbNo(++k, fd4.address));
            fd4.bodyColsList.Add(GetVehicleId(++k, fd4.address));
            fd4.bodyColsList.Add(GetCustomerId(++k, fd4.address));

            // Sections are added in order H_1, H_2, H_3, then the body.
            configData.HfdList.Add(fd1);
            configData.HfdList.Add(fd2);
            configData.HfdList.Add(fd3);
            configData.BfdList.Add(fd4);
            return configData;
        }

        private TransColumnPropertiesData GetJobcardNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.JobcardNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Jobcard No",
                DisableEnterKey = true
            };
        }
        private TransColumnPropertiesData GetJBclickBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.GetJobcard.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.FromDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "From Date"
            };
        }
        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.ToDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "To Date"
            };
        }
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.Get.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.Clear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Fields"
            };
        }
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.GetVNo.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }
        private TransColumnPropertiesData GetBillNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.InvoiceNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsRequired = true,
                DisableEnterKey = true
            };
        }
        #endregion
        #region Body
        private TransColumnPropertiesData GetSelect(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.Select.ToString(),
                DataType = FDataTypes.CheckEdit.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                DoNotEnableHeaderCheckBox = false,
            };
        }
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.VoucherDate.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            // TransId is hidden and read-only, so it is filled only by the procedure results.
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.TransId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true
            };
        }
        private TransColumnPropertiesData GetJbNo(int position, string address)
        {
            // JobcardId is a ComboBox column, which matches the CommonMstData value that
            // FillingBodyDataSourceNew puts under this name.
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.JobcardId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Jobcard No",
                IsReadOnly = true,
                Width = 150
            };
        }
        private TransColumnPropertiesData GetVehicleId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.VehicleId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle",
                IsReadOnly = true,
                Width = 200
            };
        }
        private TransColumnPropertiesData GetCustomerId(int position, string address)
        {
            // The ColumnName is AccountId, so the lookup results must return an AccountId column
            // for the customer to show.
            return new TransColumnPropertiesData()
            {
                ColumnName = AutoGetEnums.AccountId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer",
                IsReadOnly = true,
                Width = 180
            };
        }
        #endregion
        #endregion
    }
    #endregion
}
