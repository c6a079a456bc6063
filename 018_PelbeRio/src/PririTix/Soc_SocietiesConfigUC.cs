/*
 * Provides a settings screen with four sections: member, loan, slab and deposit configuration.
 * Each section has a header form and a grid that mirror one database table. The constructor builds
 * every section into one shared _configData, then fills each grid from its table and puts the
 * member, loan and deposit sections into save mode. Button clicks come in through ButtonProcess
 * and grid context menus through MenuItemClick, and both dispatch on the column name or menu
 * header plus the section address. Save, update and delete build SQL text and run it. A null or
 * empty result from the query helper counts as success.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.TransData;
using System.Text;
using TellaDex.Helpers;
using Newtonsoft.Json;
using BelveLin.Helpers;
using Microsoft.VisualBasic;
using System.Data;
using CalroVio.Enums;
using JsonConvert = Newtonsoft.Json.JsonConvert;
using PririTix.Helpers;
using PririTix.Masters;

namespace PririTix
{
    public class Soc_SocietiesConfigUC : LandevelBaseTrans
    {
        public LandevelTransValidationHelper _valHel;
        public LandevelTransProcess _oth;
        /// <summary>
        /// The designer is bound to this control. It builds the header group boxes, finds header
        /// controls by column name for the button toggles and combo filtering, validates finished
        /// grid rows, creates new grid rows and removes deleted ones.
        /// </summary>
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        public FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// The order of these calls matters. _configData must exist before Design registers the
        /// sections in it. The loaders and button toggles look up the grid definitions by address
        /// and the header controls by column name, so they only find them once Design has created
        /// them.
        /// </summary>
        public Soc_SocietiesConfigUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            // Each of the four section designers appends its header columns, header definition and
            // grid definition to this one object, so it must be created before Design runs.
            _configData = new FTransFeaturesData(0);
            Design();
            GetMemberConfigExistingData();
            GetLoanExistingData();
            UpdateButtonProcess();
            GetSocSlabConfigExistsData();
            GetexistingDepositData();
        }
        /// <summary>
        /// Builds the sections in a fixed order into one static layout control, each into its own
        /// named header and body panel. Only then does it set that control as this view's content.
        /// </summary>
        private void Design()
        {
            PririTix.Masters.Soc_SocietiesConfigStaticUC uc = new PririTix.Masters.Soc_SocietiesConfigStaticUC();
            MemberConfigDesign(uc);
            LoanConfigDesign(uc);
            SlabConfigDesign(uc);
            DepositConfigDesign(uc);
            Content = uc;
        }
        /// <summary>
        /// The member section has header H0, with nine fields and buttons numbered 1 to 9, and grid
        /// B6, with seven columns numbered 0 to 6 plus Modify and Delete menu items.
        /// </summary>
        private void MemberConfigDesign(Soc_SocietiesConfigStaticUC uc)
        {
            HFD hfd = new HFD(0);
            // FTabs.H0.ToString() yields the enum member name "H0". Its leading H is what sends
            // this section's button clicks through the header branch of ButtonProcess.
            hfd.address = FTabs.H0.ToString();
            hfd.RowDefinitions = 0;
            hfd.GBName = "Member Configuration";
            // The index restarts at 0 in each section and is pre-incremented, so header columns
            // are numbered from 1 within their own address. For example, SocietiesMemberAcc gets 1
            // and SocietiesMemberClear gets 9.
            int index = 0;
            _configData.HeaderColsList.Add((new SocietiesMemberAcc(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesSeries(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesStartNo(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesEachShare(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesJoiningFee(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesJoiningFeeAccount(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesMemberSave(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesMemberUpdate(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesMemberClear(++index, hfd.address)).colData);
            _configData.HfdList.Add(hfd);
            // ToList forces the Select to run, because LINQ defers execution and without it no
            // width would be set. The loop walks the whole shared HeaderColsList, so columns from
            // sections designed earlier get the 120 label width again each time a later section is
            // designed.
            _configData.HeaderColsList.Select(x =>
            {
                x.LabelWidth = 120;
                return x;
            }).ToList();
            // The group box for this header definition goes into mcHeader. Each section's header
            // panel gets the same _headerData as its DataContext, so field values from all four
            // sections live side by side in one object. That is why the sections use distinct keys
            // such as Series, LSeries and DepositSeries.
            GroupBox gb = _dh.GetHeaderDesignNew(hfd, _configData);
            uc.mcHeader.Children.Add(gb);
            uc.mcHeader.DataContext = _configData._headerData;
            BFD bfd = new BFD(1);
            bfd.TabName = "Saved Details";
            bfd.address = FTabs.B6.ToString();
            // Both menu items carry the grid address B6. MenuItemClicksProcess uses that address
            // to tell which section's grid raised Modify or Delete.
            CustomMenuItem edit = new CustomMenuItem(this, "Modify");
            edit.address = bfd.address;
            CustomMenuItem delete = new CustomMenuItem(this, "Delete");
            delete.address = bfd.address;
            bfd._menuItemsList = new CustomMenuItem[2];
            bfd._menuItemsList[0] = edit;
            bfd._menuItemsList[1] = delete;
            // Each body column's index is the list count just before it is added, so the seven
            // member columns are numbered 0 to 6.
            bfd.bodyColsList.Add(new BSocietiesMemberAccId(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add((new BSocietiesMemberAcc(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocietiesSeries(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocietiesStartNo(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocietiesEachShare(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocietiesJoiningFee(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocietiesJoiningFeeAccount(bfd.bodyColsList.Count(), bfd.address)).colData);
            _configData.BfdList.Add(bfd);
            // GetDXGC builds the grid from this definition's columns and menu items. The grid is
            // then placed in the member body panel beneath the header.
            CustomGrid customGrid = (new FIAdvGridControl(this)).GetDXGC(bfd, this, _configData);
            uc.mcBody.Children.Add(customGrid);
        }
        /// <summary>
        /// The loan section has header H1, with sixteen fields and buttons numbered 1 to 16
        /// (including LSave, LUpdate and LClear), and grid B3, with fourteen columns numbered 0 to
        /// 13 and Modify and Delete menu items.
        /// </summary>
        private void LoanConfigDesign(Soc_SocietiesConfigStaticUC uc)
        {
            HFD hfd = new HFD(0);
            hfd.GBName = "Loan Configuration";
            hfd.address = FTabs.H1.ToString();
            // The counter restarts at zero, so loan header columns run from 1 for SocietiesLoanAcc
            // to 16 for SocietiesLClear under address H1.
            int inde = 0;
            _configData.HeaderColsList.Add((new SocietiesLoanAcc(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocLoanAccId(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesLoanSeries(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesLoanStartNo(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesLoanType(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesLoanSubType(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesInterestType(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesInterestAccount(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesPenalType(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesPenaLAccount(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesPenalInterestRate(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesPenalGraceDays(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesIOINoOfDays(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesLSave(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesLoanUpdate(++inde, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocietiesLClear(++inde, hfd.address)).colData);
            _configData.HfdList.Add(hfd);
            _configData.HeaderColsList.Select(x =>
            {
                x.LabelWidth = 120;
                return x;
            }).ToList();
            // This header panel also binds to the shared _headerData, so loan fields sit next to
            // member and deposit fields in one object.
            GroupBox gb = _dh.GetHeaderDesignNew(hfd, _configData);
            uc.lcHeader.Children.Add(gb);
            uc.lcHeader.DataContext = _configData._headerData;

            BFD bfd = new BFD(1);
            bfd.TabName = "Loans Configuration";
            bfd.address = FTabs.B3.ToString();
            bfd.RowDefinitions = 0;
            bfd.UserTabItemName = FTabItems.T1.ToString();
            // Both menu items carry address B3, which MenuItemClicksProcess compares against the
            // literal "B3" to route Modify and Delete to the loan handlers.
            CustomMenuItem edit = new CustomMenuItem(this, "Modify");
            edit.address = bfd.address;
            CustomMenuItem delete = new CustomMenuItem(this, "Delete");
            delete.address = bfd.address;
            bfd._menuItemsList = new CustomMenuItem[2];
            bfd._menuItemsList[0] = edit;
            bfd._menuItemsList[1] = delete;
            bfd.ColumnDefinitions = 1;

            // In loaded and newly saved loan rows, the LoanAcc key holds the numeric loan account
            // id and the LoanAccId key holds its display name. Edit, delete and the charges dialog
            // all read LoanAcc.
            bfd.bodyColsList.Add((new BSocLoanAcc(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocLoanAccId(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocLoanSeries(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocLoanStartNo(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocLoanType(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocLoanSubType(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocInterestType(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocInterestAccount(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocPenalType(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocPenaLAccount(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocPenalInterestRate(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocPenalGraceDays(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocIOINoOfDays(bfd.bodyColsList.Count(), bfd.address)).colData);
            // The last grid column is the charges-config column. The body branch of ButtonProcess
            // handles a ChargesConfig click by opening the charges dialog for the clicked row.
            bfd.bodyColsList.Add((new BSocChargesConfig(bfd.bodyColsList.Count(), bfd.address)).colData);
            _configData.BfdList.Add(bfd);
            CustomGrid customGrid = (new FIAdvGridControl(this)).GetDXGC(bfd, this, _configData);
            uc.lcBody.Children.Add(customGrid);
        }
        /// <summary>
        /// The slab section has header H2, with no group box and only the SlabSave button, and grid
        /// B4, with three columns and no menu items. Slab rows are edited directly in the grid and
        /// saved as a whole list.
        /// </summary>
        private void SlabConfigDesign(Soc_SocietiesConfigStaticUC uc)
        {
            HFD hfd = new HFD(0);
            hfd.address = FTabs.H2.ToString();
            hfd.GBRequired = false;
            // The only slab header column takes index 1 directly, since there is no counter in
            // this section.
            _configData.HeaderColsList.Add((new SocSlabSave(1, hfd.address)).colData);
            _configData.HfdList.Add(hfd);


            _configData.HeaderColsList.Select(x =>
            {
                x.LabelWidth = 120;
                return x;
            }).ToList();
            GroupBox gb = _dh.GetHeaderDesignNew(hfd, _configData);
            uc.slabHeader.Children.Add(gb);
            uc.slabHeader.DataContext = _configData._headerData;
            BFD bfd = new BFD(1);
            bfd.TabName = "Slab Configuration";
            // Grid B4 is the address that the slab loader, save query, body validation and
            // post-save clear all use to find this grid.
            bfd.address = FTabs.B4.ToString();
            bfd.RowDefinitions = 0;
            bfd.RequiredDefaultRow = 1;
            bfd.UserTabItemName = FTabItems.T2.ToString();
            bfd.ColumnDefinitions = 1;
            bfd.bodyColsList.Add((new SocSlabFromDays(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new SocSlabTodays(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new SocSlabInterestRate(bfd.bodyColsList.Count(), bfd.address)).colData);

            _configData.BfdList.Add(bfd);
            CustomGrid customGrid = (new FIAdvGridControl(this)).GetDXGC(bfd, this, _configData);
            uc.slabBody.Children.Add(customGrid);
        }

        /// <summary>
        /// The deposit section has header H3, with eleven fields and buttons numbered 1 to 11, and
        /// grid B8, with nine columns numbered 0 to 8 plus Modify and Delete menu items.
        /// </summary>
        private void DepositConfigDesign(Soc_SocietiesConfigStaticUC uc)
        {
            HFD hfd = new HFD(0);
            hfd.address = FTabs.H3.ToString();
            hfd.GBName = "Deposit Configuration";
            int index = 0;
            // Deposit keys carry their own prefix (DepositSeries, DepositStartNo,
            // DepositInterestAccId) because they share _headerData with the member and loan keys.
            _configData.HeaderColsList.Add((new SocDepositAccId(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositSeries(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositStartNo(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositType(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositInterestAccId(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositInterestMethod(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositPayableAcc(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositAfterMaturity(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositSave(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositUpdate(++index, hfd.address)).colData);
            _configData.HeaderColsList.Add((new SocDepositClear(++index, hfd.address)).colData);
            _configData.HfdList.Add(hfd);
            _configData.HeaderColsList.Select(x =>
            {
                x.LabelWidth = 120;
                return x;
            }).ToList();
            GroupBox gb = _dh.GetHeaderDesignNew(hfd, _configData);
            uc.dpHeader.Children.Add(gb);
            uc.dpHeader.DataContext = _configData._headerData;
            BFD bfd = new BFD(1);
            bfd.TabName = "Deposit Configuration";
            bfd.UserTabItemName = FTabItems.T3.ToString();
            bfd.address = FTabs.B8.ToString();
            bfd.RowDefinitions = 0;
            bfd.ColumnDefinitions = 1;
            CustomMenuItem edit = new CustomMenuItem(this, "Modify");
            edit.address = bfd.address;
            CustomMenuItem delete = new CustomMenuItem(this, "Delete");
            delete.address = bfd.address;
            bfd._menuItemsList = new CustomMenuItem[2];
            bfd._menuItemsList[0] = edit;
            bfd._menuItemsList[1] = delete;
            // BDepositAccId holds the raw deposit account id loaded as text. Edit and delete read
            // it back with GetLongTValue, while BDepositAccount shows the account name.
            bfd.bodyColsList.Add(new BSocDepositAccId(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add((new BSocDepositAcc(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocDepositSeries(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocDepositStartNo(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocDepositType(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocDepositInterestAcc(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocDepositInterestMethod(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocDepositPayableAC(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new BSocDepositAfterMaturity(bfd.bodyColsList.Count(), bfd.address)).colData);
            _configData.BfdList.Add(bfd);
            CustomGrid customGrid = (new FIAdvGridControl(this)).GetDXGC(bfd, this, _configData);
            uc.dpBody.Children.Add(customGrid);
        }
        /// <summary>
        /// Dispatches a button click by the address prefix and the clicked column's name, then
        /// returns base.ButtonProcess in every case. Names must stay unique across sections: member
        /// uses Save, Clear and MemberUpdate; loan uses LSave, LClear and LUpdate; slab uses
        /// SlabSave; deposit uses DepositSave, DepositClear and DepositUpdate. An unmatched name
        /// only reaches the base.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only the header sections use addresses H0 to H3. For example, the loan clear button
            // has address "H1" and name "LClear", so it clears the header and then shows LSave and
            // collapses LUpdate.
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Save":
                        SaveProcessforMemberConfig();
                        break;
                    case "Clear":
                        MemberConfigClearProcess();
                        break;
                    case "MemberUpdate":
                        UpdateProcessforMemberConfig();
                        break;
                    case "LSave":
                        SaveProcessforLoanConfig();
                        break;
                    case "LClear":
                        ClearProcessforLoanConfig();
                        // ClearProcessforLoanConfig does not reset the buttons itself, so the
                        // switch back to save mode is done here after the clear.
                        UpdateBtnCollapseForLoanConfig();
                        break;
                    case "LUpdate":
                        UpdateProcessforLoanConfig();
                        break;
                    case "SlabSave":
                        SaveProcessforSocSlabConfig();
                        break;
                    case "DepositSave":
                        SaveProcessforSocDepositConfig();
                        break;
                    case "DepositClear":
                        ClearProcessforDepositConfig();
                        break;
                    case "DepositUpdate":
                        UpdateProcessforDepositConfig();
                        break;
                }
            }
            else if (columnData.Address.StartsWith("B"))
            {
                switch (columnData.ColumnName)
                {
                    case "Save":
                        SaveProcessforMemberConfig();
                        break;
                    case "Clear":
                        MemberConfigClearProcess();
                        break;
                    case "MemberUpdate":
                        UpdateProcessforMemberConfig();
                        break;
                    case "LSave":
                        SaveProcessforLoanConfig();
                        break;
                    case "LClear":
                        ClearProcessforLoanConfig();
                        UpdateBtnCollapseForLoanConfig();
                        break;
                    case "LUpdate":
                        UpdateProcessforLoanConfig();
                        break;
                    case "SlabSave":
                        SaveProcessforSocSlabConfig();
                        break;
                    case "DepositSave":
                        SaveProcessforSocDepositConfig();
                        break;
                    case "DepositUpdate":
                        UpdateProcessforDepositConfig();
                        break;
                    case "ChargesConfig":
                        // rowData is the grid row whose charges button was clicked. A null row
                        // makes the handler do nothing.
                        LoanChargesConfigProcess(rowData);
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Opens a 500 by 500 modal charges dialog for one loan row. ShowDialog blocks until the
        /// dialog closes. The OK handler closes over both the dialog control and rowData, so the
        /// save knows which loan it belongs to.
        /// </summary>
        private void LoanChargesConfigProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                LoanChargesConfigUC uc = new LoanChargesConfigUC(rowData);
                uc.cwin = new FI_MessageLib.Default.CustomWindow(uc, "OK", "Close", "Charges Config", false);
                // The dialog's own Loaded handler is attached before ShowDialog, so it runs when
                // the window first appears.
                uc.cwin.Loaded += uc.Cwin_Loaded;
                uc.cwin.Height = 500;
                uc.cwin.Width = 500;
                uc.cwin._ButtonOkClickEvent += (s, e) =>
                {
                    loanchargesconfigbtnOk_Click(s, e, uc, rowData);
                };
                uc.cwin.ShowDialog();
            }

        }
        /// <summary>
        /// Saves the dialog's charge rows for one loan as a complete replacement. It runs only when
        /// the grid has at least one row and the dialog's header and body validations pass. On
        /// success it shows a message and closes the dialog; otherwise the dialog stays open and
        /// this handler shows nothing.
        /// </summary>
        private void loanchargesconfigbtnOk_Click(object sender, RoutedEventArgs e, LoanChargesConfigUC uc, FTransDynamicData rowData)
        {
            LandevelTransValidationHelper _valHel = new LandevelTransValidationHelper();
            // The definition is looked up in the dialog's own _configData under Tab23, not in this
            // screen's configuration.
            BFD bfd = _fdh.GetBFD(FTabs.Tab23.ToString(), uc._configData);
            List<FTransDynamicData> BodyDataList = _dexph.GetBodyDataSource(bfd).ToList();
            // The && short-circuits, so with an empty grid neither validation runs. Header
            // validation also runs before body validation.
            if (BodyDataList.Count > 0 && _valHel.HeaderValidation(uc._configData, uc._configData._headerData) && _valHel.BodyValidation(uc._configData))
            {
                // The id comes from LoanAcc, which holds the numeric account id in loan grid rows,
                // while LoanAccId there holds the display name.
                long LoanAccId = rowData.GetLongTValue(SocERPCols.LoanAcc.ToString());
                StringBuilder sb = new StringBuilder();
                // Deleting every stored charge for this loan first makes the dialog's grid the
                // full list. Saving twice does not duplicate rows, and a row removed in the dialog
                // disappears from the table.
                sb.AppendLine("Delete from dbo." + SocTables.Soc_ChargesConfiguration.ToString() + " where LoanAccId =" + LoanAccId.ToString());
                for (int i = 0; i < BodyDataList.Count; i++)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>();
                    values.Add(SocERPCols.LoanAccId.ToString(),LoanAccId);
                    // RNo is 1-based in grid order. For example, loan 42 with two charge rows
                    // gives one delete with LoanAccId =42, then inserts with RNo 1 and RNo 2.
                    values.Add(SocERPCols.RNo.ToString(), i + 1);
                    // The charge account is stored as the Id of the row's selected master entry,
                    // and the percentage as a decimal.
                    values.Add(SocERPCols.ChargesAccId.ToString(), BodyDataList[i].GetCMDTValue(SocERPCols.ChargesAccId.ToString()).Id);
                    values.Add(SocERPCols.ChargesPer.ToString(), BodyDataList[i].GetDecimalTValue(SocERPCols.ChargesPer.ToString()));
                    sb.AppendLine((new PrepareQueryHelper()).PrepareInsertQuery(SocTables.Soc_ChargesConfiguration.ToString(), values));
                }
                // The delete and all inserts go to the database as one text batch. A null or empty
                // result is read as success.
                if(string.IsNullOrEmpty((new GetDataBaseResultHelper()).ExecuteQueryFromDB(sb.ToString())))
                {
                    _msgh.MessageBox(MessageType.Success, "Charges Config Saved Successfully.");
                    uc.cwin.Close();
                }
            }
        }
        /// <summary>
        /// Only the LoanTypeId and DepositTypeId header fields react when focus leaves them, and
        /// each re-filters its section's interest-type combo. Every call, matched or not, passes on
        /// to the base handler.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "LoanTypeId":
                        ChangeInterestTypeByLoanTypeId();
                        break;
                    case "DepositTypeId":
                        ChangeInterestTypeByDepositTypeId();
                        break;
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out String errorMsg)
        {
            // The empty assignment only satisfies the out-parameter rule. The designer's
            // validation call overwrites errorMsg with its own message.
            errorMsg = "";
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // Supplies a fresh row shaped by the given grid definition's columns, built by the
            // designer.
            return _dh.NewRowData(bfd);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Routes a context-menu click by the item's Header text and its grid address: B3 for loan,
        /// B6 for member and B8 for deposit. The literal "B3", "B6" and "B8" strings match the
        /// addresses set in design because an enum's ToString yields its member name. Every path
        /// returns null, so no row is handed back to the caller. Slab grid B4 has no menu items and
        /// never reaches here.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mi = sender as CustomMenuItem;
                if (mi != null)
                {
                    if (mi.Header.Equals("Modify"))
                    {
                        if (mi.address.Equals("B3"))
                        {
                            EditProcress(mi);
                        }
                        else if (mi.address.Equals(FTabs.B6.ToString()))
                        {
                            EditProcressForMemberConfig(mi);
                        }
                        else if (mi.address.Equals(FTabs.B8.ToString()))
                        {
                            EditProcressForDepositConfig(mi);
                        }
                    }
                    else if (mi.Header.Equals("Delete"))
                    {
                        if (mi.address.Equals("B3"))
                        {
                            DeleteProcess(mi);
                        }
                        else if (mi.address.Equals("B6"))
                        {
                            DeleteProcessforMemberConfig(mi);
                        }
                        else if (mi.address.Equals("B8"))
                        {
                            DeleteProcessforDepositConfig(mi);
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// When any deposit type with a positive Id is chosen, the deposit interest-type combo is
        /// narrowed to the same four master entries. A non-positive Id leaves the combo untouched.
        /// </summary>
        private void ChangeInterestTypeByDepositTypeId()
        {
            if (_configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id > 0)
            {
                // The control is found by its column key among all header columns of every
                // section, so DepoIntrestTypeId must not be reused by another section.
                object uie = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), SocERPCols.DepoIntrestTypeId.ToString());
                if (uie != null && uie is ComboBox)
                {
                    ComboBox cb = uie as ComboBox;
                    if (cb != null)
                    {
                        List<CommonMstData> comL = new List<CommonMstData>();
                        // The full master list is fetched again on every focus change rather than
                        // cached.
                        List<CommonMstData> comLi = (new GetMstListHelper()).GetComboBoxesListForMst(Convert.ToInt32(Enums.MenuItemId.T6007), string.Empty, Convert.ToInt32(Enums.MenuItemId.T6007));
                        if (comLi != null)
                        {
                            for (int j = 0; j < comLi.Count; j++)
                            {
                                long Id = comLi[j].Id;
                                if (Id.Equals((long)MstIdsEnum.T10009100000156) || Id.Equals((long)MstIdsEnum.T10009100000157) || Id.Equals((long)MstIdsEnum.T10009100000158) || Id.Equals((long)MstIdsEnum.T10009100000159))
                                {
                                    comL.Add(comLi[j]);
                                }
                            }
                            // The combo's source is replaced only when at least one entry matched.
                            // A null master list or a list with no matches keeps the previous
                            // items rather than leaving the combo empty.
                            if (comL.Count > 0)
                            {
                                cb.ItemsSource = comL;
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Narrows the loan interest-type combo according to the selected loan type. Three
        /// recognised loan types each keep a fixed subset of the master list: four entries, three
        /// entries (one shared with the first set) and two entries. Any other positive type leaves
        /// comL empty, so the combo keeps its previous items.
        /// </summary>
        private void ChangeInterestTypeByLoanTypeId()
        {
            // A non-positive Id means no loan type is chosen, and nothing below runs.
            long LoanTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id;
            if (LoanTypeId > 0)
            {
                BFD bfd = _dexph.GetBFD(FTabs.T17.ToString(), _configData);
                object uie = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), SocERPCols.IntrestTypeId.ToString());
                if (uie != null && uie is ComboBox)
                {
                    ComboBox cb = uie as ComboBox;
                    if (cb != null)
                    {
                        List<CommonMstData> comL = new List<CommonMstData>();
                        List<CommonMstData> comLi = (new GetMstListHelper()).GetComboBoxesListForMst(Convert.ToInt32(Enums.MenuItemId.T6007), string.Empty, Convert.ToInt32(Enums.MenuItemId.T6007));
                        if (comLi != null)
                        {
                            // Each branch keeps only the master entries whose Id appears in that
                            // loan type's fixed set, in the order the master list returns them.
                            if (LoanTypeId.Equals(Convert.ToInt64(MstIdsEnum.T10009100000148)))
                            {
                                for (int j = 0; j < comLi.Count; j++)
                                {
                                    long Id = comLi[j].Id;
                                    if (Id.Equals((long)MstIdsEnum.T10009100000156) || Id.Equals((long)MstIdsEnum.T10009100000157) || Id.Equals((long)MstIdsEnum.T10009100000158) || Id.Equals((long)MstIdsEnum.T10009100000159))
                                    {
                                        comL.Add(comLi[j]);
                                    }
                                }
                            }
                            else if (LoanTypeId.Equals(Convert.ToInt64(MstIdsEnum.T10009100000149)))
                            {
                                for (int j = 0; j < comLi.Count; j++)
                                {
                                    long Id = comLi[j].Id;
                                    if (Id.Equals((long)MstIdsEnum.T10009100000156) || Id.Equals((long)MstIdsEnum.T10009100000162) || Id.Equals((long)MstIdsEnum.T10009100000163))
                                    {
                                        comL.Add(comLi[j]);
                                    }
                                }
                            }
                            else if (LoanTypeId.Equals(Convert.ToInt64(MstIdsEnum.T10009100000150)))
                            {
                                for (int j = 0; j < comLi.Count; j++)
                                {
                                    long Id = comLi[j].Id;
                                    if (Id.Equals((long)MstIdsEnum.T10009100000160) || Id.Equals((long)MstIdsEnum.T10009100000161))
                                    {
                                        comL.Add(comLi[j]);
                                    }
                                }
                            }

                            // As in the deposit filter, an empty result keeps the old items
                            // instead of clearing the combo.
                            if (comL.Count > 0)
                            {
                                cb.ItemsSource = comL;
                            }
                        }
                    }
                }
            }
        }

        //Member Config Methods
        private void GetMemberConfigExistingData()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B6.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            // The aliases match the grid keys. MemberAccountId carries the numeric account id used
            // by edit and delete, while dbo.MstName turns the member and joining-fee account ids
            // into display names.
            string _query = @"select EntityId as EntityId ,MemberAccId as MemberAccountId, dbo.MstName(MemberAccId) as BMemberAccId,
                            Series as BSeries,StartNo as SocStartNo,EachShare as SocEachShare, dbo.MstName(JoiningFeeAccId) as BJoiningFeeAccId,JoiningFee as BJoiningFee 
                            from dbo." + SocTables.Soc_MemberConfiguration.ToString();
            DataTable dt = (new GetDataBaseResultHelper()).GetDataTableByQuery(_query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row starts from the default dictionary built from the grid's body
                    // columns, so any key not assigned below keeps its default value.
                    FTransDynamicData data = new FTransDynamicData((new FV2DesignerHelper()).GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    // Only the account id is converted to a long, via its text. Every other field
                    // is stored as its text form.
                    data.AssignKeyValue(SocERPCols.MemberAccountId.ToString(), Convert.ToInt64(dt.Rows[i]["MemberAccountId"].ToString()));
                    data.AssignKeyValue(SocERPCols.BMemberAccId.ToString(), dt.Rows[i]["BMemberAccId"].ToString());
                    data.AssignKeyValue(SocERPCols.BSeries.ToString(), dt.Rows[i]["BSeries"].ToString());
                    data.AssignKeyValue(SocERPCols.SocStartNo.ToString(), dt.Rows[i]["SocStartNo"].ToString());
                    data.AssignKeyValue(SocERPCols.SocEachShare.ToString(), dt.Rows[i]["SocEachShare"].ToString());
                    data.AssignKeyValue(SocERPCols.BJoiningFee.ToString(), dt.Rows[i]["BJoiningFee"].ToString());
                    data.AssignKeyValue(SocERPCols.BJoiningFeeAccId.ToString(), dt.Rows[i]["BJoiningFeeAccId"].ToString());
                    _dexph.AddItemsToSource(bfd, data);
                }
            }
        }

        /// <summary>
        /// Same clear-and-reload pattern for the deposit grid, with ids turned into display names
        /// by dbo.MstName except for BDepositAccId, which stays the raw id.
        /// </summary>
        private void GetexistingDepositData()
        {
            BFD bfd = _dexph.GetBFD(FTabs.B8.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            string _query = @"select DepositAccId as BDepositAccId, dbo.MstName(DepositAccId) as BDepositAccount,Series as DSeries,StartNo as DStartNo,
                            dbo.MstName(DepositTypeId) as BDepositType, dbo.MstName (InterestAccId) as BInterest,
                            dbo.MstName(InterestMethodId) as BInterestMethod,dbo.MstName(PayableAccId) as BPayableAccId,
                            AfterMaturity as BAfterMaturity  from dbo." + SocTables.Soc_DepositConfiguration.ToString();
            DataTable dt = (new GetDataBaseResultHelper()).GetDataTableByQuery(_query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData data = new FTransDynamicData((new FV2DesignerHelper()).GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    data.AssignKeyValue(SocERPCols.BDepositAccId.ToString(), dt.Rows[i]["BDepositAccId"].ToString());
                    data.AssignKeyValue(SocERPCols.BDepositAccount.ToString(), dt.Rows[i]["BDepositAccount"].ToString());
                    data.AssignKeyValue(SocERPCols.DSeries.ToString(), dt.Rows[i]["DSeries"].ToString());
                    data.AssignKeyValue(SocERPCols.DStartNo.ToString(), dt.Rows[i]["DStartNo"].ToString());
                    data.AssignKeyValue(SocERPCols.BDepositType.ToString(), dt.Rows[i]["BDepositType"].ToString());
                    data.AssignKeyValue(SocERPCols.BInterest.ToString(), dt.Rows[i]["BInterest"].ToString());
                    data.AssignKeyValue(SocERPCols.BInterestMethod.ToString(), dt.Rows[i]["BInterestMethod"].ToString());
                    data.AssignKeyValue(SocERPCols.BPayableAccId.ToString(), dt.Rows[i]["BPayableAccId"].ToString());
                    // Save and update write AfterMaturity as 0 or 1 from the header checkbox, and
                    // this reads that text back as an int.
                    data.AssignKeyValue(SocERPCols.BAfterMaturity.ToString(), Convert.ToInt32(dt.Rows[i]["BAfterMaturity"].ToString()));
                    _dexph.AddItemsToSource(bfd, data);
                }
            }
        }
        /// <summary>
        /// Validates the member header, inserts one row, then on success shows the message, clears
        /// the header (which also restores save mode) and reloads the grid so the new row appears
        /// with names resolved by the database. A failed insert produces no message here.
        /// </summary>
        private void SaveProcessforMemberConfig()
        {
            if (ValidationForMemberConfiguration())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(SaveQueryForMemberConfig());
                if (string.IsNullOrEmpty((new GetDataBaseResultHelper()).ExecuteQueryFromDB(sb.ToString())))
                {
                    _msgh.MessageBox(MessageType.Success, "Member Configuration created successfully.");
                    MemberConfigClearProcess();
                    GetMemberConfigExistingData();
                }
            }

        }
        /// <summary>
        /// The keys are the member table's column names. The account ids come from the selected
        /// master entries, Series passes through GetStringValueForPostingNew, and StartNo,
        /// EachShare and JoiningFee are read as ints.
        /// </summary>
        private string SaveQueryForMemberConfig()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add(SocERPCols.MemberAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.MemberAccId.ToString()).Id);
            values.Add(SocERPCols.Series.ToString(), (new PrepareQueryHelper()).GetStringValueForPostingNew(_configData._headerData.GetStringTValue(SocERPCols.Series.ToString())));
            values.Add(SocERPCols.StartNo.ToString(), _configData._headerData.GetIntTValue(SocERPCols.StartNo.ToString()));
            values.Add(SocERPCols.EachShare.ToString(), _configData._headerData.GetIntTValue(SocERPCols.EachShare.ToString()));
            values.Add(SocERPCols.JoiningFeeAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.JoiningFeeAccId.ToString()).Id);
            values.Add(SocERPCols.JoiningFee.ToString(), _configData._headerData.GetIntTValue(SocERPCols.JoiningFee.ToString()));
            return (new PrepareQueryHelper()).PrepareInsertQuery(SocTables.Soc_MemberConfiguration.ToString(), values);
        }
        /// <summary>
        /// Checks the member fields in a fixed order and stops at the first failure, showing only
        /// that one message. Every number must be above zero, so a joining fee of 0 is rejected.
        /// For example, with an account and series set but StartNo 0, the user sees "Please Enter
        /// Start No." and false is returned.
        /// </summary>
        private bool ValidationForMemberConfiguration()
        {
            if (_configData._headerData.GetCMDTValue(SocERPCols.MemberAccId.ToString()).Id > 0)
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(SocERPCols.Series.ToString())))
                {
                    if (_configData._headerData.GetIntTValue(SocERPCols.StartNo.ToString()) > 0)
                    {
                        if (_configData._headerData.GetIntTValue(SocERPCols.EachShare.ToString()) > 0)
                        {
                            if (_configData._headerData.GetCMDTValue(SocERPCols.JoiningFeeAccId.ToString()).Id > 0)
                            {
                                if (_configData._headerData.GetIntTValue(SocERPCols.JoiningFee.ToString()) > 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Success, "Please Enter Joining Fee.");
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Success, "Please Enter Joining Fee Account.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Success, "Please Enter Each Share.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Success, "Please Enter Start No.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Please Enter Series.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, "Please Enter Member Account.");
            }
            return false;
        }
        private void MemberConfigClearProcess()
        {
            // The clear helper receives the whole shared _configData rather than one section's
            // address, and the buttons are then returned to save mode.
            LandevelDesignerHelper dh = new LandevelDesignerHelper();
            dh.HeaderClearProcess(_configData);
            UpdateBtnCollapseForMemberConfig();
        }

        /// <summary>
        /// Runs the update, then reloads the grid, restores save mode, clears the header (which
        /// restores save mode again) and shows the message last, so the header is already empty
        /// when the message box appears.
        /// </summary>
        private void UpdateProcessforMemberConfig()
        {
            if (ValidationForMemberConfiguration())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(UpdateQueryForMemberConfig());
                if (string.IsNullOrEmpty((new GetDataBaseResultHelper()).ExecuteQueryFromDB(sb.ToString())))
                {
                    GetMemberConfigExistingData();
                    UpdateBtnCollapseForMemberConfig();
                    MemberConfigClearProcess();
                    _msgh.MessageBox(MessageType.Success, "Member Configuration updated successfully.");
                }
            }
        }
        private string UpdateQueryForMemberConfig()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add(SocERPCols.MemberAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.MemberAccId.ToString()).Id);
            values.Add(SocERPCols.Series.ToString(), (new PrepareQueryHelper()).GetStringValueForPostingNew(_configData._headerData.GetStringTValue(SocERPCols.Series.ToString())));
            values.Add(SocERPCols.StartNo.ToString(), _configData._headerData.GetIntTValue(SocERPCols.StartNo.ToString()));
            values.Add(SocERPCols.EachShare.ToString(), _configData._headerData.GetIntTValue(SocERPCols.EachShare.ToString()));
            values.Add(SocERPCols.JoiningFeeAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.JoiningFeeAccId.ToString()).Id);
            values.Add(SocERPCols.JoiningFee.ToString(), _configData._headerData.GetIntTValue(SocERPCols.JoiningFee.ToString()));
            // The WHERE clause uses the member account selected in the header when the button is
            // clicked. For account 12 it reads "Where MemberAccId =12", and the same id is also
            // written in the SET values.
            string whereStr = "Where MemberAccId =" + _configData._headerData.GetCMDTValue(SocERPCols.MemberAccId.ToString()).Id.ToString();
            return (new PrepareQueryHelper()).PrepareUpdateQuery(SocTables.Soc_MemberConfiguration.ToString(), values, whereStr);
        }
        /// <summary>
        /// Loads the stored member row for the selected grid row back into the header and switches
        /// to update mode. It looks the row up by the grid's MemberAccountId.
        /// </summary>
        private void EditProcressForMemberConfig(CustomMenuItem mi)
        {
            BFD bfd = _fdh.GetBFD(mi.address, _configData);
            FTransDynamicData _rowData = _dexph.CopyRowDevExpGrid(bfd);
            string _query = @" select EntityId,MemberAccId, Series,StartNo,EachShare ,JoiningFeeAccId ,JoiningFee
                            from dbo." + SocTables.Soc_MemberConfiguration.ToString() +
                            " where MemberAccId = " + _rowData.GetLongTValue(SocERPCols.MemberAccountId.ToString()).ToString() + " ";
            DataTable dt = (new GetDataBaseResultHelper()).GetDataTableByQuery(_query);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Every returned column is copied into _headerData under its own column name, so
                // the query's column names must equal the header keys. Only the first returned row
                // is used; with no match the header and buttons stay as they were.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    DataColumn dc = dt.Columns[i];
                    _configData._headerData.AssignKeyValue(dc.ColumnName, dt.Rows[0][dc]);

                }
                SaveAndUpdateBtnVisibleProcessForMemberConfig();
            }
        }
        /// <summary>
        /// RowDeleteProcess removes the selected grid row and returns it. When it returns null no
        /// SQL runs. Otherwise every member table row with that MemberAccountId is deleted. The
        /// database result is not checked and no message is shown.
        /// </summary>
        private void DeleteProcessforMemberConfig(CustomMenuItem mi)
        {
            StringBuilder sb = new StringBuilder();
            FTransDynamicData _rowData = _dh.RowDeleteProcess(mi, _configData, this, false);
            if (_rowData != null)
            {
                sb.AppendLine("Delete from dbo." + SocTables.Soc_MemberConfiguration.ToString() +
                       " where MemberAccId = " + _rowData.GetLongTValue(SocERPCols.MemberAccountId.ToString()).ToString() + " ");
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    (new GetDataBaseResultHelper()).GetResultFromDB(sb.ToString());
                }
            }
        }

        //Loan Config Methods
        private void GetLoanExistingData()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B3.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            string _query = @" Select EntityId as EntityId, LoanAccId as LoanAcc, dbo.MstName(LoanAccId) as LoanAccId ,Series as LSeries,
                            StartNo as BStartNo, dbo.MstName( LoanTypeId) as LoanTypeId ,dbo.MstName(LoanSubTypeId) as LoanSubTypeId, 
                            dbo.MstName(IntrestTypeId) as IntrestTypeId ,dbo.MstName(InterestAccId) as InterestAccId,dbo.MstName(PenalTypeId) as PenalTypeId,
                            dbo.MstName(PenalAccId) as PenalAccId,
                            PenalInterestRate as BPenalInterestRate ,PenalGraceDays as BPenalGraceDays,IOINoOfDays as BIOINoOfDays from dbo." + SocTables.Soc_LoanConfiguration.ToString();
            DataTable dt = (new GetDataBaseResultHelper()).GetDataTableByQuery(_query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData data = new FTransDynamicData((new FV2DesignerHelper()).GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    data.AssignKeyValue(SocERPCols.LoanAcc.ToString(), Convert.ToInt64(dt.Rows[i]["LoanAcc"].ToString()));
                    data.AssignKeyValue(SocERPCols.LoanAccId.ToString(), dt.Rows[i]["LoanAccId"]);
                    data.AssignKeyValue(SocERPCols.LSeries.ToString(), dt.Rows[i]["LSeries"]);
                    data.AssignKeyValue(SocERPCols.BStartNo.ToString(), dt.Rows[i]["BStartNo"]);
                    data.AssignKeyValue(SocERPCols.LoanTypeId.ToString(), dt.Rows[i]["LoanTypeId"]);
                    data.AssignKeyValue(SocERPCols.LoanSubTypeId.ToString(), dt.Rows[i]["LoanSubTypeId"]);
                    data.AssignKeyValue(SocERPCols.IntrestTypeId.ToString(), dt.Rows[i]["IntrestTypeId"]);
                    data.AssignKeyValue(SocERPCols.InterestAccId.ToString(), dt.Rows[i]["InterestAccId"]);
                    data.AssignKeyValue(SocERPCols.PenalTypeId.ToString(), dt.Rows[i]["PenalTypeId"]);
                    data.AssignKeyValue(SocERPCols.PenalAccId.ToString(), dt.Rows[i]["PenalAccId"]);
                    data.AssignKeyValue(SocERPCols.BPenalInterestRate.ToString(), dt.Rows[i]["BPenalInterestRate"]);
                    data.AssignKeyValue(SocERPCols.BPenalGraceDays.ToString(), dt.Rows[i]["BPenalGraceDays"]);
                    data.AssignKeyValue(SocERPCols.BIOINoOfDays.ToString(), dt.Rows[i]["BIOINoOfDays"]);
                    _dexph.AddItemsToSource(bfd, data);
                }
            }
        }
        /// <summary>
        /// Loads one stored loan row into the header for editing, looked up by the grid row's
        /// LoanAcc id. The aliases LSeries and LStartNo match the header keys, and the raw ids go
        /// to the combo keys. Only the first row is copied; with no match nothing changes.
        /// </summary>
        private void EditProcress(CustomMenuItem mi)
        {
            BFD bfd = _fdh.GetBFD(mi.address, _configData);
            FTransDynamicData _rowData = _dexph.CopyRowDevExpGrid(bfd);
            string _query = @" Select EntityId as EntityId, LoanAccId as LoanAccId, Series as LSeries,
                            StartNo as LStartNo, LoanTypeId as LoanTypeId, LoanSubTypeId as LoanSubTypeId, 
                            IntrestTypeId as IntrestTypeId ,InterestAccId as InterestAccId,PenalTypeId as PenalTypeId,
                            PenalAccId as PenalAccId,
                            PenalInterestRate as PenalInterestRate ,PenalGraceDays as PenalGraceDays,IOINoOfDays as IOINoOfDays from dbo."
                            + SocTables.Soc_LoanConfiguration.ToString() + " where LoanAccId = " + _rowData.GetLongTValue(SocERPCols.LoanAcc.ToString()).ToString() + " ";
            DataTable dt = (new GetDataBaseResultHelper()).GetDataTableByQuery(_query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    DataColumn dc = dt.Columns[i];
                    _configData._headerData.AssignKeyValue(dc.ColumnName, dt.Rows[0][dc]);

                }
                SaveAndUpdateBtnVisibleProcessForLoanConfig();
            }
        }
        /// <summary>
        /// Removes the selected loan grid row and deletes every loan table row with its LoanAcc id.
        /// Rows in Soc_ChargesConfiguration for that loan are not touched by this statement, and
        /// the result is not checked.
        /// </summary>
        private void DeleteProcess(CustomMenuItem mi)
        {
            StringBuilder sb = new StringBuilder();
            FTransDynamicData _rowData = _dh.RowDeleteProcess(mi, _configData, this, false);
            if (_rowData != null)
            {
                sb.AppendLine("Delete from dbo." + SocTables.Soc_LoanConfiguration.ToString() +
                       " where LoanAccId = " + _rowData.GetLongTValue(SocERPCols.LoanAcc.ToString()).ToString() + " ");
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    (new GetDataBaseResultHelper()).GetResultFromDB(sb.ToString());
                }
            }
        }
        /// <summary>
        /// Checks loan fields in this order: account, series, start number, loan type, interest
        /// type, interest account. The first failure shows its message. Sub type, penal type, penal
        /// account, penal rate, grace days and IOI days are not required.
        /// </summary>
        private bool ValidationForLoanConfig()
        {
            if (_configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id > 0)
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(SocERPCols.LSeries.ToString())))
                {
                    if (_configData._headerData.GetIntTValue(SocERPCols.LStartNo.ToString()) > 0)
                    {
                        if (_configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id > 0)
                        {
                            if (_configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id > 0)
                            {
                                if (_configData._headerData.GetCMDTValue(SocERPCols.InterestAccId.ToString()).Id > 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Success, "Please Enter Interest Account.");
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Success, "Please Enter Interest Type.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Success, "Please Enter Type.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Success, "Please Enter Loan Start No.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Please Enter Loan Series.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, "Please Enter Loan Account.");
            }
            return false;
        }
        /// <summary>
        /// After a successful insert, the new grid row is built from the header values instead of
        /// reloading the table. The grid then shows the names of the selected entries, in the same
        /// layout the loader uses.
        /// </summary>
        private void SaveProcessforLoanConfig()
        {
            if (ValidationForLoanConfig())
            {
                string query = SaveQueryForLoanConfig();
                if (string.IsNullOrEmpty((new GetDataBaseResultHelper()).ExecuteQueryFromDB(query)))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B3.ToString(), _configData);
                    FV2DesignerHelper dhH = new FV2DesignerHelper();
                    FTransDynamicData rowData = new FTransDynamicData(dhH.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    // The selected loan account's Id goes to LoanAcc and its Name to LoanAccId,
                    // matching the loader's layout so edit, delete and charges config can read the
                    // id.
                    CommonMstData selCB = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString());
                    rowData.AssignKeyValue(SocERPCols.LoanAcc.ToString(), selCB.Id);
                    rowData.AssignKeyValue(SocERPCols.LoanAccId.ToString(), selCB.Name);
                    rowData.AssignKeyValue(SocERPCols.LSeries.ToString(), _configData._headerData.GetStringTValue(SocERPCols.LSeries.ToString()));
                    // Header keys map to differently named grid keys here: LStartNo becomes
                    // BStartNo, and PenalInterestRate, PenalGraceDays and IOINoOfDays get a B
                    // prefix.
                    rowData.AssignKeyValue(SocERPCols.BStartNo.ToString(), _configData._headerData.GetIntTValue(SocERPCols.LStartNo.ToString()));
                    rowData.AssignKeyValue(SocERPCols.LoanTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Name);
                    rowData.AssignKeyValue(SocERPCols.LoanSubTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.LoanSubTypeId.ToString()).Name);
                    rowData.AssignKeyValue(SocERPCols.IntrestTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Name);
                    rowData.AssignKeyValue(SocERPCols.InterestAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.InterestAccId.ToString()).Name);
                    rowData.AssignKeyValue(SocERPCols.PenalTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.PenalTypeId.ToString()).Name);
                    rowData.AssignKeyValue(SocERPCols.PenalAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.PenalAccId.ToString()).Name);
                    rowData.AssignKeyValue(SocERPCols.BPenalInterestRate.ToString(), _configData._headerData.GetDecimalTValue(SocERPCols.PenalInterestRate.ToString()));
                    rowData.AssignKeyValue(SocERPCols.BPenalGraceDays.ToString(), _configData._headerData.GetIntTValue(SocERPCols.PenalGraceDays.ToString()));
                    rowData.AssignKeyValue(SocERPCols.BIOINoOfDays.ToString(), _configData._headerData.GetIntTValue(SocERPCols.IOINoOfDays.ToString()));
                    _dexph.AddItemsToSource(bfd, rowData);
                    // The header is cleared only after the row has been built from it. Clearing
                    // first would leave the new grid row with default values.
                    ClearProcessforLoanConfig();
                    _msgh.MessageBox(MessageType.Success, "Loan Configuration created successfully.");
                }
            }
        }
        /// <summary>
        /// Updates the stored loan row, then reloads the grid, restores save mode, clears the
        /// header and shows the message.
        /// </summary>
        private void UpdateProcessforLoanConfig()
        {
            if (ValidationForLoanConfig())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(UpdateQueryForLoanConfig());
                if (string.IsNullOrEmpty((new GetDataBaseResultHelper()).ExecuteQueryFromDB(sb.ToString())))
                {
                    GetLoanExistingData();
                    UpdateBtnCollapseForLoanConfig();
                    ClearProcessforLoanConfig();
                    _msgh.MessageBox(MessageType.Success, "Loan Configuration updated successfully.");
                }
            }
        }
        /// <summary>
        /// Header keys LSeries and LStartNo are written to the table columns Series and StartNo.
        /// Optional fields are written with whatever the header currently holds.
        /// </summary>
        private string SaveQueryForLoanConfig()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add(SocERPCols.LoanAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id);
            values.Add(SocERPCols.Series.ToString(), (new PrepareQueryHelper()).GetStringValueForPostingNew(_configData._headerData.GetStringTValue(SocERPCols.LSeries.ToString())));
            values.Add(SocERPCols.StartNo.ToString(), _configData._headerData.GetIntTValue(SocERPCols.LStartNo.ToString()));
            values.Add(SocERPCols.LoanTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id);
            values.Add(SocERPCols.LoanSubTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.LoanSubTypeId.ToString()).Id);
            values.Add(SocERPCols.IntrestTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id);
            values.Add(SocERPCols.InterestAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.InterestAccId.ToString()).Id);
            values.Add(SocERPCols.PenalTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.PenalTypeId.ToString()).Id);
            values.Add(SocERPCols.PenalAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.PenalAccId.ToString()).Id);
            values.Add(SocERPCols.PenalInterestRate.ToString(), _configData._headerData.GetDecimalTValue(SocERPCols.PenalInterestRate.ToString()));
            values.Add(SocERPCols.PenalGraceDays.ToString(), _configData._headerData.GetIntTValue(SocERPCols.PenalGraceDays.ToString()));
            values.Add(SocERPCols.IOINoOfDays.ToString(), _configData._headerData.GetIntTValue(SocERPCols.IOINoOfDays.ToString()));
            return (new PrepareQueryHelper()).PrepareInsertQuery(SocTables.Soc_LoanConfiguration.ToString(), values);
        }
        private string UpdateQueryForLoanConfig()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add(SocERPCols.LoanAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id);
            values.Add(SocERPCols.Series.ToString(), (new PrepareQueryHelper()).GetStringValueForPostingNew(_configData._headerData.GetStringTValue(SocERPCols.LSeries.ToString())));
            values.Add(SocERPCols.StartNo.ToString(), _configData._headerData.GetIntTValue(SocERPCols.LStartNo.ToString()));
            values.Add(SocERPCols.LoanTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id);
            values.Add(SocERPCols.LoanSubTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.LoanSubTypeId.ToString()).Id);
            values.Add(SocERPCols.IntrestTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id);
            values.Add(SocERPCols.InterestAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.InterestAccId.ToString()).Id);
            values.Add(SocERPCols.PenalTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.PenalTypeId.ToString()).Id);
            values.Add(SocERPCols.PenalAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.PenalAccId.ToString()).Id);
            values.Add(SocERPCols.PenalInterestRate.ToString(), _configData._headerData.GetDecimalTValue(SocERPCols.PenalInterestRate.ToString()));
            values.Add(SocERPCols.PenalGraceDays.ToString(), _configData._headerData.GetIntTValue(SocERPCols.PenalGraceDays.ToString()));
            values.Add(SocERPCols.IOINoOfDays.ToString(), _configData._headerData.GetIntTValue(SocERPCols.IOINoOfDays.ToString()));
            // The WHERE clause matches the loan account selected in the header at click time.
            string whereStr = "Where LoanAccId =" + _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id.ToString();
            return (new PrepareQueryHelper()).PrepareUpdateQuery(SocTables.Soc_LoanConfiguration.ToString(), values, whereStr);
        }
        private void ClearProcessforLoanConfig()
        {
            // Clears header fields only; the callers restore the LSave and LUpdate buttons
            // themselves.
            LandevelDesignerHelper dh = new LandevelDesignerHelper();
            dh.HeaderClearProcess(_configData);
        }

        //Soc Slab Methods
        private void GetSocSlabConfigExistsData()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B4.ToString(), _configData);
            string _query = @" select SlabNo ,FromDays as FromDays, ToDays as ToDays ,InterestRate as InterestRate
                              from dbo.Soc_SlabConfiguration";
            DataTable dt = (new GetDataBaseResultHelper()).GetDataTableByQuery(_query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData data = new FTransDynamicData((new FV2DesignerHelper()).GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    data.AssignKeyValue(SocERPCols.FromDays.ToString(), Convert.ToInt32(dt.Rows[i]["FromDays"].ToString()));
                    // A DataRow lookup by name falls back to a case-insensitive match, so "Todays"
                    // finds the ToDays alias.
                    data.AssignKeyValue(SocERPCols.Todays.ToString(), Convert.ToInt32(dt.Rows[i]["Todays"]));
                    // The interest rate is carried as an int on both load and save.
                    // Convert.ToInt32 rounds a fractional value to the nearest even integer, so
                    // 7.5 becomes 8 and 6.5 becomes 6.
                    data.AssignKeyValue(SocERPCols.SlabInterestRate.ToString(), Convert.ToInt32(dt.Rows[i]["InterestRate"]));
                    _dexph.AddItemsToSource(bfd, data);
                }
            }
        }
        /// <summary>
        /// Replaces the entire slab table with the grid's rows in one batch, provided the grid has
        /// at least one row. On success it shows the message, empties the grid and reloads it. With
        /// an empty grid it asks for body fields instead.
        /// </summary>
        private void SaveProcessforSocSlabConfig()
        {
            if (BodyValidationProcess() == true)
            {
                StringBuilder sb = new StringBuilder();
                // Deleting every slab first makes the grid the complete list, so slabs removed in
                // the grid also disappear from the table.
                sb.AppendLine("Delete from dbo. " + SocTables.Soc_SlabConfiguration.ToString() + " ");
                sb.AppendLine(SaveQueryForSocSlabConfig());
                if (string.IsNullOrEmpty((new GetDataBaseResultHelper()).ExecuteQueryFromDB(sb.ToString())))
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Success, "Slab configuration created successfully.");
                    SocSlabClearProcessAfterSave();
                    GetSocSlabConfigExistsData();
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Success, "Please enter required fields in body.");
            }


        }
        /// <summary>
        /// Builds one value set per grid row, with SlabNo numbered from 1 in grid order. For
        /// example, rows (0 to 30, rate 6) and (31 to 90, rate 7) become SlabNo 1 and SlabNo 2.
        /// </summary>
        private string SaveQueryForSocSlabConfig()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B4.ToString(), _configData);
            List<FTransDynamicData> dataD = _dexph.GetBodyDataSource(bfd).ToList();
            List<Dictionary<string, object>> BceD = new List<Dictionary<string, object>>();
            for (int i = 0; i < dataD.Count; i++)
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                values.Add("FromDays", dataD[i].GetIntTValue(SocERPCols.FromDays.ToString()));
                values.Add("ToDays", dataD[i].GetIntTValue(SocERPCols.Todays.ToString()));
                values.Add("InterestRate", dataD[i].GetIntTValue(SocERPCols.SlabInterestRate.ToString()));
                values.Add("SlabNo", i + 1);
                BceD.Add(values);
            }
            return (new PrepareQueryHelper()).PrepareInsertQueryForCollection(SocTables.Soc_SlabConfiguration.ToString(), BceD);
        }
        private void SocSlabClearProcessAfterSave()
        {
            BFD bfd = _dexph.GetBFD(FTabs.B4.ToString(), _configData);
            LandevelDesignerHelper dh = new LandevelDesignerHelper();
            // Empties the slab grid so that the reload that follows does not add the saved rows a
            // second time.
            dh.BodyClearProcessByBFD(bfd, _configData._headerData, _configData._editTransDetails._EditTransId);
        }
        /// <summary>
        /// Returns true only when the slab grid has at least one row. Individual cell values are
        /// not checked here.
        /// </summary>
        private bool BodyValidationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B4.ToString(), _configData);
            ObservableCollection<FTransDynamicData> _dataSource = _dexph.GetBodyDataSource(bfd);
            if (_dataSource != null && _dataSource.Count > 0)
            {
                return true;
            }
            return false;
        }
        //Deposit Config Methods
        private void SaveProcessforSocDepositConfig()
        {
            if (ValidationForDepositConfiguration())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(SaveQueryForSocDepositConfig());
                if (string.IsNullOrEmpty((new GetDataBaseResultHelper()).ExecuteQueryFromDB(sb.ToString())))
                {
                    _msgh.MessageBox(MessageType.Success, "Deposit configuration created successfully.");
                    ClearProcessforDepositConfig();
                    GetexistingDepositData();
                }
            }
        }
        /// <summary>
        /// Header keys DepositSeries, DepositStartNo and DepositInterestAccId are written to the
        /// table columns Series, StartNo and InterestAccId. Convert.ToInt32 turns the AfterMaturity
        /// checkbox into 1 for true and 0 for false.
        /// </summary>
        private string SaveQueryForSocDepositConfig()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add(SocERPCols.DepositAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id);
            values.Add(SocERPCols.Series.ToString(), (new PrepareQueryHelper()).GetStringValueForPostingNew(_configData._headerData.GetStringTValue(SocERPCols.DepositSeries.ToString())));
            values.Add(SocERPCols.StartNo.ToString(), _configData._headerData.GetIntTValue(SocERPCols.DepositStartNo.ToString()));
            values.Add(SocERPCols.DepositTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id);
            values.Add(SocERPCols.InterestAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.DepositInterestAccId.ToString()).Id);
            values.Add(SocERPCols.InterestMethodId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id);
            values.Add(SocERPCols.PayableAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.PayableAccId.ToString()).Id);
            values.Add(SocERPCols.AfterMaturity.ToString(), Convert.ToInt32(_configData._headerData.GetBooleanTValue(SocERPCols.AfterMaturity.ToString())));
            return (new PrepareQueryHelper()).PrepareInsertQuery(SocTables.Soc_DepositConfiguration.ToString(), values);

        }
        private void ClearProcessforDepositConfig()
        {
            // Clears the shared header data, then shows DepositSave and collapses DepositUpdate.
            LandevelDesignerHelper dh = new LandevelDesignerHelper();
            dh.HeaderClearProcess(_configData);
            UpdateBtnCollapseForDepositConfig();
        }

        /// <summary>
        /// Loads the stored deposit row for the selected grid row into the header, keyed by
        /// BDepositAccId. The aliases rename columns to the deposit header keys, and update mode is
        /// switched on only when a row was found.
        /// </summary>
        private void EditProcressForDepositConfig(CustomMenuItem mi)
        {
            BFD bfd = _fdh.GetBFD(mi.address, _configData);
            FTransDynamicData _rowData = _dexph.CopyRowDevExpGrid(bfd);
            string _query = @"Select DepositAccId,Series as DepositSeries , StartNo as DepositStartNo,DepositTypeId,
                             InterestAccId as DepositInterestAccId,InterestMethodId,PayableAccId,
                             AfterMaturity  from dbo." + SocTables.Soc_DepositConfiguration.ToString() +
                            " where DepositAccId = " + _rowData.GetLongTValue(SocERPCols.BDepositAccId.ToString()).ToString() + " ";
            DataTable dt = (new GetDataBaseResultHelper()).GetDataTableByQuery(_query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    DataColumn dc = dt.Columns[i];
                    _configData._headerData.AssignKeyValue(dc.ColumnName, dt.Rows[0][dc]);

                }
                SaveAndUpdateBtnVisibleProcessorDepositConfig();
            }
        }
        /// <summary>
        /// Removes the selected deposit grid row and deletes every deposit table row with its
        /// BDepositAccId. No SQL runs when RowDeleteProcess returns null, and the result is not
        /// checked.
        /// </summary>
        private void DeleteProcessforDepositConfig(CustomMenuItem mi)
        {
            StringBuilder sb = new StringBuilder();
            FTransDynamicData _rowData = _dh.RowDeleteProcess(mi, _configData, this, false);
            if (_rowData != null)
            {
                sb.AppendLine("Delete from dbo." + SocTables.Soc_DepositConfiguration.ToString() +
                       " where DepositAccId = " + _rowData.GetLongTValue(SocERPCols.BDepositAccId.ToString()).ToString() + " ");
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    (new GetDataBaseResultHelper()).GetResultFromDB(sb.ToString());
                }
            }
        }
        /// <summary>
        /// Checks deposit fields in this order: account, series, start number, deposit type,
        /// interest account. The first failure shows its message. Interest method, payable account
        /// and the after-maturity flag are not required.
        /// </summary>
        private bool ValidationForDepositConfiguration()
        {
            if (_configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id > 0)
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(SocERPCols.DepositSeries.ToString())))
                {
                    if (_configData._headerData.GetIntTValue(SocERPCols.DepositStartNo.ToString()) > 0)
                    {
                        if (_configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id > 0)
                        {
                            if (_configData._headerData.GetCMDTValue(SocERPCols.DepositInterestAccId.ToString()).Id > 0)
                            {
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Success, "Please select Interest A/C.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Success, "Please Enter Deposit Type.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Success, "Please Enter Start No.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Please Enter Series.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, "Please Enter Deposit Account.");
            }
            return false;
        }
        /// <summary>
        /// Updates the stored deposit row, then reloads the grid, restores save mode, clears the
        /// header and shows the message.
        /// </summary>
        private void UpdateProcessforDepositConfig()
        {
            if (ValidationForDepositConfiguration())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(UpdateQueryForDepositConfig());
                if (string.IsNullOrEmpty((new GetDataBaseResultHelper()).ExecuteQueryFromDB(sb.ToString())))
                {
                    GetexistingDepositData();
                    UpdateBtnCollapseForDepositConfig();
                    ClearProcessforDepositConfig();
                    _msgh.MessageBox(MessageType.Success, "Deposit Configuration updated successfully.");
                }
            }
        }
        private string UpdateQueryForDepositConfig()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add(SocERPCols.DepositAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id);
            values.Add(SocERPCols.Series.ToString(), (new PrepareQueryHelper()).GetStringValueForPostingNew(_configData._headerData.GetStringTValue(SocERPCols.DepositSeries.ToString())));
            values.Add(SocERPCols.StartNo.ToString(), _configData._headerData.GetIntTValue(SocERPCols.DepositStartNo.ToString()));
            values.Add(SocERPCols.DepositTypeId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id);
            values.Add(SocERPCols.InterestAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.DepositInterestAccId.ToString()).Id);
            values.Add(SocERPCols.InterestMethodId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id);
            values.Add(SocERPCols.PayableAccId.ToString(), _configData._headerData.GetCMDTValue(SocERPCols.PayableAccId.ToString()).Id);
            values.Add(SocERPCols.AfterMaturity.ToString(), Convert.ToInt32(_configData._headerData.GetBooleanTValue(SocERPCols.AfterMaturity.ToString())));
            // The WHERE clause matches the deposit account selected in the header at click time,
            // for example "Where DepositAccId =7".
            string whereStr = "Where DepositAccId =" + _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id.ToString();
            return (new PrepareQueryHelper()).PrepareUpdateQuery(SocTables.Soc_DepositConfiguration.ToString(), values, whereStr);
        }

        //Collapse and Update Button Methods
        private void UpdateButtonProcess()
        {
            UpdateBtnCollapseForLoanConfig();
            UpdateBtnCollapseForMemberConfig();
            UpdateBtnCollapseForDepositConfig();
        }
        /// <summary>
        /// Shows LSave and collapses LUpdate, so the collapsed button takes no layout space. Each
        /// control is looked up by column name across all header columns; a missing control or one
        /// that is not a Button is skipped.
        /// </summary>
        private void UpdateBtnCollapseForLoanConfig()
        {
            object saveButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "LSave");
            if (saveButton != null && saveButton is Button)
            {
                (saveButton as Button).Visibility = Visibility.Visible;
            }
            object updateButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "LUpdate");
            if (updateButton != null && updateButton is Button)
            {
                (updateButton as Button).Visibility = Visibility.Collapsed;
            }

        }
        /// <summary>
        /// Member save mode: Save is shown and MemberUpdate is collapsed.
        /// </summary>
        private void UpdateBtnCollapseForMemberConfig()
        {
            object saveButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Save");
            if (saveButton != null && saveButton is Button)
            {
                (saveButton as Button).Visibility = Visibility.Visible;
            }
            object updateButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "MemberUpdate");
            if (updateButton != null && updateButton is Button)
            {
                (updateButton as Button).Visibility = Visibility.Collapsed;
            }

        }
        /// <summary>
        /// Deposit save mode: DepositSave is shown and DepositUpdate is collapsed.
        /// </summary>
        private void UpdateBtnCollapseForDepositConfig()
        {
            BFD bfd = _fdh.GetBFD(FTabs.T22.ToString(), _configData);
            object saveButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "DepositSave");
            if (saveButton != null && saveButton is Button)
            {
                (saveButton as Button).Visibility = Visibility.Visible;
            }
            object updateButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "DepositUpdate");
            if (updateButton != null && updateButton is Button)
            {
                (updateButton as Button).Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// The opposite of save mode: LSave is collapsed and LUpdate shown, so a loaded loan record
        /// can only be updated until the header is cleared.
        /// </summary>
        private void SaveAndUpdateBtnVisibleProcessForLoanConfig()
        {
            BFD bfd = _fdh.GetBFD(FTabs.T17.ToString(), _configData);
            object saveButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "LSave");
            if (saveButton != null && saveButton is Button)
            {
                (saveButton as Button).Visibility = Visibility.Collapsed;
            }
            object updateButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "LUpdate");
            if (updateButton != null && updateButton is Button)
            {
                (updateButton as Button).Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// After a member edit loads a row, Save is hidden and MemberUpdate is shown until a clear
        /// or a completed update restores save mode.
        /// </summary>
        private void SaveAndUpdateBtnVisibleProcessForMemberConfig()
        {
            object saveButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Save");
            if (saveButton != null && saveButton is Button)
            {
                (saveButton as Button).Visibility = Visibility.Collapsed;
            }
            object updateButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "MemberUpdate");
            if (updateButton != null && updateButton is Button)
            {
                (updateButton as Button).Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// After a deposit edit loads a row, DepositSave is hidden and DepositUpdate is shown until
        /// ClearProcessforDepositConfig restores save mode.
        /// </summary>
        private void SaveAndUpdateBtnVisibleProcessorDepositConfig()
        {
            object saveButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "DepositSave");
            if (saveButton != null && saveButton is Button)
            {
                (saveButton as Button).Visibility = Visibility.Collapsed;
            }
            object updateButton = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "DepositUpdate");
            if (updateButton != null && updateButton is Button)
            {
                (updateButton as Button).Visibility = Visibility.Visible;
            }
        }
    }
}
