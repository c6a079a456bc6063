using System;
using System.Collections.Generic;
using DevExpress.Data;
using System.Data;
using System.Linq;
using DevExpress.Xpf.Grid;
using System.Globalization;
using FI_SessionLib.Constants;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Holds no fields: every method reads only its arguments and static session settings, so one
    /// instance can serve any number of calls.
    /// </summary>
    public class CumlativeCalcuHelper
    {
        /// <summary>
        /// Walks the rows in order, keeping running Debit and Credit totals and their InCC
        /// counterparts, and writes each row's balance as text. The first row always opens the
        /// totals whatever its VoucherNo. Later rows are split three ways: OPENING BALANCE rows
        /// show only their own net amount and do not feed the totals, TOTAL or blank-voucher rows
        /// get no balance written, and every other row adds to the totals and shows the running
        /// result.
        /// </summary>
        public void UpdateBalancesForDateWise(List<DataRow> drList)
        {
            try
            {
                // Pattern for the session's decimal places, e.g. 2 gives "0.00"; it formats zero
                // balances directly and is also the first formatting step inside
                // ApplyCurrencyConverter.
                string preferedAmountFormatForCalc = GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
                // An empty list writes nothing and adds no columns.
                if (drList.Count > 0)
                {
                    decimal totalDebit = 0;
                    decimal totalCredit = 0;

                    decimal totalDebitInCC = 0;
                    decimal totalCreditInCC = 0;
                    // Columns are added to the first row's table only; the writes below into every
                    // row rely on all rows sharing that table, and a row from another table would
                    // throw into the catch.
                    if (!drList[0].Table.Columns.Contains("Balance"))
                    {
                        drList[0].Table.Columns.Add("Balance", System.Type.GetType("System.String"));
                    }
                    // BalanceInCC exists only for sessions with IntegrationType above zero, and
                    // every later BalanceInCC write checks both that setting and the column.
                    if (LoginUserSession.IntegrationType > 0)
                    {
                        if (!drList[0].Table.Columns.Contains("BalanceInCC"))
                        {
                            drList[0].Table.Columns.Add("BalanceInCC", System.Type.GetType("System.String"));
                        }
                    }
                    for (int i = 0; i < drList.Count; i++)
                    {
                        // Unlike Balance, IsBold is checked per row, though after the first add
                        // the check finds the column already on the shared table.
                        if (!drList[i].Table.Columns.Contains("IsBold"))
                        {
                            drList[i].Table.Columns.Add("IsBold", System.Type.GetType("System.Boolean"));
                        }
                        decimal debitAmt = 0;
                        // TryParse leaves 0 on failure, so DBNull (which prints as an empty
                        // string) and non-numeric text both count as zero; parsing follows the
                        // current culture.
                        decimal.TryParse(drList[i]["Debit"].ToString(), out debitAmt);
                        decimal creditAmt = 0;
                        decimal.TryParse(drList[i]["Credit"].ToString(), out creditAmt);

                        decimal debitAmtInCC = 0;
                        // DebitInCC and CreditInCC are optional; without them the InCC totals stay
                        // 0 and BalanceInCC shows the zero pattern.
                        if (drList[i].Table.Columns.Contains("DebitInCC"))
                        {
                            decimal.TryParse(drList[i]["DebitInCC"].ToString(), out debitAmtInCC);
                        }
                        decimal creditAmtInCC = 0;
                        if (drList[i].Table.Columns.Contains("CreditInCC"))
                        {
                            decimal.TryParse(drList[i]["CreditInCC"].ToString(), out creditAmtInCC);
                        }

                        // Only the exact text "1" marks a row bold; in a table without Bold,
                        // IsBold keeps whatever it already holds, which is DBNull for a freshly
                        // added column.
                        if (drList[i].Table.Columns.Contains("Bold"))
                        {
                            if (drList[i]["Bold"].ToString() == "1")
                                drList[i]["IsBold"] = true;
                            else
                                drList[i]["IsBold"] = false;
                        }
                        // The first row seeds the totals whatever its VoucherNo, so an opening
                        // line placed first carries into every later balance.
                        if (i == 0)
                        {
                            totalDebit += debitAmt;
                            totalCredit += creditAmt;

                            totalDebitInCC += debitAmtInCC;
                            totalCreditInCC += creditAmtInCC;
                            // Example with two decimals and the US format: Debit 1000 and Credit 0
                            // give balance 1000 and the cell "1,000.00 Dr"; a negative result
                            // shows its absolute value with " Cr".
                            decimal balance = totalDebit - totalCredit;

                            decimal balanceInCC = totalDebitInCC - totalCreditInCC;
                            if (balance > 0)
                            {
                                drList[i]["Balance"] = balance.ToString();
                                drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                                drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Dr";
                                // Debit and Credit are cleared only after they were added to the
                                // totals, so hiding an opening amount never changes the running
                                // balance of later rows.
                                if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                                {
                                    // Matching here is exact and case-sensitive, unlike the
                                    // lower-cased "brought forward" test used by the other
                                    // methods.
                                    if (drList[i]["VoucherNo"].ToString() == "OPENING BALANCE" && drList[i]["VoucherNo"].ToString() != string.Empty)
                                    {
                                        drList[i]["Debit"] = 0;
                                        drList[i]["Credit"] = 0;
                                    }
                                }

                            }
                            else if (balance < 0)
                            {
                                drList[i]["Balance"] = Math.Abs(balance).ToString();
                                drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                                drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Cr";
                                if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                                {
                                    if (drList[i]["VoucherNo"].ToString() == "OPENING BALANCE" && drList[i]["VoucherNo"].ToString() != string.Empty)
                                    {
                                        drList[i]["Debit"] = 0;
                                        drList[i]["Credit"] = 0;
                                    }
                                }

                            }
                            else
                            {
                                // A zero balance skips the clearing step, so an opening row that
                                // nets to zero keeps its Debit and Credit visible.
                                drList[i]["Balance"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                            }

                            // BalanceInCC follows the same sign rule as Balance, but works from
                            // the InCC totals.
                            if (LoginUserSession.IntegrationType > 0)
                            {
                                if (drList[i].Table.Columns.Contains("BalanceInCC"))
                                {
                                    if (balanceInCC > 0)
                                    {
                                        drList[i]["BalanceInCC"] = ApplyCurrencyConverter(balanceInCC.ToString(), preferedAmountFormatForCalc) + " Dr";
                                    }
                                    else if (balanceInCC < 0)
                                    {
                                        drList[i]["BalanceInCC"] = ApplyCurrencyConverter(Math.Abs(balanceInCC).ToString(), preferedAmountFormatForCalc) + " Cr";
                                    }
                                    else
                                    {
                                        drList[i]["BalanceInCC"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A later OPENING BALANCE row shows only its own debit minus credit
                            // and stays out of the totals. For example, Debit 500 gives "500.00
                            // Dr", while the next voucher row continues from the totals reached
                            // before it.
                            if (drList[i]["VoucherNo"].ToString() == "OPENING BALANCE" && drList[i]["VoucherNo"].ToString() != string.Empty)
                            {
                                #region  Opening Balance Calculation

                                if ((debitAmt - creditAmt) > 0)
                                {
                                    drList[i]["Balance"] = (debitAmt - creditAmt).ToString();
                                    drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                                    drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Dr";
                                    if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                                    {
                                        // The outer test already matched this VoucherNo, so with
                                        // the option on both amounts are always cleared here when
                                        // the row's net is non-zero.
                                        if (drList[i]["VoucherNo"].ToString() == "OPENING BALANCE")
                                        {
                                            drList[i]["Debit"] = 0;
                                            drList[i]["Credit"] = 0;
                                        }
                                    }
                                }
                                else if ((debitAmt - creditAmt) < 0)
                                {
                                    drList[i]["Balance"] = Math.Abs(debitAmt - creditAmt).ToString();
                                    drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                                    drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Cr";
                                    if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                                    {
                                        if (drList[i]["VoucherNo"].ToString() == "OPENING BALANCE")
                                        {
                                            drList[i]["Debit"] = 0;
                                            drList[i]["Credit"] = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    drList[i]["Balance"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                                }

                                if (LoginUserSession.IntegrationType > 0)
                                {
                                    if (drList[i].Table.Columns.Contains("BalanceInCC"))
                                    {
                                        // InCC amounts follow the same row-only rule as the main
                                        // balance above.
                                        if ((debitAmtInCC - creditAmtInCC) > 0)
                                        {
                                            drList[i]["BalanceInCC"] = ApplyCurrencyConverter((debitAmtInCC - creditAmtInCC).ToString(), preferedAmountFormatForCalc) + " Dr";
                                        }
                                        else if ((debitAmtInCC - creditAmtInCC) < 0)
                                        {
                                            drList[i]["BalanceInCC"] = ApplyCurrencyConverter(Math.Abs(debitAmtInCC - creditAmtInCC).ToString(), preferedAmountFormatForCalc) + " Cr";
                                        }
                                        else
                                        {
                                            drList[i]["BalanceInCC"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                                        }
                                    }
                                }
                                #endregion


                            }
                            else if (drList[i]["VoucherNo"].ToString() != "TOTAL" && drList[i]["VoucherNo"].ToString() != string.Empty)
                            {
                                #region  Normal Calculation
                                // Reached only for rows whose VoucherNo is non-empty and is
                                // neither TOTAL nor OPENING BALANCE; TOTAL and blank rows skip
                                // this branch and keep whatever Balance they already hold.
                                string s = "TOTAL";
                                // The earlier branch already took OPENING BALANCE rows, so this
                                // test always passes and every row reaching here feeds the totals.
                                if (drList[i]["VoucherNo"].ToString() != "OPENING BALANCE")
                                {
                                    totalDebit += debitAmt;
                                    totalCredit += creditAmt;

                                    totalDebitInCC += debitAmtInCC;
                                    totalCreditInCC += creditAmtInCC;
                                }
                                decimal balance = decimal.Zero;
                                decimal balanceInCC = decimal.Zero;
                                // This test also always passes here, so balance always takes the
                                // running totals rather than the zero defaults just declared.
                                if (drList[i]["VoucherNo"].ToString() != s && drList[i]["VoucherNo"].ToString() != string.Empty)
                                {
                                    balance = totalDebit - totalCredit;

                                    balanceInCC = totalDebitInCC - totalCreditInCC;
                                }
                                // Example: after a first row of Debit 1000, a row with Credit 1500
                                // makes the totals 1000 and 1500, so balance is -500 and the cell
                                // reads "500.00 Cr".
                                if (balance > 0)
                                {
                                    drList[i]["Balance"] = balance.ToString();
                                    drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                                    drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Dr";
                                }
                                else if (balance < 0)
                                {
                                    drList[i]["Balance"] = Math.Abs(balance).ToString();
                                    drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                                    drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Cr";
                                }
                                else
                                {
                                    drList[i]["Balance"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                                }
                                if (LoginUserSession.IntegrationType > 0)
                                {
                                    if (drList[i].Table.Columns.Contains("BalanceInCC"))
                                    {
                                        if (balanceInCC > 0)
                                        {
                                            drList[i]["BalanceInCC"] = ApplyCurrencyConverter(balanceInCC.ToString(), preferedAmountFormatForCalc) + " Dr";
                                        }
                                        else if (balanceInCC < 0)
                                        {
                                            drList[i]["BalanceInCC"] = ApplyCurrencyConverter(Math.Abs(balanceInCC).ToString(), preferedAmountFormatForCalc) + " Cr";
                                        }
                                        else
                                        {
                                            drList[i]["BalanceInCC"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                                        }
                                    }
                                }
                                #endregion

                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Running balance over every row with no special rows: each row, brought-forward lines
        /// included, adds its amounts to the totals before its Balance and BalanceInCC are written.
        /// Unlike UpdateBalancesForDateWise it sets no IsBold and never skips TOTAL or
        /// blank-voucher rows.
        /// </summary>
        public void UpdateBalancesForCashAndBankReports(List<DataRow> drList)
        {
            try
            {
                string preferedAmountFormatForCalc = GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);

                if (drList.Count > 0)
                {
                    decimal totalDebit = 0;
                    decimal totalCredit = 0;

                    decimal totalDebitInCC = 0;
                    decimal totalCreditInCC = 0;
                    // As in the date-wise method, added columns go on the first row's table only.
                    if (!drList[0].Table.Columns.Contains("Balance"))
                    {
                        drList[0].Table.Columns.Add("Balance", System.Type.GetType("System.String"));
                    }
                    if (LoginUserSession.IntegrationType > 0)
                    {
                        if (!drList[0].Table.Columns.Contains("BalanceInCC"))
                        {
                            drList[0].Table.Columns.Add("BalanceInCC", System.Type.GetType("System.String"));
                        }
                    }
                    for (int i = 0; i < drList.Count; i++)
                    {
                        decimal debitAmt = 0;
                        // Same zero-on-failure parsing as in the date-wise method.
                        decimal.TryParse(drList[i]["Debit"].ToString(), out debitAmt);
                        decimal creditAmt = 0;
                        decimal.TryParse(drList[i]["Credit"].ToString(), out creditAmt);

                        decimal debitAmtInCC = 0;
                        if (drList[i].Table.Columns.Contains("DebitInCC"))
                        {
                            decimal.TryParse(drList[i]["DebitInCC"].ToString(), out debitAmtInCC);
                        }
                        decimal creditAmtInCC = 0;
                        if (drList[i].Table.Columns.Contains("CreditInCC"))
                        {
                            decimal.TryParse(drList[i]["CreditInCC"].ToString(), out creditAmtInCC);
                        }

                        // Totals grow before the balance is read, so each row's Balance includes
                        // that row's own amounts.
                        totalDebit += debitAmt;
                        totalCredit += creditAmt;

                        totalDebitInCC += debitAmtInCC;
                        totalCreditInCC += creditAmtInCC;
                        decimal balanceInCC = totalDebitInCC - totalCreditInCC;
                        // Example: rows with Debit 300, then Credit 100, then Credit 400 show 300
                        // Dr, 200 Dr, then 200 Cr.
                        decimal balance = totalDebit - totalCredit;
                        if (balance > 0)
                        {
                            drList[i]["Balance"] = balance.ToString();
                            drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                            drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Dr";
                            // With the option on and a non-zero balance, a row whose lower-cased
                            // VoucherNo equals "brought forward" has its amounts cleared after
                            // they were counted. VoucherNo is read only on this path, so a table
                            // without that column fails here and the catch ends the loop.
                            if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                            {
                                if (drList[i]["VoucherNo"].ToString().ToLower() == "brought forward")
                                {
                                    drList[i]["Debit"] = 0;
                                    drList[i]["Credit"] = 0;
                                }
                            }
                        }
                        else if (balance < 0)
                        {
                            drList[i]["Balance"] = Math.Abs(balance).ToString();
                            drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                            drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Cr";
                            if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                            {
                                if (drList[i]["VoucherNo"].ToString().ToLower() == "brought forward")
                                {
                                    drList[i]["Debit"] = 0;
                                    drList[i]["Credit"] = 0;
                                }
                            }
                        }
                        else
                        {
                            // A zero running balance leaves the row's Debit and Credit shown even
                            // when the option is on.
                            drList[i]["Balance"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                        }

                        if (LoginUserSession.IntegrationType > 0)
                        {
                            if (drList[i].Table.Columns.Contains("BalanceInCC"))
                            {
                                if (balanceInCC > 0)
                                {
                                    drList[i]["BalanceInCC"] = ApplyCurrencyConverter(balanceInCC.ToString(), preferedAmountFormatForCalc) + " Dr";
                                }
                                else if (balanceInCC < 0)
                                {
                                    drList[i]["BalanceInCC"] = ApplyCurrencyConverter(Math.Abs(balanceInCC).ToString(), preferedAmountFormatForCalc) + " Cr";
                                }
                                else
                                {
                                    drList[i]["BalanceInCC"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Gives each row its own debit minus credit without carrying anything from earlier rows,
        /// so row order does not matter. Example: Debit 250 and Credit 400 on one row give "150.00
        /// Cr" whatever the surrounding rows hold.
        /// </summary>
        public void UpdateDebminusCreditBalanceWithoutCumulative(List<DataRow> drList)
        {
            try
            {
                string preferedAmountFormatForCalc = GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);

                if (drList.Count > 0)
                {
                    if (!drList[0].Table.Columns.Contains("Balance"))
                    {
                        drList[0].Table.Columns.Add("Balance", System.Type.GetType("System.String"));
                    }
                    if (LoginUserSession.IntegrationType > 0)
                    {
                        if (!drList[0].Table.Columns.Contains("BalanceInCC"))
                        {
                            drList[0].Table.Columns.Add("BalanceInCC", System.Type.GetType("System.String"));
                        }
                    }
                    for (int i = 0; i < drList.Count; i++)
                    {
                        decimal debitAmt = 0;
                        decimal.TryParse(drList[i]["Debit"].ToString(), out debitAmt);
                        decimal creditAmt = 0;
                        decimal.TryParse(drList[i]["Credit"].ToString(), out creditAmt);

                        decimal balance = debitAmt - creditAmt;
                        if (balance > 0)
                        {
                            drList[i]["Balance"] = balance.ToString();
                            drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                            drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Dr";
                            // Same brought-forward clearing rule as the cumulative methods,
                            // applied after the row's own balance was worked out.
                            if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                            {
                                if (drList[i]["VoucherNo"].ToString().ToLower() == "brought forward")
                                {
                                    drList[i]["Debit"] = 0;
                                    drList[i]["Credit"] = 0;
                                }
                            }
                        }
                        else if (balance < 0)
                        {
                            drList[i]["Balance"] = Math.Abs(balance).ToString();
                            drList[i]["Balance"] = ApplyCurrencyConverter(drList[i]["Balance"].ToString(), preferedAmountFormatForCalc);
                            drList[i]["Balance"] = drList[i]["Balance"].ToString() + " Cr";
                            if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                            {
                                if (drList[i]["VoucherNo"].ToString().ToLower() == "brought forward")
                                {
                                    drList[i]["Debit"] = 0;
                                    drList[i]["Credit"] = 0;
                                }
                            }
                        }
                        else
                        {
                            drList[i]["Balance"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                        }

                        if (LoginUserSession.IntegrationType > 0)
                        {
                            if (drList[i].Table.Columns.Contains("BalanceInCC"))
                            {
                                // InCC columns are read only when BalanceInCC will be written, so
                                // sessions with IntegrationType of zero never touch them.
                                decimal debitAmtInCC = 0;
                                if (drList[i].Table.Columns.Contains("DebitInCC"))
                                {
                                    decimal.TryParse(drList[i]["DebitInCC"].ToString(), out debitAmtInCC);
                                }
                                decimal creditAmtInCC = 0;
                                if (drList[i].Table.Columns.Contains("CreditInCC"))
                                {
                                    decimal.TryParse(drList[i]["CreditInCC"].ToString(), out creditAmtInCC);
                                }

                                decimal balanceInCC = debitAmtInCC - creditAmtInCC;

                                if (balanceInCC > 0)
                                {
                                    drList[i]["BalanceInCC"] = ApplyCurrencyConverter(balanceInCC.ToString(), preferedAmountFormatForCalc) + " Dr";
                                }
                                else if (balanceInCC < 0)
                                {
                                    drList[i]["BalanceInCC"] = ApplyCurrencyConverter(Math.Abs(balanceInCC).ToString(), preferedAmountFormatForCalc) + " Cr";
                                }
                                else
                                {
                                    drList[i]["BalanceInCC"] = decimal.Zero.ToString(preferedAmountFormatForCalc);
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Fills BalanceInCC by multiplying each row's already formatted Balance by its
        /// ExchangeRate, so it must run after a method that writes Balance. Nothing happens unless
        /// the table has both Balance and ExchangeRate and IntegrationType is above zero.
        /// </summary>
        public void UpdateNormalBalanceInccCol(List<DataRow> drList)
        {
            try
            {
                string preferedAmountFormatForCalc = GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
                // Declared outside the loop, but TryParse overwrites it on every row and sets 0 on
                // a failed parse, so no row inherits the previous row's value.
                decimal balance = 0M;
                if (drList.Count > 0 && drList[0].Table.Columns.Contains("Balance") && drList[0].Table.Columns.Contains("ExchangeRate"))
                {
                    if (LoginUserSession.IntegrationType > 0)
                    {
                        if (!drList[0].Table.Columns.Contains("BalanceInCC"))
                        {
                            drList[0].Table.Columns.Add("BalanceInCC", System.Type.GetType("System.String"));
                        }
                        for (int i = 0; i < drList.Count; i++)
                        {
                            decimal exchangeRate = 1;
                            // Rows with an empty or DBNull ExchangeRate are skipped and keep any
                            // BalanceInCC they already had.
                            if (drList[i].Table.Columns.Contains("ExchangeRate") && !string.IsNullOrEmpty(drList[i]["ExchangeRate"].ToString()))
                            {
                                decimal.TryParse(drList[i]["ExchangeRate"].ToString(), out exchangeRate);

                                // Balance usually holds formatted text with grouping and a " Dr"
                                // or " Cr" suffix. The suffix is taken off before parsing and put
                                // back on the result. A failed rate parse makes the rate 0.
                                string balanceText = drList[i]["Balance"].ToString().Trim();
                                string suffix = balanceText.EndsWith(" Dr") ? " Dr" : balanceText.EndsWith(" Cr") ? " Cr" : string.Empty;
                                // Default decimal parsing accepts the group separators
                                // ApplyCurrencyConverter inserted, so "1,200.00" reads as 1200
                                // under a culture that groups with commas.
                                decimal.TryParse(balanceText.Substring(0, balanceText.Length - suffix.Length), out balance);
                                // Example: Balance "1,200.00 Cr" with ExchangeRate 2 gives 2400,
                                // formatted as "2,400.00 Cr" under the US amount format.
                                var value = ApplyCurrencyConverter((balance * exchangeRate).ToString(), preferedAmountFormatForCalc) + suffix;
                                drList[i]["BalanceInCC"] = value;
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Keeps a running quantity, InputQty minus OutputQty summed over all rows so far, and
        /// writes it into BalanceQty as signed text with no Dr or Cr suffix. Rows whose VoucherNo
        /// is exactly "Opening" are marked bold, and other rows' IsBold is left as it was.
        /// </summary>
        public void UpdateBalancesForStockLedger(List<DataRow> drList)
        {
            try
            {
                // Quantities use the same decimal-places setting as amounts.
                string preferedAmountFormatForCalc = GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
                decimal totalInputQty = 0;
                decimal totalOutputQty = 0;
                decimal totalBalanceQty = 0;
                if (drList.Count > 0)
                {
                    if (!drList[0].Table.Columns.Contains("BalanceQty"))
                    {
                        drList[0].Table.Columns.Add("BalanceQty", System.Type.GetType("System.String"));
                    }
                    if (!drList[0].Table.Columns.Contains("IsBold"))
                    {
                        drList[0].Table.Columns.Add("IsBold", System.Type.GetType("System.Boolean"));
                    }
                    for (int i = 0; i < drList.Count; i++)
                    {
                        decimal inputQty = 0;
                        // InputQty and OutputQty must exist as columns; failed parses count as
                        // zero.
                        decimal.TryParse(drList[i]["InputQty"].ToString(), out inputQty);

                        decimal outputQty = 0;
                        decimal.TryParse(drList[i]["OutputQty"].ToString(), out outputQty);

                        totalInputQty += inputQty;
                        totalOutputQty += outputQty;
                        // Example: In 10 then Out 4 gives 6; a later Out 8 gives -2, shown as
                        // "-2.00" rather than with a Cr suffix.
                        totalBalanceQty = totalInputQty - totalOutputQty;

                        if (drList[i].Table.Columns.Contains("VoucherNo"))
                        {
                            // Case-sensitive exact match; the column check lets tables without
                            // VoucherNo pass through.
                            if (drList[i]["VoucherNo"].ToString().Equals("Opening"))
                            {
                                drList[i]["IsBold"] = true;
                            }
                        }
                        // This raw decimal is replaced at once by the formatted text from the next
                        // call.
                        drList[i]["BalanceQty"] = totalBalanceQty;
                        BalanceUpdationForStockLedger(totalBalanceQty, drList[i], preferedAmountFormatForCalc);
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Formats a quantity into BalanceQty keeping its sign, since both non-zero branches pass
        /// the signed value to ApplyCurrencyConverter unchanged. Zero bypasses the converter and
        /// gets only the bare pattern, e.g. "0.00".
        /// </summary>
        public void BalanceUpdationForStockLedger(decimal bal, DataRow dr, string preferedAmountFormat)
        {

            if (bal > 0)
            {
                string value = bal.ToString();
                value = ApplyCurrencyConverter(value, preferedAmountFormat);
                dr["BalanceQty"] = value;

                return;
            }
            else if (bal < 0)
            {
                string value1 = bal.ToString();
                value1 = ApplyCurrencyConverter(value1, preferedAmountFormat);
                dr["BalanceQty"] = value1;

                return;
            }
            dr["BalanceQty"] = decimal.Zero.ToString(preferedAmountFormat);
        }
        /// <summary>
        /// Running ledger balance over all rows, as in the cash and bank method, but it reads
        /// amounts as typed decimals and rewrites brought-forward rows so that their Debit or
        /// Credit shows the net running balance on one side. Per-row formatting is handed to
        /// BalanceUpdationForBROUGHTFORWARD or BalanceUpdation.
        /// </summary>
        public void UpdateLedgerBalances(List<DataRow> drList)
        {
            try
            {
                string preferedAmountFormatForCalc = GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
                decimal totalDebit = 0;
                decimal totalCredit = 0;
                decimal balance = 0;

                decimal totalDebitInCC = 0;
                decimal totalCreditInCC = 0;
                decimal balanceInCC = 0;
                if (drList.Count > 0)
                {
                    // Column presence is tested once on the first row's table and reused for every
                    // row, so all rows are taken to share that schema.
                    bool isDebitInCCExists = false;
                    if (drList[0].Table.Columns.Contains("DebitInCC"))
                    {
                        isDebitInCCExists = true;
                    }

                    bool isCreditInCCExists = false;
                    if (drList[0].Table.Columns.Contains("CreditInCC"))
                    {
                        isCreditInCCExists = true;
                    }

                    bool isVoucherNoExists = false;
                    if (drList[0].Table.Columns.Contains("VoucherNo"))
                    {
                        isVoucherNoExists = true;
                    }
                    bool isCrInterestExists = false;
                    if (drList[0].Table.Columns.Contains("CrInterest"))
                    {
                        isCrInterestExists = true;
                    }

                    bool isDrInterestExists = false;
                    if (drList[0].Table.Columns.Contains("DrInterest"))
                    {
                        isDrInterestExists = true;
                    }

                    // Read-only flags are lifted because BalanceUpdationForBROUGHTFORWARD writes
                    // into Debit, Credit and the interest columns; writing a read-only column
                    // throws, and the catch would end the loop.
                    if (drList[0].Table.Columns.Contains("Credit") == true && drList[0].Table.Columns["Credit"].ReadOnly == true)
                    {
                        drList[0].Table.Columns["Credit"].ReadOnly = false;
                    }
                    if (drList[0].Table.Columns.Contains("Debit") == true && drList[0].Table.Columns["Debit"].ReadOnly == true)
                    {
                        drList[0].Table.Columns["Debit"].ReadOnly = false;
                    }

                    if (isDrInterestExists == true && drList[0].Table.Columns["DrInterest"].ReadOnly == true)
                    {
                        drList[0].Table.Columns["DrInterest"].ReadOnly = false;
                    }
                    if (isCrInterestExists == true && drList[0].Table.Columns["CrInterest"].ReadOnly == true)
                    {
                        drList[0].Table.Columns["CrInterest"].ReadOnly = false;
                    }

                    if (!drList[0].Table.Columns.Contains("Balance"))
                    {
                        drList[0].Table.Columns.Add("Balance", System.Type.GetType("System.String"));
                    }
                    if (!drList[0].Table.Columns.Contains("IsBold"))
                    {
                        drList[0].Table.Columns.Add("IsBold", System.Type.GetType("System.Boolean"));
                    }

                    // balanceinccExist is true whenever the column was already there, even with
                    // IntegrationType at zero; the callees still check IntegrationType before
                    // writing.
                    bool balanceinccExist = false;
                    if (drList[0].Table.Columns.Contains("BalanceInCC"))
                    {
                        balanceinccExist = true;
                    }
                    if (LoginUserSession.IntegrationType > 0)
                    {
                        if (!balanceinccExist)
                        {
                            drList[0].Table.Columns.Add("BalanceInCC", System.Type.GetType("System.String"));
                            balanceinccExist = true;
                        }
                    }
                    for (int i = 0; i < drList.Count; i++)
                    {
                        // Field<decimal?> turns DBNull into null, read here as 0, but needs the
                        // column to hold decimals; another type throws InvalidCastException and
                        // the catch stops the whole loop.
                        decimal debitAmt = drList[i].Field<decimal?>("Debit") ?? 0;
                        decimal creditAmt = drList[i].Field<decimal?>("Credit") ?? 0;

                        decimal debitAmtInCC = 0;
                        if (isDebitInCCExists == true)
                        {
                            debitAmtInCC = drList[i].Field<decimal?>("DebitInCC") ?? 0;
                        }
                        decimal creditAmtInCC = 0;
                        if (isCreditInCCExists == true)
                        {
                            creditAmtInCC = drList[i].Field<decimal?>("CreditInCC") ?? 0;
                        }

                        // The lower-cased test matches "Brought Forward" in any casing; tables
                        // without VoucherNo treat every row as an ordinary row.
                        if (isVoucherNoExists == true && drList[i]["VoucherNo"].ToString().ToLower() == "brought forward")
                        {
                            // Both branches add to the totals the same way and differ only in the
                            // bold flag and the callee. The row's own amounts are counted before
                            // its Debit and Credit are rewritten, so later rows are unaffected by
                            // that rewrite.
                            totalDebit += debitAmt;
                            totalCredit += creditAmt;

                            totalDebitInCC += debitAmtInCC;
                            totalCreditInCC += creditAmtInCC;
                            balance = totalDebit - totalCredit;
                            balanceInCC = totalDebitInCC - totalCreditInCC;
                            drList[i]["IsBold"] = true;
                            BalanceUpdationForBROUGHTFORWARD(balance, balanceInCC, drList[i], preferedAmountFormatForCalc, balanceinccExist, isDrInterestExists, isCrInterestExists);
                        }
                        else
                        {
                            totalDebit += debitAmt;
                            totalCredit += creditAmt;

                            totalDebitInCC += debitAmtInCC;
                            totalCreditInCC += creditAmtInCC;
                            balance = totalDebit - totalCredit;
                            balanceInCC = totalDebitInCC - totalCreditInCC;
                            BalanceUpdation(balance, balanceInCC, drList[i], preferedAmountFormatForCalc, balanceinccExist);

                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Writes a brought-forward row: the net running balance moves to one side, the other side
        /// and its interest column are set to zero, and Balance gets the Dr or Cr text. Example: a
        /// first row with Debit 700 and Credit 200 gives bal 500, so Debit becomes 500, Credit 0,
        /// CrInterest 0 if present, and Balance "500.00 Dr".
        /// </summary>
        public void BalanceUpdationForBROUGHTFORWARD(decimal bal, decimal balinCC, DataRow dr, string preferedAmountFormat, bool balanceinccExist,
            bool drInterestExists, bool crInterestExists)
        {
            string value;
            if (bal > 0)
            {
                // Debit receives the running total, not the row's own amount, so a brought-forward
                // row placed after other rows shows the sum so far.
                dr["Debit"] = bal.ToString();
                dr["Credit"] = decimal.Zero.ToString(preferedAmountFormat);
                if (crInterestExists)
                {
                    dr["CrInterest"] = decimal.Zero.ToString(preferedAmountFormat);
                }

                value = bal.ToString();
                value = ApplyCurrencyConverter(value, preferedAmountFormat);
                dr["Balance"] = value + " Dr";

                // Clearing happens after Balance is set, so the row keeps its balance text while
                // both amount cells read 0.
                if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                {
                    if (dr["VoucherNo"].ToString().ToLower() == "brought forward")
                    {
                        dr["Debit"] = 0;
                        dr["Credit"] = 0;
                    }
                }
            }
            else if (bal < 0)
            {
                // The credit side stores the absolute value so the cell stays positive.
                dr["Credit"] = Math.Abs(bal);
                dr["Debit"] = decimal.Zero.ToString(preferedAmountFormat);
                if (drInterestExists)
                {
                    dr["DrInterest"] = decimal.Zero.ToString(preferedAmountFormat);
                }

                string value1 = Math.Abs(bal).ToString();
                value1 = ApplyCurrencyConverter(value1, preferedAmountFormat);
                dr["Balance"] = value1 + " Cr";

                if (LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks)
                {
                    if (dr["VoucherNo"].ToString().ToLower() == "brought forward")
                    {
                        dr["Debit"] = 0;
                        dr["Credit"] = 0;
                    }
                }
            }
            else
            {
                // A zero net leaves Debit, Credit and the interest columns exactly as loaded.
                dr["Balance"] = decimal.Zero.ToString(preferedAmountFormat);
            }

            // BalanceInCC is written only when the session integrates and the column is present,
            // and it is never copied into the amount columns the way Balance is.
            if (LoginUserSession.IntegrationType > 0 & balanceinccExist)
            {
                if (balinCC > 0)
                {
                    dr["BalanceInCC"] = ApplyCurrencyConverter(balinCC.ToString(), preferedAmountFormat) + " Dr";
                }
                else if (balinCC < 0)
                {
                    dr["BalanceInCC"] = ApplyCurrencyConverter(Math.Abs(balinCC).ToString(), preferedAmountFormat) + " Cr";
                }
                else
                {
                    dr["BalanceInCC"] = decimal.Zero.ToString(preferedAmountFormat);
                }
            }
        }
        /// <summary>
        /// Formats an ordinary row's running balance: positive gives " Dr", negative shows the
        /// absolute value with " Cr", and zero gets the bare pattern with no suffix; Debit and
        /// Credit are left alone.
        /// </summary>
        public void BalanceUpdation(decimal bal, decimal balanceIncc, DataRow dr, string preferedAmountFormat, bool balanceinccExist)
        {
            if (bal > 0)
            {
                string value = bal.ToString();
                value = ApplyCurrencyConverter(value, preferedAmountFormat);
                dr["Balance"] = value + " Dr";

            }
            else if (bal < 0)
            {
                string value1 = Math.Abs(bal).ToString();
                value1 = ApplyCurrencyConverter(value1, preferedAmountFormat);

                dr["Balance"] = value1 + " Cr";
            }
            else
            {
                dr["Balance"] = decimal.Zero.ToString(preferedAmountFormat);
            }

            // Same sign rule for the InCC balance, applied only when IntegrationType is above zero
            // and the column exists.
            if (LoginUserSession.IntegrationType > 0 & balanceinccExist)
            {
                if (balanceIncc > 0)
                {
                    dr["BalanceInCC"] = ApplyCurrencyConverter(balanceIncc.ToString(), preferedAmountFormat) + " Dr";
                }
                else if (balanceIncc < 0)
                {
                    dr["BalanceInCC"] = ApplyCurrencyConverter(Math.Abs(balanceIncc).ToString(), preferedAmountFormat) + " Cr";
                }
                else
                {
                    dr["BalanceInCC"] = decimal.Zero.ToString(preferedAmountFormat);
                }
            }
        }

        /// <summary>
        /// Maps a decimal-places count to a custom numeric pattern: 0 gives "0" and 3 gives
        /// "0.000", up to 6 places.
        /// </summary>
        public string GetUserPreferedNumericFormatString(int userPreferedFormatLength)
        {
            string preferedAmountFormat = string.Empty;
            switch (userPreferedFormatLength)
            {
                case 0:
                    preferedAmountFormat = "0";
                    break;
                case 1:
                    preferedAmountFormat = "0.0";
                    break;
                case 2:
                    preferedAmountFormat = "0.00";
                    break;
                case 3:
                    preferedAmountFormat = "0.000";
                    break;
                case 4:
                    preferedAmountFormat = "0.0000";
                    break;
                case 5:
                    preferedAmountFormat = "0.00000";
                    break;
                case 6:
                    preferedAmountFormat = "0.000000";
                    break;
                // Negative counts and counts above 6 fall back to two places.
                default:
                    preferedAmountFormat = "0.00";
                    break;
            }
            return preferedAmountFormat;
        }
        /// <summary>
        /// Formats a numeric string in two steps. First the text is parsed as double and rendered
        /// with the pattern in preferedValue, e.g. "1234.5" with "0.00" gives "1234.50". Then the
        /// "US" amount format regroups that result with commas as "1,234.50", "India" renders it
        /// with the hi-IN currency layout and no symbol, and any other format returns the
        /// first-step text as it is.
        /// </summary>
        public string ApplyCurrencyConverter(string value, string preferedValue)
        {
            if (value != null)
            {
                var i = value.ToString();
                double num = 0;
                // If parsing fails, or value is null, preferedValue still holds the pattern
                // itself, so the method returns text such as "0.00" that reads as zero.
                if (double.TryParse(i, out num))
                {
                    preferedValue = num.ToString(preferedValue);
                }

                // A fresh NumberFormatInfo uses "," for grouping and "." for decimals, so the US
                // output does not depend on the machine's culture.
                NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
                numberFormatInfo.CurrencyGroupSeparator = ",";
                numberFormatInfo.CurrencySymbol = "";

                if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat != null)
                {
                    // Equals is case-sensitive, so only the exact strings "US" and "India" trigger
                    // regrouping.
                    if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        decimal sublineNetAmt = 0;
                        if (decimal.TryParse(preferedValue, out sublineNetAmt))
                        {
                            // The N format takes its decimal places from the session again, and a
                            // negative number keeps its leading minus sign, as in stock ledger
                            // quantities.
                            preferedValue = sublineNetAmt.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces, numberFormatInfo);
                        }
                    }
                    else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        decimal sublineNetAmt = 0;
                        if (decimal.TryParse(preferedValue, out sublineNetAmt))
                        {
                            // A new hi-IN culture is built on every call; its currency format
                            // groups digits in Indian style, e.g. 1234567 as 12,34,567, and the
                            // emptied symbol leaves only the number.
                            System.Globalization.CultureInfo hindi = new System.Globalization.CultureInfo("hi-IN");
                            hindi.NumberFormat.CurrencySymbol = ""; // set empty instead of rupee symbol

                            preferedValue = sublineNetAmt.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces, hindi);
                        }
                    }
                }
            }
            return preferedValue;
        }
        /// <summary>
        /// Grid custom-summary handler that copies the last table row's Balance, BalanceInCC or
        /// BalanceQty text into the footer item with the same field name, so the footer shows the
        /// final running balance. It reads the DataTable's own row order, not the grid's sorted or
        /// filtered view, and leaves other summary items untouched.
        /// </summary>
        public void BalanceFooterFillingProcess(CustomSummaryEventArgs e , DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only GridSummaryItem instances are handled; other summary item types are
                // ignored.
                if (e.Item is GridSummaryItem gsi)
                {
                    if (gsi.FieldName.Equals("Balance"))
                    {
                        if (dt.Columns.Contains("Balance"))
                        {
                            object obj = dt.Rows[dt.Rows.Count - 1]["Balance"];
                            if (obj != null)
                                e.TotalValue = obj;
                        }

                    }
                    else if (gsi.FieldName.Equals("BalanceInCC"))
                    {
                        if (dt.Columns.Contains("BalanceInCC"))
                        {
                            object obj = dt.Rows[dt.Rows.Count - 1]["BalanceInCC"];
                            if (obj != null)
                                e.TotalValue = obj;
                        }
                    }
                    else if (gsi.FieldName.Equals("BalanceQty"))
                    {
                        if (dt.Columns.Contains("BalanceQty"))
                        {
                            object obj = dt.Rows[dt.Rows.Count - 1]["BalanceQty"];
                            if (obj != null)
                                e.TotalValue = obj;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Footer for day-wise bank and cash reports: it takes the row third from the end, skipping
        /// the last two rows, so with 10 rows it reads index 7. Balance is preferred over
        /// BalanceQty and the item's field name is not checked, so every item routed here gets the
        /// same value; tables with two rows or fewer set nothing.
        /// </summary>
        public void BalanceFooterFillingProcessForDayWiseBankAndCash(CustomSummaryEventArgs e , DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 2)
            {
                if (dt.Columns.Contains("Balance"))
                {
                    object obj = dt.Rows[dt.Rows.Count - 3]["Balance"];
                    if (obj != null)
                        e.TotalValue = obj;
                }
                else if (dt.Columns.Contains("BalanceQty"))
                {
                    object obj = dt.Rows[dt.Rows.Count - 3]["BalanceQty"];
                    if (obj != null)
                        e.TotalValue = obj;
                }
            }
        }
        /// <summary>
        /// Footer total for per-row balances: sums Debit and Credit over every table row and shows
        /// the net with Dr or Cr, e.g. debits 300 and credits 450 give "150.00 Cr". A net of
        /// exactly zero sets no TotalValue at all.
        /// </summary>
        public void BalanceForNotCumulative(CustomSummaryEventArgs e, DataTable dt)
        {
            string preferedAmountFormat = GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("Balance"))
            {
                // Empty cells count as zero. Convert.ToDecimal throws on non-numeric text.
                // Nothing catches that here.
                decimal totalDebit = dt.AsEnumerable().Sum(x => x["Debit"] == DBNull.Value ? 0 : Convert.ToDecimal(x["Debit"]));
                decimal totalCredit = dt.AsEnumerable().Sum(x => x["Credit"] == DBNull.Value ? 0 : Convert.ToDecimal(x["Credit"]));
                // Debit and Credit columns must exist; the Balance column is only checked for,
                // never read.
                var closingblc = totalDebit - totalCredit;
                string value1 = Math.Abs(closingblc).ToString();
                value1 = ApplyCurrencyConverter(value1, preferedAmountFormat);
                // The absolute value was formatted first, so only the suffix depends on the sign.
                if (closingblc > 0)
                {
                    e.TotalValue = value1 + " Dr";
                }
                else if (closingblc < 0)
                {
                    e.TotalValue = value1 + " Cr";
                }
            }
        }
    }
}
