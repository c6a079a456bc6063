/*
 * Shows a modal "Card Accounts" window with one button and one amount field for each card account
 * read from the database. The constructor builds the base layout from CardDesign, applies user
 * configuration 99 and sizes the window. The Loaded handler then adds the per-account columns and
 * ledger entries and seeds date, party and branch from the bill header. Only after that does it
 * render the header into the scrolling grid. TenderUC reads the amount fields back once OK is
 * pressed.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FI_Acc_TouchLib.Transactions
{
    public class CardWindowUC : FusilBaseTrans, IFSubWindowConfig
    {
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        List<CommonMstData> _bankAccList = null;
        /// <summary>
        /// Shared ledger functionality for the header: each card amount adds one ledger entry to
        /// it, and it joins the screen functionality list once, after every account is processed.
        /// </summary>
        private ScreenLevelFunctionalityData f1;

        Grid mainGrid;
        ScrollViewer scViewr;
        /// <summary>
        /// The calling bill's header, read only for its date, party and branch values.
        /// </summary>
        FTransDynamicData _mainHeaderData;

        public CardWindowUC(FTransDynamicData mainHeaderData)
        {
            _mainHeaderData = mainHeaderData;
            _dh = new FusilTransDesigner(this);
            var data = new CardDesign(this);
            _bankAccList = new List<CommonMstData>();
            _configData = data.GetSystemDefinedColumns();

            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(99, LoginUserSession._userConfigRoleId, _configData);
            mainGrid = new Grid();
            scViewr = new ScrollViewer();
            scViewr.Content = mainGrid;
            cwin = new CustomWindow(scViewr, "Ok", "Close", "Card Accounts", false);
            // A zero height or width from the configuration falls back to 400 by 200.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            f1 = new ScreenLevelFunctionalityData(0);
            f1.address = FTabs.Header.ToString();
            // Columns are added and the header rendered on Loaded, after the constructor has
            // applied the user configuration.
            cwin.Loaded += Cwin_Loaded;
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            CardAccountsGettingProcess();
            // These three header values feed the ledger entries, whose Date, BranchId and
            // AccountId name these same keys.
            _configData._headerData.AddMemberToDict(FCols.TransDate.ToString(), FDataTypes.DateTime.ToString(), _mainHeaderData.GetDateTimeTValue(FCols.TransDate.ToString()));
            _configData._headerData.AddMemberToDict(FCols.AccountId.ToString(), FDataTypes.Listofint.ToString(), _mainHeaderData.GetCMDTValue(FCols.AccountId.ToString()));
            _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.Listofint.ToString(), _mainHeaderData.GetCMDTValue(FCols.BranchId.ToString()));
            // Must run after CardAccountsGettingProcess so the added columns are part of the
            // rendered header.
            mainGrid.Children.Add(_dh.GetHeaderDesignProcess(_configData));
        }

        private void CardAccountsGettingProcess()
        {
            // Fixed filter on TypeId and GroupId; the aliases Id and Name are the column names the
            // loop reads.
            string query = @"select MstId as Id,Name from dbo.Mst where TypeId = 1006 and GroupId = 0";

            DataTable bankAccDt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // A null or empty result adds no columns and no functionality, leaving an empty
            // header.
            if (bankAccDt != null && bankAccDt.Rows.Count > 0)
            {
                // Each row i yields three columns that share the suffix i. Two rows give Card0,
                // CardValue0, CardAcc0, Card1, CardValue1 and CardAcc1, plus two ledger entries.
                for (int i = 0; i < bankAccDt.Rows.Count; i++)
                {
                    var colLabel = new TransColumnPropertiesData();
                    colLabel.ColumnName = "CardAcc" + i.ToString();
                    colLabel.Caption = bankAccDt.Rows[i]["Name"].ToString();
                    colLabel.Address = FTabs.Header.ToString();
                    colLabel.DataType = FDataTypes.Listofint.ToString();
                    colLabel.IsHidden = true;
                    colLabel.IsReadOnly = true;
                    // The hidden label holds the account's id and name, and the ledger entry names
                    // it as the contra account.
                    colLabel.CommonMst = new CommonMstData { Id = Convert.ToInt64(bankAccDt.Rows[i]["Id"]), Name = bankAccDt.Rows[i]["Name"].ToString() };
                    var btnData = new TransColumnPropertiesData();
                    btnData.ColumnName = "Card" + i.ToString();
                    btnData.Caption = bankAccDt.Rows[i]["Name"].ToString();
                    btnData.Address = FTabs.Header.ToString();
                    btnData.DataType = FDataTypes.LabelButton.ToString();
                    btnData.Width = 130;
                    btnData.Height = 35;
                    btnData.ToolTip = btnData.Caption;
                    var colData = new TransColumnPropertiesData();
                    colData.ColumnName = "CardValue" + i.ToString();
                    // The amount field shows no label of its own; the button added beside it
                    // carries the account name.
                    colData.DoestRequiredLable = true;
                    colData.Address = FTabs.Header.ToString();
                    colData.DataType = FDataTypes.Decimal.ToString();
                    colData.Height = 35;
                    colData.FontWeight = "Bold";
                    colData.FontSize = 18;

                    _configData.HeaderColsList.Add(btnData);
                    _configData.HeaderColsList.Add(colData);
                    _configData.HeaderColsList.Add(colLabel);
                    Functionality("CardValue" + i.ToString(), "CardAcc" + i.ToString());
                }
                _configData.screenFunctionalityList.Add(f1);
            }
        }
        /// <summary>
        /// Adds a ledger entry that names the amount column as its credit and the matching hidden
        /// account column as its contra account. It takes date, branch and party from the header
        /// keys of the same names.
        /// </summary>
        private void Functionality(string key, string contraAccId)
        {
            var fLedger1 = new FTransLedgerData(0);
            fLedger1.Key = key;
            fLedger1.Date = FCols.TransDate.ToString();
            fLedger1.BranchId = FCols.BranchId.ToString();
            fLedger1.AccountId = FCols.AccountId.ToString();
            fLedger1.ContraAccountId = contraAccId;
            fLedger1.Credit = key;
            f1._screenLevelLedgerList.Add(fLedger1);
        }
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            // Zero means unset; any configured non-zero size is kept.
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 200;
            }
            return configdata;
        }

        public void GetConfigData(object sender)
        {
        }
    }
}
