/*
 * Rearranges ledger-style DataTables into report layouts grouped by date. Each method copies the
 * input schema, adds an IsBold flag column and clears the rows. It then walks the source rows in
 * order and, on each change of date, appends that date's rows followed by bold marker rows:
 * opening balance, closing balance and total in two methods, total only in the other. Every group
 * ends with an empty spacer row. The struct holds no state, so calls are independent, and each
 * method catches any exception and falls back to the input table or an empty list.
 */
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GarbeVik.Helpers
{
    public struct BooksHelper
    {


        /// <summary>
        /// Returns a copy of dt laid out as per-day opening, detail, closing and total rows, with
        /// the labels written into the VoucherNo column. On any exception the untouched input is
        /// returned instead.
        /// </summary>
        public DataTable DayWiseOpeningAndClosing(DataTable dt)
        {
            try
            {
                // Copy brings the schema and the rows, but the rows are cleared below, so only the
                // column layout is kept. Added rows line up with the source ItemArray order
                // because new columns go at the end.
                DataTable dtt = dt.Copy();
                if (dtt.Columns.Contains("IsBold") == false)
                {
                    dtt.Columns.Add("IsBold", typeof(bool));
                }
                // ExchangeRate is only carried into the marker rows when the session integration
                // type is positive and the source table has that column.
                if (FI_SessionLib.Constants.LoginUserSession.IntegrationType > 0)
                {

                    if ((dt.Columns.Contains("ExchangeRate") == true) && dtt.Columns.Contains("ExchangeRate") == false)
                    {
                        dtt.Columns.Add("ExchangeRate", typeof(decimal));
                    }
                }

                dtt.Rows.Clear();
                string date = string.Empty;
                // lastRow is never added to the output. It holds the previous group's closing
                // balance, split into Debit or Credit, so that the next group's opening row can
                // reuse it.
                DataRow lastRow = dtt.NewRow();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Row 0 never starts a group; in this method only its Date is read, for the
                    // first opening row.
                    if (i != 0)
                    {
                        decimal exchangeRate = 0;
                        if (dt.Columns.Contains("ExchangeRate") == true)
                        {
                            decimal.TryParse(dt.Rows[i]["ExchangeRate"].ToString(), out exchangeRate);
                        }
                        var currentDate = string.Empty;
                        // Without a Date column currentDate stays empty and equals the initial
                        // date, so no rows are ever added and an empty table with the schema is
                        // returned.
                        if (dt.Columns.Contains("Date"))
                        {
                            currentDate = dt.Rows[i]["Date"].ToString();
                        }
                        // REPEATION CHECKING
                        if (date != currentDate)
                        {
                            // opening
                            DataRow openingRow = dtt.NewRow();
                            openingRow["IsBold"] = true;
                            DataRow closingingRow = dtt.NewRow();
                            closingingRow["IsBold"] = true;
                            openingRow["VoucherNo"] = "OPENING BALANCE";
                            // For the first group the opening amounts come from row 1 itself, e.g.
                            // a Debit of 1500 there becomes the opening Debit 1500. Later groups
                            // take lastRow's values.
                            if (i == 1)
                            {
                                openingRow["Credit"] = dt.Rows[i]["Credit"];
                                openingRow["Debit"] = dt.Rows[i]["Debit"];
                                openingRow["Date"] = dt.Rows[0]["Date"];
                            }
                            else
                            {
                                openingRow["Debit"] = lastRow["Debit"];
                                openingRow["Credit"] = lastRow["Credit"];
                                openingRow["Date"] = dt.Rows[i]["Date"];
                            }

                            dtt.Rows.Add(openingRow);

                            // common part

                            var seedate = dt.AsEnumerable().Where(x => x["Date"].ToString().Equals(currentDate) && !x["VoucherNo"].Equals("BROUGHT FORWARD")).ToList();
                            // The detail rows are the whole date group, matched by Date text,
                            // minus rows labelled BROUGHT FORWARD in VoucherNo. An empty match
                            // makes the Last() calls below throw, which sends control to the
                            // catch.
                            if (seedate.Count > 0)
                            {
                                for (int j = 0; j < seedate.Count; j++)
                                {
                                    dtt.Rows.Add(seedate[j].ItemArray);
                                }
                            }



                            //closing
                            closingingRow["Date"] = seedate.Last()["Date"];
                            // The closing row shows zero amounts; the balance itself is only
                            // carried forward through lastRow.
                            closingingRow["Debit"] = decimal.Zero;
                            closingingRow["Credit"] = decimal.Zero;
                            lastRow["Balance"] = seedate.Last()["Balance"];
                            // Balance text is parsed as amount then side, e.g. "2300.50 Dr" gives
                            // Debit 2300.50 and a null Credit. Text with neither Dr nor Cr leaves
                            // lastRow's previous amounts in place.
                            if (lastRow["Balance"].ToString().Contains("Dr"))
                            {
                                lastRow["Debit"] = Convert.ToDecimal(lastRow["Balance"].ToString().Split(' ')[0]);
                                lastRow["Credit"] = DBNull.Value;
                            }
                            else if (lastRow["Balance"].ToString().Contains("Cr"))
                            {
                                lastRow["Credit"] = Convert.ToDecimal(lastRow["Balance"].ToString().Split(' ')[0]);
                                lastRow["Debit"] = DBNull.Value;
                            }
                            closingingRow["VoucherNo"] = "CLOSING BALANCE";
                            // date takes the group's last Date, which equals currentDate, so later
                            // rows of the same date are skipped. The check compares only with the
                            // most recent group's date.
                            date = closingingRow["Date"].ToString();
                            dtt.Rows.Add(closingingRow);

                            var totalRow = dtt.NewRow();
                            totalRow["IsBold"] = true;
                            totalRow["VoucherNo"] = "TOTAL";
                            if (FI_SessionLib.Constants.LoginUserSession.IntegrationType > 0 && dtt.Columns.Contains("ExchangeRate") == true)
                            {
                                // The rate comes from source row i, the first row of the group.
                                openingRow["ExchangeRate"] = exchangeRate;
                                closingingRow["ExchangeRate"] = exchangeRate;
                                totalRow["ExchangeRate"] = exchangeRate;
                            }
                            decimal openingDebit = 0;
                            // TryParse turns null or empty opening amounts into zero.
                            decimal.TryParse(openingRow["Debit"].ToString(), out openingDebit);
                            decimal openingCredit = 0;
                            decimal.TryParse(openingRow["Credit"].ToString(), out openingCredit);
                            // Totals add the group's non-empty amounts to the opening amount, e.g.
                            // an opening Debit of 1500 plus debits of 200 and 300 gives 2000.
                            totalRow["Debit"] = seedate.Where(x => !string.IsNullOrEmpty(x["Debit"].ToString())).Sum(x => Convert.ToDecimal(x["Debit"])) + openingDebit;
                            totalRow["Credit"] = seedate.Where(x => !string.IsNullOrEmpty(x["Credit"].ToString())).Sum(x => Convert.ToDecimal(x["Credit"])) + openingCredit;

                            dtt.Rows.Add(totalRow);
                            // for spack
                            dtt.Rows.Add(dtt.NewRow());

                        }
                    }

                }

                return dtt;
            }
            catch
            {
                // Any failure, including a non-numeric amount in Convert.ToDecimal, discards the
                // partial work and returns the input as given.
                return dt;
            }

        }
        /// <summary>
        /// Groups rows by date from row 0 onward, appending each date's rows, a bold TOTAL row with
        /// summed Debit and Credit, and an empty spacer row. No opening or closing rows are made,
        /// and BROUGHT FORWARD rows are kept.
        /// </summary>
        public DataTable BroughtForwardForTotal(DataTable dt)
        {
            try
            {
                DataTable dtt = dt.Copy();
                if (dtt.Columns.Contains("IsBold") == false)
                {
                    dtt.Columns.Add("IsBold", typeof(bool));
                }

                dtt.Rows.Clear();
                var date = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Unlike the other methods, this reads Date directly, so a table without that
                    // column throws and the input is returned.
                    var currentDate = dt.Rows[i]["Date"].ToString();
                    // REPEATION CHECKING
                    if (date != currentDate)
                    {

                        var seedate = dt.AsEnumerable().Where(x => x["Date"].ToString().Equals(currentDate)).ToList();
                        // The current row always matches its own date, so seedate has at least one
                        // row here.
                        if (seedate.Count > 0)
                        {
                            for (int j = 0; j < seedate.Count; j++)
                            {
                                dtt.Rows.Add(seedate[j].ItemArray);
                            }

                        }
                        var totalRow = dtt.NewRow();
                        totalRow["IsBold"] = true;
                        totalRow["VoucherNo"] = "TOTAL";
                        totalRow["Debit"] = seedate.Where(x => !string.IsNullOrEmpty(x["Debit"].ToString())).Sum(x => Convert.ToDecimal(x["Debit"]));
                        totalRow["Credit"] = seedate.Where(x => !string.IsNullOrEmpty(x["Credit"].ToString())).Sum(x => Convert.ToDecimal(x["Credit"]));
                        dtt.Rows.Add(totalRow);
                        // for spack
                        dtt.Rows.Add(dtt.NewRow());
                        if (seedate.Count > 0)
                        {
                            // Recording the group's date makes the remaining rows of that date
                            // skip the block.
                            date = seedate[0]["Date"].ToString();

                        }
                    }
                }
                return dtt;
            }
            catch
            {
                return dt;
            }
        }
        /// <summary>
        /// Builds the same layout as DayWiseOpeningAndClosing, with these differences: labels go in
        /// TransactionName, BROUGHT FORWARD is filtered on that column, no exchange rate is set,
        /// and the first opening row takes row 1's Date. The rows are returned as a list that still
        /// belongs to the internal table; any exception yields an empty list.
        /// </summary>
        public List<DataRow> DayWiseOpeningAndClosingForDayEndCashReport(DataTable dt)
        {
            try
            {
                //for dayendcash total and opening closing
                //for dayend Total and closing
                //for date
                DataTable dtt = dt.Copy();
                if (dtt.Columns.Contains("IsBold") == false)
                {
                    dtt.Columns.Add("IsBold", typeof(bool));
                }

                dtt.Rows.Clear();
                string date = string.Empty;
                DataRow lastRow = dtt.NewRow();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i != 0)
                    {
                        string currentDate = string.Empty;
                        if (dt.Columns.Contains("Date"))
                        {
                            currentDate = dt.Rows[i]["Date"].ToString();
                        }
                        // REPEATION CHECKING
                        if (date != currentDate)
                        {
                            // opening
                            DataRow openingRow = dtt.NewRow();
                            openingRow["IsBold"] = true;
                            DataRow closingingRow = dtt.NewRow();
                            closingingRow["IsBold"] = true;
                            openingRow["TransactionName"] = "OPENING BALANCE";
                            if (i == 1)
                            {
                                openingRow["Credit"] = dt.Rows[i]["Credit"];
                                openingRow["Debit"] = dt.Rows[i]["Debit"];
                                openingRow["Date"] = dt.Rows[i]["Date"];
                            }
                            else
                            {
                                openingRow["Debit"] = lastRow["Debit"];
                                openingRow["Credit"] = lastRow["Credit"];
                                openingRow["Date"] = dt.Rows[i]["Date"];
                            }

                            dtt.Rows.Add(openingRow);

                            // common part

                            var seedate = dt.AsEnumerable().Where(x => x["Date"].ToString().Equals(currentDate) && !x["TransactionName"].Equals("BROUGHT FORWARD")).ToList();
                            if (seedate.Count > 0)
                            {
                                for (int j = 0; j < seedate.Count; j++)
                                {
                                    dtt.Rows.Add(seedate[j].ItemArray);
                                }
                            }



                            //closing
                            closingingRow["Date"] = seedate.Last()["Date"];
                            closingingRow["Debit"] = decimal.Zero;
                            closingingRow["Credit"] = decimal.Zero;
                            // Uses the same balance parsing as the voucher version: the amount
                            // before the first space goes to the Dr or Cr side.
                            lastRow["Balance"] = seedate.Last()["Balance"];
                            if (lastRow["Balance"].ToString().Contains("Dr"))
                            {
                                lastRow["Debit"] = Convert.ToDecimal(lastRow["Balance"].ToString().Split(' ')[0]);
                                lastRow["Credit"] = DBNull.Value;
                            }
                            else if (lastRow["Balance"].ToString().Contains("Cr"))
                            {
                                lastRow["Credit"] = Convert.ToDecimal(lastRow["Balance"].ToString().Split(' ')[0]);
                                lastRow["Debit"] = DBNull.Value;
                            }
                            closingingRow["TransactionName"] = "CLOSING BALANCE";
                            date = closingingRow["Date"].ToString();
                            dtt.Rows.Add(closingingRow);

                            var totalRow = dtt.NewRow();
                            totalRow["IsBold"] = true;
                            totalRow["TransactionName"] = "TOTAL";

                            decimal openingDebit = 0;
                            decimal.TryParse(openingRow["Debit"].ToString(), out openingDebit);
                            decimal openingCredit = 0;
                            decimal.TryParse(openingRow["Credit"].ToString(), out openingCredit);
                            totalRow["Debit"] = seedate.Where(x => !string.IsNullOrEmpty(x["Debit"].ToString())).Sum(x => Convert.ToDecimal(x["Debit"])) + openingDebit;
                            totalRow["Credit"] = seedate.Where(x => !string.IsNullOrEmpty(x["Credit"].ToString())).Sum(x => Convert.ToDecimal(x["Credit"])) + openingCredit;

                            dtt.Rows.Add(totalRow);
                            // for spack
                            dtt.Rows.Add(dtt.NewRow());
                        }
                    }
                }

                List<DataRow> dtList = new List<DataRow>();
                // Rows are listed in output order, including the marker and spacer rows.
                for (int i = 0; i < dtt.Rows.Count; i++)
                {
                    dtList.Add(dtt.Rows[i]);
                }
                return dtList;
            }
            catch
            {


            }
            return new List<DataRow>();

        }

    }
}
