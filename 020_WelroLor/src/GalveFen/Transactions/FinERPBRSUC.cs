/*
 * Runs a bank reconciliation screen on top of FinanceMasterTransaction. The header picks a bank
 * account and either a single as-at date or a from/to range. The Get button fills body grid B1
 * from a stored procedure, and in range mode also fills grid B2. Each row's Status then decides
 * what counts as uncleared, reconciled or cleared. The balanceAsPerBanks field is shared state:
 * the opening-balance loaders set it, and the status recalculation adds reconciled amounts to it,
 * so a balance loader must run before the recalculation can show a meaningful bank figure. Saving
 * validates the header, the body and the row statuses, then sends the common transaction query
 * plus FLedger inserts for cleared rows as one batch. Editing is refused, while view and reprint
 * reload both grids from the saved voucher.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using FenlaTra.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Overrides the base transaction hooks and routes them into the reconciliation steps below.
    /// The three UI event hooks (focus loss, check box, button) always finish by calling the base
    /// version, so default handling still runs after the screen-specific work.
    /// </summary>
    public class FinERPBRSUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Merged functionality list built in the constructor. Update, cancel and delete pass this
        /// merged list, while SavingTransaction passes the config's own list instead.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Signed bank balance from the last opening-balance query: positive is shown as Dr and
        /// negative as Cr. It stays 0 until a balance query returns a row. Clearing the grids does
        /// not reset it, so a later status recalculation still starts from the last loaded figure.
        /// </summary>
        decimal balanceAsPerBanks = 0.00M;
        /// <summary>
        /// The design object's functionality comes first and the config's list is appended after
        /// it. When the config list is null, only the design list is kept. Setting tab navigation
        /// to None stops the Tab key from moving focus among the tab control's children.
        /// </summary>
        public FinERPBRSUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            FIERPBRSDesign obj = new FIERPBRSDesign(this);
            screenFunctionalityList = obj.Functionality(_configData);
            if(_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// Sets the AsAtDate header value to true directly. It does not run the visibility
        /// switching or grid clearing that chbxAsAtDate_Checked performs when the user ticks the
        /// box.
        /// </summary>
        void AsAtDateDefaultCheckProcess()
        {
          _configData._headerData.AssignKeyValue(FinColNames.AsAtDate.ToString(), true);
        }

        /// <summary>
        /// Columns with an address starting with "H" include header fields such as BranchId, and
        /// those starting with "B" include body fields such as Status. Both prefixes are checked
        /// independently. A null columnData skips both and goes straight to the base call.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        // Changing the branch or the bank account empties both grids, so rows
                        // fetched for the previous account cannot stay on screen and be saved
                        // against the new one.
                        case "BranchId":
                            BodySourceClearProcess();
                            break;
                        case "AccountId":
                            BodySourceClearProcess();
                            break;
                        default:
                            break;
                    }
                }
                if (columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {
                        // Leaving a row's Status cell recomputes the uncleared totals and the
                        // reconciled bank balance immediately, so the header reflects each status
                        // change.
                        case "Status":
                            CalculateUnclearedDebitsAndCreditsByStatus();
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Empties B1 and B2, passing the current edit transaction id to the helper. Header totals
        /// are not recalculated here, so the uncleared figures keep their old values until the next
        /// Get or status change.
        /// </summary>
        private void BodySourceClearProcess()
        {
            BFD originalBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            BFD _originalBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            _dexph.ClearBodyDataSource(originalBfd, _configData._editTransDetails._EditTransId);
            _dexph.ClearBodyDataSource(_originalBfd, _configData._editTransDetails._EditTransId);
        }

        /// <summary>
        /// Skipped entirely while a transaction is being edited (_EditTransId not 0). A row counts
        /// as uncleared when its Status Id is 0. Example: B1 has Debit 200 with status 0, Debit 300
        /// with a status set, and Credit 50 with status 0, giving UnclearedDebits 200 and
        /// UnclearedCredits 50. When both grids are empty nothing is assigned, unlike
        /// CalculateUnclearedDebitsAndCredits, which writes zeros.
        /// </summary>
        void CalculateUnclearedDebitsAndCreditsByStatus()
        {
            if (_configData._editTransDetails._EditTransId == 0)
            {
                BFD originalBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                BFD _originalBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
                var originalBfdData = _dexph.GetBodyDataSource(originalBfd);
                var _originalBfdData = _dexph.GetBodyDataSource(_originalBfd);
                if (originalBfdData.Count > 0 || _originalBfdData.Count > 0)
                {
                    // The current uncleared figures come from B1 only. When just B2 has rows,
                    // these sums are over an empty grid and come out 0.
                    _configData._headerData.AssignKeyValue(FinColNames.UnclearedDebits.ToString(), originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id == 0).Sum(x => x.GetDecimalTValue(FinColNames.Debit.ToString())));
                    _configData._headerData.AssignKeyValue(FinColNames.UnclearedCredits.ToString(), originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id == 0).Sum(x => x.GetDecimalTValue(FinColNames.Credit.ToString())));
                    // The previous uncleared figures are taken from B2. When B2 is empty they are
                    // left at whatever they held before, not zeroed.
                    if (_originalBfdData.Count > 0)
                    {
                        _configData._headerData.AssignKeyValue(FinColNames.PreviousUnclearedDebits.ToString(), _originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id == 0).Sum(x => x.GetDecimalTValue(FinColNames.Debit.ToString())));
                        _configData._headerData.AssignKeyValue(FinColNames.PreviousUnclearedCredits.ToString(), _originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id == 0).Sum(x => x.GetDecimalTValue(FinColNames.Credit.ToString())));
                    }
                    //Check Status is RECONSILE
                    var statusWiseBodyData = (originalBfdData.ToList().Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id == Convert.ToInt64(MstIdsEnum.RECONSILE)));
                    // Where returns an empty sequence rather than null. With no reconciled rows in
                    // B1, both sums are 0 and the bank balance is redisplayed from
                    // balanceAsPerBanks alone. Reconciled rows in B2 are not counted here.
                    if (statusWiseBodyData != null)
                    {
                        decimal debit_amount = statusWiseBodyData.Sum(x => x.GetDecimalTValue(FinColNames.Debit.ToString()));
                        decimal credit_amount = statusWiseBodyData.Sum(x => x.GetDecimalTValue(FinColNames.Credit.ToString()));
                        // The bank balance is rebuilt from the figure kept in balanceAsPerBanks,
                        // not from the text on screen. That figure is set by
                        // OpeningBalanceDataGetProcess and GetBalanceAsPerBooksInView. Example: bank
                        // 1000.00, reconciled debits 300.00 and credits 500.00 gives 800.00, shown as
                        // "800.00 Dr".
                        decimal balanceAsPerBooksBalc = this.balanceAsPerBanks + (debit_amount - credit_amount);
                        // Positive results get a " Dr" suffix, negative ones are shown as their
                        // absolute value with " Cr", and exactly zero is written as "0.00" with no
                        // suffix. Example: -250.5 becomes "250.50 Cr".
                        if (balanceAsPerBooksBalc > 0.00M)
                        {
                            _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBanks.ToString(), balanceAsPerBooksBalc.ToString("0.00")+" Dr");
                        }
                        else if (balanceAsPerBooksBalc < 0.00M)
                        {
                            _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBanks.ToString(), (Math.Abs(balanceAsPerBooksBalc)).ToString("0.00") + " Cr");
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBanks.ToString(), (0.00M).ToString("0.00"));
                        }
                    } 
                }
            }
        }

        /// <summary>
        /// Of the header check boxes, only AsAtDate triggers extra work here. The base handler runs
        /// afterwards for every check box.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "AsAtDate":
                            chbxAsAtDate_Checked();
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Runs on both ticking and unticking. The body tab is switched first, then the header
        /// fields, and both grids are cleared last, so rows fetched under the other date mode never
        /// stay visible.
        /// </summary>
        private void chbxAsAtDate_Checked()
        {
            CheckboxCheckedForBodyProcess();
            CheckboxCheckedForHeaderProcess();
            BodySourceClearProcess();
        }

        /// <summary>
        /// Looks up the containers of the header fields and acts only when a container is a
        /// StackPanel, so a missing or differently hosted field is skipped rather than failing. The
        /// two balance boxes are right-aligned on every call, whichever state the check box is in.
        /// </summary>
        private void CheckboxCheckedForHeaderProcess()
        {
            var _chkbox = _configData._headerData.GetBooleanTValue(FinColNames.AsAtDate.ToString());
            var StackPnl1 = _dh.GetControlParentByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.PreviousUnclearedDebits.ToString());
            var StackPnl2 = _dh.GetControlParentByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.PreviousUnclearedCredits.ToString());

            var StackPnl3 = _dh.GetControlParentByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.Date.ToString());
            var StackPnl4 = _dh.GetControlParentByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.FromDate.ToString());
            var StackPnl5 = _dh.GetControlParentByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.ToDate.ToString());
            var balanceAsPerBooksControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.BalanceAsPerBooks.ToString());
            var balanceAsPerBanksControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.BalanceAsPerBanks.ToString());

            if (balanceAsPerBooksControl != null && balanceAsPerBooksControl is TextBox)
            {
                (balanceAsPerBooksControl as TextBox).TextAlignment = TextAlignment.Right;
            }

            if (balanceAsPerBanksControl != null && balanceAsPerBanksControl is TextBox)
            {
                (balanceAsPerBanksControl as TextBox).TextAlignment = TextAlignment.Right;
            }

            // As-at mode shows only the single Date field and hides the From/To range and the
            // previous uncleared totals. Unticking does the reverse.
            if (_chkbox == true)
            {
                if (StackPnl1 != null && StackPnl1 is StackPanel)
                {
                    (StackPnl1 as StackPanel).Visibility = Visibility.Collapsed;
                }
                if (StackPnl2 != null && StackPnl2 is StackPanel)
                {
                    (StackPnl2 as StackPanel).Visibility = Visibility.Collapsed;
                }
                if (StackPnl3 != null && StackPnl3 is StackPanel)
                {
                    (StackPnl3 as StackPanel).Visibility = Visibility.Visible;
                }
                if (StackPnl4 != null && StackPnl4 is StackPanel)
                {
                    (StackPnl4 as StackPanel).Visibility = Visibility.Collapsed;
                }
                if (StackPnl5 != null && StackPnl5 is StackPanel)
                {
                    (StackPnl5 as StackPanel).Visibility = Visibility.Collapsed;
                }
            }
            else if (_chkbox == false)
            {
                if (StackPnl1 != null && StackPnl1 is StackPanel)
                {
                    (StackPnl1 as StackPanel).Visibility = Visibility.Visible;
                }
                if (StackPnl2 != null && StackPnl2 is StackPanel)
                {
                    (StackPnl2 as StackPanel).Visibility = Visibility.Visible;
                }
                if (StackPnl3 != null && StackPnl3 is StackPanel)
                {
                    (StackPnl3 as StackPanel).Visibility = Visibility.Collapsed;
                }
                if (StackPnl4 != null && StackPnl4 is StackPanel)
                {
                    (StackPnl4 as StackPanel).Visibility = Visibility.Visible;
                }
                if (StackPnl5 != null && StackPnl5 is StackPanel)
                {
                    (StackPnl5 as StackPanel).Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// In as-at mode the B2 tab is hidden and its rows cleared, since only range mode fills B2.
        /// The second lookup also resolves B2 and clears it again when it has body columns.
        /// Unticking only makes the tab visible again and leaves its rows as they are.
        /// </summary>
        private void CheckboxCheckedForBodyProcess()
        {
            var exeConBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            var isAsAtDate = _configData._headerData.GetBooleanTValue(FinColNames.AsAtDate.ToString());
            if (isAsAtDate == true)
            {
                //EXECON CHEQUES
                var executionCheqPage = exeConBfd.tabItem;
                if (executionCheqPage != null)
                {
                    executionCheqPage.Visibility = Visibility.Collapsed;
                    _dexph.ClearBodyDataSource(exeConBfd, _configData._editTransDetails._EditTransId);
                }
                //BANKCLEARING
                var bankClearingBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
                if (bankClearingBfd.bodyColsList.Count() > 0)
                {
                    _dexph.ClearBodyDataSource(bankClearingBfd, _configData._editTransDetails._EditTransId);
                }
            }
            else
            {
                var exeConBfdPage = exeConBfd.tabItem;
                if (exeConBfdPage != null)
                {
                    exeConBfdPage.Visibility = Visibility.Visible;
                }
                _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            }
        }

        /// <summary>
        /// Only the header "Get" button is handled here. Every button, handled or not, then goes to
        /// the base implementation.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            //Row Buttons Call
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Get":
                        GetButtonProcess();
                        break;
                    default:
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Nothing is fetched until a bank account is chosen; HeaderValidationProcess shows its own
        /// error otherwise. The AsAtDate flag then picks the single-date or the date-range query.
        /// </summary>
        void GetButtonProcess()
        {
            if (HeaderValidationProcess() == true)
            {
                var _chkbox = _configData._headerData.GetBooleanTValue(FinColNames.AsAtDate.ToString());
                if (_chkbox == true)
                {
                    GetAsAtDateDataFillingProcess();
                }
                else
                {
                    GetFromDateAndToDateDataFillingProcess();
                }
            }
        }

        /// <summary>
        /// Clears B1 and refills it from USP_BRSAsAtDateData, which receives the whole header data
        /// as its parameters. B2 is not filled in this mode. Balances are loaded before totals are
        /// computed, and the bank balance shown here is not adjusted for reconciled rows, because
        /// CalculateUnclearedDebitsAndCredits has no reconcile step.
        /// </summary>
        void GetAsAtDateDataFillingProcess()
        {
            //EXECUTED CHEQUES
            var exeConBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(exeConBfd, _configData._editTransDetails._EditTransId);
            LandevelTransProcess ftp = new LandevelTransProcess();
            var dt = ftp.GetResultBySP(FinSPNames.USP_BRSAsAtDateData.ToString(),_configData._headerData);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int z = 0; z < dt.Rows.Count; z++)
                {
                    // Each row starts from B1's default dictionary, so body columns the procedure
                    // does not return keep their defaults instead of being missing.
                    FTransDynamicData temp_RowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(exeConBfd)));
                    for (int O = 0; O < dt.Columns.Count; O++)
                    {
                        string colname = dt.Columns[O].ColumnName.ToString();
                        // Values are copied by column name, so the procedure's column names have
                        // to match the body keys for the grid to show them.
                        temp_RowData.AssignKeyValue(colname, dt.Rows[z][colname]);
                    }
                    _dexph.AddItemsToSource(exeConBfd, temp_RowData);
                }
            }
            //Opening Balance Get Process
            OpeningBalanceDataGetProcess();
            CalculateUnclearedDebitsAndCredits();
        }

        /// <summary>
        /// Same filling as the as-at path but with USP_BRSFromDateToDateData. It also loads B2
        /// before the balances and totals, so the previous uncleared figures include B2's rows.
        /// </summary>
        void GetFromDateAndToDateDataFillingProcess()
        {
            //EXECUTED CHEQUES
            var exeConBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(exeConBfd, _configData._editTransDetails._EditTransId);
            LandevelTransProcess ftp = new LandevelTransProcess();
            var dt = ftp.GetResultBySP(FinSPNames.USP_BRSFromDateToDateData.ToString(), _configData._headerData);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int z = 0; z < dt.Rows.Count; z++)
                {
                    FTransDynamicData temp_RowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(exeConBfd)));
                    for (int O = 0; O < dt.Columns.Count; O++)
                    {
                        string colname = dt.Columns[O].ColumnName.ToString();
                        temp_RowData.AssignKeyValue(colname, dt.Rows[z][colname]);
                    }
                    _dexph.AddItemsToSource(exeConBfd, temp_RowData);
                }
            }
            //Getting Data For Previous Data Grid
            GetPreviousDataFillingProcess();
            //Opening Balance Get Process
            OpeningBalanceDataGetProcess();
            CalculateUnclearedDebitsAndCredits();
        }

        /// <summary>
        /// Clears B2 and refills it from USP_BRSPreviousData, using the same header parameters and
        /// the same column-by-column row copying as the B1 loaders.
        /// </summary>
        void GetPreviousDataFillingProcess()
        {
            var _originalBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            _dexph.ClearBodyDataSource(_originalBfd, _configData._editTransDetails._EditTransId);
            LandevelTransProcess ftp = new LandevelTransProcess();
            var dt = ftp.GetResultBySP(FinSPNames.USP_BRSPreviousData.ToString(), _configData._headerData);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int z = 0; z < dt.Rows.Count; z++)
                {
                    FTransDynamicData temp_RowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_originalBfd)));
                    for (int O = 0; O < dt.Columns.Count; O++)
                    {
                        string colname = dt.Columns[O].ColumnName.ToString();
                        temp_RowData.AssignKeyValue(colname, dt.Rows[z][colname]);
                    }
                    _dexph.AddItemsToSource(_originalBfd, temp_RowData);
                }
            }
        }

        /// <summary>
        /// Only the first result row is read. When the procedure returns no rows, both header
        /// balances and balanceAsPerBanks keep their previous values. A DBNull in either balance
        /// column makes Convert.ToDecimal throw.
        /// </summary>
        void OpeningBalanceDataGetProcess()
        {
            if (_configData._headerData.GetBooleanTValue(FinColNames.AsAtDate.ToString()) == true)
            {
                string datetovalue = _configData._headerData.GetDateyyyyMMddTValue(FinColNames.Date.ToString()).ToString();
            }
            else
            {
                string datetovalue = _configData._headerData.GetDateyyyyMMddTValue(FinColNames.ToDate.ToString()).ToString();
            }
            LandevelTransProcess ftp = new LandevelTransProcess();
            var dt = ftp.GetResultBySP(FinSPNames.USP_BRSOpeningBalanceData.ToString(), _configData._headerData);
            if (dt != null && dt.Rows.Count > 0)
            {
                var dr = dt.Rows[0];
                decimal balanceAsPerBooksBalc = Convert.ToDecimal(dr[FinColNames.BalanceAsPerBooks.ToString()]);
                if (balanceAsPerBooksBalc > 0.00M)
                {
                    _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBooks.ToString(), balanceAsPerBooksBalc.ToString("0.00")+" Dr");
                }
                else if (balanceAsPerBooksBalc < 0.00M)
                {
                    // Negating a negative balance gives its magnitude. Example: -120.00 becomes
                    // 120.00 and is shown as "120.00 Cr".
                    decimal _amt = (balanceAsPerBooksBalc)*-1;
                    _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBooks.ToString(), (_amt.ToString("0.00")) + " Cr");
                }
                else
                {
                    _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBooks.ToString(), (0.00M).ToString("0.00"));
                }

                // Kept as a raw signed number so that CalculateUnclearedDebitsAndCreditsByStatus
                // can later add reconciled debits and credits to it before formatting.
                balanceAsPerBanks = Convert.ToDecimal(dt.Rows[0][FinColNames.BalanceAsPerBanks.ToString()]);

                if (balanceAsPerBanks > 0.00M)
                {
                    _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBanks.ToString(), balanceAsPerBanks.ToString("0.00") + " Dr");
                }
                else if (balanceAsPerBanks < 0.00M)
                {
                    decimal _amt = (balanceAsPerBanks) * -1;
                    _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBanks.ToString(), (_amt.ToString("0.00")) + " Cr");
                }
                else
                {
                    _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBanks.ToString(), (0.00M).ToString("0.00"));
                }
            }
        }
        /// <summary>
        /// GetBalanceAsPerBooksInView Used For View Transaction
        /// </summary>
        void GetBalanceAsPerBooksInView()
        {
            if (_configData._headerData.GetBooleanTValue(FinColNames.AsAtDate.ToString()) == true)
            {
                string datetovalue = _configData._headerData.GetDateyyyyMMddTValue(FinColNames.Date.ToString()).ToString();
            }
            else
            {
                string datetovalue = _configData._headerData.GetDateyyyyMMddTValue(FinColNames.ToDate.ToString()).ToString();
            }
            LandevelTransProcess ftp = new LandevelTransProcess();
            var dt = ftp.GetResultBySP(FinSPNames.USP_BRSOpeningBalanceData.ToString(), _configData._headerData);
            if (dt != null && dt.Rows.Count > 0)
            {
                var dr = dt.Rows[0];
                decimal balanceAsPerBooksBalc = Convert.ToDecimal(dr[FinColNames.BalanceAsPerBooks.ToString()]);
                if (balanceAsPerBooksBalc > 0.00M)
                {
                    _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBooks.ToString(), balanceAsPerBooksBalc.ToString("0.00") + " Dr");
                }
                else if (balanceAsPerBooksBalc < 0.00M)
                {
                    decimal _amt = (balanceAsPerBooksBalc) * -1;
                    _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBooks.ToString(), (_amt.ToString("0.00")) + " Cr");
                }
                else
                {
                    _configData._headerData.AssignKeyValue(FinColNames.BalanceAsPerBooks.ToString(), (0.00M).ToString("0.00"));
                }

                balanceAsPerBanks = Convert.ToDecimal(dr[FinColNames.BalanceAsPerBanks.ToString()]);
            }
        }

        /// <summary>
        /// Same uncleared sums as the status version, but without the edit-mode check and without
        /// the reconciled bank adjustment. When both grids are empty, all four totals are set to 0.
        /// When only B1 has rows, the previous totals are left untouched.
        /// </summary>
        void CalculateUnclearedDebitsAndCredits()
        {
            BFD originalBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            BFD _originalBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            var originalBfdData = _dexph.GetBodyDataSource(originalBfd);
            var _originalBfdData = _dexph.GetBodyDataSource(_originalBfd);
            if (originalBfdData.Count > 0 || _originalBfdData.Count > 0)
            {
                _configData._headerData.AssignKeyValue(FinColNames.UnclearedDebits.ToString(), originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id == 0).Sum(x => x.GetDecimalTValue(FinColNames.Debit.ToString())));
                _configData._headerData.AssignKeyValue(FinColNames.UnclearedCredits.ToString(), originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id == 0).Sum(x => x.GetDecimalTValue(FinColNames.Credit.ToString())));
                if (_originalBfdData.Count > 0)
                {
                    _configData._headerData.AssignKeyValue(FinColNames.PreviousUnclearedDebits.ToString(), _originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id == 0).Sum(x => x.GetDecimalTValue(FinColNames.Debit.ToString())));
                    _configData._headerData.AssignKeyValue(FinColNames.PreviousUnclearedCredits.ToString(), _originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id == 0).Sum(x => x.GetDecimalTValue(FinColNames.Credit.ToString())));
                }
            }
            else
            {
                _configData._headerData.AssignKeyValue(FinColNames.UnclearedDebits.ToString(), 0.00M);
                _configData._headerData.AssignKeyValue(FinColNames.UnclearedCredits.ToString(), 0.00M);
                _configData._headerData.AssignKeyValue(FinColNames.PreviousUnclearedDebits.ToString(), 0.00M);
                _configData._headerData.AssignKeyValue(FinColNames.PreviousUnclearedCredits.ToString(), 0.00M);
            }
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded. The screen is cleared only after a
        /// successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) == true)
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// ValidTransactionProcess runs first and also pushes through the last focused edit. The
        /// &amp;&amp; short-circuit means BRSStatusValidation runs only when that passes. An empty
        /// string from SavingTransaction means success; any other text is reported with a generic
        /// error.
        /// </summary>
        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransactionProcess() == true && BRSStatusValidation()==true)
            {
                string _temp = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(_temp))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// The common header and body query comes first and the ledger inserts follow. Everything
        /// goes to TransactionSaveProcess as one text batch, together with _viewModel._transId, and
        /// the ledger lines use that id as it stands after the common query has been built.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder sbQueries = new StringBuilder();
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            sbQueries.AppendLine(query);

            string ledgerposting= LedgerpostingforBRS(_viewModel._transId);
            sbQueries.AppendLine(ledgerposting);

            GetDataBaseResultHelper dh = new GetDataBaseResultHelper();
            return dh.TransactionSaveProcess(sbQueries.ToString(),_viewModel._transId, FMData.MenuItemId, voucherMethod);
        }
        /// <summary>
        /// Walks B1 and then B2. Only rows whose Status Id equals CLEARED produce ledger lines, two
        /// inserts each. Rows with status 0, RECONSILE or any other value add nothing. Example: B1
        /// rows with statuses 0, CLEARED and RECONSILE give two insert lines, both from the middle
        /// row. With no cleared rows the result is an empty string.
        /// </summary>
        private string LedgerpostingforBRS(long transId)
        {
            StringBuilder sbQuery = new StringBuilder();
            string result = string.Empty;
            var _originalBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var bda = new FIDevExpHelper().GetBodyDataSource(_originalBfd);
            var bodyRowTemList = bda.ToList();

            if (bodyRowTemList != null)
            {
                if (bodyRowTemList.Count > 0)
                {
                    for (int rowsCount = 0; rowsCount < bodyRowTemList.Count; rowsCount++)
                    {
                        var status = bodyRowTemList[rowsCount].GetCMDTValue(FinColNames.Status.ToString()).Id;
                        if (status > 0)
                        {
                            if (status.Equals(Convert.ToInt64(MstIdsEnum.CLEARED)))
                            {
                                // The ledger row number comes from the row's own tfd_rno, not its
                                // position in the grid, so the postings point back to the source
                                // row.
                                var rNo = bodyRowTemList[rowsCount].GetIntTValue(FCols.tfd_rno.ToString());
                                var dynamicdata = bodyRowTemList[rowsCount];
                                sbQuery.AppendLine(ledgerquerypreparation(rNo, dynamicdata, transId));
                            }
                        }
                    }
                }
            }

            var originalBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            var rbda = new FIDevExpHelper().GetBodyDataSource(originalBfd);
            var rbodyRowTemList = rbda.ToList();
            {
                if (rbodyRowTemList != null)
                {
                    if (rbodyRowTemList.Count > 0)
                    {
                        for (int rowsCount = 0; rowsCount < rbodyRowTemList.Count; rowsCount++)
                        {
                            var status = rbodyRowTemList[rowsCount].GetCMDTValue(FinColNames.Status.ToString()).Id;
                            if (status > 0)
                            {
                                if (status.Equals(Convert.ToInt64(MstIdsEnum.CLEARED)))
                                {
                                    var rNo = rbodyRowTemList[rowsCount].GetIntTValue(FCols.tfd_rno.ToString());
                                    var dynamicdata = rbodyRowTemList[rowsCount];
                                    sbQuery.AppendLine(ledgerquerypreparation(rNo, dynamicdata, transId));
                                }
                            }
                        }
                    }
                }
            }
            result = sbQuery.ToString();
            return result;

        }
        /// <summary>
        /// Builds two mirrored FLedger inserts for one reconciled row. The "PRY" row posts
        /// the row's debit and credit to the row's contra account. The "REV" row swaps them onto
        /// the header bank account. Example: a row with Debit 500.00 gives PRY Debit 500.00 on the
        /// contra account and REV Credit 500.00 on the bank.
        /// </summary>
        private string ledgerquerypreparation(int rno, FTransDynamicData rowData, long transId)
        {
            PrepareQueryHelper pq=new PrepareQueryHelper();
            StringBuilder queryBuild = new StringBuilder();
            decimal Cramt = 0.00M;
            decimal Dramt = 0.00M;
            decimal _temDrAmt= rowData.GetDecimalTValue(FinColNames.Debit.ToString());
            decimal _temCrAmt= rowData.GetDecimalTValue(FinColNames.Credit.ToString());
            // Only positive amounts are carried into the posting. A zero or negative Debit or
            // Credit is written as 0.
            if (_temDrAmt > 0.00M)
            {
                Dramt = _temDrAmt;
            }
            if(_temCrAmt > 0.00M)
            {
                Cramt = _temCrAmt;
            }

            Dictionary<string, object> queryKeyValues = new Dictionary<string, object>();
            queryKeyValues.Add("TransId", transId);
            queryKeyValues.Add("RNo", rno);
            queryKeyValues.Add("AccountId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
            // On the PRY row the contra account comes from the header's tfh_accountid, while
            // PryContraAccId is read from the header's AccountId column.
            queryKeyValues.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.tfh_accountid.ToString()).Id);
            queryKeyValues.Add("PryContraAccId",_configData._headerData.GetCMDTValue(FinColNames.AccountId.ToString()).Id);
            queryKeyValues.Add("Debit", Dramt);
            queryKeyValues.Add("Credit", Cramt);
            queryKeyValues.Add("TabId", Convert.ToInt32(LedgerTabIds.BRS));
            queryKeyValues.Add("LIdentity", pq.GetStringValueForPostingNew("PRY"));
            
            Dictionary<string, object> queryKeyValues1 = new Dictionary<string, object>();
            queryKeyValues1.Add("TransId", transId);
            queryKeyValues1.Add("RNo", rno);
            queryKeyValues1.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.tfh_accountid.ToString()).Id);
            queryKeyValues1.Add("ContraAccountId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
            queryKeyValues1.Add("PryContraAccId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
            queryKeyValues1.Add("Debit", Cramt);
            queryKeyValues1.Add("Credit", Dramt);
            queryKeyValues1.Add("TabId", Convert.ToInt32(LedgerTabIds.BRS));
            queryKeyValues1.Add("LIdentity",pq.GetStringValueForPostingNew("REV"));

            // PRY is inserted before REV. Both go to FLedger with the same BRS tab id.
            queryBuild.AppendLine(pq.PrepareInsertQuery(FTables.FLedger.ToString(), queryKeyValues));
            queryBuild.AppendLine(pq.PrepareInsertQuery(FTables.FLedger.ToString(), queryKeyValues1));

            return queryBuild.ToString();
        }
        /// <summary>
        /// Each grid that has rows must contain at least one row with a status set, and a failing
        /// grid shows a warning. The result is true as soon as either grid passes. So B1 with a
        /// status set and B2 with none shows the warning for B2 but still returns true. When both
        /// grids are empty it returns false with no message.
        /// </summary>
        bool BRSStatusValidation()
        {
            bool status = false;
            var originalBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var _originalBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            var originalBfdData = _dexph.GetBodyDataSource(originalBfd).ToList();
            var _originalBfdData = _dexph.GetBodyDataSource(_originalBfd).ToList();
            if (originalBfdData != null && originalBfdData.Count > 0)
            {
                var dataCheck = originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id > 0).ToList();
                if(dataCheck!=null && dataCheck.Count > 0)
                {
                    status = true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Please select status for atleast one row.");
                }
            }
            if (_originalBfdData != null && _originalBfdData.Count > 0)
            {
                var dataCheck = _originalBfdData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id > 0).ToList();
                if (dataCheck != null && dataCheck.Count > 0)
                {
                    status = true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Please select status for atleast one row.");
                }
            }
            return status;
        }
        /// <summary>
        /// Checks one grid: an empty grid gives "Body Required.", and a grid where no row has a
        /// status gives the status warning. Both cases return false.
        /// </summary>
        public bool BodyValidation(BFD bfd)
        {
            var bodyData = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyData != null && bodyData.Count > 0)
            {
                var status = bodyData.Where(x => x.GetCMDTValue(FinColNames.Status.ToString()).Id > 0).ToList();
                if (status != null && status.Count > 0)
                {
                    return true;
                }
                _msgh.MessageBox(MessageType.Warning, "Please select status for atleast one row.");
                return false;
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Body Required.");
                return false;
            }
        }
        /// <summary>
        /// Builds positional inserts into FBRSBody for rows with a status set, B1 first and then
        /// B2. The rno runs consecutively across both grids, and skipped rows use up no number.
        /// Example: B1 statuses 0, 5, 7 and one B2 row with status 5 give rno 1, 2 and 3. The
        /// statement has no column list, so the value order must match the table's column order.
        /// </summary>
        string BRSBodySaveProcess()
        {
            StringBuilder sbQuery = new StringBuilder();
            var originalBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var _originalBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            var originalBfdData = _dexph.GetBodyDataSource(originalBfd);
            var _originalBfdData = _dexph.GetBodyDataSource(_originalBfd);
            int rno = 0;
            if (originalBfdData != null && originalBfdData.Count > 0)
            {
                for(int rowsCount = 0; rowsCount < originalBfdData.Count; rowsCount++)
                {
                    if (originalBfdData[rowsCount].GetCMDTValue(FinColNames.Status.ToString()).Id > 0)
                    {
                        rno++;
                        var bodyQuery = "Insert Into dbo." + FinTables.FBRSBody.ToString() + " Values ( " + _viewModel._transId + "," + rno + "," +
                            originalBfdData[rowsCount].GetLongTValue(FinColNames.AgainestTransId.ToString()) + "," +
                            originalBfdData[rowsCount].GetCMDTValue(FinColNames.Status.ToString()).Id + ",'" +
                            originalBfdData[rowsCount].GetDateyyyyMMddTValue(FinColNames.ClearDate.ToString()) + "'," +
                            originalBfdData[rowsCount].GetIntTValue(FinColNames.AgainestRNo.ToString()) + ",'" +
                            (originalBfdData[rowsCount].GetStringTValue(FinColNames.LineInfo.ToString()) ?? string.Empty).Replace("'", "''") + "')";
                        sbQuery.AppendLine(bodyQuery);
                    }
                }
            }
            if (_originalBfdData != null && _originalBfdData.Count > 0)
            {
                for (int rowsCount = 0; rowsCount < _originalBfdData.Count; rowsCount++)
                {
                    if (_originalBfdData[rowsCount].GetCMDTValue(FinColNames.Status.ToString()).Id > 0)
                    {
                        rno++;
                        var bodyQuery = "Insert Into dbo." + FinTables.FBRSBody.ToString() + " Values ( " + _viewModel._transId + "," + rno + "," +
                            _originalBfdData[rowsCount].GetLongTValue(FinColNames.AgainestTransId.ToString()) + "," +
                            _originalBfdData[rowsCount].GetCMDTValue(FinColNames.Status.ToString()).Id + ",'" +
                            _originalBfdData[rowsCount].GetDateyyyyMMddTValue(FinColNames.ClearDate.ToString()) + "'," +
                            _originalBfdData[rowsCount].GetIntTValue(FinColNames.AgainestRNo.ToString()) + ",'" +
                            (_originalBfdData[rowsCount].GetStringTValue(FinColNames.LineInfo.ToString()) ?? string.Empty).Replace("'", "''") + "')";
                        sbQuery.AppendLine(bodyQuery);
                    }
                }
            }

            return sbQuery.ToString();
        }

        /// <summary>
        /// Returns 0 in every case. The screen is refreshed only after a successful update.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess() == true)
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Runs only when an existing transaction id is loaded. After validation, the reason window
        /// must return a Reason above 0 and non-empty comments; otherwise it returns false with no
        /// message. Unlike SavingTransaction, no FLedger lines are added to this batch.
        /// </summary>
        bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction()==true && BRSStatusValidation() == true)
                {
                    FTransUpdateHelper ftuh = new FTransUpdateHelper();
                    V2UpdateTransWindow updateReason = ftuh.UpdateTransactionReasonProcess();
                    if (updateReason.Reason > 0 && !string.IsNullOrEmpty(updateReason.Comments))
                    {
                        StringBuilder sbQueries = new StringBuilder();

                        string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReason);
                        sbQueries.AppendLine(query);
                        GetDataBaseResultHelper dh = new GetDataBaseResultHelper();
                        if (string.IsNullOrEmpty(dh.TransactionUpdateProcess(sbQueries.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes every FBRSBody row for the edited transaction and reinserts the B1 rows that
        /// have a status set, numbering them from 1. B2 rows are not written here.
        /// </summary>
        string BRSBodyUpdateProcess()
        {
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("Delete From Dbo." + FinTables.FBRSBody.ToString() + " where TransId = " + _configData._editTransDetails._EditTransId);
            var originalBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var originalBfdData = _dexph.GetBodyDataSource(originalBfd);
            int rno = 0;
            if (originalBfdData != null && originalBfdData.Count > 0)
            {
                for (int rowsCount = 0; rowsCount < originalBfdData.Count; rowsCount++)
                {
                    if (originalBfdData[rowsCount].GetCMDTValue(FinColNames.Status.ToString()).Id > 0)
                    {
                        rno++;
                        var bodyQuery = "Insert Into dbo." + FinTables.FBRSBody.ToString() + " Values ( " + _configData._editTransDetails._EditTransId + "," + rno + "," +
                            originalBfdData[rowsCount].GetLongTValue(FinColNames.AgainestTransId.ToString()) + "," +
                            originalBfdData[rowsCount].GetCMDTValue(FinColNames.Status.ToString()).Id + ",'" +
                            originalBfdData[rowsCount].GetDateyyyyMMddTValue(FinColNames.ClearDate.ToString()) + "'," +
                            originalBfdData[rowsCount].GetIntTValue(FinColNames.AgainestRNo.ToString()) + ",'" +
                            (originalBfdData[rowsCount].GetStringTValue(FinColNames.LineInfo.ToString()) ?? string.Empty).Replace("'", "''") + "')";
                        sbQuery.AppendLine(bodyQuery);
                    }
                }
            }
            return sbQuery.ToString();
        }

        /// <summary>
        /// Returns 0 regardless of the outcome of CancelTransactionProcess.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The helper shows the cancel window and writes the chosen transaction id into
        /// _viewModel._transId through the out parameter. The cancel mechanism runs only when that
        /// id is positive, and no tables are passed for the unique id check.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList,
            bool showWindow)
        {

            string[] tablesForUniqueIdChecking = null;
            
            FTransCancelHelper ftch = new FTransCancelHelper();
            V2CancelTransWindow cancelReason =
                ftch.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.tfh_voucherseries.ToString()), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                return ftch.CancelMechanism(this,
                            tablesForUniqueIdChecking,
                            _configData, _viewModel._transId,cancelReason.VoucherSeries,cancelReason.VoucherNo,
                            FMData, _configData._headerData.GetStringTValue(FCols.tfh_voucherseries.ToString()),
                            screenFunctionalityList, string.Empty, cancelReason.Reason, cancelReason.Details, showWindow);
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Before deleting, the helper is given FLedger and FHeader as the tables for the unique id
        /// check. As with cancel, nothing happens unless the delete window yields a positive
        /// transaction id.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList,
           bool showWindow)
        {
            string[] tablesForUniqueIdChecking = null;
            tablesForUniqueIdChecking = new string[]{
                    FTables.FLedger.ToString(),
                    FTables.FHeader.ToString()
                };
            FTransDeleteHelper ftdh = new FTransDeleteHelper();
            var deleteReason =
                 ftdh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.tfh_voucherseries.ToString()), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                return ftdh.DeleteMechanism(this,
                    tablesForUniqueIdChecking,
                    _configData, _viewModel._transId,
                    FMData, _configData._headerData.GetStringTValue(FCols.tfh_voucherseries.ToString()),
                    screenFunctionalityList, deleteReason, showWindow);
            }
            return 0;
        }

        /// <summary>
        /// Always refuses editing with an error message, because the figures depend on balances
        /// computed at run time.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            _msgh.MessageBox(MessageType.Error, "Editing cannot be allowed for this transaction, This transaction is handling runtime balances.");
        }

        /// <summary>
        /// Reloads B1 from USP_BRSEditedVoucherData and B2 from USP_BRSB2EditedVoucherData, each
        /// called with the transaction id as a string. Clearing uses the current edit transaction
        /// id, while loading uses the id passed in.
        /// </summary>
        void FillBodyInEditMode(long transId)
        {
            //B1
            var _originalBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(_originalBfd, _configData._editTransDetails._EditTransId);

            string query = transId.ToString();
            LandevelTransProcess ftp = new LandevelTransProcess();
            var dt = ftp.GetResultBySP(FinSPNames.USP_BRSEditedVoucherData.ToString(), query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int z = 0; z < dt.Rows.Count; z++)
                {
                    FTransDynamicData temp_RowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_originalBfd)));
                    for (int O = 0; O < dt.Columns.Count; O++)
                    {
                        string colname = dt.Columns[O].ColumnName.ToString();
                        temp_RowData.AssignKeyValue(colname, dt.Rows[z][colname]);
                    }
                    _dexph.AddItemsToSource(_originalBfd, temp_RowData);
                }
            }
            //B2
            var originalBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            _dexph.ClearBodyDataSource(originalBfd, _configData._editTransDetails._EditTransId);
            string _query = transId.ToString();
            ftp = new LandevelTransProcess();
            var _dt = ftp.GetResultBySP(FinSPNames.USP_BRSB2EditedVoucherData.ToString(), _query);
            if (_dt != null && _dt.Rows.Count > 0)
            {
                for (int z = 0; z < _dt.Rows.Count; z++)
                {
                    FTransDynamicData temp_RowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_originalBfd)));
                    for (int O = 0; O < _dt.Columns.Count; O++)
                    {
                        string colname = _dt.Columns[O].ColumnName.ToString();
                        temp_RowData.AssignKeyValue(colname, _dt.Rows[z][colname]);
                    }
                    _dexph.AddItemsToSource(originalBfd, temp_RowData);
                }
            }
        }

        /// <summary>
        /// The base view process picks a transaction and loads the header. The balance is loaded
        /// before the grids, and the grids before the recalculation, so the reconciled bank figure
        /// starts from the stored balance and sums the freshly loaded rows. The view helper is
        /// disposed when the using block ends.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (LandevelTransViewProcess ftvp = new LandevelTransViewProcess(this))
            {
                ftvp.ViewTransactionProcess(FMData, _configData, this, showWindow);

                if (_configData._editTransDetails._ViewTransId > 0)
                {
                    GetBalanceAsPerBooksInView();
                    FillBodyInEditMode(_configData._editTransDetails._ViewTransId);
                    CalculateUnclearedDebitsAndCreditsByStatus();
                }
            }
        }

        /// <summary>
        /// Prints only after a successful save and a passing transaction id check, using print mode
        /// 1. The screen is then cleared. The method returns true whether or not anything was
        /// printed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod)==true && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo)==true)
            {
                LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData,1);
                TransClearProcess();
            }
            return true;
        }

        /// <summary>
        /// With a viewed transaction open, its body is reloaded and printed in mode 2, then the
        /// screen is refreshed. Otherwise a reprint window picks the transaction, and the screen is
        /// cleared after printing. A non-positive id prints nothing.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                FillBodyInEditMode(_configData._editTransDetails._ViewTransId);
                LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData,2);
                RefreshTransaction();
            }
            else
            {
                TransReprintProcess trph = new TransReprintProcess();
                long transId=trph.ReprintTransactionProcess(FMData, _configData, this, showWindow);
                if (transId > 0)
                {
                    FillBodyInEditMode(transId);
                    LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                    ftpp.PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// The pending edit is committed first, so the checks see the latest values. Checks run in
        /// order: bank account, at least one body row, then clear date. A failed clear-date check
        /// shows its warning and falls through to false.
        /// </summary>
        bool ValidTransactionProcess()
        {
            LastUIElementFocusChange();
            if (HeaderValidationProcess() == true)
            {
                if (BodyValidationProcess() == true)
                {
                    if (ClearDateValidation() == true)
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "Clear date should be less than the instrument date.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Body should contain atleast one row.");
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Replays LostKeyboardFocus for the last focused control when its value differs from
        /// OldTValue. This way an edit typed just before Save or Print gets its side effects even
        /// though focus never left the control. Text boxes, combo boxes and grid cells are each
        /// unpacked differently to reach the column and row data.
        /// </summary>
        void LastUIElementFocusChange()
        {
            if (LastUIElement != null)
            {
                if (LastUIElement is TextBox)
                {
                    TextBox tb = LastUIElement as TextBox;
                    if (tb != null && tb.Tag != null)
                    {
                        FTransDynamicData rowData = tb.DataContext as FTransDynamicData;
                        if (rowData != null)
                        {
                            TransColumnPropertiesData columnData = tb.Tag as TransColumnPropertiesData;
                            if (columnData != null)
                            {
                                var columnDataValue = rowData.GetValue(columnData.ColumnName);
                                if (columnDataValue != null)
                                {
                                    if (columnDataValue.TValue != columnDataValue.OldTValue)
                                    {
                                        LostKeyboardFocus(LastUIElement, tb.Tag as TransColumnPropertiesData, rowData);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (LastUIElement is ComboBox)
                {
                    ComboBox combobox = LastUIElement as ComboBox;
                    if (combobox != null && combobox.Tag != null)
                    {
                        FTransDynamicData rowData = combobox.DataContext as FTransDynamicData;
                        if (rowData != null)
                        {
                            TransColumnPropertiesData columnData = combobox.Tag as TransColumnPropertiesData;
                            if (columnData != null)
                            {
                                var columnDataValue = rowData.GetValue(columnData.ColumnName);
                                if (columnData.DataType.Equals(FDataTypes.CB.ToString()) ||
                                columnData.DataType.Equals(FDataTypes.CMB.ToString()) ||
                                columnData.DataType.Equals(FDataTypes.MBC.ToString()) ||
                                columnData.DataType.Equals(FDataTypes.LU.ToString()))
                                {
                                    if (columnDataValue != null)
                                    {
                                        // For lookup-style combo boxes a null value is replaced by
                                        // the helper's default. WithoutOldTValueAssignKeyValue
                                        // leaves OldTValue as it is, so the comparison below then
                                        // checks the default against the old value.
                                        if (columnDataValue.TValue == null)
                                        {
                                            FIDevExpHelper obj = new FIDevExpHelper();
                                            rowData.WithoutOldTValueAssignKeyValue(columnData.ColumnName, obj.SetDefaultValue(columnDataValue));
                                        }
                                    }
                                }
                                if (columnDataValue != null)
                                {
                                    if (columnDataValue.TValue != columnDataValue.OldTValue)
                                    {
                                        LostKeyboardFocus(LastUIElement, columnData, rowData);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The helper fills three slots (sender, column data, row data), and all three
                    // must be non-null before the focus handler is replayed. Focus then moves to
                    // B1's ClearDate column.
                    object[] ObjArray = new object[3];
                    FV2DesignerHelper obj = new FV2DesignerHelper();
                    if (obj.GetDevExpGridControlValuesWithoutValidationForBRS(LastUIElement, ObjArray) == true)
                    {
                        if (ObjArray[0] != null && ObjArray[1] != null && ObjArray[2] != null)
                        {
                            LostKeyboardFocus(ObjArray[0], ObjArray[1] as TransColumnPropertiesData, ObjArray[2] as FTransDynamicData);
                            var b1Bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                            _dexph.FocusOnBodyRateColumn(b1Bfd, FinColNames.ClearDate.ToString());
                        }
                    }
                }
            }
            // Runs even when there is no last focused element: the account ids are adjusted first,
            // and then body totals are carried into the header.
            _fdh.ChangeAccountIdInCDAndPay(_configData);
            LandevelFormulaAndFunctionProcess ffp = new LandevelFormulaAndFunctionProcess();
            ffp.CarryForwardBodyTotalsToHeader(_configData);
        }

        /// <summary>
        /// A bank account is taken as chosen when the header tfh_accountid lookup has an Id greater
        /// than 0.
        /// </summary>
        bool HeaderValidationProcess()
        {
            if (_configData._headerData.GetCMDTValue(FCols.tfh_accountid.ToString()).Id > 0)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Select Bank A/c.");
            }
            return false;
        }

        /// <summary>
        /// Passes when either grid has at least one row; both empty fails.
        /// </summary>
        bool BodyValidationProcess()
        {
            var originalBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var _originalBfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            var originalBfdData = _dexph.GetBodyDataSource(originalBfd);
            var _originalBfdData = _dexph.GetBodyDataSource(_originalBfd);
            if (originalBfdData != null && originalBfdData.Count > 0)
            {
                return true;
            }
            if (_originalBfdData != null && _originalBfdData.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks dates only when the header Status has a non-empty name, and parses them with the
        /// current culture. If both the instrument and clear dates parse, it fails when the
        /// instrument date is later, for example an instrument two days after the clear date. If
        /// the clear date does not parse, the check passes. If the instrument date does not parse,
        /// the header Date is compared against clrdt, which still holds the current time taken at
        /// the start.
        /// </summary>
        bool ClearDateValidation()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetCMDTValue(FinColNames.Status.ToString()).Name))
            {
                var indt = DateTime.Now;
                var clrdt = DateTime.Now;
                if (DateTime.TryParse(_configData._headerData.GetStringTValue(FinColNames.InstrumentDate.ToString()), out indt))
                {
                    if (DateTime.TryParse(_configData._headerData.GetStringTValue(FinColNames.ClearDate.ToString()), out clrdt))
                    {
                        if (indt > clrdt)
                        {
                            return false;
                        }
                    }
                }
                else if (DateTime.TryParse(_configData._headerData.GetStringTValue(FinColNames.Date.ToString()), out indt))
                {
                    if (indt > clrdt)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
