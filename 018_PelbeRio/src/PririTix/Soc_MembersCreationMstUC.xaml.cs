/*
 * Runs the member-creation master screen: it builds the form from database screen configuration,
 * fills share and series defaults from the member configuration table, and writes a new member as
 * one SQL batch. The batch holds the master save, a voucher row, an FHeader row, Pending rows for
 * share value and joining fee, and a shares-ledger insert. Every method reads and writes the same
 * header dictionary, baseMstUC._configData._headerData, so values one handler sets are what later
 * handlers and the save queries read. In edit mode the loaded handler first stores TransId and
 * MenuItemId in that dictionary, and the lock step and the update query then depend on those keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Text;
using System.Windows.Input;
using TellaDex.Helpers;
using BelveLin.Helpers;
using CalveRel.Constants;
using GarbeVik.Helpers;
using PririTix.Helpers;
using PririTix.Masters;
using ZenviRex.MastersData;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.Controls;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;
using FI_MessageLib.Helper;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;

namespace PririTix
{
    public partial class Soc_MembersCreationMstUC : ModifyMastersUC
    {
        /// <summary>
        /// Used once, in the constructor, to size the base master configuration. The constructor
        /// also creates a separate helper instance to apply the role configuration.
        /// </summary>
        FMstApplyScreenConfigHelper conHelp = new FMstApplyScreenConfigHelper();
        /// <summary>
        /// Shared calculator for share value (number of shares times each share) and for the member
        /// name built from series and start number.
        /// </summary>
        SocERPCalculationHelper _calHelper = new SocERPCalculationHelper();
        /// <summary>
        /// Maximum digit count for the three numeric text boxes wired up in CreateMaster. It is set
        /// in the constructor and falls back to 10 when the helper returns 0.
        /// </summary>
        int mobileNoValidate = 0;
        #region // Constructors
        /// <summary>
        /// Builds the screen in a fixed order: load column configuration, create the base master,
        /// apply role design, add system columns, hide the code column, size the base config, then
        /// build the grid. Design must come after the column changes, because it renders whatever
        /// _configData holds at that point.
        /// </summary>
        public Soc_MembersCreationMstUC(FusilMenuItemData fmData, bool systemDesign)
            : base(fmData, true)
        {
            // Sorts members by the numeric tail of m.Name, starting at its first digit. For "M12",
            // PATINDEX gives 2, the substring is "12", and the sort key is 12. For "M12A"
            // ISNUMERIC("12A") is 0, so the key is 0, and a name with no digit also sorts as 0.
            OrderBy = @"CASE
        WHEN PATINDEX('%[0-9]%', m.Name) > 0
            AND ISNUMERIC(SUBSTRING(m.Name, PATINDEX('%[0-9]%', m.Name), LEN(m.Name))) = 1
        THEN
            TRY_CAST(SUBSTRING(m.Name, PATINDEX('%[0-9]%', m.Name), LEN(m.Name)) AS INT)
        ELSE
            0  
    END ";

            #region // Get DataBase Configuraion Data to Modify Masters
            // The same configuration object mFD feeds the base master, the role design and the
            // column property list below.
            FMstFeaturesData mFD = new SocERPMstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(0), this, MasterTypeId);
            #endregion
            #region // Master BaseConfiguration
            // baseMstUC owns the _configData that every later handler and save query reads.
            baseMstUC = new FIBaseMstUC(MasterTypeId, mFD, this);
            #endregion

            #region // Apply Database Master Design Configuraiton
            // Applies the column layout stored for the logged-in user's role to this master type.
            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, mFD, this);
            #endregion


            // Flattens the configured columns so the system-defined columns can be added to
            // _configData.
            List<FMstColumnPropertiesData> colsProData = _fdh.GetPropertiesColsList(mFD);
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, colsProData, MasterTypeId);

            #region//Hide MemberCode in master because it is taking from Series and StartNo
            // The lookup compares ColumnName exactly with FMstCols.Code. If the head tab has no
            // columns or no such column, nothing is hidden.
            MstBFD bFD = _dexph.GetBFD(FTabs.Head.ToString(), _configData);
            if (bFD.bodyColsList != null && bFD.bodyColsList.Count > 0)
            {
                FMstColumnPropertiesData memberCode = bFD.bodyColsList.Where(x => x.ColumnName.Equals(FMstCols.Code.ToString())).FirstOrDefault();
                if (memberCode != null)
                {
                    memberCode.IsHidden = true;
                }
            }
            #endregion
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData); // Initialize BaseMasterConfig Height and width

            // Runs after the Code column is hidden, so the generated grid leaves it out.
            Design();
            this.Loaded += Soc_MembersCreationMstUC_Loaded;

            // The digit limit is read once, so a changed setting applies only to a newly created
            // screen.
            mobileNoValidate = new CommonHelper().GetMobileNoDigits();
            if (mobileNoValidate == 0)
            {
                mobileNoValidate = 10;
            }
        }
        #endregion
        #region // Events
        /// <summary>
        /// Once the control is loaded, asks the validation helper to set the visibility of the
        /// master group icons.
        /// </summary>
        private void Soc_MembersCreationMstUC_Loaded(object sender, RoutedEventArgs e)
        {
            _valHel.MasterGroupsIconsVisibilityProcess();
        }
        #endregion
        #region // GenralFunctions
        /// <summary>
        /// Replaces the whole Content with the grid generated from _configData and gives it a
        /// uniform 10-unit margin.
        /// </summary>
        private void Design()
        {
            CustomGrid childGrid = _dh.MstDesignProcess(_configData);
            childGrid.Margin = new Thickness(10);
            this.Content = childGrid;
        }
        /// <summary>
        /// Copies series, start number, each-share value, joining fee account and amount, and the
        /// share account from the member configuration table into the header. With id &gt; 0 only
        /// the row for that MemberAccId is read; with 0 the whole table is read and the first row
        /// wins. For a new master it then builds Name from the series and next number, and it
        /// always recomputes ShareValue.
        /// </summary>
        private void GetSeriesData(long id, FMstFeaturesData configData)
        {
            string sWhere = string.Empty;
            if (id > 0)
            {
                // MemberAccId is stored into the ShareAccId header key below, so this filters by
                // the share account the user picked.
                sWhere = " Where MemberAccId=" + id;
            }
            string query = @"select  Series as Series,StartNo as StartNo,EachShare as EachShare, JoiningFeeAccId as JoiningFeeAccId, JoiningFee as JoiningFee,MemberAccId as MemberAccId from  dbo." + SocTables.Soc_MemberConfiguration.ToString() + sWhere;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // When no row comes back, the header keeps its previous values and the steps below
            // work on those.
            if (dt != null && dt.Rows.Count > 0)
            {
                configData._headerData.AssignKeyValue(SocERPCols.Series.ToString(), dt.Rows[0]["Series"]);
                configData._headerData.AssignKeyValue(SocERPCols.EachShare.ToString(), dt.Rows[0]["EachShare"]);
                configData._headerData.AssignKeyValue(SocERPCols.JoiningFeeAccId.ToString(), dt.Rows[0]["JoiningFeeAccId"]);
                configData._headerData.AssignKeyValue(SocERPCols.JoiningFee.ToString(), dt.Rows[0]["JoiningFee"]);
                configData._headerData.AssignKeyValue(SocERPCols.ShareAccId.ToString(), dt.Rows[0]["MemberAccId"]);
                configData._headerData.AssignKeyValue(SocERPCols.StartNo.ToString(), dt.Rows[0]["StartNo"]);
            }
            // Numbering runs only for a new master. An edited member keeps its stored name and
            // number.
            if (baseMstUC._configData._editMstDetails._EditMstId == 0)
            {
                string s = configData._headerData.GetStringTValue(SocERPCols.Series.ToString());
                int start = new VSDisplayHelper(FMData).GetMaxVoucherNo(s, FMData.MenuItemId);
                // The highest voucher number for the series replaces the configured StartNo only
                // when it is above 1. For example, series "M" with a result of 15 gives StartNo 15
                // and Name "M15". A result of 1 or less keeps the configured StartNo.
                if (start > 1)
                {
                    configData._headerData.AssignKeyValue(SocERPCols.StartNo.ToString(), start);
                }
                int startNo = configData._headerData.GetIntTValue(SocERPCols.StartNo.ToString());
                configData._headerData.AssignKeyValue(SocERPCols.Name.ToString(), (s + startNo.ToString()));
            }

            // Both inputs are read as integers. The result is written back so the ShareValue field
            // matches NoOfShares and EachShare after any reload.
            int shareValue = _calHelper.CalculateShareValue(configData._headerData.GetIntTValue(SocERPCols.NoOfShares.ToString()), configData._headerData.GetIntTValue(SocERPCols.EachShare.ToString()));
            configData._headerData.AssignKeyValue(SocERPCols.ShareValue.ToString(), shareValue);

        }

        #region // Text Changed Events

        /// <summary>
        /// Blocks a keystroke when it holds any non-numeric character. Otherwise it blocks the
        /// keystroke when the box already holds the maximum digit count.
        /// </summary>
        private void BrMobileNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);

            if (!e.Handled)
            {
                e.Handled = ValidationOnMobileNoLength(sender as TextBox);
            }
        }

        /// <summary>
        /// Returns true to block input. With a limit of 10 and "9876543210" typed, a new digit is
        /// blocked. If some of that text is selected the digit is allowed, because it replaces the
        /// selection. A sender that is not a TextBox is also blocked.
        /// </summary>
        private bool ValidationOnMobileNoLength(TextBox txtb)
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
        /// Char.IsNumber accepts any Unicode numeric character, not only 0 to 9. An empty string
        /// returns true, so empty input is let through to the length check.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }
            return true;
        }

        #endregion

        #region// Events
        /// <summary>
        /// The base call creates the header controls, and only then can they be looked up by column
        /// name. The same digit-and-length handler is attached to the Description, AltMobileNo and
        /// OfficeNo boxes.
        /// </summary>
        public override void CreateMaster()
        {
            base.CreateMaster();
            // A column that is missing or that is not rendered as a TextBox is simply left without
            // the handler.
            object desColumn = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), PririTix.Helpers.SocERPCols.Description.ToString());
            if (desColumn != null && desColumn is TextBox)
            {
                ((TextBox)desColumn).PreviewTextInput += BrMobileNo_PreviewTextInput;
            }

            // AltMobileNo gets the same handler as Description above.
            object mobControl = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), PririTix.Helpers.SocERPCols.AltMobileNo.ToString());
            if (mobControl != null && mobControl is TextBox)
            {
                ((TextBox)mobControl).PreviewTextInput += BrMobileNo_PreviewTextInput;
            }
            // OfficeNo gets the same handler as Description above.
            object officeControl = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), PririTix.Helpers.SocERPCols.OfficeNo.ToString());
            if (officeControl != null && officeControl is TextBox)
            {
                ((TextBox)officeControl).PreviewTextInput += BrMobileNo_PreviewTextInput;
            }
        }
        /// <summary>
        /// Only columns whose Address starts with "H" are examined, and only CreateManual reacts.
        /// The base checkbox processing always runs afterwards and supplies the return value.
        /// </summary>
        public override int HCheckBoxProcess(Object sender, FMstColumnPropertiesData columnData, Object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == PririTix.Helpers.SocERPCols.CreateManual.ToString())
                    {
                        Soc_MembersCreationMembershipManual();
                    }
                }
            }
            return base.HCheckBoxProcess(sender, columnData, rowData, configData);
        }
        /// <summary>
        /// Shows the Series and StartNo fields when CreateManual is true and collapses them when it
        /// is false. It acts on each field's parent, and only when that parent is a StackPanel.
        /// </summary>
        private void Soc_MembersCreationMembershipManual()
        {
            if (baseMstUC._configData._headerData.GetBooleanTValue(PririTix.Helpers.SocERPCols.CreateManual.ToString()))
            {
                object controlP = _dh.GetControlParentByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), PririTix.Helpers.SocERPCols.Series.ToString());
                if (controlP != null && controlP is StackPanel)
                {
                    ((StackPanel)controlP).Visibility = System.Windows.Visibility.Visible;
                }
                object controlP1 = _dh.GetControlParentByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), PririTix.Helpers.SocERPCols.StartNo.ToString());
                if (controlP1 != null && controlP1 is StackPanel)
                {
                    ((StackPanel)controlP1).Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                object controlP = _dh.GetControlParentByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), PririTix.Helpers.SocERPCols.Series.ToString());
                if (controlP != null && controlP is StackPanel)
                {
                    ((StackPanel)controlP).Visibility = System.Windows.Visibility.Collapsed;
                }
                object controlP1 = _dh.GetControlParentByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), PririTix.Helpers.SocERPCols.StartNo.ToString());
                if (controlP1 != null && controlP1 is StackPanel)
                {
                    ((StackPanel)controlP1).Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
        #region//save and update
        /// <summary>
        /// Returns 1 when the member and its linked rows were written, and 0 otherwise.
        /// </summary>
        public override int SaveMaster()
        {
            return SaveProcess();
        }
        /// <summary>
        /// Saves only when validation passes and a new master id above 0 is issued. The master save
        /// query and the voucher, pending and ledger queries go to the database as one batch
        /// string.
        /// </summary>
        private int SaveProcess()
        {
            if (baseMstUC != null)
            {
                if (ValidateMaster(baseMstUC._configData, baseMstUC._configData._headerData))
                {
                    // A master id of 0 or less stops the save before any SQL is built.
                    long masterId = new MstListHelper().GetMasterId();
                    if (masterId > 0)
                    {
                        StringBuilder sbQuery = new StringBuilder();

                        string masterSaveQuery = _viewModel.GetMstSaveQuery(masterId, baseMstUC._configData, MasterTypeId);
                        // Returns an empty string when the user has no branch or no transaction id
                        // above 0 is issued. In that case the batch contains only the master save.
                        string query = GetPendingQuery(masterId);
                        sbQuery.AppendLine(masterSaveQuery);
                        sbQuery.AppendLine(query);
                        // An empty or null result string is treated as success. Any other text
                        // leaves the form as it is and returns 0.
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(sbQuery.ToString())))
                        {
                            new MSGHelper().MessageBox(MessageType.Success, "Master Created Successfully.");
                            base.ClearMasterProcess();
                            // After the form is cleared, the defaults are reloaded with id 0 so
                            // the next member gets a fresh series number and name.
                            GetSeriesData(0, baseMstUC._configData);
                            return 1;
                        }
                    }
                }
            }
            return 0;

        }
        /// <summary>
        /// Works only in edit mode, when _EditMstId is above 0. It appends the Pending and ledger
        /// rewrite to the master update, and on success shows a message and refreshes the screen.
        /// </summary>
        public override int UpdateMaster()
        {
            if (baseMstUC != null)
            {
                if (baseMstUC._configData._editMstDetails._EditMstId > 0)
                {
                    if (ValidateMaster(baseMstUC._configData, baseMstUC._configData._headerData))
                    {
                        StringBuilder sbQuery = new StringBuilder();

                        string query = _viewModel.GetMstUpdateQuery(baseMstUC._configData._editMstDetails._EditMstId, baseMstUC._configData, MasterTypeId);
                        sbQuery.AppendLine(query);
                        // This part is empty unless FillingOfSeriesDetails stored a TransId above
                        // 0 and a MenuItemId equal to MemberShip_Opening_Transaction.
                        sbQuery.AppendLine(GetPendingUpdateQuery(baseMstUC._configData._editMstDetails._EditMstId));


                        // Only the master update string is tested, so an empty update skips
                        // execution even when the pending part has text.
                        if (!string.IsNullOrEmpty(query))
                        {
                            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(sbQuery.ToString())))
                            {
                                new MSGHelper().MessageBox(MessageType.Success, "Master Updated Successfully.");
                                Refresh();
                                return 1;
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Recalculates dependent header values when certain fields lose focus. The cases match raw
        /// column-name strings, and each one acts only when the header dictionary has entries. The
        /// base handler always runs last.
        /// </summary>
        public override int HLostKeyboardFocus(Object sender, FMstColumnPropertiesData columnData, Object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        // Regenerating the name here goes through PrepareMemberSeriesNo, while
                        // GetSeriesData builds it by plain concatenation of series and number.
                        case "Series":
                        case "StartNo":
                            if (configData._headerData._MyDict.Count > 0)
                            {
                                string noSeries = _calHelper.PrepareMemberSeriesNo(configData._headerData.GetStringTValue(SocERPCols.Series.ToString()), configData._headerData.GetIntTValue(SocERPCols.StartNo.ToString()));

                                configData._headerData.AssignKeyValue(FMstCols.Name.ToString(), noSeries);
                            }
                            break;
                        // Either share input changing recomputes ShareValue from the current
                        // NoOfShares and EachShare.
                        case "EachShare":
                        case "NoOfShares":
                            if (configData._headerData._MyDict.Count > 0)
                            {
                                int shareValue = _calHelper.CalculateShareValue(
                                    configData._headerData.GetIntTValue(SocERPCols.NoOfShares.ToString()),
                                    configData._headerData.GetIntTValue(SocERPCols.EachShare.ToString()));
                                configData._headerData.AssignKeyValue(
                                    SocERPCols.ShareValue.ToString(), shareValue);
                            }
                            break;
                        // Picking a share account reloads that account's configuration row. This
                        // overwrites series, start number, share and joining values, and for a new
                        // master also the Name.
                        case "ShareAccId":
                            if (configData._headerData._MyDict.Count > 0)
                            {
                                long id = configData._headerData.GetCMDTValue(SocERPCols.ShareAccId.ToString()).Id;
                                GetSeriesData(id, configData);
                            }
                            break;
                    }
                }
            }
            return base.HLostKeyboardFocus(sender, columnData, rowData, configData);
        }
        #region// Pendings Process   
        /// <summary>
        /// The order matters here. ShareValue is recomputed, the fields are locked when HfdList has
        /// exactly one entry, and the voucher series is loaded, which adds TransId. The account
        /// grid is filled, and then TransId is read to lock the fields tied to set-off pendings.
        /// Last, the Series and StartNo visibility is matched to CreateManual.
        /// </summary>
        public override void BaseMstUCLoadedEventProcess(FMstFeaturesData configData, MstDesignType mstDesignType)
        {
            base.BaseMstUCLoadedEventProcess(configData, mstDesignType);

            int shareValue = _calHelper.CalculateShareValue(
                    configData._headerData.GetIntTValue(SocERPCols.NoOfShares.ToString()),
                    configData._headerData.GetIntTValue(SocERPCols.EachShare.ToString()));
            configData._headerData.AssignKeyValue(
                SocERPCols.ShareValue.ToString(), shareValue);
            ReadOnlyShareAndJoinDetails(configData);
            FillingOfSeriesDetails(configData._editMstDetails._EditMstId, configData);
            GetAccountDetailsTabDetails(configData, mstDesignType);
            // This call follows FillingOfSeriesDetails, which is the step here that adds TransId
            // to the header data. It reads that key from baseMstUC's header data.
            SetOffValuesInEditMode(baseMstUC._configData._headerData.GetLongTValue(SocERPCols.TransId.ToString()), configData);

            #region//Membership
            // The visibility toggle runs only when CreateManual is rendered as a CheckBox.
            object checkControl = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), PririTix.Helpers.SocERPCols.CreateManual.ToString());
            if (checkControl != null && checkControl is CheckBox)
            {
                Soc_MembersCreationMembershipManual();
            }
            #endregion
        }
        /// <summary>
        /// Locks the share and joining-fee fields only when HfdList has exactly one entry. With any
        /// other count these fields stay editable here.
        /// </summary>
        private void ReadOnlyShareAndJoinDetails(FMstFeaturesData configData)
        {
            if (configData.HfdList.Count == 1)
            {
                ReadOnlyColumn(PririTix.Helpers.SocERPCols.JoiningFeeAccId.ToString(), configData);
                ReadOnlyColumn(PririTix.Helpers.SocERPCols.JoiningFee.ToString(), configData);
                ReadOnlyColumn(PririTix.Helpers.SocERPCols.ShareAccId.ToString(), configData);
                ReadOnlyColumn(PririTix.Helpers.SocERPCols.EachShare.ToString(), configData);
                ReadOnlyColumn(PririTix.Helpers.SocERPCols.NoOfShares.ToString(), configData);
            }
        }
        /// <summary>
        /// Disables only the first column whose name matches. A missing column, a null Element, or
        /// an Element that is not a UIElement leaves the form unchanged.
        /// </summary>
        private void ReadOnlyColumn(string columnName, FMstFeaturesData configData)
        {
            List<FMstColumnPropertiesData> readOnlyList = configData.HeaderColsList.Where(x => x.ColumnName.Equals(columnName)).ToList();

            if (readOnlyList != null && readOnlyList.Count > 0 && readOnlyList[0].Element != null)
            {
                if (readOnlyList[0].Element is UIElement)
                {
                    (readOnlyList[0].Element as UIElement).IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Lists distinct pending types for the transaction whose pending rows appear in
        /// PendingSetoff, together with the voucher series number.
        /// </summary>
        private string GetCheckPendingsQuery(long transId)
        {
            return @" Select distinct PendingTypeId as PendingTypeId,dbo.VoucherSeriesNo(v.TransId) VSNo From dbo.Pending p Join dbo.Voucher v ON p.TransId = v.TransId  Where v.TransId IN(" + transId.ToString() + ") And p.PendingId IN (Select ps.PendingId From dbo.PendingSetoff ps) ";
        }
        /// <summary>
        /// Returns the first row's PendingTypeId, where a value above 0 means some pending of the
        /// transaction has been set off. With no rows it returns 0 and an empty vsno.
        /// </summary>
        private int CheckPendingsExecuted(long transId, out string vsno)
        {
            vsno = string.Empty;
            string query = GetCheckPendingsQuery(transId);
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                vsno = dt.Rows[0]["VSNo"].ToString();
                return Convert.ToInt32(Convert.ToInt32(dt.Rows[0]["PendingTypeId"]));
            }
            return 0;
        }
        /// <summary>
        /// Applies only when the member has a stored transaction. The share and joining fields are
        /// locked once any of its pendings is set off, and CreateManual is locked for any existing
        /// transaction.
        /// </summary>
        private void SetOffValuesInEditMode(long transId, FMstFeaturesData configData)
        {
            if (transId > 0)
            {
                string tranNo = string.Empty;
                if (CheckPendingsExecuted(transId, out tranNo) > 0)
                {
                    ReadOnlyColumn(PririTix.Helpers.SocERPCols.JoiningFeeAccId.ToString(), configData);
                    ReadOnlyColumn(PririTix.Helpers.SocERPCols.JoiningFee.ToString(), configData);
                    ReadOnlyColumn(PririTix.Helpers.SocERPCols.ShareAccId.ToString(), configData);
                    ReadOnlyColumn(PririTix.Helpers.SocERPCols.EachShare.ToString(), configData);
                    ReadOnlyColumn(PririTix.Helpers.SocERPCols.NoOfShares.ToString(), configData);
                }

                ReadOnlyColumn(PririTix.Helpers.SocERPCols.CreateManual.ToString(), configData);
            }
        }
        /// <summary>
        /// Filling The Series number and No series
        /// </summary>
        /// <param name="mstId"></param>
        private void FillingOfSeriesDetails(long mstId, FMstFeaturesData configData)
        {
            // Finds the voucher linked to this member through FHeader.TaxClassId, which
            // GetPendingQuery sets to the master id. Only vouchers of this master type or the
            // membership transaction menu are matched. The first row supplies Series, StartNo, and
            // typed TransId and MenuItemId entries.
            if (mstId > 0)
            {
                string query = @"select v.VS as VS, v.VN as VN,v.TransId as TransId,MenuItemId as MenuItemId from dbo.Voucher v 
join dbo.FHeader h on v.TransId = h.TransId
where TaxClassId =" + mstId.ToString() + " and v.MenuItemId In( " + MasterTypeId + "," + Convert.ToInt32(Enums.MenuItemId.Soc_Membership_Transaction) + ")";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    configData._headerData.AssignKeyValue(PririTix.Helpers.SocERPCols.Series.ToString(), dt.Rows[0]["VS"]);
                    configData._headerData.AssignKeyValue(PririTix.Helpers.SocERPCols.StartNo.ToString(), dt.Rows[0]["VN"]);
                    configData._headerData.AddMemberToDict(PririTix.Helpers.SocERPCols.TransId.ToString(), FDataTypes.LNG.ToString(), dt.Rows[0]["TransId"]);
                    configData._headerData.AddMemberToDict(PririTix.Helpers.SocERPCols.MenuItemId.ToString(), FDataTypes.INTEGER.ToString(), dt.Rows[0]["MenuItemId"]);
                }
            }
        }
        /// <summary>
        /// Rebuilds a member's opening-transaction Pending rows and shares ledger on update. When
        /// no pending has been set off, old Pending rows are deleted and the share and joining-fee
        /// rows are inserted again. The ledger delete and insert run in every case, even after a
        /// set-off.
        /// </summary>
        private string GetPendingUpdateQuery(long editMstId)
        {
            long transId = baseMstUC._configData._headerData.GetLongTValue(PririTix.Helpers.SocERPCols.TransId.ToString());
            int menuItemId = baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.MenuItemId.ToString());
            if (transId > 0 && menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.MemberShip_Opening_Transaction)))
            {
                int shareValue = baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.ShareValue.ToString());
                long shareId = baseMstUC._configData._headerData.GetCMDTValue(PririTix.Helpers.SocERPCols.ShareAccId.ToString()).Id;
                StringBuilder sbQuery = new StringBuilder();
                #region//Check Pending 
                string vsno = string.Empty;
                if (CheckPendingsExecuted(transId, out vsno) == 0)
                {
                    // The delete runs first so the reinserted rows do not sit beside the old ones
                    // for the same transaction.
                    sbQuery.AppendLine("Delete from dbo.Pending where transid =" + transId);
                    VSDisplayHelper vsh = new VSDisplayHelper();
                    // New ids count up from the first branch's maximum. With a maximum of 40, a
                    // share row gets 41 and a joining-fee row gets 42. If the share value is 0,
                    // the joining-fee row gets 41.
                    long maxPendingId = vsh.GetMaxPendingId(LoginUserSession._userRequiredBranchesList[0].BranchId);
                    ///////////Shares/////////////
                    if (shareValue > 0)
                    {
                        sbQuery.AppendLine("Insert into dbo.Pending (PendingId,RNo,MenuItemId,TransId,PendingTypeId,PendingBranchId,PendingBaseId,PendingItemId,PendingValue) values\r\n("
                                       + (++maxPendingId).ToString() + ",1,"
                                       + MasterTypeId + ","
                                       + transId + ","
                                       + Convert.ToInt32(PendingType.LEDGER) + ","
                                          + LoginUserSession._userRequiredBranchesList[0].BranchId + ","
                                          + shareId + ","
                                          + editMstId + ","
                                          + shareValue
                                          + ")");
                    }
                    //////////////////Joining Fee///////////////
                    long jfId = baseMstUC._configData._headerData.GetCMDTValue(PririTix.Helpers.SocERPCols.JoiningFeeAccId.ToString()).Id;
                    // A joining fee of 0 or less inserts no row. The joining-fee account id goes
                    // into PendingBaseId and the member id into PendingItemId.
                    int joiningFee = baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.JoiningFee.ToString());
                    if (joiningFee > 0)
                    {
                        sbQuery.AppendLine("Insert into dbo.Pending (PendingId,RNo,MenuItemId,TransId,PendingTypeId,PendingBranchId,PendingBaseId,PendingItemId,PendingValue) values\r\n("
                                        + (++maxPendingId).ToString() + ",1,"
                                        + MasterTypeId + ","
                                        + transId + ","
                                        + Convert.ToInt32(PendingType.LEDGER) + ","
                                           + LoginUserSession._userRequiredBranchesList[0].BranchId + ","
                                           + jfId + ","
                                           + editMstId + ","
                                           + joiningFee
                                           + ")");
                    }
                }
                /////////// Ledgers/////////////////
                sbQuery.AppendLine(new SocERPQueryHelper().GetDeleteMemberSharesLedgerQuery(transId));
                // Writes the shares ledger from the current NoOfShares and EachShare for the
                // existing transaction and member id.
                sbQuery.AppendLine(new SocERPQueryHelper().GetMemberSharesLedgerInsertQuery(transId, baseMstUC._configData._editMstDetails._EditMstId, 1, baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.NoOfShares.ToString()), 0, baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.EachShare.ToString())));
                #endregion

                // Returns the delete and insert statements joined by line breaks, so they run
                // inside the same batch as the master update.
                return sbQuery.ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// Builds the linked rows for a new member under the next transaction id of the user's
        /// first branch. These are a voucher, an FHeader row, Pending rows for the share value and
        /// joining fee when each is above 0, and a shares-ledger insert. It returns empty when the
        /// user has no branches or the issued transaction id is not above 0.
        /// </summary>
        private string GetPendingQuery(long maxMstId)
        {
            if (LoginUserSession._userRequiredBranchesList.Count > 0)
            {
                VSDisplayHelper vsHelper = new VSDisplayHelper(FMData);
                long maxTransId = vsHelper.GetMaxTransId(LoginUserSession._userRequiredBranchesList[0].BranchId);
                if (maxTransId > 0)
                {
                    StringBuilder sbQuery = new StringBuilder();
                    // Created date and time come from the machine clock. The FHeader date comes
                    // from the form's Date field.
                    DateTime date = DateTime.Now;
                    string dbDate = date.ToString("yyyy-MM-dd");

                    // The date is taken from the header in yyyy-MM-dd form and written into the
                    // FHeader row as a quoted value.
                    string trDate = baseMstUC._configData._headerData.GetDateyyyyMMddTValue(PririTix.Helpers.SocERPCols.Date.ToString());
                    string time = String.Format("{0:HH:mm:ss}", DateTime.Now);
                    long shareId = baseMstUC._configData._headerData.GetCMDTValue(PririTix.Helpers.SocERPCols.ShareAccId.ToString()).Id;
                    // A null series is written as an empty string, and single quotes are doubled,
                    // so "O'K" becomes 'O''K' in the voucher insert.
                    string series = baseMstUC._configData._headerData.GetStringTValue(PririTix.Helpers.SocERPCols.Series.ToString());

                    ///insert into voucher
                    sbQuery.AppendLine("Insert into dbo.Voucher (TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId) Values("
                                            + maxTransId.ToString() + ","
                                            + MasterTypeId + ",'"
                                            + (series ?? string.Empty).Replace("'", "''") + "',"
                                            + baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.StartNo.ToString()) + ","
                                            + LoginUserSessionForDataLib._userId + ","
                                            + 0 + ",'"
                                            + dbDate + "','"
                                            + time + "','"
                                            + LoginUserSessionForDataLib._SysCode
                                            + "')");
                    ///insert into header
                    sbQuery.AppendLine("Insert into dbo.FHeader (TransId,Date,BranchId,TaxClassId,CopyVNoId) Values("
                                       + maxTransId.ToString() + ",'"
                                       + trDate + "',"
                                       + LoginUserSession._userRequiredBranchesList[0].BranchId + ","
                                       + maxMstId + ","
                                       + shareId
                                       + ")");

                    //////////////////Share///////////////
                    int shareValue = baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.ShareValue.ToString());
                    // Pending ids are numbered the same way as in GetPendingUpdateQuery, starting
                    // after the first branch's current maximum.
                    VSDisplayHelper vsh = new VSDisplayHelper();
                    long maxPendingId = vsh.GetMaxPendingId(LoginUserSession._userRequiredBranchesList[0].BranchId);
                    // A share value of 0 or less writes no share Pending row.
                    if (shareValue > 0)
                    {
                        sbQuery.AppendLine("Insert into dbo.Pending (PendingId,RNo,MenuItemId,TransId,PendingTypeId,PendingBranchId,PendingBaseId,PendingItemId,PendingValue) values\r\n("
                                        + (++maxPendingId).ToString() + ",1,"
                                        + MasterTypeId + ","
                                        + maxTransId + ","
                                        + Convert.ToInt32(PendingType.LEDGER) + ","
                                        + LoginUserSession._userRequiredBranchesList[0].BranchId + ","
                                        + shareId + ","
                                        + maxMstId + ","
                                        + shareValue
                                        + ")");

                    }

                    //////////////////Joining Fee///////////////
                    long jfId = baseMstUC._configData._headerData.GetCMDTValue(PririTix.Helpers.SocERPCols.JoiningFeeAccId.ToString()).Id;
                    // A joining fee of 0 or less writes no joining-fee Pending row. If the share
                    // row was skipped, this row takes the first new id.
                    int joiningFee = baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.JoiningFee.ToString());
                    if (joiningFee > 0)
                    {
                        sbQuery.AppendLine("Insert into dbo.Pending (PendingId,RNo,MenuItemId,TransId,PendingTypeId,PendingBranchId,PendingBaseId,PendingItemId,PendingValue) values\r\n("
                                        + (++maxPendingId).ToString() + ",1,"
                                        + MasterTypeId + ","
                                        + maxTransId + ","
                                        + Convert.ToInt32(PendingType.LEDGER) + ","
                                           + LoginUserSession._userRequiredBranchesList[0].BranchId + ","
                                           + jfId + ","
                                           + maxMstId + ","
                                           + joiningFee
                                           + ")");
                    }

                    // The ledger row uses the new transaction id and master id with the form's
                    // NoOfShares and EachShare.
                    sbQuery.AppendLine(new SocERPQueryHelper().GetMemberSharesLedgerInsertQuery(maxTransId, maxMstId, 1, baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.NoOfShares.ToString()), 0, baseMstUC._configData._headerData.GetIntTValue(PririTix.Helpers.SocERPCols.EachShare.ToString())));
                    // The caller appends this after the master save query, so all of these rows
                    // execute in the same batch.
                    return sbQuery.ToString();
                }
            }
            return string.Empty;
        }
        #endregion
        #endregion
        #region//Config
        /// <summary>
        /// Reloads the full column configuration from the same source the constructor uses.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(Object sender)
        {
            return new SocERPMstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }
        /// <summary>
        /// Restore and configure return identically built configuration.
        /// </summary>
        public override FMstFeaturesData GetMstConfigRestoreClick(Object sender)
        {
            return new SocERPMstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }
        #endregion

        #region//HcomboBox LoadedProcess
        /// <summary>
        /// Only the ShareAccId combo gets a custom list. Every combo still passes through the base
        /// processing.
        /// </summary>
        public override int HComboBoxLoadedProcess(Object sender, FMstColumnPropertiesData columnData, Object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == PririTix.Helpers.SocERPCols.ShareAccId.ToString())
                    {
                        GetShareAccountsList(sender, configData);
                    }
                }
            }
            return base.HComboBoxLoadedProcess(sender, columnData, rowData, configData);
        }
        /// <summary>
        /// Fills the share account combo once. If it already holds items as a
        /// List&lt;CommonMstData&gt;, nothing is queried. Otherwise it takes every MemberAccId from
        /// the configuration table, with dbo.MstName supplying the display name.
        /// </summary>
        private void GetShareAccountsList(Object sender, FMstFeaturesData configData)
        {
            if (sender != null && sender is ComboBox)
            {
                ComboBox cb = sender as ComboBox;
                List<CommonMstData> cmFdList = new List<CommonMstData>();
                if (cb.ItemsSource != null)
                {
                    cmFdList = cb.ItemsSource as List<CommonMstData>;
                }
                if (cmFdList.Count == 0)
                {

                    // The list comes straight from the configuration table, so an account with no
                    // configuration row is not offered.
                    string query = @"select MemberAccId as Id, dbo.MstName(MemberAccId) as Name from  dbo." + SocTables.Soc_MemberConfiguration.ToString();
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData cmData = new CommonMstData();
                            cmData.Name = dt.Rows[i]["Name"].ToString();
                            cmData.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            cmFdList.Add(cmData);
                        }
                        cb.ItemsSource = cmFdList;
                        // The defaults are loaded only after the first fill, using the first
                        // configuration row, because id 0 applies no filter.
                        GetSeriesData(0, configData);
                    }
                }
            }
        }
        /// <summary>
        /// In Modify mode, fills the AccountDetails tab with the member's open loans and deposits,
        /// found through FHeader.TaxClassId. A loan balance is PDr minus PCr, and a deposit balance
        /// is PCr minus PDr. Only balances above 0 are listed. For example, a loan with PDr 10000
        /// and PCr 4000 shows 6000, and a fully repaid loan is left out.
        /// </summary>
        private void GetAccountDetailsTabDetails(FMstFeaturesData configData,
            MstDesignType mstDesignType)
        {
            if (mstDesignType.Equals(MstDesignType.Modify))
            {
                List<MstBFD> mstBfdList = configData.BfdList.Where(x => x.address.Equals(FTabs.AccountDetails.ToString()))
                .ToList();

                if (mstBfdList != null && mstBfdList.Count > 0)
                {

                    long masterId = configData._headerData
                        .GetLongTValue(FMstCols.MstId.ToString());

                    // New members have no MstId yet, so no query runs for them.
                    if (masterId > 0)
                    {
                        string query = @"select l.LoanNo as TransId,dbo.VoucherSeriesNo(l.LoanNo) as AccountNo,SUM(l.PDr)-SUM(l.PCr) as BalanceAmount from dbo.Mst m
join dbo.FHeader h on m.MstId = h.TaxClassId
join dbo.FI_Trans_Soc_LoanOutStandings l on h.TransId = l.LoanNo
where m.MstId = " + masterId.ToString() + @"
group by m.MstId,l.LoanNo
having SUM(l.PDr)-SUM(l.PCr) > 0
union all
select l.DepositNo as TransId,dbo.VoucherSeriesNo(l.DepositNo) as AccountNo,
SUM(l.PCr)-SUM(l.PDr) as BalanceAmount
from dbo.Mst m
join dbo.FHeader h on m.MstId = h.TaxClassId
join dbo.FI_Trans_Soc_DepositOutStandings l on h.TransId = l.DepositNo
where m.MstId = " + masterId.ToString() + @"
group by m.MstId,l.DepositNo
having SUM(l.PCr)-SUM(l.PDr)> 0 ";

                        DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // Only the first AccountDetails tab receives the rows, and an empty
                            // result leaves its grid unchanged.
                            _dexph.AssignMstDataTableGridControl(mstBfdList[0], dt);
                        }
                    }
                }
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
