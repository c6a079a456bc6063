/*
 * Computes payroll figures on dynamic transaction rows: earnings and deduction totals by pay
 * component type, net and final salary with a round-off, per-day proration, formula-driven
 * component amounts, leave balances and the number of days in the selected month. Most methods
 * fetch the body rows through _dexph and write results back into the same row objects with
 * AssignKeyValue, so their effects show up on shared rows rather than in return values.
 * GetTotalNoofDaysInaMonth stores TotalNoofDays in the header data, and CalculatePerDayAmount
 * reads it back, so it has to run first. Both net salary methods write NetSalary and then call
 * CalculateFinalNet, which reads NetSalary again.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace EvnoVel.Transactions
{
    /// <summary>
    /// Both helper fields must be assigned before any method that uses them is called; in a default
    /// instance they are null and calls through them throw NullReferenceException.
    /// </summary>
    public struct PayrollCalculationHelper
    {
        /// <summary>
        /// Supplies the body BFD and the body row collection for most methods here.
        /// </summary>
        FI_TransDesigner.Helpers.FIDevExpHelper _dexph;
        /// <summary>
        /// Used only by FillBasicAmountFromMain, to locate the body BFD.
        /// </summary>
        public FI_TransDesigner.Helpers.LandevelDesignerHelper _fdh;

        /// <summary>
        /// Sums Amount over the body rows of btnbfd, split by the Id of each row's
        /// PayComponentTypeId; rows of any other type are ignored. For example, earnings rows of
        /// 1000 and 200 and a deductions row of 150 give EarningsAmt 1200 and DeductionsAmt 150.
        /// The totals are written into bodyData and the same object is returned.
        /// </summary>
        public FI_TransDesigner.TransData.FTransDynamicData CalculateSumOfEarningsandDeductions(FI_TransDesigner.TransData.FTransDynamicData bodyData, FI_TransDesigner.TransData.BFD btnbfd)
        {

            var bodySource = _dexph.GetBodyDataSource(btnbfd);

            // Both sides are converted to Int64 so that the cell Id can be compared with the enum
            // member's numeric value.
            decimal totalEarningsAmt = bodySource.Where(y => (Convert.ToInt64(y.GetCMDTValue(PRTansCols.PayComponentTypeId.ToString()).Id) == Convert.ToInt64(MstIdsEnum.EARNINGS))).Sum(x =>x.GetDecimalTValue(PRTansCols.Amount.ToString()));
            decimal totalDeductionsAmt = bodySource.Where(y => (Convert.ToInt64(y.GetCMDTValue(PRTansCols.PayComponentTypeId.ToString()).Id) == Convert.ToInt64(MstIdsEnum.DEDUCTIONS))).Sum(x => x.GetDecimalTValue(PRTansCols.Amount.ToString()));

            bodyData.AssignKeyValue(PRTansCols.EarningsAmt.ToString(), totalEarningsAmt);
            bodyData.AssignKeyValue(PRTansCols.DeductionsAmt.ToString(), totalDeductionsAmt);

            return bodyData;
        }

        /// <summary>
        /// For every body row, NetSalary = EarningsAmt − DeductionsAmt, and FinalSalary is then
        /// adjusted by the round-off. A null or empty body leaves everything unchanged.
        /// </summary>
        public void CalculateTotalNetSalary(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            var GetBFD= _dexph.GetBFD(FTabs.Body.ToString(), configData);
            var bodySource = _dexph.GetBodyDataSource(GetBFD);
            if (bodySource != null && bodySource.Count>0)
            {
                for (int i = 0; i < bodySource.Count; i++)
                {
                    decimal totalEarningsAmt = bodySource[i].GetDecimalTValue(PRTansCols.EarningsAmt.ToString());
                    decimal totalDeductionsAmt = bodySource[i].GetDecimalTValue(PRTansCols.DeductionsAmt.ToString());
                    decimal netSalaryAmt = totalEarningsAmt - totalDeductionsAmt;
                    bodySource[i].AssignKeyValue(PRTansCols.NetSalary.ToString(), netSalaryAmt);
                    // FinalSalary is seeded with the net value; CalculateFinalNet then overwrites
                    // it with net plus round-off.
                    bodySource[i].AssignKeyValue(PRTansCols.FinalSalary.ToString(), netSalaryAmt);

                    CalculateFinalNet(configData, bodySource[i]);
                }
            }
           
        }

        /// <summary>
        /// Does the same work as one pass of the loop in CalculateTotalNetSalary, but for a single
        /// given row.
        /// </summary>
        public void CalculateTotalNetSalaryRowWise(FI_TransDesigner.TransData.FTransFeaturesData configData, FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            decimal totalEarningsAmt = rowData.GetDecimalTValue(PRTansCols.EarningsAmt.ToString());
            decimal totalDeductionsAmt = rowData.GetDecimalTValue(PRTansCols.DeductionsAmt.ToString());
            decimal netSalaryAmt = totalEarningsAmt - totalDeductionsAmt;
            rowData.AssignKeyValue(PRTansCols.NetSalary.ToString(), netSalaryAmt);
            rowData.AssignKeyValue(PRTansCols.FinalSalary.ToString(), netSalaryAmt);

            CalculateFinalNet(configData, rowData);
        }

        /// <summary>
        /// Reads NetSalary, lets SetRounoffInRow work on the FinalSalary column using the header
        /// data, then reads the row's Roundoff. FinalSalary becomes net plus the signed round-off
        /// in both branches: with a net of 1234.60, a Roundoff of 0.40 gives 1235.00 and a Roundoff
        /// of −0.60 gives 1234.00.
        /// </summary>
        public void CalculateFinalNet(FI_TransDesigner.TransData.FTransFeaturesData configData, FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            decimal cmpNetSalaryAmt = rowData.GetDecimalTValue(PRTansCols.NetSalary.ToString());
            new LandevelTransHelper().SetRounoffInRow(PRTansCols.FinalSalary.ToString(), cmpNetSalaryAmt, configData._headerData, rowData);
            decimal roundoffAmt = rowData.GetDecimalTValue(PRTansCols.Roundoff.ToString());
            if (roundoffAmt < 0)
                rowData.AssignKeyValue(PRTansCols.FinalSalary.ToString(), (cmpNetSalaryAmt - Math.Abs(roundoffAmt)));
            else
                rowData.AssignKeyValue(PRTansCols.FinalSalary.ToString(), (cmpNetSalaryAmt + roundoffAmt));
        }

        /// <summary>
        /// Divides by the header's TotalNoofDays; for example, 30000 over 30 days gives 1000. When
        /// that value is 0, decimal division throws DivideByZeroException.
        /// </summary>
        public decimal CalculatePerDayAmount(decimal calcAmount, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            decimal totalDaysInaMonth = configData._headerData.GetDecimalTValue(PRTansCols.TotalNoofDays.ToString());
            return (calcAmount / totalDaysInaMonth);
        }

        /// <summary>
        /// Multiplies the per-day amount by the paid days; for example, 1000 × 26 paid days gives
        /// 26000.
        /// </summary>
        public decimal CalculateActualAmountasPerPerDayAmountLOPDays(decimal perDayAmount, decimal paidDays, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            return (perDayAmount * paidDays);
        }

        /// <summary>
        /// Copies rowData's BasicAmount into the Amount of the first body row whose pay component
        /// the database maps to basic pay. Rows with a component Id of 0 or less are skipped
        /// without a query.
        /// </summary>
        public void FillBasicAmountFromMain(FI_TransDesigner.TransData.FTransFeaturesData configData,FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            var GetBFD= _fdh.GetBFD(FTabs.Body.ToString(), configData);
            var bodySource = _dexph.GetBodyDataSource(GetBFD);
            if (bodySource != null && bodySource.Count > 0)
            {
                for (int i = 0; i < bodySource.Count; i++)
                {
                    if (bodySource[i].GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id > 0)
                    {
                        // The query returns 1 when Payroll_MstPayComponents has this MstId with
                        // the basic-pay ComponentId, and 0 otherwise.
                        string qry = "if exists(select MstId from  dbo.Payroll_MstPayComponents where MstId =" + bodySource[i].GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id.ToString() + " and ComponentId = " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.BASICPAY).ToString() + ")" + Environment.NewLine + "select 1" + Environment.NewLine + "else" + Environment.NewLine + "select 0";
                        GetDataBaseResultHelper _gddrh = new GetDataBaseResultHelper();
                        // Any result other than the string "1" counts as not basic pay.
                        bool b= _gddrh.GetResultFromDB(qry).Equals("1");
                        if (b)
                        {
                            bodySource[i].AssignKeyValue(PRTansCols.Amount.ToString(), rowData.GetDecimalTValue(PRTansCols.BasicAmount.ToString()));
                            // Stops after the first match, so at most one row receives the basic
                            // amount.
                            break;
                        }

                    }

                }
            }

        }

        /// <summary>
        /// Rows whose FormulaVariant contains a $$ token get their Amount replaced by the evaluated
        /// formula. Rows are handled in order, so a formula that points to a later formula row
        /// reads that row's Amount before it has been recomputed.
        /// </summary>
        public void FormulaCalculationProcess(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            var GetBFD = _dexph.GetBFD(FTabs.Body.ToString(), configData);
            var bodySource = _dexph.GetBodyDataSource(GetBFD);
            if (bodySource != null && bodySource.Count > 0)
            {
                for (int i = 0; i < bodySource.Count; i++)
                {
                    if (!string.IsNullOrEmpty(bodySource[i].GetStringTValue(PRTansCols.FormulaVariant.ToString())))
                    {
                        string formula = bodySource[i].GetStringTValue(PRTansCols.FormulaVariant.ToString());
                        if (formula.Contains("$$"))
                        {
                            decimal result = Evaluate(RecursiveString(formula, bodySource));
                            bodySource[i].AssignKeyValue(PRTansCols.Amount.ToString(), result);
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Tokens have the form $$&lt;PayComponentId&gt;@@. The first token is replaced with the
        /// Amount of the first row carrying that component Id, and the method recurses until no $$
        /// remains. A token with no matching row is replaced with an empty string. Input without $$
        /// returns string.Empty, so callers pass only formulas that contain it.
        /// </summary>
        public string RecursiveString(string baseFormulaStr, ObservableCollection<FTransDynamicData> bodySource)
        {
            string str = string.Empty;
            if (baseFormulaStr.Contains("$$"))
            {
                // Takes the text between the first $$ and the next @@: "$$12@@*0.5" yields "12".
                // Without a following @@, IndexOf returns −1 and Remove throws
                // ArgumentOutOfRangeException; a non-numeric name makes Convert.ToInt64 throw
                // FormatException.
                string variableName = baseFormulaStr.Substring(baseFormulaStr.IndexOf("$$") + 2).Remove(baseFormulaStr.Substring(baseFormulaStr.IndexOf("$$") + 2).IndexOf("@@"));
                string variableAmt = string.Empty;
                var leavesandAbsents = bodySource.Where(x => x.GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id.Equals(Convert.ToInt64(variableName))).ToList();
                if (leavesandAbsents != null && leavesandAbsents.Count > 0)
                {
                    variableAmt = leavesandAbsents[0].GetDecimalTValue(PRTansCols.Amount.ToString()).ToString();

                }

                 // Replace changes every occurrence of this exact token at once. With an Amount of
                 // 500, "$$12@@+$$12@@" becomes "500+500" in one step.
                 str = (baseFormulaStr).Replace("$$" + variableName + "@@", variableAmt);
                if (str.Contains("$$"))
                    str = RecursiveString(str, bodySource);
                    
                

            }
            return str;
        }

        /// <summary>
        /// Evaluates an arithmetic string with DataTable's expression engine; the column's decimal
        /// type gives the result as a decimal.
        /// </summary>
        internal static decimal Evaluate(string expression)
        {
            try
            {
                DataTable table = new DataTable();
                // A DataColumn expression does the arithmetic. Any parse or evaluation error, such
                // as an empty operand left by an unmatched token, is passed to the caller with the expression.
                table.Columns.Add("Eval", typeof(decimal), expression);
                // One row is added so that the expression column has a row to compute its value
                // in.
                table.Rows.Add(0);

                return (decimal)table.Rows[0]["Eval"];
            }
            catch (Exception ex)
            {
                // Wraps the failure and includes the expression text, so the failing formula can
                // be identified.
                throw new InvalidOperationException("Pay component formula could not be evaluated: " + expression, ex);
            }
           
        }

        /// <summary>
        /// BalanceLeaves = OpeningLeaves + MonthlyLeaves − LeavesTaken; for example, 5 + 1.5 − 2
        /// gives 4.5. A negative result is stored as it is.
        /// </summary>
        public void CalculateBalanceLeavesInLeavesDetailsTab(FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            decimal totalLeaves = rowData.GetDecimalTValue(PRTansCols.OpeningLeaves.ToString()) + rowData.GetDecimalTValue(PRTansCols.MonthlyLeaves.ToString());
            totalLeaves -= rowData.GetDecimalTValue(PRTansCols.LeavesTaken.ToString());
            rowData.AssignKeyValue(PRTansCols.BalanceLeaves.ToString(), totalLeaves);

        }

        /// <summary>
        /// Stores the day count of the header's selected month as TotalNoofDays. It stays 0 when
        /// YearId or MonthId is null, when the year Id is not positive, or when the month Id
        /// matches no case.
        /// </summary>
        public void GetTotalNoofDaysInaMonth(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            decimal totalDaysInaMonth = 00;

            if (configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString())!=null)
            {
                if (configData._headerData.GetCMDTValue(PRTansCols.MonthId.ToString()) != null)
                {

                    if (configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString()).Id > 0)
                    {
                        if (configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString()).Id > 0)
                        {
                            int year = 00;
                            // The year comes from the YearId display Name. If that Name does not
                            // parse, year stays 0, which passes the % 4 test, so February gets 29.
                            // "2024" gives 29 and "2023" gives 28.
                            int.TryParse(configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString()).Name, out year);
                            switch (configData._headerData.GetCMDTValue(PRTansCols.MonthId.ToString()).Id)
                            {
                                case (long)MstIdsEnum.January: //JAN
                                    {
                                        totalDaysInaMonth = 31;
                                        break;
                                    }
                                
                                case (long)MstIdsEnum.February: //FEB
                                    {
                                        if (year % 4 == 0)
                                        {
                                            totalDaysInaMonth = 29;
                                            break;
                                        }
                                        else
                                        {
                                            totalDaysInaMonth = 28;
                                            break;
                                        }                                    
                                    }
                                case (long)MstIdsEnum.March: //MAR
                                    {
                                        totalDaysInaMonth = 31;
                                        break;
                                    }
                                case (long)MstIdsEnum.April: //APR
                                    {
                                        totalDaysInaMonth = 30;
                                        break;
                                    }
                                case (long)MstIdsEnum.May: //MAY
                                    {
                                        totalDaysInaMonth = 31;
                                        break;
                                    }
                                case (long)MstIdsEnum.June: //JUN
                                    {
                                        totalDaysInaMonth = 30;
                                        break;
                                    }
                                case (long)MstIdsEnum.July: //JUL
                                    {
                                        totalDaysInaMonth = 31;
                                        break;
                                    }
                                case (long)MstIdsEnum.August: //AUG
                                    {
                                        totalDaysInaMonth = 31;
                                        break;
                                    }
                                case (long)MstIdsEnum.September: //SEP
                                    {
                                        totalDaysInaMonth = 30;
                                        break;
                                    }
                                case (long)MstIdsEnum.October: //OCT
                                    {
                                        totalDaysInaMonth = 31;
                                        break;
                                    }
                                case (long)MstIdsEnum.November: //NOV
                                    {
                                        totalDaysInaMonth = 30;
                                        break;
                                    }
                                case (long)MstIdsEnum.December: //DEC
                                    {
                                        totalDaysInaMonth = 31;
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            

            // The value is stored even when it is 0, typed as FNumeric, and CalculatePerDayAmount
            // later divides by it.
            configData._headerData.AddMemberToDict(PRTansCols.TotalNoofDays.ToString(), FDataTypes.FNumeric.ToString(), totalDaysInaMonth);

        }
    }
}
