/*
 * Describes the columns of transaction grids for loan and member details and for share dividend
 * lines. Each struct builds a single TransColumnPropertiesData in its constructor. The caller
 * supplies the position and address, and the struct fills in fixed settings: a column name and
 * data type taken from enum names, a caption, a width, read-only, hidden and required flags, and,
 * for some columns, a table and table column to bind to. The structs share no state and can be
 * built in any order. The class at the end holds plain data for an additional EMI amount and is
 * not used by the structs.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PririTix.Helpers
{
    #region public_static_structures

    /// <summary>
    /// Loan number column. Its grid ColumnName is LoanSeriesNo, but it is bound to the LoanNo
    /// column of the LR header table. Code that looks the column up by ColumnName and code that
    /// saves it by TableColumnName therefore use different strings.
    /// </summary>
    public struct Soc_LICBLoanNoId
    {
        /// <summary>
        /// Only the constructor below sets this field. default(Soc_LICBLoanNoId) or new
        /// Soc_LICBLoanNoId() runs the struct's implicit parameterless constructor and leaves
        /// colData null. The same holds for every struct in this file.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position and address are copied into the descriptor as given, without range or null
        /// checks, as in every constructor here.
        /// </summary>
        public Soc_LICBLoanNoId(int position, string address)
        {
            // The object initializer sets only the properties listed. Any property it leaves out
            // keeps whatever default TransColumnPropertiesData gives it.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanSeriesNo.ToString(),
                DataType = FDataTypes.CHAR.ToString(),
                IsReadOnly = true,
                Position = position,
                Caption = "Loan No",
                Address = address,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.LoanNo.ToString(),
                RequiredContextMenu = true
            };
        }
    }
    /// <summary>
    /// Member reference column of type REFBY. It has no TableName, so it is not bound to a table
    /// column here. Convert.ToInt64 turns the MEMBER_MASTER enum member into its numeric value, and
    /// that value becomes the group Id.
    /// </summary>
    public struct Soc_LICMemberId
    {
        public TransColumnPropertiesData colData;
        public Soc_LICMemberId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberId.ToString(),
                DataType = FDataTypes.REFBY.ToString(),
                Caption = "Member No",
                Position = position,
                Address = address,

                IsRequired = true,
                IsReadOnly = true,
                RequiredContextMenu = true,
                
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.MEMBER_MASTER)
                },
            };
        }
    }
    /// <summary>
    /// Shares its ColumnName and Caption with Soc_LICMemberId, but uses the Combo data type and
    /// sets no MstTypeGroup.
    /// </summary>
    public struct Soc_LICSDMemberId
    {
        public TransColumnPropertiesData colData;
        public Soc_LICSDMemberId(int position, string address)
        {
            // Unlike Soc_LICMemberId, this member id is hidden and bound to the share dividend
            // body table: it holds the member master the View writes, and each dividend line is
            // saved with its Id.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Member No",
                Position = position,
                Address = address,

                IsRequired = true,
                IsReadOnly = true,
                IsHidden = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendBody.ToString(),
                TableColumnName = SocERPCols.MemberId.ToString(),
                RequiredContextMenu = true
            };
        }
    }
    /// <summary>
    /// Read-only member name column with no table binding. At 250 it has the widest fixed width in
    /// this file.
    /// </summary>
    public struct Soc_LICMemberName
    {
        public TransColumnPropertiesData colData;
        public Soc_LICMemberName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberName.ToString(),
                DataType = FDataTypes.INTID.ToString(),
                Caption = "Member Name",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 250
            };
        }
    }
    /// <summary>
    /// ColumnName is MemberNo, which differs from the MemberId used by the two structs above, even
    /// though all three show the caption "Member No".
    /// </summary>
    public struct Soc_LICMemberNo
    {
        public TransColumnPropertiesData colData;
        public Soc_LICMemberNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberNo.ToString(),
                DataType = FDataTypes.INTID.ToString(),
                Caption = "Member No",
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
    }


    /// <summary>
    /// Read-only mobile number column with no table binding, so it is only shown in the grid.
    /// </summary>
    public struct Soc_LICMemberMobileNo
    {
        public TransColumnPropertiesData colData;
        public Soc_LICMemberMobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MobileNo.ToString(),
                DataType = FDataTypes.INTID.ToString(),
                Caption = "Mobile No",
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Checkbox column named Select with the caption "Del". It does not set IsReadOnly, so it can
    /// be ticked unless the class default says otherwise. Because it has no TableName, the tick is
    /// not mapped to a table column here.
    /// </summary>
    public struct Soc_Select
    {
        public TransColumnPropertiesData colData;
        public Soc_Select(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Select.ToString(),
                DataType = FDataTypes.CHECKBOX.ToString(),
                Caption = "Del",
                Position = position,
                Address = address,
                Width = 60
            };
        }
    }
    /// <summary>
    /// Loan amount column. Like the interest rate and tenure columns below it, it is hidden and
    /// read-only, with no table binding, so the value travels in the grid but is not shown.
    /// </summary>
    public struct Soc_LICNPLoanAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_LICNPLoanAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanAmount.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Loan Amount",
                Position = position,
                Address = address,
                IsHidden = true,

                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Interest rate uses the CENTMONEY data type, not DECIMAL like the other amounts.
    /// </summary>
    public struct Soc_LICNPInterestRate
    {
        public TransColumnPropertiesData colData;
        public Soc_LICNPInterestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = FDataTypes.CENTMONEY.ToString(),
                Caption = "Interest Rate",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// The only struct here that sets no Caption. It is also hidden and read-only.
    /// </summary>
    public struct Soc_LICNPTenure
    {
        public TransColumnPropertiesData colData;
        public Soc_LICNPTenure(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Tenure.ToString(),
                DataType = FDataTypes.INT.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Bound to the LR read-only fields table. Its grid column name and table column name are both
    /// BalancePrinciple.
    /// </summary>
    public struct Soc_LICBalancePrinciple
    {
        public TransColumnPropertiesData colData;
        public Soc_LICBalancePrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BalancePrinciple.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Balance Principle",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.BalancePrinciple.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only due date with no table binding, unlike the other LR dates below it.
    /// </summary>
    public struct Soc_LICNPDueDate
    {
        public TransColumnPropertiesData colData;
        public Soc_LICNPDueDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DueDate.ToString(),
                DataType = FDataTypes.DATE.ToString(),
                Caption = "Due Date",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Bound to the LR read-only fields table, like the balance principle column, with a fixed
    /// width of 110.
    /// </summary>
    public struct Soc_LICLastIntCalDate
    {
        public TransColumnPropertiesData colData;
        public Soc_LICLastIntCalDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LastIntCalDate.ToString(),
                DataType = FDataTypes.DATE.ToString(),
                Caption = "Last Int Cal Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 110,
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.LastIntCalDate.ToString()
            };
        }
    }
    /// <summary>
    /// Day count column bound to the LR header table under the same name.
    /// </summary>
    public struct Soc_LICNoofDays
    {
        public TransColumnPropertiesData colData;
        public Soc_LICNoofDays(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NoofDays.ToString(),
                DataType = FDataTypes.INT.ToString(),
                Caption = "No of Days",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.NoofDays.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden, yet it has a width of 200 and is bound to the LR header table, so its value is
    /// mapped for saving even though the user does not see it.
    /// </summary>
    public struct Soc_LICIntCalulatedDate
    {
        public TransColumnPropertiesData colData;
        public Soc_LICIntCalulatedDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.IntCalulatedDate.ToString(),
                DataType = FDataTypes.DATE.ToString(),
                Caption = "Int Calulated Date",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.IntCalulatedDate.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only interest amount bound to the LR header table under the same column name.
    /// </summary>
    public struct Soc_LICInterestAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_LICInterestAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestAmount.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.InterestAmount.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only date-of-joining column, 120 wide. It is the only struct here that sets CommonMst,
    /// whose Name holds the fixed string shown.
    /// </summary>
    public struct Soc_DOJ
    {
        public TransColumnPropertiesData colData;
        public Soc_DOJ(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DOJ.ToString(),
                DataType = FDataTypes.DATE.ToString(),
                Caption = "DOJ",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 120,
                
                CommonMst = new CommonMstData() { 
                    Name = "1800-01-01"
                }
            };
        }
    }
    #region shareDividend
    /// <summary>
    /// Share dividend columns. Apart from Soc_SDHNetDividend, all of them bind to the share
    /// dividend body table. All of them set IsReadOnly except the dividend amount, payable account
    /// and account number columns.
    /// </summary>
    public struct Soc_SDShareValue
    {
        public TransColumnPropertiesData colData;
        public Soc_SDShareValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ShareValue.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Share Value",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendBody.ToString(),
                TableColumnName = SocERPCols.ShareValue.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only column for the actual dividend amount. It is kept apart from the dividend amount
    /// column, which the user may edit.
    /// </summary>
    public struct Soc_SDActualDividendAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_SDActualDividendAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ActualDividendAmount.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Act Dividend Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendBody.ToString(),
                TableColumnName = SocERPCols.ActualDividendAmount.ToString()
            };
        }
    }
    /// <summary>
    /// The only dividend amount column that does not set IsReadOnly, so it is the amount that can
    /// be entered.
    /// </summary>
    public struct Soc_SDDividendAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_SDDividendAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DividendAmount.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Dividend Amount",
                Position = position,
                Address = address,
                TableName = SocTables.FI_Trans_Soc_ShareDividendBody.ToString(),
                TableColumnName = SocERPCols.DividendAmount.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only round-off amount. Grid and table both use the column name RoundoffAmt.
    /// </summary>
    public struct Soc_SDRoundoffAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_SDRoundoffAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.RoundoffAmt.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Roundoff Amt",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendBody.ToString(),
                TableColumnName = SocERPCols.RoundoffAmt.ToString()
            };
        }
    }
    /// <summary>
    /// Net dividend bound to the body table. The trailing comma in the initializer is allowed by
    /// C#.
    /// </summary>
    public struct Soc_SDNetDividend
    {
        public TransColumnPropertiesData colData;
        public Soc_SDNetDividend(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NetDividend.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Net Dividend",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendBody.ToString(),
                TableColumnName = SocERPCols.NetDividend.ToString(),
            };
        }
    }
    /// <summary>
    /// Same ColumnName, data type and caption as Soc_SDNetDividend, but with no TableName or
    /// TableColumnName. Its values are shown but not mapped to the body table by this descriptor.
    /// </summary>
    public struct Soc_SDHNetDividend
    {
        public TransColumnPropertiesData colData;
        public Soc_SDHNetDividend(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NetDividend.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Net Dividend",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Payable account column of type LINEEDIT, tied to the Products group through MstTypeGroup.
    /// Its grid ColumnName is BPayableAccId, but it saves to PayableAccId. Required and 150 wide.
    /// </summary>
    public struct Soc_SDBContAccId
    {
        public TransColumnPropertiesData colData;
        public Soc_SDBContAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BPayableAccId.ToString(),
                DataType = FDataTypes.LINEEDIT.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Products)
                },
                Caption = "Payable A/C",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendBody.ToString(),
                TableColumnName = SocERPCols.PayableAccId.ToString()
            };
        }
    }
    /// <summary>
    /// Account number column of type DYNAMIC_LINEEDIT. Its BaseOnColumnName is BPayableAccId, which
    /// is the grid ColumnName of Soc_SDBContAccId, not that column's table name PayableAccId. Keep
    /// the two strings equal if either one is renamed.
    /// </summary>
    public struct Soc_SDAccountNumber
    {
        public TransColumnPropertiesData colData;
        public Soc_SDAccountNumber(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.AccountNo.ToString(),
                DataType = FDataTypes.DYNAMIC_LINEEDIT.ToString(),
                Caption = "Account No",
                Position = position,
                Address = address,
                Width = 110,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendBody.ToString(),
                TableColumnName = SocERPCols.AccountNo.ToString(),
                BaseOnColumnName = SocERPCols.BPayableAccId.ToString(),
            };
        }
    }
    #endregion


    #endregion
    
    /// <summary>
    /// Mutable class with public fields and no constructor. Until they are assigned, Date is
    /// DateTime.MinValue, ChargesCr is 0 and Calculated is false.
    /// </summary>
    public class AddlAmountForEMI
    {
        public DateTime Date;
        public decimal ChargesCr;
        /// <summary>
        /// A plain flag that nothing in this file reads or sets.
        /// </summary>
        public bool Calculated;
    }
}
