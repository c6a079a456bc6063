using CalroVio.Enums;
using CalveRel.Constants;
using EvnoVel.Transactions;
using System;
using Newtonsoft.Json;

namespace EvnoVel.Masters
{
    #region Payroll Master CARF Trans Columns
    /// <summary>
    /// Builds the column descriptors for the payroll grids. Each struct's constructor fills one
    /// TransColumnPropertiesData and stores it in the public colData field. The caller supplies
    /// only position and address, except that PREarnings also takes the caption and PRBEmployeeId
    /// takes the read-only flag. Each remaining setting is fixed per struct, and enum members
    /// become strings through ToString. Some descriptors set TableName and TableColumnName to one
    /// of three PRTransTables tables, and the rest leave them unset. Several structs share a column
    /// name but differ in data type or flags, so the struct a caller picks decides how that column
    /// is described.
    /// </summary>
    public struct PREmployeeId
    {
        /// <summary>
        /// The descriptor is the struct's only state. It is assigned once in the constructor, and
        /// because the field is public, callers read it and can replace it directly.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied in unchanged, with no range or null check. Every other
        /// value is fixed. For example, position 3 gives Position 3 and ColumnName "EmployeeId",
        /// because ToString on a defined enum member returns the member's name.
        /// </summary>
        public PREmployeeId(int position, string address)
        {
            // Convert.ToInt64 turns MstTypeId.Employee into its numeric value for MstTypeGroup.
            // The table fields point to the assign-salaries pay components table, which
            // PRBPayComponents and PREarnings also name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmployeeId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Employee",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.Employee) },
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesPayComponents.ToString(),
                TableColumnName = PRTansCols.EmployeeId.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true
            };
        }
    }

    #region Payroll Master Pay Components Trans Columns

    /// <summary>
    /// Pay component column on the same pay components table as PREmployeeId. Unlike that struct,
    /// it sets no MstTypeGroup, so this Combo column carries no master type id.
    /// </summary>
    public struct PRBPayComponents
    {
        public TransColumnPropertiesData colData;
        public PRBPayComponents(int position, string address)
        {
            // Both ColumnName and TableColumnName come from PRTansCols.PayComponentId, so the grid
            // name and the table column name are the same string.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayComponentId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesPayComponents.ToString(),
                TableColumnName = PRTansCols.PayComponentId.ToString(),
                Caption = "Pay Components",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }

    #endregion

    /// <summary>
    /// Pay structure column of type Mst. Its master type id comes from
    /// MstTypeId.PayrollPayStructure.
    /// </summary>
    public struct PRPayStructure
    {
        public TransColumnPropertiesData colData;
        public PRPayStructure(int position, string address)
        {
            // No table fields are set, and the width of 435 is the largest fixed width in this
            // set.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayStructureId.ToString(),
                DataType = FDataTypes.Mst.ToString(),
                Caption = "Pay Structure",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.PayrollPayStructure) },
                Position = position,
                Address = address,
                Width = 435
            };
        }
    }

    /// <summary>
    /// The loan account column and PRAdvanceAcc below differ only in column name and caption. Both
    /// are type Mst with width 150 and set no master type group, table mapping or flags.
    /// </summary>
    public struct PRLoanAccount
    {
        public TransColumnPropertiesData colData;
        public PRLoanAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.LoanAccount.ToString(),
                DataType = FDataTypes.Mst.ToString(),
                Caption = "Loan A/C",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    public struct PRAdvanceAcc
    {
        public TransColumnPropertiesData colData;
        public PRAdvanceAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.AdvanceAccount.ToString(),
                DataType = FDataTypes.Mst.ToString(),
                Caption = "Advance A/C",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Boolean column created hidden. It still carries width 150, like the visible PRHold next to
    /// it.
    /// </summary>
    public struct PRExclusive
    {
        public TransColumnPropertiesData colData;
        public PRExclusive(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Exclusive.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Caption = "Exclusive",
                Position = position,
                Address = address,
                Width = 150,IsHidden =true
            };
        }
    }

    /// <summary>
    /// Same Bool layout as PRExclusive, but IsHidden is left unset.
    /// </summary>
    public struct PRHold
    {
        public TransColumnPropertiesData colData;
        public PRHold(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Hold.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Caption = "Hold",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    #region Payroll Payslip Body Data Columns

    /// <summary>
    /// Read-only text column for the employee code, width 120. It sets no table fields, unlike
    /// PREmployee, which follows it in the payslip body group.
    /// </summary>
    public struct PRBEmployeeCode
    {
        public TransColumnPropertiesData colData;
        public PRBEmployeeCode(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BEmployeeCode.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Employee Code",
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Uses the column name "EmployeeId", as PREmployeeId, PRBEmployeeId and PRPayCompEmployee also
    /// do. This one is the NTMst, read-only variant mapped to the payslip body table.
    /// </summary>
    public struct PREmployee
    {
        public TransColumnPropertiesData colData;
        public PREmployee(int position, string address)
        {
            // TableName and TableColumnName tie this column to EmployeeId in
            // FI_Trans_PayrollPayslipBodyData, not to the assign-salaries tables that the other
            // employee columns use.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmployeeId.ToString(),
                DataType = FDataTypes.NTMst.ToString(),
                Caption = "Employee",
                TableName = PRTransTables.FI_Trans_PayrollPayslipBodyData.ToString(),
                TableColumnName = PRTansCols.EmployeeId.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Read-only date column using the DateT data type, with no table fields.
    /// </summary>
    public struct PRBJoiningDate
    {
        public TransColumnPropertiesData colData;
        public PRBJoiningDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BJoiningDate.ToString(),
                DataType = FDataTypes.DateT.ToString(),
                Caption = "Joining Date",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Bank name is read-only text with width 120. The account number column below is the same kind
    /// but width 150.
    /// </summary>
    public struct PRBBankName
    {
        public TransColumnPropertiesData colData;
        public PRBBankName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BankName.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Bank Name",
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = true
            };
        }
    }

    public struct PRBAccNo
    {
        public TransColumnPropertiesData colData;
        public PRBAccNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BAccountNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Account No",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// UAN is typed Long, while the PAN and PF number columns that follow are Text. All three are
    /// both read-only and hidden.
    /// </summary>
    public struct PRBUAN
    {
        public TransColumnPropertiesData colData;
        public PRBUAN(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.UAN.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Caption = "UAN",
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = true,IsHidden =true
            };
        }
    }

    /// <summary>
    /// Read-only, hidden text column for the PAN number, width 150, with no table fields.
    /// </summary>
    public struct PRBPANNo
    {
        public TransColumnPropertiesData colData;
        public PRBPANNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PANNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "PAN No",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,IsHidden =true
            };
        }
    }

    /// <summary>
    /// Same layout as the PAN column. Only the column name and caption differ.
    /// </summary>
    public struct PRBPFNumber
    {
        public TransColumnPropertiesData colData;
        public PRBPFNumber(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PFNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "PF No",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,IsHidden =true
            };
        }
    }

    /// <summary>
    /// Designation and the department column below are both NTMst, read-only, width 200, and carry
    /// no master type group or table fields.
    /// </summary>
    public struct PRBDesigination
    {
        public TransColumnPropertiesData colData;
        public PRBDesigination(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.DesignationId.ToString(),
                DataType = FDataTypes.NTMst.ToString(),
                Caption = "Designation",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct PRBDepartment
    {
        public TransColumnPropertiesData colData;
        public PRBDepartment(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.DepartmentId.ToString(),
                DataType = FDataTypes.NTMst.ToString(),
                Caption = "Department",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Working days, read-only and not mapped to a table.
    /// </summary>
    public struct PRBWorkingDays
    {
        public TransColumnPropertiesData colData;
        public PRBWorkingDays(int position, string address)
        {
            // Although the column holds a count of days, its data type is NTMst, the same as the
            // designation and department columns.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.WorkingDays.ToString(),
                DataType = FDataTypes.NTMst.ToString(),
                Caption = "Working Days",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Monthly working days use the same NTMst, read-only, width 200 layout as working days. The
    /// caption string is stored exactly as written.
    /// </summary>
    public struct PRBMonthlyWorkingDays
    {
        public TransColumnPropertiesData colData;
        public PRBMonthlyWorkingDays(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.MonthlyWD.ToString(),
                DataType = FDataTypes.NTMst.ToString(),
                Caption = "Montly WD",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Leave count typed Long, width 120, read-only.
    /// </summary>
    public struct PRBLeaves
    {
        public TransColumnPropertiesData colData;
        public PRBLeaves(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BLeaves.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Caption = "Leaves",
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Uses the same column name "BLeaves" and caption "Leaves" as PRBLeaves. The two descriptors
    /// differ only in data type (NTMst here, Long there) and width (100 here, 120 there).
    /// </summary>
    public struct PRBAdjLeaves
    {
        public TransColumnPropertiesData colData;
        public PRBAdjLeaves(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BLeaves.ToString(),
                DataType = FDataTypes.NTMst.ToString(),
                Caption = "Leaves",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Leave details are a JSON value tied to another tab. OtherTabId is the numeric value of
    /// FOtherTabs.LeaveDetails, obtained through Convert.ToInt32.
    /// </summary>
    public struct PRBLeaveDetails
    {
        public TransColumnPropertiesData colData;
        public PRBLeaveDetails(int position, string address)
        {
            // Unlike the surrounding day columns, IsReadOnly is not set here, and the caption is
            // the short "LD".
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.LeaveDetails.ToString(),
                DataType = FDataTypes.NJson.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.LeaveDetails),
                Caption = "LD",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }

    /// <summary>
    /// LOP days are typed Decimal and mapped to the payslip body table, while paid days below are
    /// typed Double. Both columns are read-only.
    /// </summary>
    public struct PRBLOPDays
    {
        public TransColumnPropertiesData colData;
        public PRBLOPDays(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.LOPDays.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipBodyData.ToString(),
                TableColumnName = PRTansCols.LOPDays.ToString(),
                Caption = "LOP Days",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 100
            };
        }
    }

    /// <summary>
    /// Mapped to PaidDays in FI_Trans_PayrollPayslipBodyData, with the same string for the grid
    /// name and the table column name.
    /// </summary>
    public struct PRBPaidDays
    {
        public TransColumnPropertiesData colData;
        public PRBPaidDays(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PaidDays.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipBodyData.ToString(),
                TableColumnName = PRTansCols.PaidDays.ToString(),
                Caption = "Paid Days",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Overtime is a read-only NJson column. Unlike leave details, it sets no OtherTabId.
    /// </summary>
    public struct PRBOverTime
    {
        public TransColumnPropertiesData colData;
        public PRBOverTime(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.OverTime.ToString(),
                DataType = FDataTypes.NJson.ToString(),
                Caption = "OT",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Gross salary is Decimal, read-only and mapped to the payslip body table. Actual salary below
    /// uses the same settings under its own name.
    /// </summary>
    public struct PRBGrossSalary
    {
        public TransColumnPropertiesData colData;
        public PRBGrossSalary(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.GrossSalary.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipBodyData.ToString(),
                TableColumnName = PRTansCols.GrossSalary.ToString(),
                Caption = "Gross Salary",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Both ColumnName and TableColumnName are ActualSalary in FI_Trans_PayrollPayslipBodyData.
    /// </summary>
    public struct PRBActualSalary
    {
        public TransColumnPropertiesData colData;
        public PRBActualSalary(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.ActualSalary.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipBodyData.ToString(),
                TableColumnName = PRTansCols.ActualSalary.ToString(),
                Caption = "Actual Salary",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Earnings, deductions and employee earnings are NJson columns that are not read-only. They
    /// set no table fields and no OtherTabId.
    /// </summary>
    public struct PRBEarnings
    {
        public TransColumnPropertiesData colData;
        public PRBEarnings(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Earnings.ToString(),
                DataType = FDataTypes.NJson.ToString(),
                Caption = "Earnings",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }

    /// <summary>
    /// Uses the column name "Deductions", as PRDeductions does. This one is NJson, while
    /// PRDeductions is Double.
    /// </summary>
    public struct PRBDeductions
    {
        public TransColumnPropertiesData colData;
        public PRBDeductions(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Deductions.ToString(),
                DataType = FDataTypes.NJson.ToString(),
                Caption = "Deductions",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }

    /// <summary>
    /// Employee earnings use the same editable NJson layout as the two columns above.
    /// </summary>
    public struct PRBEmpEarnings
    {
        public TransColumnPropertiesData colData;
        public PRBEmpEarnings(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmpEarnings.ToString(),
                DataType = FDataTypes.NJson.ToString(),
                Caption = "Emp Earnings",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }

    /// <summary>
    /// The earnings, deductions, loan and advance amount columns all share one layout: Double,
    /// width 100, read-only, with no table fields.
    /// </summary>
    public struct PRBEarningsAmt
    {
        public TransColumnPropertiesData colData;
        public PRBEarningsAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EarningsAmt.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Earnings Amt",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Deductions amount, with the same read-only Double layout as the earnings amount.
    /// </summary>
    public struct PRBDeductionsAmt
    {
        public TransColumnPropertiesData colData;
        public PRBDeductionsAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.DeductionsAmt.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Deductions Amt",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Loan amount, with the same read-only Double layout.
    /// </summary>
    public struct PRBLoanAmt
    {
        public TransColumnPropertiesData colData;
        public PRBLoanAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.LoanAmt.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Loan Amt",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// The column name comes from AdvanceAmt, while the caption reads "Advances Amt".
    /// </summary>
    public struct PRBAdvAmt
    {
        public TransColumnPropertiesData colData;
        public PRBAdvAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.AdvanceAmt.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Advances Amt",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Net salary is the only Double payslip amount mapped to the payslip body table besides round
    /// off.
    /// </summary>
    public struct PRBNetSalary
    {
        public TransColumnPropertiesData colData;
        public PRBNetSalary(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.NetSalary.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipBodyData.ToString(),
                TableColumnName = PRTansCols.NetSalary.ToString(),
                Caption = "Net Salary",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// The only descriptor here whose grid and table names differ. ColumnName is built from
    /// PRTansCols.Roundoff, while TableColumnName is built from PRTansCols.RoundoffAmt.
    /// </summary>
    public struct PRBRoundOff
    {
        public TransColumnPropertiesData colData;
        public PRBRoundOff(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Roundoff.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipBodyData.ToString(),
                TableColumnName = PRTansCols.RoundoffAmt.ToString(),
                Caption = "Round Off",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Final salary is read-only Double and sets no table fields.
    /// </summary>
    public struct PRBFinalSalary
    {
        public TransColumnPropertiesData colData;
        public PRBFinalSalary(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.FinalSalary.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Final Salary",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Employer earnings amount and the employee earnings amount below share the read-only,
    /// unmapped Double layout.
    /// </summary>
    public struct PRBEmplrEarningsAmt
    {
        public TransColumnPropertiesData colData;
        public PRBEmplrEarningsAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmplrEarningAmt.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Emplr Earnings Amt",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Built from PRTansCols.EmpEarningAmt, which is a different member from the EmpEarnings JSON
    /// column above.
    /// </summary>
    public struct PRBEmpEarningsAmt
    {
        public TransColumnPropertiesData colData;
        public PRBEmpEarningsAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmpEarningAmt.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Emp Earnings Amt",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// CTC uses the same read-only, unmapped Double layout as the other amount columns.
    /// </summary>
    public struct PRBCTC
    {
        public TransColumnPropertiesData colData;
        public PRBCTC(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.CTC.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "CTC",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    #endregion


    #endregion

    #region Pay Comp

    /// <summary>
    /// The caption comes from the caller, but ColumnName is always "Amount". Several earnings
    /// columns built from this struct therefore share one column name and differ only in caption,
    /// position and address.
    /// </summary>
    public struct PREarnings
    {
        public TransColumnPropertiesData colData;
        public PREarnings(int position, string address, string caption)
        {
            // A null or empty caption is stored as given. The column is required and mapped to
            // Amount in the assign-salaries pay components table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Amount.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = caption,
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesPayComponents.ToString(),
                TableColumnName = PRTansCols.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Editable Double deductions column, width 150, with no table fields. It shares its column
    /// name with the NJson PRBDeductions.
    /// </summary>
    public struct PRDeductions
    {
        public TransColumnPropertiesData colData;
        public PRDeductions(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Deductions.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Deductions",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Hidden Bool column for Apply To All. It is not read-only and sets no table fields.
    /// </summary>
    public struct PRApplyToAll
    {
        public TransColumnPropertiesData colData;
        public PRApplyToAll(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.ApplyToAll.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Caption = "Apply To All",
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Alias and the description column below are text columns that are both read-only and hidden,
    /// width 150.
    /// </summary>
    public struct PRBAlias
    {
        public TransColumnPropertiesData colData;
        public PRBAlias(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Alias.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Alias",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly =true,IsHidden =true
            };
        }
    }

    /// <summary>
    /// Description uses the same layout as the alias column. Only the column name and caption
    /// differ.
    /// </summary>
    public struct PRBDescription
    {
        public TransColumnPropertiesData colData;
        public PRBDescription(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Description.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Description",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly =true,IsHidden =true
            };
        }
    }

    /// <summary>
    /// Gross amount is required and mapped to the assign-salaries body table, not the pay
    /// components table used by PREarnings.
    /// </summary>
    public struct PRGrAmount
    {
        public TransColumnPropertiesData colData;
        public PRGrAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.GrossAmount.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Gr Amount",
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesBodyData.ToString(),
                TableColumnName = PRTansCols.GrossAmount.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 80
            };
        }
    }

    /// <summary>
    /// Hidden Bool column, width 80, with no table fields.
    /// </summary>
    public struct PRValidation
    {
        public TransColumnPropertiesData colData;
        public PRValidation(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Validation.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Caption = "Validation",
                Position = position,
                Address = address,
                Width = 80,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Basic percent is Decimal and not required. Basic amount below is Double and required. Both
    /// map to the assign-salaries body table.
    /// </summary>
    public struct PRBBasicPercent
    {
        public TransColumnPropertiesData colData;
        public PRBBasicPercent(int position, string address)
        {
            // Here the table fields are set after Width, unlike most descriptors. Initializer
            // order makes no difference to the resulting values.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BasicPercent.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Basic %",
                Position = position,
                Address = address,
                Width = 70,
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesBodyData.ToString(),
                TableColumnName = PRTansCols.BasicPercent.ToString()
            };
        }
    }

    /// <summary>
    /// Basic amount is Double, required and mapped to BasicAmount in the assign-salaries body
    /// table.
    /// </summary>
    public struct PRBBasicAmount
    {
        public TransColumnPropertiesData colData;
        public PRBBasicAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BasicAmount.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Basic Amount",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 90,
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesBodyData.ToString(),
                TableColumnName = PRTansCols.BasicAmount.ToString()
            };
        }
    }

    /// <summary>
    /// Employment is shown as a read-only NTMst column, width 200, with no table fields.
    /// </summary>
    public struct PRBEmployment
    {
        public TransColumnPropertiesData colData;
        public PRBEmployment(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmploymentId.ToString(),
                DataType = FDataTypes.NTMst.ToString(),
                Caption = "Employment",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Employee picker for the assign-salaries body table. MstTypeGroup comes from
    /// MstTypeGroups.Employee, which is a different enum from the MstTypeId that PREmployeeId uses.
    /// </summary>
    public struct PRBEmployeeId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The caller decides whether the column is read-only. Passing true gives a column that is
        /// both required and read-only, and passing false gives an editable required Combo of width
        /// 300.
        /// </summary>
        public PRBEmployeeId(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmployeeId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Employee",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Employee) },
                Position = position,
                Address = address,
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesBodyData.ToString(),
                TableColumnName = PRTansCols.EmployeeId.ToString(),
                Width = 300,
                IsRequired = true,
                IsReadOnly = isReadOnly
            };
        }
    }

    /* Pay Components Employee */
    public struct PRPayCompEmployee
    {
        /// <summary>
        /// The employee column for the pay components view is NTMst with no table fields, and it
        /// sets both IsReadOnly and IsRequired.
        /// </summary>
        public TransColumnPropertiesData colData;
        public PRPayCompEmployee(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmployeeId.ToString(),
                DataType = FDataTypes.NTMst.ToString(),
                Caption = "Employee",
                Position = position,
                Address = address,
                Width = 250,
                IsReadOnly = true,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Uses the same column name, PayComponentId, as PRBPayComponents, but as a read-only NTMst
    /// column with no table mapping, width 150.
    /// </summary>
    public struct PRBCalCompPayComponents
    {
        public TransColumnPropertiesData colData;
        public PRBCalCompPayComponents(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayComponentId.ToString(),
                DataType = FDataTypes.NTMst.ToString(),
                Caption = "Pay Components",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// The column name comes from PayComponents, which is a different member from PayComponentId.
    /// It is an NJson column that links to another tab through the numeric value of
    /// FOtherTabs.PayComponents, with width 180.
    /// </summary>
    public struct PRPayComponentsBtn
    {
        public TransColumnPropertiesData colData;
        public PRPayComponentsBtn(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayComponents.ToString(),
                DataType = FDataTypes.NJson.ToString(),
                Caption = "Pay Components",
                OtherTabId = Convert.ToInt32(FOtherTabs.PayComponents),
                Position = position,
                Address = address,
                Width = 180
            };
        }
    }

    #endregion
}
