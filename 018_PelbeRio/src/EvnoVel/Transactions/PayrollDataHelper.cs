/*
 * Fills designer grids for payroll transactions and computes payslip amounts. Each filler runs a
 * SQL text or stored procedure, starts a new row from the grid's default dictionary and copies
 * every result column into it by name. GetEmployeeDataInPayslip drives the payslip path. It clears
 * the body and loads one row per employee, and attaches each employee's pay-component sub-grid.
 * Next it builds leave details, which set LOP days. Then it recomputes paid days and every amount,
 * and finally net salary. That order matters because LOP days feed paid days, which scale every
 * amount. Leave-ledger balance lookups and a ledger insert-query builder sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using CalroVio.Enums;

namespace EvnoVel.Transactions
{
    /// <summary>
    /// Payroll grid-filling operations; apart from the three helper fields, all state they read or
    /// change lives in the configData, BFD and row objects passed in.
    /// </summary>
    public struct PayrollDataHelper
    {
        /// <summary>
        /// Grid-side helper used to read a grid's body dictionary and data source, add rows, clear
        /// the body and resolve BFDs.
        /// </summary>
        private FI_TransDesigner.Helpers.FIDevExpHelper _dexph;
        /// <summary>
        /// Resolves the Body tab BFD for both the main transaction config and sub-window configs.
        /// </summary>
        private FI_TransDesigner.Helpers.LandevelDesignerHelper _fdh;
        /// <summary>
        /// Payroll arithmetic: month day count, per-day proration, earnings/deductions totals,
        /// leave balances and net salary.
        /// </summary>
        private PayrollCalculationHelper _payrollCalHelper;
      
        /// <summary>
        /// Appends one row per component of the pay structure whose basis is absolute, base or slab
        /// formula, ordered by component type then sequence, and stamps each row with employeeId.
        /// Any exception is caught and discarded, so rows added before a failure stay in the grid.
        /// </summary>
        public void AbsoluteComponentsBodyFilling(long employeeId, FI_TransDesigner.TransData.BFD absolutebfd, long paystructureId)
        {
            try
            {
                // A pay structure id of zero or less adds nothing.
                if (paystructureId > 0)
                {
                    // Column aliases match the grid's keys, because the loop below assigns values
                    // purely by result column name.
                    string payrollstructurecomponentdataQuery = @"  select ps.PayComponentId as PayComponentId,pc.ComponentTypeId as PayComponentTypeId,
                    pc.BasisId as BasisId,pc.BaseFormulaWithId as FormulaVariant
                    from dbo.MstPayStructureComponents ps
                    join dbo. Payroll_MstPayComponents pc on pc.MstId=ps.PayComponentId
                    where ps.MstId = " + paystructureId.ToString() + " and pc.BasisId in( " + Convert.ToInt64(MstIdsEnum.AbsoluteFormula).ToString() + "," + Convert.ToInt64(MstIdsEnum.BaseFormula).ToString() + "," + Convert.ToInt64(MstIdsEnum.SlabFormula).ToString() + ") order by PayComponentTypeId,pc.Sequence";

                    DataTable dtpayrollstructurecomponentdata = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(payrollstructurecomponentdataQuery);

                    if (dtpayrollstructurecomponentdata != null && dtpayrollstructurecomponentdata.Rows.Count > 0)
                    {
                        for (int payrollstructurecomponentdatarow = 0; payrollstructurecomponentdatarow < dtpayrollstructurecomponentdata.Rows.Count; payrollstructurecomponentdatarow++)
                        {
                            // Each row starts from the grid's defaults, so grid columns the query
                            // does not return keep their default values.
                            FI_TransDesigner.TransData.FTransDynamicData dynamicdata = new FI_TransDesigner.TransData.FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(absolutebfd)));

                            for (int col = 0; col < dtpayrollstructurecomponentdata.Columns.Count; col++)
                            {
                                // Employee is not a query column, so it is assigned separately on
                                // every row.
                                dynamicdata.AssignKeyValue(PRTansCols.Employee.ToString(), employeeId);
                                dynamicdata.AssignKeyValue(dtpayrollstructurecomponentdata.Columns[col].ColumnName.ToString(), dtpayrollstructurecomponentdata.Rows[payrollstructurecomponentdatarow][dtpayrollstructurecomponentdata.Columns[col].ColumnName.ToString()]);
                            }
                            _dexph.AddItemsToSource(absolutebfd, dynamicdata);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Appends base-formula components of the pay structure, but only through the employee's
        /// own position data. If that employee's stored PayStructureId is not paystructureId, the
        /// join returns no rows and nothing is added. Exceptions are caught and discarded as in
        /// AbsoluteComponentsBodyFilling.
        /// </summary>
        public void CalculatedComponentsBodyFilling(long employeeId, FI_TransDesigner.TransData.BFD calclulatedbfd, long paystructureId)
        {
            try
            {
                if (paystructureId > 0)
                {
                    // BEmployee carries the display name from dbo.MstName, and EmployeeId and
                    // PayStructureId come from the position data rather than the arguments.
                    string calculatedcomponentdataQuery = @" select 
                                       emp.MstId as EmployeeId,
                                       dbo.MstName(emp.MstId) as BEmployee,
                                       emp.PayStructureId as PayStructureId,
									   ps.PayComponentId as PayComponentId,
                                       pc.BaseFormula as FormulaVariant
                                       from dbo.mst m
                                       join dbo.Payroll_MstEmpPayPositionsData emp on m.MstId = emp.MstId
									       join dbo.MstPayStructureComponents ps on ps.MstId =emp.PayStructureId 
									   join dbo. Payroll_MstPayComponents pc on pc.MstId=ps.PayComponentId
                                       where  emp.PayStructureId =" + paystructureId.ToString() + "and pc.BasisId = "+ Convert.ToInt64(MstIdsEnum.BaseFormula).ToString() + "and emp.MstId = " + employeeId.ToString() + " ";
                    DataTable dtcalculatedcomponentdata = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(calculatedcomponentdataQuery);

                    if (dtcalculatedcomponentdata != null && dtcalculatedcomponentdata.Rows.Count > 0)
                    {
                        for (int calculatedcomponentdatarow = 0; calculatedcomponentdatarow < dtcalculatedcomponentdata.Rows.Count; calculatedcomponentdatarow++)
                        {
                            FI_TransDesigner.TransData.FTransDynamicData dynamicdata = new FI_TransDesigner.TransData.FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(calclulatedbfd)));

                            for (int col = 0; col < dtcalculatedcomponentdata.Columns.Count; col++)
                            {
                                dynamicdata.AssignKeyValue(dtcalculatedcomponentdata.Columns[col].ColumnName.ToString(), dtcalculatedcomponentdata.Rows[calculatedcomponentdatarow][dtcalculatedcomponentdata.Columns[col].ColumnName.ToString()]);
                            }
                            _dexph.AddItemsToSource(calclulatedbfd, dynamicdata);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Returns the net ledger balance, Sum(AddDays) minus Sum(LessDays), for one employee and
        /// leave type. It counts rows whose MonthId is 0 or monthId and whose YearId is 0 or
        /// yearId. The HAVING clause returns no row when the balance is not positive, so the result
        /// is then 0. Example: adds of 12 and takes of 5 return 7; adds of 3 and takes of 5 return
        /// 0.
        /// </summary>
        public decimal GetPendingLeaves(long employeeId,long leaveTypeId,long monthId,long yearId)
        {
            decimal pendingLeaves = 0;

            // A non-positive employee or leave type id returns 0 without querying.
            if (employeeId > 0 && leaveTypeId > 0)
            {
                string pendingLeavesQuery = @" select Sum(AddDays)-Sum(LessDays) as PendingLeaves from FI_Trans_Payroll_LeavesLedger a
                Where a.EmployeeId = " + employeeId.ToString() + " \r\n                and a.LeaveTypeId = " + leaveTypeId.ToString() + "\r\n                and MonthId in(0," + monthId.ToString() + ") and YearId In(0," + yearId.ToString() + ") having Sum(AddDays)-Sum(LessDays) > 0";
                string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(pendingLeavesQuery);

                if(!string.IsNullOrEmpty(result))
                {
                    // On a parse failure decimal.TryParse leaves pendingLeaves at 0. Parsing uses
                    // the current culture.
                    decimal.TryParse(result, out pendingLeaves);
                    return pendingLeaves;
                }                
            }
            else
            {
                return pendingLeaves;
            }

            return pendingLeaves;
        }

        /// <summary>
        /// Same balance as GetPendingLeaves but summed across every leave type of the employee,
        /// with the same 0 result for a non-positive total or employee id.
        /// </summary>
        public decimal GetPendingLeavesWithoutLeaveTypeId(long employeeId,long monthId, long yearId)
        {
            decimal pendingLeaves = 0;

            if (employeeId > 0)
            {
                string pendingLeavesQuery = @" select Sum(AddDays)-Sum(LessDays) as PendingLeaves from FI_Trans_Payroll_LeavesLedger a
 Where a.EmployeeId = " + employeeId.ToString() + "  \r\n and MonthId in(0," + monthId.ToString() + ") and YearId In(0," + yearId.ToString() + ") having Sum(AddDays)-Sum(LessDays) > 0";
                string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(pendingLeavesQuery);

                if (!string.IsNullOrEmpty(result))
                {
                    decimal.TryParse(result, out pendingLeaves);
                    return pendingLeaves;
                }
            }
            else
            {
                return pendingLeaves;
            }

            return pendingLeaves;
        }

        /// <summary>
        /// Only builds the insert text for one ledger entry; the caller runs it. AddDays credits
        /// and LessDays debits the balance that the ledger queries in this struct compute.
        /// </summary>
        public string PrepareLeavesLedgerQuery(long transId,int rno,long employeeId,long leaveTypeId,long monthId, long yearId, decimal addDays, decimal lessDays)
        {
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();

            keyValuePairs.Add("TransId", transId);
            keyValuePairs.Add("RNo", rno);
            keyValuePairs.Add("EmployeeId", employeeId);
            keyValuePairs.Add("LeaveTypeId", leaveTypeId);
            keyValuePairs.Add("MonthId", monthId);
            keyValuePairs.Add("YearId", yearId);
            keyValuePairs.Add("AddDays", addDays);
            keyValuePairs.Add("LessDays", lessDays);

            // The target table name is the enum member's name.
            return new TellaDex.Helpers.PrepareQueryHelper().PrepareInsertQuery(LAEnum.FI_Trans_Payroll_LeavesLedger.ToString(), keyValuePairs);
        }

        /// <summary>
        /// Rebuilds the payslip body for the header's selection and returns the same configData.
        /// Rows are added first, then leave details set LOP days. Paid days and amounts are
        /// recalculated next, and net salary is totalled last.
        /// </summary>
        public FI_TransDesigner.TransData.FTransFeaturesData GetEmployeeDataInPayslip(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), configData);

            // Clearing first keeps repeated generation from stacking a second set of employee
            // rows.
            _dexph.ClearBodyDataSource(bfd, configData._editTransDetails._EditTransId);

            // Called before any row reads TotalNoofDays from the header, here for PaidDays and
            // later in CalculateActualAmountandComponentsAmount.
            _payrollCalHelper.GetTotalNoofDaysInaMonth(configData);

            // The stored procedure receives the header data; each returned row becomes one
            // employee row.
            DataTable dtEmployeesPayslipData = new FI_TransDesigner.Helpers.LandevelTransProcess().GetResultBySP(SPName.USP_GenerateNewPayslipforEmployees.ToString(), configData._headerData);

            if (dtEmployeesPayslipData != null && dtEmployeesPayslipData.Rows.Count > 0)
            {
                for (int dt = 0; dt < dtEmployeesPayslipData.Rows.Count; dt++)
                {
                    FI_TransDesigner.TransData.FTransDynamicData dynamicData = new FI_TransDesigner.TransData.FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    for (int col = 0; col < dtEmployeesPayslipData.Columns.Count; col++)
                    {
                        // ASTransId and ASRNo are added as typed members (Int64 and Int) so the
                        // row has them; the generic assignment below then sets their value.
                        if (dtEmployeesPayslipData.Columns[col].ColumnName.ToString() == "ASTransId")
                        {
                            dynamicData.AddMemberToDict("ASTransId", FDataTypes.Int64.ToString(), dtEmployeesPayslipData.Rows[dt][dtEmployeesPayslipData.Columns[col].ColumnName.ToString()]);
                        }

                        if (dtEmployeesPayslipData.Columns[col].ColumnName.ToString() == "ASRNo")
                        {
                            dynamicData.AddMemberToDict("ASRNo", FDataTypes.Int.ToString(), dtEmployeesPayslipData.Rows[dt][dtEmployeesPayslipData.Columns[col].ColumnName.ToString()]);
                        }

                        dynamicData.AssignKeyValue(dtEmployeesPayslipData.Columns[col].ColumnName.ToString(), dtEmployeesPayslipData.Rows[dt][dtEmployeesPayslipData.Columns[col].ColumnName.ToString()]);
                        // PaidDays starts as the full month's day count;
                        // CalculateActualAmountandComponentsAmount later replaces it after joining
                        // date and LOP days.
                        dynamicData.AssignKeyValue(PRTansCols.PaidDays.ToString(), configData._headerData.GetDecimalTValue(PRTansCols.TotalNoofDays.ToString()));
                    }

                    ////PaycomponetsButtonFillProcessForPayslip
                    if (dynamicData._MyDict.ContainsKey(PRTansCols.PSPayComponents.ToString()))
                    {
                        // Only grids with a PSPayComponents column get the pay-component sub-grid
                        // and its earnings/deductions totals.
                        dynamicData = PaycomponetsButtonFillProcessForPayslip(dynamicData, configData);
                    }

                    _dexph.AddItemsToSource(bfd, dynamicData);
                }

                // Must run before the salary step, since it writes the LOPDays that paid days are
                // reduced by.
                LeavesApplyingForEmployeeProcess(configData);
                // Recomputes paid days, actual salary and component amounts for every row, using
                // the LOP days just set.
                CalculateActualSalaryByLOPDays(configData);
                // Runs last so the net total sees every row's final amounts.
                _payrollCalHelper.CalculateTotalNetSalary(configData);
            }
            else
            {
                // With no employees, only this message is shown and configData returns with its
                // body cleared.
                new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.information, "No employees to generate payslip for the selected Month Year and Pay Location.");
            }
            return configData;
        }

        /// <summary>
        /// Recomputes each body row through CalculateActualAmountandComponentsAmount; an empty or
        /// missing source does nothing.
        /// </summary>
        private void CalculateActualSalaryByLOPDays(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            var bfd = _dexph.GetBFD(FTabs.Body.ToString(), configData);

            ObservableCollection<FI_TransDesigner.TransData.FTransDynamicData> ds = _dexph.GetBodyDataSource(bfd);

            if (ds != null && ds.Count > 0)
            {
                for (int i = 0; i < ds.Count; i++)
                {
                    CalculateActualAmountandComponentsAmount(ds[i], configData);
                }
            }
        }

        /// <summary>
        /// Builds the pay-component sub-grid for one employee row. It first adds rows from
        /// USP_PayrollComponents, using the row data as parameters. It then appends the salary
        /// components assigned to that employee for the header's pay location, year and month. If
        /// the procedure returns no rows, the assigned-salary query is skipped and the row comes
        /// back unchanged.
        /// </summary>
        private FI_TransDesigner.TransData.FTransDynamicData PaycomponetsButtonFillProcessForPayslip(FI_TransDesigner.TransData.FTransDynamicData bodyData, FI_TransDesigner.TransData.FTransFeaturesData configData)
        { 

            // The window is created only for its _configData, whose Body grid receives the rows.
            PayrollPayComponentsWin uc = new PayrollPayComponentsWin(bodyData);

            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), uc._configData);

            DataTable dtPayrollComponents = new FI_TransDesigner.Helpers.LandevelTransProcess().GetResultBySP(SPName.USP_PayrollComponents.ToString(), bodyData);

            if (dtPayrollComponents != null && dtPayrollComponents.Rows.Count > 0)
            {
                for (int dt = 0; dt < dtPayrollComponents.Rows.Count; dt++)
                {
                    FI_TransDesigner.TransData.FTransDynamicData dynamicData = new FI_TransDesigner.TransData.FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    for (int col = 0; col < dtPayrollComponents.Columns.Count; col++)
                    {
                        dynamicData.AssignKeyValue(dtPayrollComponents.Columns[col].ColumnName.ToString(), dtPayrollComponents.Rows[dt][dtPayrollComponents.Columns[col].ColumnName.ToString()]);
                    }

                    _dexph.AddItemsToSource(bfd, dynamicData);
                }

                // Filters by the row's employee id and by the header's PayLocationId, YearId and
                // MonthId ids, joining the assignment to its transaction header.
                string payComponentsQuery = @"select a.EmployeeId as Employee,a.PayComponentId as PayComponentId,
                pc.ComponentTypeId as PayComponentTypeId,a.Amount,
                pc.BasisId as BasisId,pc.BaseFormulaWithId as FormulaVariant
                From dbo.FI_Trans_PayrollAssignSalariesPayComponents a
                join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId
                join dbo.Payroll_MstPayComponents pc on pc.MstId = a.PayComponentId
                where a.EmployeeId = " + bodyData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id.ToString() + " and b.PayLocationId = " + configData._headerData.GetCMDTValue(PRTansCols.PayLocationId.ToString()).Id.ToString() + " and b.YearId = " + configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString()).Id.ToString() + " and b.MonthId = " + configData._headerData.GetCMDTValue(PRTansCols.MonthId.ToString()).Id.ToString();
                DataTable dtPayComponents = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(payComponentsQuery);

                if (dtPayComponents != null && dtPayComponents.Rows.Count > 0)
                {
                    for (int dt = 0; dt < dtPayComponents.Rows.Count; dt++)
                    {
                        FI_TransDesigner.TransData.FTransDynamicData dynamicData = new FI_TransDesigner.TransData.FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                        for (int col = 0; col < dtPayComponents.Columns.Count; col++)
                        {
                            dynamicData.AssignKeyValue(dtPayComponents.Columns[col].ColumnName.ToString(), dtPayComponents.Rows[dt][dtPayComponents.Columns[col].ColumnName.ToString()]);
                        }

                        _dexph.AddItemsToSource(bfd, dynamicData);
                    }
                }

                // Stores the sub-window config object in the row;
                // CalculateActualAmountandComponentsAmount reads it back from PSPayComponents to
                // prorate each component.
                bodyData.AssignKeyValue(PRTansCols.PSPayComponents.ToString(), uc._configData);

                
                // Totals are computed from the freshly filled sub-grid and the returned row
                // replaces bodyData.
                bodyData = _payrollCalHelper.CalculateSumOfEarningsandDeductions(bodyData, bfd);
                
            }



            return bodyData;
        }

        /// <summary>
        /// Sets PaidDays for the row. When gross salary is positive, it then sets ActualSalary and
        /// BasicAmount, and sets each component's Amount in the PSPayComponents sub-grid. Then row
        /// totals and net salary are recomputed. With gross salary of zero or less, only PaidDays
        /// changes.
        /// </summary>
        public void CalculateActualAmountandComponentsAmount(FI_TransDesigner.TransData.FTransDynamicData rowData, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            decimal TotalPaidDays = 0;
            int Bmonth = rowData.GetDateTimeTValue(PRTansCols.BJoiningDate.ToString()).Month;
            int Byear = rowData.GetDateTimeTValue(PRTansCols.BJoiningDate.ToString()).Year;
            int month = 0;
            // The header month's Code and year's Name are parsed as numbers; a failed parse gives
            // 0, which never matches a joining date.
            int.TryParse(configData._headerData.GetCMDTValue(PRTansCols.MonthId.ToString()).Code, out month);
            int year = 0;
            int.TryParse(configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString()).Name, out year);
            // Joining in the payslip month removes the days before joining. Example: 30 total days
            // and joining on the 11th give days = 10 and 20 paid days, and 2 LOP days leave 18.
            // Otherwise the result is 30 - 2 = 28.
            if (Bmonth == month && Byear == year)
            {                
                int days = rowData.GetDateTimeTValue(PRTansCols.BJoiningDate.ToString()).Day - 1;
                TotalPaidDays = configData._headerData.GetDecimalTValue(PRTansCols.TotalNoofDays.ToString()) - days;

                TotalPaidDays -= rowData.GetDecimalTValue(PRTansCols.LOPDays.ToString());

             }
            else
            {
                TotalPaidDays = configData._headerData.GetDecimalTValue(PRTansCols.TotalNoofDays.ToString()) - rowData.GetDecimalTValue(PRTansCols.LOPDays.ToString());
            }

            rowData.AssignKeyValue(PRTansCols.PaidDays.ToString(), TotalPaidDays);

            //To Calculate Actual Amount based on Paid Days & No of days 
            if (rowData.GetDecimalTValue(PRTansCols.GrossSalary.ToString()) > 0)
            {
                // Gross salary is prorated through a per-day amount scaled by paid days, both
                // computed by the calculation helper.
                decimal perDayAmount = _payrollCalHelper.CalculatePerDayAmount(rowData.GetDecimalTValue(PRTansCols.GrossSalary.ToString()), configData);

                decimal basicamount = _payrollCalHelper.CalculateActualAmountasPerPerDayAmountLOPDays(perDayAmount, rowData.GetDecimalTValue(PRTansCols.PaidDays.ToString()), configData);

                // ActualSalary is stored after the header's rounding rule, and BasicAmount below
                // is taken from that stored, rounded value.
                AssignRoundoffToAmount(configData, rowData, basicamount, PRTansCols.ActualSalary.ToString());

                //To calculate Basic Amount
                decimal Basicamount = rowData.GetDecimalTValue(PRTansCols.ActualSalary.ToString()) * rowData.GetDecimalTValue(PRTansCols.BasicPercent.ToString()) / 100;

                // Example: ActualSalary 20000 at BasicPercent 40 gives 20000 * 40 / 100 = 8000,
                // which is stored unrounded.
                rowData.AssignKeyValue(PRTansCols.BasicAmount.ToString(), Basicamount);                

                //Calculate the Settings Tab PayroPayComponents Actual Amount based on Basic Salary
                if (rowData.GetTValue(PRTansCols.PSPayComponents.ToString()) != null)
                {
                    // Only a features-data object in PSPayComponents is processed; any other value
                    // skips component recalculation and the totals.
                    if (rowData.GetTValue(PRTansCols.PSPayComponents.ToString()) is FI_TransDesigner.TransData.FTransFeaturesData settingsData)
                    {
                        var btnbfd = _dexph.GetBFD(FTabs.Body.ToString(), settingsData);

                        ObservableCollection<FI_TransDesigner.TransData.FTransDynamicData> sourceData = _dexph.GetBodyDataSource(btnbfd);
                        if (sourceData != null && sourceData.Count > 0)
                        {
                            for (int col = 0; col < sourceData.Count; col++)
                            {
                                //To Assign Slab Formula Amounts
                                if (sourceData[col].GetDecimalTValue(PRTansCols.Entitlements.ToString()) > 0)
                                {
                                    // Components with zero or negative Entitlements keep their
                                    // current Amount. Slab-formula components take a slab's limit,
                                    // and all others are prorated by paid days like gross salary.
                                    if (sourceData[col].GetCMDTValue(PRTansCols.BasisId.ToString()).Id == Convert.ToInt64(MstIdsEnum.SlabFormula))
                                    {
                                        // Slab rows hold inclusive MinimumAmount/MaximumAmount
                                        // bounds and the MaximumLimit used as the amount.
                                        string slabComponentsDataQuery = "select MinimumAmount,MaximumAmount,MaximumLimit from dbo.Payroll_MstPayComponentsSlabsData where MstId = " + sourceData[col].GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id.ToString();
                                        DataTable slabComponentData = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(slabComponentsDataQuery);
                                        if (slabComponentData != null && slabComponentData.Rows.Count > 0)
                                        {
                                            for (int i = 0; i < slabComponentData.Rows.Count; i++)
                                            {
                                                decimal MinimumAmount = Convert.ToDecimal(slabComponentData.Rows[i]["MinimumAmount"]);
                                                decimal MaximumAmount = Convert.ToDecimal(slabComponentData.Rows[i]["MaximumAmount"]);
                                                // basicamount here is the unrounded prorated salary
                                                // from the per-day step, not BasicAmount. Example:
                                                // slabs 0–10000 → 200 and 10001–20000 → 400 with
                                                // basicamount 15000. The first slab sets Amount to
                                                // Entitlements, then the second sets 400 and stops.
                                                // If no slab matches, Amount stays at Entitlements.
                                                if (basicamount >= MinimumAmount && basicamount <= MaximumAmount)
                                                {
                                                    AssignRoundoffToAmount(configData, sourceData[col], Convert.ToDecimal(slabComponentData.Rows[i]["MaximumLimit"]), PRTansCols.Amount.ToString());
                                                    break;
                                                }
                                                else
                                                {
                                                    AssignRoundoffToAmount(configData, sourceData[col], sourceData[col].GetDecimalTValue(PRTansCols.Entitlements.ToString()), PRTansCols.Amount.ToString());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A slab component with no slab rows falls back to its
                                            // entitlement.
                                            AssignRoundoffToAmount(configData, sourceData[col], sourceData[col].GetDecimalTValue(PRTansCols.Entitlements.ToString()), PRTansCols.Amount.ToString());
                                        }


                                    }
                                    else
                                    {
                                        // Non-slab entitlements go through the same per-day and
                                        // paid-days proration as gross salary.
                                        decimal pcAmount = _payrollCalHelper.CalculatePerDayAmount(sourceData[col].GetDecimalTValue(PRTansCols.Entitlements.ToString()), configData);

                                        decimal solAmount = _payrollCalHelper.CalculateActualAmountasPerPerDayAmountLOPDays(pcAmount, rowData.GetDecimalTValue(PRTansCols.PaidDays.ToString()), configData);

                                       AssignRoundoffToAmount(configData, sourceData[col], solAmount, PRTansCols.Amount.ToString());
                                    }
                                }
                            }

                            // Totals are recomputed from the updated sub-grid, then the row's net
                            // salary.
                            _payrollCalHelper.CalculateSumOfEarningsandDeductions(rowData, btnbfd);
                            _payrollCalHelper.CalculateTotalNetSalaryRowWise(configData, rowData);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a leave-details sub-grid for each employee row that has leave types in effect.
        /// Each detail row gets its balance computed. The resulting LOP days go into the employee
        /// row, and the sub-grid config is stored in LeaveDetails. Rows whose query returns nothing
        /// keep their current LOPDays and get no LeaveDetails.
        /// </summary>
        private void LeavesApplyingForEmployeeProcess(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            var bfd = _dexph.GetBFD(FTabs.Body.ToString(), configData);

            ObservableCollection<FI_TransDesigner.TransData.FTransDynamicData> ds = _dexph.GetBodyDataSource(bfd);

            if (ds != null && ds.Count > 0)
            {
                for (int i = 0; i < ds.Count; i++)
                {
                    string dataQuery = GetLeavesDataQuery(configData, ds[i]);
                    DataTable dtleavesforemployee = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(dataQuery);
                    if (dtleavesforemployee != null && dtleavesforemployee.Rows.Count > 0)
                    {
                        // The window is created only for its _configData, whose Body grid receives
                        // the leave rows.
                        Payroll_LeaveDetailsSubWindowUC uc = new Payroll_LeaveDetailsSubWindowUC(ds[i], 0, DateTime.Now, 0, 0);
                        var btnbfd = _fdh.GetBFD(FTabs.Body.ToString(), uc._configData);

                        for (int dtemp = 0; dtemp < dtleavesforemployee.Rows.Count; dtemp++)
                        {
                            FI_TransDesigner.TransData.FTransDynamicData dynamicData = new FI_TransDesigner.TransData.FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(btnbfd)));

                            for (int col = 0; col < dtleavesforemployee.Columns.Count; col++)
                            {
                                dynamicData.AssignKeyValue(dtleavesforemployee.Columns[col].ColumnName.ToString(), dtleavesforemployee.Rows[dtemp][dtleavesforemployee.Columns[col].ColumnName.ToString()]);
                            }

                            // The balance is set before the row is added so
                            // AssignLOPDaysAsPerLeaves can read BalanceLeaves from every row.
                            _payrollCalHelper.CalculateBalanceLeavesInLeavesDetailsTab(dynamicData);

                            _dexph.AddItemsToSource(btnbfd, dynamicData);
                        }

                        // Runs after all leave rows are added, because it sums over the whole
                        // sub-grid.
                        AssignLOPDaysAsPerLeaves(btnbfd, ds[i]);

                        ds[i].AssignKeyValue(PRTansCols.LeaveDetails.ToString(), uc._configData);
                    }
                }

            }
        }
    

        /// <summary>
        /// Sets LOPDays to the magnitude of the sum of negative leave balances. Example: balances
        /// 2, -1.5 and -0.5 give -2, so LOPDays becomes 2. With no negative balance LOPDays is left
        /// as it was.
        /// </summary>
        private void AssignLOPDaysAsPerLeaves(FI_TransDesigner.TransData.BFD btnbfd, FI_TransDesigner.TransData.FTransDynamicData mainRowData)
        {
            ObservableCollection<FI_TransDesigner.TransData.FTransDynamicData> sourceData = _dexph.GetBodyDataSource(btnbfd);

            if (sourceData != null && sourceData.Count > 0)
            {
                decimal LOPDays = sourceData.Where(x => x.GetDecimalTValue(PRTansCols.BalanceLeaves.ToString()) < 0).Sum(x => x.GetDecimalTValue(PRTansCols.BalanceLeaves.ToString()));

                if (LOPDays < 0)
                {
                    mainRowData.AssignKeyValue(PRTansCols.LOPDays.ToString(), Math.Abs(LOPDays));
                }
            }
        }

        /// <summary>
        /// Builds one batch that must run as a single command, since its temp tables live only for
        /// that session. Monthly entitlements come from leave structures effective on or before the
        /// header Date. Opening balances come from ledger rows with YearId and MonthId both 0.
        /// Taken leaves come from applications in the header's year and month. The final select
        /// starts from entitled leave types, so types without a structure row are dropped. Missing
        /// opening or taken values become 0, and the temp tables are dropped at the end.
        /// </summary>
        private string GetLeavesDataQuery(FI_TransDesigner.TransData.FTransFeaturesData configData, FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            return @"select a.MstId as EmployeeId,LeaveTypeId,SUM(NoOfLeavesperMonth) as NoOfLeavesMonth into #tempMonthLeaves
            From dbo.Payroll_MstEmpLeavesStructureData a 
            join dbo.Payroll_MstLeaveTypesData b on a.LeaveStructureId = b.MstId
            where a.MstId = " + rowData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id.ToString() + " and a.EffectiveFrom <= '" + configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + @"'
             group by a.MstId,LeaveTypeId

            select EmployeeId,LeaveTypeId,SUM(AddDays) - SUM(LessDays) as OpeningLeaves into #tempOpeningLeaves
            from dbo.FI_Trans_Payroll_LeavesLedger 
            where EmployeeId =" + rowData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id.ToString() + @" and YearId = 0 and MonthId = 0
            Group by EmployeeId,LeaveTypeId

            select EmployeeId,LeaveTypeId,SUM(c.Days) as TakenLeaves into #tempTakenLeaves
            From dbo.FI_Trans_Payroll_LeaveAppHeader a
			join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId
			join dbo.FI_Trans_Payroll_LeaveAppBody c on a.TransId = c.TransId
            where a.EmployeeId =" + rowData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id.ToString() + " and b.YearId = " + configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString()).Id.ToString() + "and b.MonthId = " + configData._headerData.GetCMDTValue(PRTansCols.MonthId.ToString()).Id.ToString() + @"
            group by EmployeeId,LeaveTypeId

            select a.EmployeeId,a.LeaveTypeId,
            ISNULL(a.NoOfLeavesMonth,0) as MonthlyLeaves,
            ISNULL(b.OpeningLeaves,0) as OpeningLeaves,
            ISNULL(c.TakenLeaves,0) as LeavesTaken 
            From #tempMonthLeaves a
            left join #tempOpeningLeaves b on a.EmployeeId = b.EmployeeId and a.LeaveTypeId = b.LeaveTypeId
            left join #tempTakenLeaves c on a.EmployeeId = c.EmployeeId and a.LeaveTypeId = c.LeaveTypeId
            Group by a.LeaveTypeId,a.EmployeeId,a.NoOfLeavesMonth,b.OpeningLeaves,c.TakenLeaves

            Drop table #tempMonthLeaves,#tempOpeningLeaves,#tempTakenLeaves";
        }

        /// <summary>
        /// Writes amount into colName of rowData through SetRounoffInRow, passing the header data
        /// along with it.
        /// </summary>
        private void AssignRoundoffToAmount(FI_TransDesigner.TransData.FTransFeaturesData configData, FI_TransDesigner.TransData.FTransDynamicData rowData, decimal amount, string colName)
        {
            decimal Actalamount = amount;
            new FI_TransDesigner.Helpers.LandevelTransHelper().SetRounoffInRow(colName, Actalamount, configData._headerData, rowData);
        }

    }
}
