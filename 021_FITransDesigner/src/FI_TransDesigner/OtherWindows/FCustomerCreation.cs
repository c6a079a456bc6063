/*
 * Shows a modal dialog for finding, creating and editing customer master rows, and hands the
 * chosen or saved customer back to the caller's row. The constructor builds the column config,
 * applies the role's screen configuration, draws the grid and wires the handlers, then blocks in
 * ShowDialog, so everything else runs as event callbacks while the window is open. Header values
 * live in _configData._headerData. Search results are loaded into the B1 body grid, and the Fill
 * and Edit buttons act on a picked result. The caller's _rowData is written only when a result is
 * filled or a save succeeds. OK validates, writes the master row plus a sync row, copies header
 * values back and closes with OKClicked set.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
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
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// Each event override does its own handling first and then returns the base class result,
    /// except MenuItemClick and the two config-click overrides, which return their own values.
    /// </summary>
    public class FCustomerCreation : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Builds the grid from _configData and finds header controls by column name. It is created
        /// with this window as its argument, before the grid exists.
        /// </summary>
        LandevelTransDesigner _dh;
        /// <summary>
        /// Public so the dialog's owner can read OKClicked after ShowDialog returns; GetConfigData
        /// closes it and opens a fresh instance.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// The caller's row. FillingProcess and a successful InsertProcess write into it;
        /// InsertProcess only copies keys that already exist in its dictionary.
        /// </summary>
        FTransDynamicData _rowData;
        MSGHelper _msgh;
        LandevelCustomerUpdateQueryHelper _custHelp;
        /// <summary>
        /// Largest mobile number length that MobileNo_PreviewTextInput still lets the user type
        /// into. It is set before ShowDialog, so it is in place before any key press.
        /// </summary>
        int mobileNoValidate;
        /// <summary>
        /// Passed with _rowData and _transConfigData.HeaderColsList to MstPropHelper after a fill
        /// or a save.
        /// </summary>
        TransColumnPropertiesData _customerIdColData;
        FTransFeaturesData _transConfigData;

        /// <summary>
        /// The order matters. The configuration is applied to _configData before the query helper
        /// and the grid are built, so both see the role-specific columns. The window size defaults
        /// come from SetWindowHeightWidth, and the mobile filter must be attached after the grid
        /// exists. Because ShowDialog blocks, the constructor returns only after the window closes.
        /// </summary>
        public FCustomerCreation(FTransDynamicData rowData, TransColumnPropertiesData customerIdColData, FTransFeaturesData transConfigData)
        {
            _rowData = rowData;
            _customerIdColData = customerIdColData;
            _transConfigData = transConfigData;
            _dh = new LandevelTransDesigner(this);
            FCCDesign _fcc = new FCCDesign(this);

            _configData = _fcc.GetCustomerCreationCols();
            // Replaces the designer defaults with the saved configuration for the
            // Customer_Creation tab and the logged-in user's role.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.Customer_Creation), LoginUserSession._userConfigRoleId, _configData);
            _custHelp = new LandevelCustomerUpdateQueryHelper(_configData);
            CustomGrid dgGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(dgGrid, "OK", "Close", "Customer  Creations", false, this);

            // The 500 by 650 fallback only affects the window size; the grid has already been
            // built from the config at this point.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            // The header TextBox for CustMobileNo exists only after GetHeaderDesignProcess has run
            // above.
            MobileNoNumericAdding();
            cwin._ButtonOkClickEvent += btnOk_Click;
            mobileNoValidate = new CommonHelper().GetMobileNoDigits();
            // A result of 0 is treated as unset and falls back to a 10-digit limit.
            if (mobileNoValidate == 0) mobileNoValidate = 10;
            cwin.ShowDialog();
        }
        /// <summary>
        /// Attaches the digit and length filter only when the CustMobileNo control exists and is a
        /// TextBox. Other control types get no filtering.
        /// </summary>
        void MobileNoNumericAdding()
        {
            var txtControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FCols.CustMobileNo.ToString());
            if (txtControl != null && txtControl is TextBox)
                (txtControl as TextBox).PreviewTextInput += MobileNo_PreviewTextInput;
        }
        /// <summary>
        /// Setting Handled to true drops the typed text. Non-numeric text is rejected first, and
        /// the length rule is checked only for numeric text. For example, with a limit of 10,
        /// "98765" accepts another digit. A full 10 characters rejects further digits unless some
        /// text is selected, because the typed digit then replaces the selection.
        /// </summary>
        void MobileNo_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
            if (!e.Handled) e.Handled = ValidationOnMobileNoLength(sender as TextBox);
        }
        /// <summary>
        /// char.IsNumber accepts any Unicode numeric character, not only 0 to 9. An empty string
        /// has no characters, so it returns true.
        /// </summary>
        bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!char.IsNumber(c)) return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true to block the input. The input is allowed only while the text is shorter
        /// than mobileNoValidate or a selection exists. A null sender also returns true, so it
        /// blocks the input.
        /// </summary>
        bool ValidationOnMobileNoLength(TextBox txtb)
        {
            if (txtb != null)
            {
                if (txtb.Text.Length < mobileNoValidate)
                {
                    return false;
                }
                if (txtb.SelectedText.Length != 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Runs each time the window loads. It focuses the first header control and then puts 1
        /// January 1800 into both date fields.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
            _configData._headerData.AssignKeyValue(FCols.CustDOB.ToString(), new DateTime(1800, 1, 1));
            _configData._headerData.AssignKeyValue(FCols.CustDOA.ToString(), new DateTime(1800, 1, 1));
        }
        /// <summary>
        /// A field's Address prefix tells header fields ("H") from body fields ("B"). Leaving any
        /// header field refreshes the B1 body data, and leaving CustMobileNo also copies the number
        /// into LCardNo when that option is on.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    // The returned body data is not used here; only the GetBFD call itself
                    // happens.
                    _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    if (columnData.ColumnName == "CustMobileNo")
                    {
                        MobileNoASLCardNoProcess();
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    _fdh.GetBFD(columnData.Address, _configData);
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// LCardNo is overwritten only when UseMobileNumberAsLCardNumber is on and the mobile value
        /// is non-empty. An empty mobile number leaves LCardNo as it was.
        /// </summary>
        void MobileNoASLCardNoProcess()
        {
            if (LoginUserOptions.UseMobileNumberAsLCardNumber)
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.CustMobileNo.ToString())))
                {
                    _configData._headerData.AssignKeyValue(FCols.LCardNo.ToString(),
                        _configData._headerData.GetStringTValue(FCols.CustMobileNo.ToString()));
                }
            }
        }
        /// <summary>
        /// Header buttons Search and Clear need no row. Body buttons Fill and Edit act on the
        /// clicked result row and do nothing when rowData is null. Any other button name falls
        /// through to the base class.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Search": SearchProcess(); break;
                        case "Clear": ClearProcess(); break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    if (rowData != null)
                    {
                        switch (columnData.ColumnName)
                        {
                            case "Fill": FillingProcess(rowData); break;
                            case "Edit": CustomerEditProcess(rowData); break;
                        }
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Only the Return key is handled here. On LCardNo it runs the LCardNo-only search, but
        /// only when EnableLoyalityPoints is on. On CustMobileNo or Name it runs the general
        /// search. All keys then go to the base class.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.ColumnName.Equals(FCols.LCardNo.ToString()))
                {
                    if (LoginUserOptions.EnableLoyalityPoints)
                    {
                        LCordSearchProcess();
                    }
                }
                else if (columnData.ColumnName.Equals(FCols.CustMobileNo.ToString()) || columnData.ColumnName.Equals(FCols.Name.ToString()))
                {
                    SearchProcess();
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        /// <summary>
        /// Loads a search result into the header for editing. Each field is assigned and then
        /// marked with AssignEditTValue. CustState and LCardType are read as objects with an Id,
        /// and the other fields as strings. Because CustomerId becomes greater than 0, a later OK
        /// takes the replace branch in btnOk_Click instead of creating a new customer.
        /// </summary>
        void CustomerEditProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                _configData._headerData.AssignKeyValue(FCols.CustomerId.ToString(),
                    rowData.GetStringTValue(FCols.CustomerId.ToString()));
                _configData._headerData.AssignEditTValue(FCols.CustomerId.ToString());

                _configData._headerData.AssignKeyValue(FCols.Name.ToString(),
                    rowData.GetStringTValue(FCols.Name.ToString()));
                _configData._headerData.AssignEditTValue(FCols.Name.ToString());

                _configData._headerData.AssignKeyValue(FCols.CustMobileNo.ToString(),
                    rowData.GetStringTValue(FCols.CustMobileNo.ToString()));
                _configData._headerData.AssignEditTValue(FCols.CustMobileNo.ToString());

                _configData._headerData.AssignKeyValue(FCols.CustEmail.ToString(),
                    rowData.GetStringTValue(FCols.CustEmail.ToString()));
                _configData._headerData.AssignEditTValue(FCols.CustEmail.ToString());

                _configData._headerData.AssignKeyValue(FCols.CustAddress1.ToString(),
                    rowData.GetStringTValue(FCols.CustAddress1.ToString()));
                _configData._headerData.AssignEditTValue(FCols.CustAddress1.ToString());

                _configData._headerData.AssignKeyValue(FCols.CustAddress2.ToString(),
                    rowData.GetStringTValue(FCols.CustAddress2.ToString()));
                _configData._headerData.AssignEditTValue(FCols.CustAddress2.ToString());

                _configData._headerData.AssignKeyValue(FCols.CustAddress3.ToString(),
                    rowData.GetStringTValue(FCols.CustAddress3.ToString()));
                _configData._headerData.AssignEditTValue(FCols.CustAddress3.ToString());

                _configData._headerData.AssignKeyValue(FCols.GSTN.ToString(),
                    rowData.GetStringTValue(FCols.GSTN.ToString()));
                _configData._headerData.AssignEditTValue(FCols.GSTN.ToString());

                _configData._headerData.AssignKeyValue(FCols.CustState.ToString(),
                    rowData.GetCMDTValue(FCols.CustState.ToString()));
                _configData._headerData.AssignEditTValue(FCols.CustState.ToString());

                _configData._headerData.AssignKeyValue(FCols.LCardNo.ToString(),
                    rowData.GetStringTValue(FCols.LCardNo.ToString()));
                _configData._headerData.AssignEditTValue(FCols.LCardNo.ToString());

                _configData._headerData.AssignKeyValue(FCols.LCardType.ToString(),
                    rowData.GetCMDTValue(FCols.LCardType.ToString()));
                _configData._headerData.AssignEditTValue(FCols.LCardType.ToString());

                // The DOB and DOA strings arrive in the "dd-MM-yyyy" form that SearchProcess
                // stored.
                _configData._headerData.AssignKeyValue(FCols.CustDOB.ToString(),
                    rowData.GetStringTValue(FCols.CustDOB.ToString()));
                _configData._headerData.AssignEditTValue(FCols.CustDOB.ToString());

                _configData._headerData.AssignKeyValue(FCols.CustDOA.ToString(),
                    rowData.GetStringTValue(FCols.CustDOA.ToString()));
                _configData._headerData.AssignEditTValue(FCols.CustDOA.ToString());

                // Moves focus back to the first header field so the loaded values can be edited at
                // once.
                FControlsFocusHelper _fcf = new FControlsFocusHelper();
                _fcf.ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
            }
        }
        /// <summary>
        /// Disables the LCardNo TextBox when EnableLoyalityPoints is on. It also disables
        /// CustMobileNo when the mobile number doubles as the LCardNo. Controls that are missing or
        /// are not TextBoxes are left alone.
        /// </summary>
        void AssignReadOnlyForLCardAndType()
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                var txtControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(),
                                        FCols.LCardNo.ToString());
                if (txtControl != null && txtControl is TextBox)
                {
                    (txtControl as TextBox).IsEnabled = false;
                }
                if (LoginUserOptions.UseMobileNumberAsLCardNumber)
                {
                    var controlName = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(),
                        FCols.CustMobileNo.ToString());
                    if (controlName != null && controlName is TextBox)
                    {
                        (controlName as TextBox).IsEnabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Runs the query from GetQuery and rebuilds the B1 body grid from its rows. When no search
        /// field is filled, GetQuery returns an empty string and only an error message and a
        /// refocus happen.
        /// </summary>
        void SearchProcess()
        {
            string query = GetQuery();
            if (!string.IsNullOrEmpty(query))
            {
                BFD bfdata = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                {
                    // The old results are cleared before the query runs, so the grid is empty even
                    // when the new search finds nothing.
                    new FIDevExpHelper().GetBodyDataSource(bfdata).Clear();
                }
                // Every column name read below must be one of the names selected in GetQuery,
                // because DataRow's string indexer throws ArgumentException for an unknown column.
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // Each result row starts from the body grid's default dictionary, so any
                        // column not assigned below keeps its default value.
                        FTransDynamicData rd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bfd)));

                        if (dt.Rows[j]["CustomerId"] != null)
                            rd.AssignKeyValue(FCols.CustomerId.ToString(), dt.Rows[j]["CustomerId"]);

                        if (dt.Rows[j]["Name"] != null)
                            rd.AssignKeyValue(FCols.Name.ToString(), dt.Rows[j]["Name"]);

                        if (dt.Rows[j]["MobileNo"] != null)
                            rd.AssignKeyValue(FCols.CustMobileNo.ToString(), dt.Rows[j]["MobileNo"]);

                        if (dt.Rows[j]["Email"] != null)
                            rd.AssignKeyValue(FCols.CustEmail.ToString(), dt.Rows[j]["Email"]);

                        if (dt.Rows[j]["Address1"] != null)
                            rd.AddMemberToDict(FCols.CustAddress1.ToString(), dt.Rows[j]["Address1"].ToString(), dt.Rows[j]["Address1"]);

                        if (dt.Rows[j]["Address2"] != null)
                            rd.AddMemberToDict(FCols.CustAddress2.ToString(), dt.Rows[j]["Address1"].ToString(), dt.Rows[j]["Address2"]);

                        if (dt.Rows[j]["Address3"] != null)
                            rd.AddMemberToDict(FCols.CustAddress3.ToString(), dt.Rows[j]["Address1"].ToString(), dt.Rows[j]["Address3"]);

                        if (dt.Rows[j]["GSTN"] != null)
                            rd.AssignKeyValue(FCols.GSTN.ToString(), dt.Rows[j]["GSTN"]);

                        if (dt.Rows[j]["State"] != null)
                            rd.AssignKeyValue(FCols.CustState.ToString(), dt.Rows[j]["State"]);

                        if (dt.Rows[j]["LCardNo"] != null)
                            rd.AssignKeyValue(FCols.LCardNo.ToString(), dt.Rows[j]["LCardNo"]);

                        // If the stored LCardType resolves to Id 0 and EnableLCardType is off, the
                        // row gets the CommonLCardType id instead.
                        if (dt.Rows[j]["LCardType"] != null)
                        {
                            rd.AssignKeyValue(FCols.LCardType.ToString(), dt.Rows[j]["LCardType"]);
                            if (rd.GetCMDTValue(FCols.LCardType.ToString()).Id == 0 && !LoginUserOptions.EnableLCardType)
                            {
                                rd.AssignKeyValue(FCols.LCardType.ToString(), Convert.ToInt64(MstIdsEnum.CommonLCardType));
                            }

                        }
                        // SQL Server CONVERT style 105 returns dd-mm-yyyy, which matches this
                        // exact parse pattern. If the parse fails, CustDOB keeps its default, and
                        // the DateTime.Now seed is never used.
                        if (dt.Rows[j]["DOB"] != null)
                        {
                            var dob = DateTime.Now;
                            if (DateTime.TryParseExact(dt.Rows[j]["DOB"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dob))
                                rd.AssignKeyValue(FCols.CustDOB.ToString(), dob.ToString("dd-MM-yyyy"));
                        }
                        if (dt.Rows[j]["DOA"] != null)
                        {
                            var doa = DateTime.Now;
                            if (DateTime.TryParseExact(dt.Rows[j]["DOA"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out doa))
                                rd.AssignKeyValue(FCols.CustDOA.ToString(), doa.ToString("dd-MM-yyyy"));
                        }
                        new FIDevExpHelper().AddItemsToSource(bfd, rd);
                    }
                    // The first result row is focused. The header is then cleared, which also
                    // wipes the search criteria that were just used.
                    new FIDevExpHelper().AssignGridControlRowFocusByIndex(bfd, 0);
                    _fdh.HeaderClearProcess(_configData);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please Enter Valid Details.");
                    FControlsFocusHelper fcs = new FControlsFocusHelper();
                    fcs.ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Enter Name Or Mobile Number.");
                {
                    new FControlsFocusHelper().
                        ScreenOpenFirstControlGotFocus(_configData,
                        FTabs.Header.ToString());
                }
            }
        }
        /// <summary>
        /// Picks the search filter in priority order. Name and mobile together are combined with
        /// AND. Otherwise the first non-empty of Name, mobile and LCardNo is used alone. With none
        /// filled, the result is an empty string. For example, Name "Ra" and an empty mobile give
        /// "... where  Name like '%Ra%'".
        /// </summary>
        string GetQuery()
        {
            string query = string.Empty;
            var sb = new StringBuilder();
            // sb and sbr are the same StringBuilder instance. The prefix ends with "where ", so
            // each single-field branch only appends its condition.
            StringBuilder sbr = sb.Append("Select CustomerId,Name,MobileNo,Email,Address1,Address2,Address3,GSTN,State,LCardNo,LCardType,UserId," +
                    $"{Environment.NewLine}Convert(nvarchar, CreatedDate, 105) as CreatedDate,CreatedTime,MachineId,Convert(nvarchar, DOB, 105) as DOB,Convert(nvarchar, DOA, 105) as DOA from dbo."
                    + FTables.FCustomerMst.ToString() + " where ");

            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.Name.ToString())))
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.CustMobileNo.ToString())))
                {
                    // This query is written out in full rather than taken from sbr, and it returns
                    // early so the single-field branches below never run.
                    query = "Select CustomerId,Name,MobileNo,Email,Address1,Address2,Address3,GSTN,State,LCardNo,LCardType,UserId,"
                     + $"{Environment.NewLine}Convert(nvarchar, CreatedDate, 105) as CreatedDate,CreatedTime,MachineId,Convert(nvarchar, DOB, 105) as DOB,Convert(nvarchar, DOA, 105) as DOA from dbo."
                     + FTables.FCustomerMst.ToString() + " where  Name  like '%" + SqlText(_configData._headerData.GetStringTValue(FCols.Name.ToString())) + "%' and  MobileNo  Like '%" + SqlText(_configData._headerData.GetStringTValue(FCols.CustMobileNo.ToString())) + "%'";

                    return query;
                }
            }

            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.Name.ToString())))
            {
                sbr = sbr.Append(" Name like '%" + SqlText(_configData._headerData.GetStringTValue(FCols.Name.ToString())) + "%'");
                query = sbr.ToString();
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.CustMobileNo.ToString())))
            {
                sbr = sbr.Append("MobileNo  Like '%" + SqlText(_configData._headerData.GetStringTValue(FCols.CustMobileNo.ToString())) + "%'");
                query = sbr.ToString();
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.LCardNo.ToString())))
            {
                sbr = sbr.Append("LCardNo  Like '%" + SqlText(_configData._headerData.GetStringTValue(FCols.LCardNo.ToString())) + "%'");
                query = sbr.ToString();
            }
            return query;
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside a SQL string literal. For example,
        /// O'Neil becomes O''Neil. Null is returned unchanged, and concatenating a null string adds
        /// nothing.
        /// </summary>
        string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// Works like SearchProcess, but filters only on LCardNo, and every failure moves focus to
        /// the LCardNo field. An empty LCardNo shows a message without querying.
        /// </summary>
        void LCordSearchProcess()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.LCardNo.ToString())))
            {
                string query = string.Empty;
                query = "Select CustomerId,Name,MobileNo,Email,Address1,Address2,Address3,GSTN,State,LCardNo,LCardType,UserId," +
                    $"{Environment.NewLine}Convert(nvarchar,CreatedDate,105) as CreatedDate,CreatedTime,MachineId,Convert(nvarchar,DOB,105) as DOB,Convert(nvarchar,DOA,105) as DOA from dbo."
                    + FTables.FCustomerMst.ToString() + " where " + "LCardNo  Like '%" + SqlText(_configData._headerData.GetStringTValue(FCols.LCardNo.ToString())) + "%'";

                if (!string.IsNullOrEmpty(query))
                {
                    DataTable dt;
                    BFD bfdata = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    {
                        // The grid is cleared before the query, so a search with no match leaves
                        // it empty.
                        new FIDevExpHelper().GetBodyDataSource(bfdata).Clear();
                        dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    }
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            // The row mapping below matches SearchProcess field for field,
                            // including the LCardType fallback and the dd-MM-yyyy date parsing.
                            FTransDynamicData rd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bfd)));

                            if (dt.Rows[j]["CustomerId"] != null)
                                rd.AssignKeyValue(FCols.CustomerId.ToString(), dt.Rows[j]["CustomerId"]);

                            if (dt.Rows[j]["Name"] != null)
                                rd.AssignKeyValue(FCols.Name.ToString(), dt.Rows[j]["Name"]);

                            if (dt.Rows[j]["MobileNo"] != null)
                                rd.AssignKeyValue(FCols.CustMobileNo.ToString(), dt.Rows[j]["MobileNo"]);

                            if (dt.Rows[j]["Email"] != null)
                                rd.AssignKeyValue(FCols.CustEmail.ToString(), dt.Rows[j]["Email"]);

                            if (dt.Rows[j]["Address1"] != null)
                                rd.AddMemberToDict(FCols.CustAddress1.ToString(), dt.Rows[j]["Address1"].ToString(), dt.Rows[j]["Address1"]);

                            if (dt.Rows[j]["Address2"] != null)
                                rd.AddMemberToDict(FCols.CustAddress2.ToString(), dt.Rows[j]["Address1"].ToString(), dt.Rows[j]["Address2"]);

                            if (dt.Rows[j]["Address3"] != null)
                                rd.AddMemberToDict(FCols.CustAddress3.ToString(), dt.Rows[j]["Address1"].ToString(), dt.Rows[j]["Address3"]);

                            if (dt.Rows[j]["GSTN"] != null)
                                rd.AssignKeyValue(FCols.GSTN.ToString(), dt.Rows[j]["GSTN"]);

                            if (dt.Rows[j]["State"] != null)
                                rd.AssignKeyValue(FCols.CustState.ToString(), dt.Rows[j]["State"]);

                            if (dt.Rows[j]["LCardNo"] != null)
                                rd.AssignKeyValue(FCols.LCardNo.ToString(), dt.Rows[j]["LCardNo"]);

                            if (dt.Rows[j]["LCardType"] != null)
                            {
                                rd.AssignKeyValue(FCols.LCardType.ToString(), dt.Rows[j]["LCardType"]);
                                if (rd.GetCMDTValue(FCols.LCardType.ToString()).Id == 0 && !LoginUserOptions.EnableLCardType)
                                {
                                    rd.AssignKeyValue(FCols.LCardType.ToString(),
                                        Convert.ToInt64(MstIdsEnum.CommonLCardType));
                                }
                            }
                            if (dt.Rows[j]["DOB"] != null)
                            {
                                var dob = DateTime.Now;
                                if (DateTime.TryParseExact(dt.Rows[j]["DOB"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dob))
                                    rd.AssignKeyValue(FCols.CustDOB.ToString(), dob.ToString("dd-MM-yyyy"));
                            }
                            if (dt.Rows[j]["DOA"] != null)
                            {
                                var doa = DateTime.Now;
                                if (DateTime.TryParseExact(dt.Rows[j]["DOA"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out doa))
                                    rd.AssignKeyValue(FCols.CustDOA.ToString(), doa.ToString("dd-MM-yyyy"));
                            }
                            new FIDevExpHelper().AddItemsToSource(bfd, rd);
                        }
                        new FIDevExpHelper().AssignGridControlRowFocusByIndex(bfd, 0);
                        // Focuses the first result and clears the header, which removes the
                        // LCardNo that was typed.
                        _fdh.HeaderClearProcess(_configData);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please Enter Valid Details.");
                        LCardFocus();
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please Enter LCard Number.");
                    LCardFocus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Enter LCard Number.");
                LCardFocus();
            }
        }
        /// <summary>
        /// Hands the picked result back to the caller and closes the window without setting
        /// OKClicked. LoyalityPointsGetProcess runs before the carry-forward, so the LoyPoints
        /// member it adds to rowData is already in the dictionary passed on. It also zeroes
        /// AddPoints, LessPoints and UsedPoints on _rowData.
        /// </summary>
        void FillingProcess(FTransDynamicData rowData)
        {
            _rowData.AssignKeyValue(FCols.CustomerId.ToString(), rowData.GetLongTValue(FCols.CustomerId.ToString()));
            LoyalityPointsGetProcess(rowData);
            
            {
                new LandevelFormulaAndFunctionProcess().CarryForwardButtonHeadersFeilds(_rowData, rowData._MyDict);
                new MstPropHelper().AssignMstPropValue(_customerIdColData, _rowData, _transConfigData.HeaderColsList);
                cwin.Close();
            }
        }
        /// <summary>
        /// Resets both the header fields and the result grid.
        /// </summary>
        void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }
        /// <summary>
        /// The checks short-circuit in this order: header validation, duplicate mobile (new
        /// customers only), mobile format, then duplicate LCardNo. When CustomerId is 0, a new id
        /// is taken for the caller row's Customer and the row is inserted. When CustomerId is above
        /// 0, the existing row is deleted and inserted again under the same id. Once the checks
        /// pass, the window closes with OKClicked true whatever the database calls return.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData)
                && ColumnNameValidation())
            {
                var str = _configData._headerData.GetStringTValue(FCols.CustMobileNo.ToString());
                {
                    if (new CommonHelper().MobileNoValidation(str) && LoyaltiCardValidation())
                    {
                        if (_configData._headerData.GetLongTValue(FCols.CustomerId.ToString()) == 0)
                        {
                            // The new id comes from _custHelp using the Id of the caller row's
                            // Customer value. It is stored in the header before InsertProcess
                            // reads it.
                            _configData._headerData.AssignKeyValue(
                                FCols.CustomerId.ToString(),
                                _custHelp.GetMaxUserCustomerId(
                                _rowData.GetCMDTValue(FCols.Customer.ToString()).Id));
                            InsertProcess(0);
                            InsertClientsyncData();
                            _fdh.HeaderClearProcess(_configData);
                        }
                        else if (_configData._headerData.GetLongTValue(FCols.CustomerId.ToString()) > 0)
                        {
                            // An edit is stored as delete plus re-insert under the same
                            // CustomerId. Throughout this class, an empty result from the database
                            // helper is treated as success.
                            string str1 = " delete from dbo." + FTables.FCustomerMst.ToString() +
                        " where CustomerId = " + _configData._headerData.GetLongTValue(FCols.CustomerId.ToString()).ToString();

                            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(str1)))
                            {
                                UpdateProcess();
                            }
                            // Passing 1 suppresses the creation message on this path, while
                            // loyalty points and the copy-back to _rowData still run.
                            InsertProcess(1);
                            UpdateClientsyncData();
                            _fdh.HeaderClearProcess(_configData);
                        }
                        new MstPropHelper().AssignMstPropValue(_customerIdColData, _rowData, _transConfigData.HeaderColsList);
                        cwin.OKClicked = true;
                        cwin.Close();
                    }
                }
            }
        }
        /// <summary>
        /// The values are positional, so their order must match the column order of the master
        /// table. The order is: id, Name, mobile, email, three address lines, GSTN, state Id,
        /// LCardNo, LCardType Id, user id, date, time, SysCode, DOB and DOA. The sync statement is
        /// appended to the same batch.
        /// </summary>
        void InsertProcess(int msgtype)
        {
            string ltyNo = _configData._headerData.GetStringTValue(FCols.LCardNo.ToString());

            var dateTime = DateTime.Now;
            string date = dateTime.ToString("yyyy-MM-dd");
            // HH gives 24-hour time, so 2:05:09 PM is written as "14:05:09", next to a
            // "yyyy-MM-dd" date.
            string time = String.Format("{0:HH:mm:ss}", dateTime);
            var sb = new StringBuilder();
            long customerId = _configData._headerData.GetLongTValue(FCols.CustomerId.ToString());
            string str = "Insert Into dbo." + FTables.FCustomerMst.ToString()

                + " values (" + customerId + ",'"
                + SqlText(_configData._headerData.GetStringTValue(FCols.Name.ToString())) + "','" 
                + SqlText(_configData._headerData.GetStringTValue(FCols.CustMobileNo.ToString())) + "','"
                + SqlText(_configData._headerData.GetStringTValue(FCols.CustEmail.ToString())) + "','"
                + SqlText(_configData._headerData.GetStringTValue(FCols.CustAddress1.ToString())) + "','"
                + SqlText(_configData._headerData.GetStringTValue(FCols.CustAddress2.ToString())) + "','"
                + SqlText(_configData._headerData.GetStringTValue(FCols.CustAddress3.ToString())) + "','"
                + SqlText(_configData._headerData.GetStringTValue(FCols.GSTN.ToString())) + "',"
                + _configData._headerData.GetCMDTValue(FCols.CustState.ToString()).Id + ",'"
                + SqlText(ltyNo) + "',"
                + _configData._headerData.GetCMDTValue(FCols.LCardType.ToString()).Id + "," 
                + LoginUserSessionForDataLib._userId + ",'"
                + date + "','"
                + time + "' ,'" 
                + LoginUserSessionForDataLib._SysCode + "','" 
                + _configData._headerData.GetDateyyyyMMddTValue(FCols.CustDOB.ToString()) + "','"
                + _configData._headerData.GetDateyyyyMMddTValue(FCols.CustDOA.ToString()) + "')";
            sb.AppendLine(str);

            // sbr refers to the same builder as sb, so both statements are sent to the database in
            // one call.
            StringBuilder sbr = sb.AppendLine(new LandevelQueryHelper().InsertQuerySync_FCustomerMstData(customerId.ToString()));

            // Only on an empty, successful result does the code show the message, load the loyalty
            // points into the header and copy values back to the caller.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sb.ToString())))
            {
                if (msgtype != 1)
                    _msgh.MessageBox(MessageType.Error, "Customer Created Succesfully.");
                LoyalityPointsGetProcess(_configData._headerData);
                // Copies each header value into _rowData only when _rowData already has that key
                // and the value is not null. Keys that are only in the header are skipped.
                for (int i = 0; i < _configData._headerData._MyDict.Count(); i++)
                {
                    KeyValuePair<string, FTransValuesData> kvp = _configData._headerData._MyDict.ElementAt(i);
                    if (_rowData._MyDict.ContainsKey(kvp.Key))
                    {
                        if (kvp.Value != null && kvp.Value.TValue != null)
                        {
                            _rowData.AssignKeyValue(kvp.Key, kvp.Value.TValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds the CustomerId to FCustomerSyncData after a new customer is created. The result is
        /// not checked.
        /// </summary>
        void InsertClientsyncData()
        {
            long customerId = _configData._headerData.GetLongTValue(FCols.CustomerId.ToString());
            string str = "Insert Into dbo." + FTables.FCustomerSyncData.ToString() + " values (" + customerId + ")";
            var res = new GetDataBaseResultHelper().GetResultFromDB(str);
        }
        /// <summary>
        /// Adds the CustomerId to FCustomerEditSyncData after an edit, using the same pattern as
        /// the create path.
        /// </summary>
        void UpdateClientsyncData()
        {
            long customerId = _configData._headerData.GetLongTValue(FCols.CustomerId.ToString());
            string str = "Insert Into dbo." + FTables.FCustomerEditSyncData.ToString() + " values (" + customerId + ")";
            var res = new GetDataBaseResultHelper().GetResultFromDB(str);
        }
        /// <summary>
        /// Returns 1 when _custHelp produced a query and running it gave an empty result. Returns 0
        /// when the query is empty or the run returned text.
        /// </summary>
        int UpdateProcess()
        {
            string upQuery = _custHelp.GetMstUpdateQuery(_configData);
            {
                if (!string.IsNullOrEmpty(upQuery) && string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(upQuery)))
                {
                    new MSGHelper().MessageBox(MessageType.Error, "Master Updated Successfully.");
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Checks for a duplicate only for new customers (CustomerId 0), using an exact match on
        /// MobileNo. The server answers "1" when a row exists. Edits skip the check, so an edited
        /// row keeps its number.
        /// </summary>
        bool ColumnNameValidation()
        {
            if (_configData._headerData.GetLongTValue(FCols.CustomerId.ToString()) == 0)
            {
                var query = "if exists ( select * from dbo." + FTables.FCustomerMst.ToString() +
                    " where MobileNo = '" + SqlText(_configData._headerData.GetStringTValue(FCols.CustMobileNo.ToString())) + "') select 1 else select 0";
                {
                    var res = new GetDataBaseResultHelper().GetResultFromDB(query);
                    if (!string.IsNullOrEmpty(res) && res == "1")
                    {
                        _msgh.MessageBox(MessageType.Error, "MobileNo Already Exists");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Checks only when EnableLoyalityPoints is on, the customer is new and LCardNo is
        /// non-empty. It then looks for an exact LCardNo match; in every other case it passes.
        /// </summary>
        bool LoyaltiCardValidation()
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (_configData._headerData.GetLongTValue(FCols.CustomerId.ToString()) == 0)
                {
                    if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.LCardNo.ToString())))
                    {
                        var query = "if exists (select * from dbo." + FTables.FCustomerMst.ToString() +
                            " where LCardNo = '" + SqlText(_configData._headerData.GetStringTValue(FCols.LCardNo.ToString())) + "') select 1 else select 0";
                        {
                            var res = new GetDataBaseResultHelper().GetResultFromDB(query);
                            if (!string.IsNullOrEmpty(res) && res == "1")
                            {
                                _msgh.MessageBox(MessageType.Error, "Loyality Card Already Exists");
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Focuses the header LCardNo field when it exists as a TextBox; otherwise nothing happens.
        /// </summary>
        void LCardFocus()
        {
            var mobnoControl = _dh.GetControlByColumnName(
                                                _configData.HeaderColsList.ToArray(),
                                                FCols.LCardNo.ToString());
            if (mobnoControl != null && mobnoControl is TextBox)
            {
                (mobnoControl as TextBox).Focus();
            }
        }
        /// <summary>
        /// The balance is the sum of AddPoints minus the sum of LessPoints for the customer's
        /// ledger rows. For example, adds of 150 and deducted points of 40 give 110. With no ledger
        /// rows, GROUP BY returns no row and the result stays 0. If either sum is NULL, ISNULL also
        /// turns the difference into 0.
        /// </summary>
        void LoyalityPointsGetProcess(FTransDynamicData rowData)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal loyPoints = decimal.Zero;
                string str1 = " select ISNULL(SUM(AddPoints)-SUM(LessPoints),0) as AvailablePoints from dbo." + FTables.FLoyalityLedger.ToString() + Environment.NewLine +
                   " where CustomerId = " + rowData.GetLongTValue(FCols.CustomerId.ToString()) + Environment.NewLine +
                   " Group by CustomerId";
                var res = new GetDataBaseResultHelper().GetResultFromDB(str1);
                if (!string.IsNullOrEmpty(res))
                {
                    // decimal.TryParse sets loyPoints to 0 when the text does not parse, so a bad
                    // result is read as no points.
                    decimal.TryParse(res, out loyPoints);
                }
                // The three counters are zeroed on the caller's _rowData. LoyPoints is added to
                // the row passed in, which may be the header data or a result row.
                _rowData.AssignKeyValue(FCols.AddPoints.ToString(), 0);
                _rowData.AssignKeyValue(FCols.LessPoints.ToString(), 0);
                _rowData.AssignKeyValue(FCols.UsedPoints.ToString(), 0);
                rowData.AddMemberToDict(FCols.LoyPoints.ToString(), FDataTypes.System_Decimal.ToString(), loyPoints);

            }

        }
        /// <summary>
        /// Only a menu item whose Header equals "Delete" is handled, by deleting the row through
        /// _dh. Any other item, or a null sender, returns null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem cmenu = sender as CustomMenuItem;
                if (cmenu != null && cmenu.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(cmenu, _configData, this, false);
                }
            }
            return null;
        }
        /// <summary>
        /// When the sub-window configuration is saved, this window closes and a new instance opens
        /// with the same caller arguments, so the new layout is applied. That new dialog's
        /// ShowDialog blocks inside this handler.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper fch = new FConfigHelper();
            if (fch.AssignSubWindowConfiguration(FOtherTabs.Customer_Creation, _configData, this))
            {
                cwin.Close();
                new FCustomerCreation(_rowData, _customerIdColData, _transConfigData);
            }
        }
        /// <summary>
        /// Returns the designer's default columns without the window size fallback applied.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            FCCDesign fcc = new FCCDesign();
            return fcc.GetCustomerCreationCols();
        }
        /// <summary>
        /// Returns the designer's default columns, with the 500 by 650 fallback applied when no
        /// size is set.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData ftransConfigdata = new FCCDesign().GetCustomerCreationCols();
            ftransConfigdata = SetWindowHeightWidth(ftransConfigdata);
            return ftransConfigdata;
        }
        /// <summary>
        /// A zero height or width means the size is not set. The method changes the same object and
        /// returns it. For example, 0 by 0 becomes 500 high and 650 wide, while 400 by 0 becomes
        /// 400 high and 650 wide.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 650;
            }
            return configdata;
        }

    }
}
