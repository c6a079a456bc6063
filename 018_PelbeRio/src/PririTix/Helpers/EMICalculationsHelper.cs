/*
 * Builds monthly loan repayment schedules as lists of EMIData rows. Reducing-balance loans use the
 * Visual Basic Financial functions, and flat-rate loans use plain division. CalculateEMI first
 * takes the round-off instalment from the loan header when none is passed. It then loads the
 * loan's additional principal credits through GetChargesCrByLoanNo and adds them month by month
 * via GetExtraAmountOnMonthAndYear; CalculateEMI1 runs the same schedule with an empty credit
 * list. Both methods open each period with the previous row's EndingBalance and then fold any
 * positive leftover balance into the last row. The structs below each build one
 * TransColumnPropertiesData for a column of a transaction screen.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using PririTix.Masters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PririTix.Helpers
{
    /// <summary>
    /// Holds no fields, so a default instance can call every method; the methods work only on their
    /// arguments and on database queries.
    /// </summary>
    public struct EMICalculationsHelper
    {        
        /// <summary>
        /// Returns one entry per group of loan, EMI date and header date, carrying the summed
        /// AdditionalPrinciple. The list is empty when loanNo is not positive or the query returns
        /// no rows.
        /// </summary>
        private List<AddlAmountForEMI> GetChargesCrByLoanNo(long loanNo)
        {
            List<AddlAmountForEMI> list = new List<AddlAmountForEMI>();
            if (loanNo > 0)
            {
                // The Date column takes the later of the header date and the EMI date, so a credit
                // posted after its EMI date counts in the month it was posted. Example: EMIDate 5
                // Mar and header date 20 Apr give Date 20 Apr, and the amount joins the April
                // instalment.
                string script = $"select  SUm(b.AdditionalPrinciple) as ChargesCr , case when h.Date > b.EMIDate then h.Date else b.EMIDate end as Date " +
                    $"from dbo.FI_Trans_Soc_LRHeader a " +
                    $"join dbo.FI_Trans_Soc_LRReadOnlyFields b on a.TransId = b.TransId " +
                    $"join dbo.FHeader h on a.TransId = h.TransId " +
                    $"Where a.LoanNo = {loanNo.ToString()}  " +
                    $"group by a.LoanNo,EMIDate, h.Date,b.EMIDate";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(script);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        AddlAmountForEMI data = new AddlAmountForEMI();
                        data.Date = Convert.ToDateTime(dt.Rows[i]["Date"]);
                        data.ChargesCr = Convert.ToDecimal(dt.Rows[i]["ChargesCr"]);
                        data.Calculated = false;
                        list.Add(data);
                    }
                }
            }            
            return list;
        }
        /// <summary>
        /// Produces the same schedule as CalculateEMI, except that chargesCrList starts empty, so
        /// no extra principal is ever added. A negative final remainder is also kept as it is
        /// instead of being reset to 0. actualEMIAmount stays 0 unless the reducing-balance branch
        /// runs with a positive amount, rate and tenure.
        /// </summary>
        public List<EMIData> CalculateEMI1(double loanAmount, int tenure, double interestRate,
            DateTime emiDate, long interestTypeId,long loanNo1,decimal roundoffAmount,
            out double actualEMIAmount)
        {

            actualEMIAmount = 0;

            List<EMIData> list = new List<EMIData>();
            try
            {
                System.String query;
                // A roundoffAmount of 0 means none was supplied, so the EMIRoundoffAmt stored on
                // the header with this TransId is used. An empty result or unparsable text leaves
                // it at 0, because TryParse writes 0 when it fails.
                if (loanNo1>0 && (roundoffAmount == 0))
                {
                    query = $"select EMIRoundoffAmt from dbo.FI_Trans_Soc_Header where TransId = {loanNo1.ToString()}";
                    string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                    if (!string.IsNullOrEmpty(result))
                    {
                        decimal.TryParse(result, out roundoffAmount);
                    }
                }
                
                // Stays empty in this method, so GetExtraAmountOnMonthAndYear returns 0 for every
                // period.
                List<AddlAmountForEMI> chargesCrList = new System.Collections.Generic.List<AddlAmountForEMI>();

                if (interestTypeId.Equals(Convert.ToInt64(MstIdsEnum.MI_SOC_INT_TYP_REDUCINGBALANCE)))
                {
                    // Any other inputs skip the schedule, leaving an empty list and
                    // actualEMIAmount 0.
                    if (loanAmount > 0 && interestRate > 0 && tenure > 0)
                    {
                        double tempRoundoffAmount = 0;
                        // Converts the annual percentage to a monthly fraction: 12 becomes 0.01.
                        double tempInterestRate = interestRate / (12 * 100);
                        decimal tenure2 = Convert.ToDecimal(tenure);
                        // The loan goes in as a negative present value so that Pmt returns a
                        // positive instalment. Example: 12000 at 0.01 over 12 periods gives
                        // 1066.19 after rounding to two decimals.
                        actualEMIAmount = Microsoft.VisualBasic.Financial.Pmt(tempInterestRate, Convert.ToDouble(tenure2), -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                        actualEMIAmount = Convert.ToDouble(Math.Round(Convert.ToDecimal(actualEMIAmount), 2));

                        // A positive round-off replaces the computed instalment for the whole
                        // schedule. Otherwise the rounded Pmt value is used, the same figure as
                        // actualEMIAmount.
                        if (roundoffAmount > 0)
                        {
                            tempRoundoffAmount = Convert.ToDouble(roundoffAmount);
                        }
                        else
                        {
                            tempRoundoffAmount = Microsoft.VisualBasic.Financial.Pmt(tempInterestRate, Convert.ToDouble(tenure2), -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                            tempRoundoffAmount = Convert.ToDouble(Math.Round(Convert.ToDecimal(tempRoundoffAmount), 2));
                        }

                        int rCount1 = 1;
                        DateTime rDate = emiDate;
                        // rCount1 and rDate advance every month, even when no row is added because
                        // the balance has already reached 0 or below.
                        while (rCount1 <= tenure)
                        {
                            EMIData data = new EMIData();
                            double beginingBalance = 0;
                            if (rCount1 == 1)
                            {
                                beginingBalance = loanAmount;
                            }
                            else
                            {
                                // After a period adds no row, the last row's EndingBalance stays
                                // unchanged, so every later period adds no row either.
                                beginingBalance = list[list.Count - 1].EndingBalance;
                            }
                           
                            if(beginingBalance>0)
                            {
                                double emiAmount = 0;
                                // Caps the instalment at the balance still owed, e.g. 500 left
                                // against a 1066.19 instalment gives 500.
                                if (tempRoundoffAmount < beginingBalance)
                                {
                                    emiAmount = tempRoundoffAmount;
                                }
                                else
                                {
                                    emiAmount = beginingBalance;
                                }
                                       
                                // Additional principal credited in the same calendar month and
                                // year as this instalment.
                                double TempDatewiseExtraAmount = Convert.ToDouble(GetExtraAmountOnMonthAndYear(rDate.Month, rDate.Year, chargesCrList));
                                // The number of periods the chosen instalment needs to clear the
                                // original loan: about 12 for 1066.19 on 12000 at 0.01, and about
                                // 12.85 for a round-off of 1000. PPmt and IPmt below use it with
                                // the original loanAmount, so each period's principal and interest
                                // follow that fixed schedule rather than the running balance.
                                double TotalNPer = Microsoft.VisualBasic.Financial.NPer(tempInterestRate, tempRoundoffAmount, -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                                double cummulativePrincB4 = 0;
                                // Holds the PPmt principal part for period rCount1, e.g. 946.19 in
                                // period 1 of the 12000 example.
                                double CummulativeIntB4 = Microsoft.VisualBasic.Financial.PPmt(tempInterestRate, Convert.ToDouble(rCount1), TotalNPer, -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                                // The ending balance is the opening balance less the rounded
                                // principal part and the month's credit: 12000 - 946.19 - 0 =
                                // 11053.81. When the principal part reaches the opening balance,
                                // the value stays 0, which marks the closing period.
                                if (beginingBalance - CummulativeIntB4 > 0)
                                {
                                    cummulativePrincB4 = beginingBalance - Convert.ToDouble(Math.Round(CummulativeIntB4, 2)) - TempDatewiseExtraAmount;
                                }                               

                                double principalAmount = 0;
                                // While a balance remains, the scheduled principal part is used;
                                // otherwise the whole opening balance is paid as principal.
                                if (cummulativePrincB4 > 0)
                                {
                                    principalAmount = Microsoft.VisualBasic.Financial.PPmt(tempInterestRate, Convert.ToDouble(rCount1), TotalNPer, -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                                    principalAmount = Convert.ToDouble(Math.Round(Convert.ToDecimal(principalAmount), 2));
                                }
                                else
                                {
                                    principalAmount = beginingBalance;
                                }
                                // The month's credit counts as principal. With 500 extra in period
                                // 1, principal becomes 1446.19 and the ending balance 10553.81, so
                                // credits shorten the schedule.
                                principalAmount += TempDatewiseExtraAmount;
                                // Interest for the period from the fixed schedule, e.g. 120 in
                                // period 1.
                                double intAmount = Microsoft.VisualBasic.Financial.IPmt(tempInterestRate, Convert.ToDouble(rCount1), TotalNPer, -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                                intAmount = Convert.ToDouble(Math.Round(Convert.ToDecimal(intAmount), 2));

                                double totalPayment = principalAmount + intAmount;
                                data.InstallmentDate = rDate;
                                data.BeginingBalance = beginingBalance;                                
                                // An ending balance of exactly 0 marks the closing row, whose
                                // EMIAmount is the capped amount plus interest. Other rows show
                                // the plain instalment, with the extra credit excluded.
                                if (cummulativePrincB4 == 0)
                                {
                                    data.EMIAmount = emiAmount+ intAmount;
                                }
                                else
                                {
                                    data.EMIAmount = emiAmount;
                                }
                                data.ExtraAmount = TempDatewiseExtraAmount;
                                data.TotalPayment = totalPayment;
                                data.Principle = principalAmount;
                                data.IntrestAmount = intAmount;
                                // Becomes the next period's opening balance.
                                data.EndingBalance = cummulativePrincB4;
                                data.Period = rCount1;
                                list.Add(data);
                            }
                            rCount1++;
                            rDate = rDate.AddMonths(1);
                        }
                    }


                }
                else if (interestTypeId.Equals(Convert.ToInt64(MstIdsEnum.MI_SOC_INT_TYP_FLATRATE)))
                {
                    // A flat rate charges equal principal and equal interest on the full loan each
                    // month. Example: 12000 at 12% over 12 months gives 1000 principal plus 120
                    // interest, an instalment of 1120.
                    double pAm = loanAmount / tenure;
                    // Multiplying and then dividing by tenure cancels out, leaving loanAmount *
                    // rate / 1200 per month. With tenure 0 the loop below never runs, and the list
                    // stays empty.
                    double intAmount = (loanAmount * interestRate * tenure) / 1200 / tenure;
                    double emiAmount = pAm + intAmount;
                    int rCount1 = 1;
                    DateTime rDate = emiDate;
                    while (rCount1 <= tenure)
                    {
                        double ebAm = 0;
                        double beginingBalance = 0;
                        if (rCount1 == 1)
                        {
                            beginingBalance = loanAmount;
                            ebAm = loanAmount - pAm;
                        }
                        else
                        {
                            // The balance falls by the same principal each month, reaching 0 after
                            // the last period apart from floating-point residue.
                            beginingBalance = list[list.Count - 1].EndingBalance;
                            ebAm = beginingBalance - pAm;
                        }
                        list.Add(new EMIData() { Period = rCount1, InstallmentDate = rDate, EMIAmount = emiAmount, EndingBalance = ebAm, IntrestAmount = intAmount, Principle = pAm, BeginingBalance = beginingBalance });
                        rCount1++;
                        rDate = rDate.AddMonths(1);
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception is shown as an error message instead of propagating. The rows built
                // before it still get the last-row adjustment and are returned.
                new MSGHelper().MessageBox(MessageType.Error, ex.Message);
            }

            // A positive balance left after the last row is added to that row's BeginingBalance
            // and Principle, so the row closes at 0 and its EMIAmount becomes principal plus
            // interest. Example: a round-off of 1000 on 12000 at 0.01 needs about 12.85 periods,
            // so the balance remaining after period 12 is folded into row 12.
            if(list != null && list.Count>0 && list[list.Count - 1].EndingBalance > 0)
            {
                list[list.Count - 1].BeginingBalance = list[list.Count - 1].BeginingBalance + list[list.Count - 1].EndingBalance;
                list[list.Count - 1].Principle = list[list.Count - 1].Principle + list[list.Count - 1].EndingBalance;
                list[list.Count - 1].EndingBalance = 0;
                list[list.Count - 1].EMIAmount = list[list.Count - 1].Principle + list[list.Count - 1].IntrestAmount;
            }

            return list;
        }
        /// <summary>
        /// Builds the schedule for loanNo and applies that loan's additional principal credits in
        /// the months they fall. For a loanNo of 0 or less, no credits are loaded and the result
        /// matches CalculateEMI1, except for how a negative final remainder is handled.
        /// </summary>
        public List<EMIData> CalculateEMI(double loanAmount, int tenure, double interestRate, 
            DateTime emiDate, long interestTypeId, long loanNo, decimal roundoffAmount, out double actualEMIAmount)
        {

            actualEMIAmount = 0;

            List<EMIData> list = new List<EMIData>();
            try
            {
                System.String query;
                // Looks up the round-off in the same way as CalculateEMI1, from the header whose
                // TransId is loanNo.
                if (loanNo > 0 && (roundoffAmount == 0))
                {
                    query = $"select EMIRoundoffAmt from dbo.FI_Trans_Soc_Header where TransId = {loanNo.ToString()}";
                    string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                    if (!string.IsNullOrEmpty(result))
                    {
                        decimal.TryParse(result, out roundoffAmount);
                    }
                }

                // Credits are loaded once here and filtered by month inside the loop.
                List<AddlAmountForEMI> chargesCrList = GetChargesCrByLoanNo(loanNo);

                if (interestTypeId.Equals(Convert.ToInt64(MstIdsEnum.MI_SOC_INT_TYP_REDUCINGBALANCE)))
                {
                    if (loanAmount > 0 && interestRate > 0 && tenure > 0)
                    {
                        double tempRoundoffAmount = 0;
                        double tempInterestRate = interestRate / (12 * 100);
                        decimal tenure2 = Convert.ToDecimal(tenure);
                        actualEMIAmount= Microsoft.VisualBasic.Financial.Pmt(tempInterestRate, Convert.ToDouble(tenure2), -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                        actualEMIAmount = Convert.ToDouble(Math.Round(Convert.ToDecimal(actualEMIAmount), 2));

                        if (roundoffAmount > 0)
                        {
                            tempRoundoffAmount = Convert.ToDouble(roundoffAmount);
                        }
                        else
                        {
                            tempRoundoffAmount = Microsoft.VisualBasic.Financial.Pmt(tempInterestRate, Convert.ToDouble(tenure2), -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                            tempRoundoffAmount = Convert.ToDouble(Math.Round(Convert.ToDecimal(tempRoundoffAmount), 2));
                        }

                        int rCount1 = 1;
                        DateTime rDate = emiDate;
                        // Each month either adds a row or, once the balance is not positive, adds
                        // nothing but still advances the period and the date.
                        while (rCount1 <= tenure)
                        {
                            EMIData data = new EMIData();
                            double beginingBalance = 0;
                            if (rCount1 == 1)
                            {
                                beginingBalance = loanAmount;
                            }
                            else
                            {
                                beginingBalance = list[list.Count - 1].EndingBalance;
                            }

                            if (beginingBalance > 0)
                            {
                                double emiAmount = 0;
                                if (tempRoundoffAmount < beginingBalance )
                                {
                                    emiAmount = tempRoundoffAmount;
                                }
                                else
                                {
                                    emiAmount = beginingBalance;
                                }

                                double TempDatewiseExtraAmount = Convert.ToDouble(GetExtraAmountOnMonthAndYear(rDate.Month, rDate.Year, chargesCrList));
                                double TotalNPer = Microsoft.VisualBasic.Financial.NPer(tempInterestRate, tempRoundoffAmount, -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                                double cummulativePrincB4 = 0;
                                double CummulativeIntB4 = Microsoft.VisualBasic.Financial.PPmt(tempInterestRate, Convert.ToDouble(rCount1), TotalNPer, -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                                if (beginingBalance - CummulativeIntB4 > 0)
                                {
                                    // The month's credit lowers the balance directly, so rows stop
                                    // before tenure once the balance reaches 0.
                                    cummulativePrincB4 = beginingBalance - Convert.ToDouble(Math.Round(CummulativeIntB4, 2)) - TempDatewiseExtraAmount;
                                }

                                double principalAmount = 0;
                                if (cummulativePrincB4 > 0)
                                {
                                    principalAmount = Microsoft.VisualBasic.Financial.PPmt(tempInterestRate, Convert.ToDouble(rCount1), TotalNPer, -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                                    principalAmount = Convert.ToDouble(Math.Round(Convert.ToDecimal(principalAmount), 2));
                                }
                                else
                                {
                                    // In the closing period, the credit is subtracted here and
                                    // added back below, so the principal equals the whole opening
                                    // balance. A negative remainder is reset to 0, so the row
                                    // closes at 0 and the next period adds no row.
                                    principalAmount = beginingBalance - TempDatewiseExtraAmount;
                                    cummulativePrincB4 = 0;
                                }
                                principalAmount += TempDatewiseExtraAmount;
                                double intAmount = Microsoft.VisualBasic.Financial.IPmt(tempInterestRate, Convert.ToDouble(rCount1), TotalNPer, -loanAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
                                intAmount = Convert.ToDouble(Math.Round(Convert.ToDecimal(intAmount), 2));

                                double totalPayment = principalAmount + intAmount;
                                data.InstallmentDate = rDate;
                                data.BeginingBalance = beginingBalance;
                                // The closing row's EMIAmount includes that period's interest on
                                // top of the capped amount.
                                if (cummulativePrincB4 == 0)
                                {
                                    data.EMIAmount = emiAmount + intAmount;
                                }
                                else
                                {
                                    data.EMIAmount = emiAmount;
                                }
                                data.ExtraAmount = TempDatewiseExtraAmount;
                                data.TotalPayment = totalPayment;
                                data.Principle = principalAmount;
                                data.IntrestAmount = intAmount;
                                data.EndingBalance = cummulativePrincB4;
                                data.Period = rCount1;
                                list.Add(data);
                            }
                            rCount1++;
                            rDate = rDate.AddMonths(1);
                        }
                    }


                }
                else if (interestTypeId.Equals(Convert.ToInt64(MstIdsEnum.MI_SOC_INT_TYP_FLATRATE)))
                {
                    // Flat-rate rows are built as in CalculateEMI1, and the loaded credits are not
                    // applied in this branch.
                    double pAm = loanAmount / tenure;
                    double intAmount = (loanAmount * interestRate * tenure) / 1200 / tenure;
                    double emiAmount = pAm + intAmount;
                    int rCount1 = 1;
                    DateTime rDate = emiDate;
                    while (rCount1 <= tenure)
                    {
                        double ebAm = 0;
                        double beginingBalance = 0;
                        if (rCount1 == 1)
                        {
                            beginingBalance = loanAmount;
                            ebAm = loanAmount - pAm;
                        }
                        else
                        {
                            beginingBalance = list[list.Count - 1].EndingBalance;
                            ebAm = beginingBalance - pAm;
                        }
                        list.Add(new EMIData() { Period = rCount1, InstallmentDate = rDate, EMIAmount = emiAmount, EndingBalance = ebAm, IntrestAmount = intAmount, Principle = pAm, BeginingBalance = beginingBalance });
                        rCount1++;
                        rDate = rDate.AddMonths(1);
                    }
                }

            }
            catch (Exception ex)
            {
                new MSGHelper().MessageBox(MessageType.Error, ex.Message);
            }

            // Applies the same last-row adjustment as CalculateEMI1, folding a positive leftover
            // balance into the final row.
            if (list != null && list.Count > 0 && list[list.Count - 1].EndingBalance > 0)
            {
                list[list.Count - 1].BeginingBalance = list[list.Count - 1].BeginingBalance + list[list.Count - 1].EndingBalance;
                list[list.Count - 1].Principle = list[list.Count - 1].Principle + list[list.Count - 1].EndingBalance;
                list[list.Count - 1].EndingBalance = 0;
                list[list.Count - 1].EMIAmount = list[list.Count - 1].Principle + list[list.Count - 1].IntrestAmount;
            }

            return list;
        }  
        /// <summary>
        /// Sums ChargesCr over every entry in the given calendar month and year, ignoring the day;
        /// no match gives 0. Example: 500 on 10 Mar and 200 on 25 Mar, with an instalment on 5 Mar,
        /// gives 700.
        /// </summary>
        private decimal GetExtraAmountOnMonthAndYear(int month, int year, List<AddlAmountForEMI> list)
        {
            List<AddlAmountForEMI> extraAmounts = list.Where(x => x.Date.Month.Equals(month) && x.Date.Year.Equals(year)).ToList();
            if(extraAmounts!=null)
            {
                return extraAmounts.Sum(x => x.ChargesCr);
            }
            return 0;
        }
    }

    class LoanICColumnsData
    {

    }
    /// <summary>
    /// Defines the loan account combo-box column, mapped to the master table's TransId and offering
    /// a context menu. The caller supplies the position and address.
    /// </summary>
    public struct Soc_LICLoanAccId
    {
        public TransColumnPropertiesData colData;
        public Soc_LICLoanAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.LoanAccId.ToString();
            colData.DataType = FDataTypes.ComboBox.ToString();
            colData.Caption = "Loan A/C";            
            colData.TableName = FTables.MasterTable.ToString();
            colData.TableColumnName = FCols.TransId.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.RequiredContextMenu = true;
        }
    }

    /// <summary>
    /// Defines the loan details button column, with a tooltip that mentions the last interest
    /// calculation date.
    /// </summary>
    public struct LoanDetails
    {
        public TransColumnPropertiesData colData;
        public LoanDetails(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.LoanDetails.ToString();
            colData.Caption = "Loan Details";
            colData.DataType = FDataTypes.Button.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.ToolTip = "Loan Details With Last Int Cal Date";
        }
    }

    /// <summary>
    /// Read-only radio-button column for the loan type.
    /// </summary>
    public struct Soc_LICLoanTypeId
    {
        public TransColumnPropertiesData colData;
        public Soc_LICLoanTypeId(int position, string address) 
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.LoanTypeId.ToString();
            colData.DataType = FDataTypes.RadioButton.ToString();
            colData.Caption = "Loan Type";
            colData.IsReadOnly = true;
            colData.Position = position;
            colData.Address = address;            
        }
    }

    /// <summary>
    /// Interest account column that is hidden, read-only and required at once.
    /// </summary>
    public struct Soc_LICInterestAcc
    {
        public TransColumnPropertiesData colData;
        public Soc_LICInterestAcc(int position, string address) 
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.InterestAccId.ToString();
            colData.DataType = FDataTypes.RadioButton.ToString();
            colData.Caption = "Interest A/C";
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
            colData.IsHidden = true;
            colData.IsRequired = true;

        }
    }
    /// <summary>
    /// Read-only radio-button column for the interest type, with no table mapping.
    /// </summary>
    public struct Soc_LICInterestType
    {
        public TransColumnPropertiesData colData;
        public Soc_LICInterestType(int position, string address) 
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.IntrestTypeId.ToString();            
            colData.DataType = FDataTypes.RadioButton.ToString();
            colData.Caption = "Interest Type";            
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
        }
    }

    /// <summary>
    /// Editable date column mapped to the master table's AmendDate.
    /// </summary>
    public struct Soc_LICFromDate
    {
        public TransColumnPropertiesData colData;
        public Soc_LICFromDate(int position, string address) 
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.FromDate.ToString();
            colData.DataType = FDataTypes.Date.ToString();
            colData.Caption = "From Date";
            colData.Position = position;           
            colData.Address = address;
            colData.TableName = FTables.MasterTable.ToString();
            colData.TableColumnName = FCols.AmendDate.ToString();
        }
    }

    /// <summary>
    /// Read-only date column with no table mapping.
    /// </summary>
    public struct Soc_LICToDate
    {
        public TransColumnPropertiesData colData;
        public Soc_LICToDate(int position, string address)
        {
            colData = new TransColumnPropertiesData();            
            colData.ColumnName = SocERPCols.ToDate.ToString();
            colData.DataType = FDataTypes.Date.ToString();
            colData.Caption = "To Date";
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
        }
    }
}
