/*
 * Runs the modal "Tender" window, where a bill is settled in cash, card and a third tender while
 * refund and balance due are kept in step. The constructor builds columns and functionality from
 * TenderDesign and applies user configuration 98. It then renders the header and copies amounts
 * from the bill header before wrapping the header in a window. Leaving Cash, or confirming the
 * card window, recalculates the split through CalculateRefund. The card button opens CardWindowUC
 * and reads its per-account amounts back when OK is pressed. The configuration button handlers
 * return the default design without user settings.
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
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FI_Acc_TouchLib.Transactions
{
    public class TenderUC : FusilBaseTrans, IFSubWindowConfig
    {
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// The bill's header: read for the starting values and passed on to the card window and to
        /// a recreated tender window.
        /// </summary>
        private FTransDynamicData _headerData;
        /// <summary>
        /// Holds the open card window so the OK handler can read that window's configuration and
        /// close it.
        /// </summary>
        CardWindowUC crdwin;
        public TenderUC(FTransDynamicData headerData)
        {
            _headerData = headerData;
            _dh = new FusilTransDesigner(this);
            var data = new TenderDesign(this);
            _configData = data.GetSystemDefinedColumns();
            _configData.screenFunctionalityList = data.Functionality(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(98, LoginUserSession._userConfigRoleId, _configData);
            Grid mainGrid = _dh.GetHeaderDesignProcess(_configData);
            AssignColumnValues();

            cwin = new CustomWindow(mainGrid, "Print", "Close", "Tender", false, this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            cwin.Loaded += cwin_Loaded;
        }

        private void AssignColumnValues()
        {
            // The bill value becomes the amount to settle, and balance and refund are seeded from
            // the bill before CalculateRefund recomputes them.
            _configData._headerData.AssignKeyValue(FCols.Amount.ToString(), _headerData.GetDecimalTValue(FCols.BillValue.ToString()));
            // The bill's Cash and Card fill the window's Cash and Card.
            _configData._headerData.AssignKeyValue("Cash", _headerData.GetDecimalTValue(FCols.Cash.ToString()));
            _configData._headerData.AssignKeyValue("Card", _headerData.GetDecimalTValue(FCols.Card.ToString()));
            _configData._headerData.AssignKeyValue(FCols.BalanceAmnt.ToString(), _headerData.GetDecimalTValue(FCols.Balance.ToString()));
            _configData._headerData.AssignKeyValue(FCols.RefundBalance.ToString(), _headerData.GetDecimalTValue(FCols.Refund.ToString()));
            CalculateRefund(_configData._headerData);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mi = sender as CustomMenuItem;
                // Only a CustomMenuItem headed "Delete" deletes a row; any other sender returns
                // null.
                if (mi != null && mi.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(mi, _configData, this, false);
                }
            }
            return null;
        }
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowdata)
        {
            // Header edits (address starting "H") refresh the footer, and leaving Cash also
            // recomputes refund and balance. Body edits ("B") refresh only their own address.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                _fdh.GetBFD(FTabs.Footer.ToString(), _configData);
                if (columnData.ColumnName == "Cash")
                {
                    CalculateRefund(_configData._headerData);
                }
            }
            else if (columnData != null && columnData.Address.StartsWith("B"))
            {
                _fdh.GetBFD(columnData.Address, _configData);
            }
            return base.LostKeyboardFocus(sender, columnData, rowdata);
        }
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only the header button named "Cardbtn" opens the card window, and every button still
            // reaches the base handler.
            if (columnData != null && columnData.Address.StartsWith("H")
                && columnData.ColumnName == "Cardbtn")
            {
                CardButtonClickProcess();
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        private void CardButtonClickProcess()
        {
            using (CardWindowUC cdus = new CardWindowUC(_headerData))
            {
                crdwin = cdus;
                cdus.cwin._ButtonOkClickEvent += Cardwin__ButtonOkClickEvent;
                // ShowDialog blocks until the card window closes, which the OK handler does
                // itself.
                cdus.cwin.ShowDialog();
            }
        }

        private void Cardwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // The decimal header columns of the card window are its CardValue fields, one per card
            // account.
            var labelBtnCol = crdwin._configData.HeaderColsList.Where(x => x.DataType.Equals(FDataTypes.Decimal.ToString())).ToList();
            // When the card window had no accounts nothing changes here, but the window is still
            // closed below.
            if (labelBtnCol != null && labelBtnCol.Count > 0)
            {
                // The whole card window configuration is stored on the tender header under
                // "Cardbtn".
                _configData._headerData.AssignKeyValue("Cardbtn", crdwin._configData);
                decimal ct = 0;
                for (int i = 0; i < labelBtnCol.Count; i++)
                {
                    ct = ct + crdwin._configData._headerData.GetDecimalTValue(labelBtnCol[i].ColumnName);
                }
                // The card total ct comes out of cash. With Cash 100 and ct 30, Cash becomes 70.
                // With Cash 20, Amount 100 and ct 30, Cash becomes 70, taken from Amount. When ct
                // is at least Amount, Cash becomes 0.
                if (_configData._headerData.GetDecimalTValue("Cash") > ct)
                {
                    _configData._headerData.AssignKeyValue("Cash", _configData._headerData.GetDecimalTValue("Cash") - ct);
                }
                else
                {
                    if (_configData._headerData.GetDecimalTValue(FCols.Amount.ToString()) > ct)
                    {
                        _configData._headerData.AssignKeyValue("Cash", _configData._headerData.GetDecimalTValue(FCols.Amount.ToString()) - ct);
                    }
                    else
                        _configData._headerData.AssignKeyValue("Cash", 0m);
                }
                _configData._headerData.AssignKeyValue("Card", ct);
                CalculateRefund(_configData._headerData);
            }
            crdwin.cwin.Close();
        }

        public void CalculateRefund(FTransDynamicData headerData)
        {
            // Nothing is recalculated for an UnRegister bill.
            if (!headerData.GetBooleanTValue(FCols.UnRegister.ToString()))
            {
                decimal netTotal = headerData.GetDecimalTValue(FCols.Amount.ToString());
                decimal tips = headerData.GetDecimalTValue(FCols.Tips.ToString());
                decimal commission = headerData.GetDecimalTValue(FCols.Commission.ToString());
                // Tips and commission lower what must be paid, so the amount due is Amount minus
                // tips minus commission.
                decimal totalEarnings = tips + commission;
                decimal cash = headerData.GetDecimalTValue("Cash");
                decimal card = headerData.GetDecimalTValue("Card");
                decimal cheque = headerData.GetDecimalTValue(FCols.Tender3.ToString());
                if (netTotal >= 0)
                {
                    // The tendered amounts cover what is due. Amount 100, tips 5 and 120 tendered
                    // give 95 due, a refund of 25 and a balance of 0.
                    if (cash + card + cheque >= netTotal - totalEarnings)
                    {
                        headerData.AssignKeyValue(FCols.RefundBalance.ToString(), (cash + card + cheque) - (netTotal - totalEarnings));
                        headerData.AssignKeyValue(FCols.BalanceAmnt.ToString(), 0m);
                    }
                    else if (cash + card + cheque < netTotal)
                    {
                        // Shortfall: Amount 100 with no earnings and 60 tendered gives a balance
                        // of 40 and no refund. If the tendered total is below what is due but not
                        // below Amount, which needs negative earnings, neither field changes.
                        headerData.AssignKeyValue(FCols.RefundBalance.ToString(), 0m);
                        headerData.AssignKeyValue(FCols.BalanceAmnt.ToString(), netTotal - totalEarnings - (cash + card + cheque));
                    }
                }
                else
                {
                    // A negative Amount refunds everything tendered and leaves nothing due.
                    headerData.AssignKeyValue(FCols.RefundBalance.ToString(), cash + card + cheque);
                    headerData.AssignKeyValue(FCols.BalanceAmnt.ToString(), 0m);
                }
            }
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts focus on the first control once the window is shown.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            // Same defaults as the card window: 400 high and 200 wide when unset.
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
        /// <summary>
        /// Saving the values mannyally from other user control
        /// </summary>
        /// <param name="sender"></param>
        public void GetConfigData(object sender)
        {
            // Once the sub-window configuration is saved under the Tender tab, the window closes
            // and a new TenderUC is built from the same bill header, so its constructor reapplies
            // configuration 98.
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.Tender, _configData, this))
            {
                cwin.Close();
                new TenderUC(_headerData);
            }
        }
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // A fresh design with no user configuration and no functionality list.
            var data = new TenderDesign();
            return data.GetSystemDefinedColumns();
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData;
            var data = new TenderDesign();
            configData = data.GetSystemDefinedColumns();
            // Restore also gives the fresh design the default window size wherever it leaves
            // height or width at zero.
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
