/*
 * Each struct here fills one TransColumnPropertiesData in its constructor to describe a single
 * grid or form column. The description holds a column name, a data type and caption, the position
 * and address the caller passes in, and flags such as read-only, hidden and required. Many of the
 * structs also name a table and column for the value. The name strings come from enum members
 * turned into text with ToString, so they match the member identifiers exactly. A caller builds a
 * struct with its arguments and reads colData; the types share no state and need no call order.
 * Several structs reuse one column name with a different type, mapping or flags.
 */
using System;

namespace PririTix.Helpers
{
    class Soc_DepositColumnsCreation
    {
    }
    /// <summary>
    /// Open-date column and the only struct here that takes its caption from the caller. The column
    /// name comes from FCols and the table column from SocERPCols, but ToString yields the member
    /// name for both, so both read "OpenDate". Renaming either enum member would make the two
    /// strings differ.
    /// </summary>
    public struct FI_Soc_Date
    {
        /// <summary>
        /// Holds the finished descriptor. As in every struct in this file, only the parameterised
        /// constructor fills it, so a default-constructed value leaves colData at its type's
        /// default.
        /// </summary>
        public CalveRel.Constants.TransColumnPropertiesData colData;

        /// <summary>
        /// position and address go into the descriptor unchecked, so a null address or a negative
        /// position reaches whatever reads colData unchanged.
        /// </summary>
        public FI_Soc_Date(int position, string address, string caption)
        {
            // Properties not named in the initializer keep whatever defaults
            // TransColumnPropertiesData gives them; here Width, IsReadOnly and IsHidden are left
            // unset.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = CalroVio.Enums.FCols.OpenDate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.DateTime.ToString(),
                Caption = caption,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.OpenDate.ToString(),
                Position = position,
                Address = address,
                EditCatogery = CalroVio.Enums.EditCatogery.Any.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable, required Ledger picker for the deposit account, mapped to the deposit header's
    /// DepositAccId, with a context menu and a fixed width of 200. Soc_NPDepositAccId produces the
    /// same column name but as a read-only SelectionWindow with no table.
    /// </summary>
    public struct Soc_DepositAccId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public Soc_DepositAccId(int position, string address)
        {
            // SocTables.FI_Trans_Soc_DepositHeader.ToString() gives the member's identifier as
            // text, so TableName is exactly "FI_Trans_Soc_DepositHeader". The same holds for every
            // enum-derived string in these initializers.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositAccId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Ledger.ToString(),
                Caption = "Deposit A/C",
                Position = position,
                Address = address,
                IsRequired = true,
                Width=200,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.DepositAccId.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Any.ToString(),
                 RequiredContextMenu = true,
            };
        }
    }
    /// <summary>
    /// Same caption and Ledger type as Soc_DepositAccId, but the grid key is DepositAccountId and
    /// the value is stored in the deposit header's DepositAccId column, as Soc_DepositAccId's is.
    /// Use this one where the grid key is DepositAccountId.
    /// </summary>
    public struct Soc_DepositAccIdInDeposits
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public Soc_DepositAccIdInDeposits(int position, string address)
        {
            // Differs from Soc_DepositAccId in ColumnName alone; type, caption, width, flags,
            // table, table column, edit category and context menu are all the same.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositAccountId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Ledger.ToString(),
                Caption = "Deposit A/C",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.DepositAccId.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Any.ToString(),
                RequiredContextMenu = true,
            };
        }
    }
    /// <summary>
    /// Uses the DepositNo column name, like Soc_DepositNos, but stores to the interest calculation
    /// table, as a header lookup of the deposits the screen lists, rather than a Ledger lookup into
    /// the deposit header.
    /// </summary>
    public struct Soc_DepositsAccountNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public Soc_DepositsAccountNo(int position, string address)
        {
            // Unlike Soc_DepositNos, which shares the DepositNo name, this column is a required
            // LookUpCombo 200 wide with a context menu and the caption "Account No".
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositNo.ToString(),
                DataType = CalroVio.Enums.FDataTypes.LookUpCombo.ToString(),
                Caption = "Account No",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.DepositNo.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Any.ToString(),
                RequiredContextMenu = true,
            };
        }
    }
    /// <summary>
    /// Read-only, required deposit type shown as a SelectionWindow, with visibility taken from
    /// ishidden. No TableName is set, so the descriptor names no table for the value.
    /// </summary>
    public struct Soc_DepositTypeId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_DepositTypeId(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositTypeId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.SelectionWindow.ToString(),
                Caption = "Deposit Type",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden,
            };
        }
    }
    /// <summary>
    /// Produces the same "DepositAccId" column name as Soc_DepositAccId. Here the account is a
    /// read-only SelectionWindow with caller-set visibility and no table mapping, so it cannot be
    /// edited in the grid.
    /// </summary>
    public struct Soc_NPDepositAccId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public Soc_NPDepositAccId(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositAccId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.SelectionWindow.ToString(),
                Caption = "Deposit A/C",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden,
                RequiredContextMenu = true
            };
        }
    }
    /// <summary>
    /// Read-only member number with a context menu. Its MstTypeGroup Id is the numeric value of
    /// MstTypeId.MemberNos, because Convert.ToInt64 on an enum returns the underlying integer, so
    /// renumbering that enum member changes the Id carried here.
    /// </summary>
    public struct Soc_DMemberNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_DMemberNo(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberShipNo.ToString(),
                DataType = CalroVio.Enums.FDataTypes.SelectionWindow.ToString(),
                Caption = "Member No",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden,
                RequiredContextMenu = true,
                MstTypeGroup = new CalveRel.Constants.MstType()
                {
                    Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.MemberNos),
                },
            };
        }
    }
    /// <summary>
    /// Read-only, required SearchText column for the member name, with no table mapping and
    /// visibility set by the caller.
    /// </summary>
    public struct Soc_DMemberName
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_DMemberName(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberName.ToString(),
                DataType = CalroVio.Enums.FDataTypes.SearchText.ToString(),
                Caption = "Member Name",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden
            };
        }
    }
    /// <summary>
    /// Balance amount mapped to BalanceAmount in the interest calculation table. Among the net,
    /// round-off and total amount columns that follow, none sets a table.
    /// </summary>
    public struct Soc_BalanceAmt
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_BalanceAmt(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BalanceAmount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Balance Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden,
                  TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.BalanceAmount.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only, required Double column whose caption is the raw column name, with no table
    /// mapping.
    /// </summary>
    public struct Soc_BalanceMinuNetIntAmount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_BalanceMinuNetIntAmount(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BalanceMinuNetIntAmount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "BalanceMinuNetIntAmount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Read-only, required net amount, 200 wide, with no table mapping and visibility taken from
    /// ishidden.
    /// </summary>
    public struct Soc_NetAmt
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NetAmt(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NetAmount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Net Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden,
            };
        }
    }
    /// <summary>
    /// Keyed InterestAmount1 rather than InterestAmount, so it never shares a key with
    /// Soc_DPInterestAmount or Soc_DPACInterestAmount. Unlike the amount columns around it, it is
    /// not marked required.
    /// </summary>
    public struct Soc_IntAmountToShow
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_IntAmountToShow(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName =  SocERPCols.InterestAmount1.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                IsHidden = ishidden
            };
        }
    }
    /// <summary>
    /// Read-only, required round-off amount whose caption is the column name itself; no table is
    /// set.
    /// </summary>
    public struct Soc_RoundoffAmt
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_RoundoffAmt(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.RoundoffAmt.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "RoundoffAmt",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden,
            };
        }
    }
    /// <summary>
    /// Read-only, required total amount with no table mapping; the caller decides whether it is
    /// hidden.
    /// </summary>
    public struct Soc_TotalAMount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_TotalAMount(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.TotalAmount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Total Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden,
            };
        }
    }
    /// <summary>
    /// Editable, required interest type as a Ledger column, whose MstTypeGroup Id is the numeric
    /// value of MstTypeId.InterestType. No table is set. Soc_IntTypeId uses the same IntrestTypeId
    /// column name.
    /// </summary>
    public struct Soc_IntrestTypeId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_IntrestTypeId(int position, string address,bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.IntrestTypeId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Ledger.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.InterestType)
                },
                Caption = "Intrest Type",
                Position = position,
                Address = address,
                IsRequired=true,
                Width=200,
                IsHidden = ishidden,
            };
        }
    }
    /// <summary>
    /// Same column name and master type group as Soc_IntrestTypeId, but shown as a ComboBox and
    /// mapped to the deposit header's IntrestTypeId column. The caption here is spelled "Interest
    /// Type".
    /// </summary>
    public struct Soc_IntTypeId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_IntTypeId(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.IntrestTypeId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType(){ Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.InterestType) },
                Caption = "Interest Type",
                TableName=SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.IntrestTypeId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden,
            };
        }
    }
    /// <summary>
    /// Read-only, required interest account as a SelectionWindow, with no table mapping.
    /// </summary>
    public struct Soc_InterestAccId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_InterestAccId(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestAccId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.SelectionWindow.ToString(),
                Caption = "Interest A/C",
                Position = position,
                Address = address,
                IsReadOnly = true,
                 IsRequired = true,
                IsHidden = ishidden,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Read-only interest method as a SelectionWindow; it is neither required nor mapped to a
    /// table.
    /// </summary>
    public struct Soc_InterestMethodId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_InterestMethodId(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestMethodId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.SelectionWindow.ToString(),
                Caption = "Interest Method",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = ishidden,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Read-only CheckBox for the after-maturity flag, with visibility from ishidden and no table
    /// mapping.
    /// </summary>
    public struct Soc_AfterMaturity
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_AfterMaturity(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.AfterMaturity.ToString(),
                DataType = CalroVio.Enums.FDataTypes.CheckBox.ToString(),
                Caption = "After Maturity",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = ishidden,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Read-only Decimal installment column with no table. Soc_MonthlyInstallments uses the same
    /// column name, but as an editable Double mapped to the deposit header.
    /// </summary>
    public struct Soc_NPMonthlyInstallments
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NPMonthlyInstallments(int position, string address, bool ishidden)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MonthlyInstallments.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Decimal.ToString(),
                Caption = "Monthly Installments",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = ishidden,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Operative type Ledger column mapped to the deposit header and not marked required. Its
    /// MstTypeGroup Id is the numeric value of MenuItemId.SocietyOperativeTypes, so the number
    /// follows that enum's member values.
    /// </summary>
    public struct Soc_OperativeTypeId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_OperativeTypeId(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.OperativeTypeId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Ledger.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(CalroVio.Enums.MenuItemId.SocietyOperativeTypes)},
                Caption = "Operative Type",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.OperativeTypeId.ToString(),
            };
        }
    }
    /// <summary>
    /// First-member column that is always hidden, read-only and required, whatever the caller
    /// passes. It maps to AccCode in FI_Acc_Master, so its key FirstMemberId and its table column
    /// are different strings.
    /// </summary>
    public struct Soc_TopMemId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_TopMemId(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.FirstMemberId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.SelectionWindow.ToString(),
                Caption = "First Member",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                IsHidden = true,
                IsRequired = true,
                TableName = CalroVio.Enums.FTables.FI_Acc_Master.ToString(),
                TableColumnName = CalroVio.Enums.FCols.AccCode.ToString(),
            };
        }
    }
    /// <summary>
    /// MiniButton for member update that sets only name, type, caption, position and address;
    /// width, flags and table keep their defaults.
    /// </summary>
    public struct Soc_UpdateMembers
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_UpdateMembers(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberUpdate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.MiniButton.ToString(),
                Caption = "Member Update",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// MiniButton for maturity amount update with IsHidden fixed to true; the constructor has no
    /// parameter that could show it.
    /// </summary>
    public struct Soc_MaturityAmountUpdation
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_MaturityAmountUpdation(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MaturityAmountUpdate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.MiniButton.ToString(),
                Caption = "Mat Amt Update",
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Payable account ComboBox whose MstTypeGroup Id is the numeric value of
    /// MstTypeGroups.BankAccounts, mapped to PayableAccId in the IC header table. Soc_ICBContAccId
    /// has the same caption and group but a different column, table and width.
    /// </summary>
    public struct Soc_ContraAccid
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ContraAccid(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PayableAccId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.BankAccounts) },
                Caption = "Payable A/C",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_DepositICHeader.ToString(),
                TableColumnName = SocERPCols.PayableAccId.ToString(),
            };
        }
    }
    /// <summary>
    /// Bank payable account ComboBox mapped to BPayableAccId in the interest calculation table. It
    /// is 150 wide, against 200 for Soc_ContraAccid.
    /// </summary>
    public struct Soc_ICBContAccId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ICBContAccId(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BPayableAccId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.BankAccounts) },
                Caption = "Payable A/C",
                Position = position,
                Address = address,
                Width = 150,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.BPayableAccId.ToString(),
            };
        }
    }
    /// <summary>
    /// From-date column mapped to the IC header table; it is neither required nor read-only.
    /// </summary>
    public struct Soc_FromDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_FromDate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.FromDate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.DateTime.ToString(),
                Caption = "From Date",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_DepositICHeader.ToString(),
                TableColumnName = SocERPCols.FromDate.ToString(),
            };
        }
    }
    /// <summary>
    /// To-date column mapped to the IC header next to Soc_FromDate. The descriptor holds no link
    /// between the two, so nothing here requires the from date to come first.
    /// </summary>
    public struct Soc_ToDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ToDate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ToDate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.DateTime.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_DepositICHeader.ToString(),
                TableColumnName = SocERPCols.ToDate.ToString(),
            };
        }
    }
    /// <summary>
    /// View MiniButton with only name, type, caption, position and address set.
    /// </summary>
    public struct Soc_view
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_view(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.View.ToString(),
                DataType = CalroVio.Enums.FDataTypes.MiniButton.ToString(),
                Caption = "View",
                Position = position,
                Address = address,
            };
        }
    }


    /// <summary>
    /// LedgerAccId column that is always hidden, read-only and required. It maps to LedgerId in
    /// FI_Acc_Master, and its caption covers either a payable or a deposit account under this
    /// single key.
    /// </summary>
    public struct Soc_LedgerAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_LedgerAcc(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LedgerAccId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.SelectionWindow.ToString(),
                Caption = "Payable A/C or Dep A/C",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
                IsReadOnly = true,
                IsRequired = true,
                TableName = CalroVio.Enums.FTables.FI_Acc_Master.ToString(),
                TableColumnName = CalroVio.Enums.FCols.LedgerId.ToString(),
            };
        }
    }
    /// <summary>
    /// Delete-rows MiniButton; it sets no flags, width or table.
    /// </summary>
    public struct Soc_DeleteMul
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_DeleteMul(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Delete.ToString(),
                DataType = CalroVio.Enums.FDataTypes.MiniButton.ToString(),
                Caption = "Delete Rows",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Required account type Ledger column mapped to the deposit header's AccountTypeId. Its
    /// MstTypeGroup Id is the numeric value of MenuItemId.SocietyAccountTypes.
    /// </summary>
    public struct Soc_AccountTypeId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_AccountTypeId(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.AccountTypeId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Ledger.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(CalroVio.Enums.MenuItemId.SocietyAccountTypes)},
                Caption = "Account Type",
                Position = position,
                Address = address,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.AccountTypeId.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable Ledger deposit number mapped to the deposit header's DepositNo. It is not required
    /// and sets no width, unlike Soc_DepositsAccountNo, which shares the column name.
    /// </summary>
    public struct Soc_DepositNos
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_DepositNos(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositNo.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Ledger.ToString(),
                Caption = "Deposit No",
                Position = position,
                Address = address,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.DepositNo.ToString(),
            };
        }
    }
    /// <summary>
    /// Details MiniButton keyed DepositNoDetails, with no table, width or flags.
    /// </summary>
    public struct Soc_DepositNosFill
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_DepositNosFill(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositNoDetails.ToString(),
                DataType = CalroVio.Enums.FDataTypes.MiniButton.ToString(),
                Caption = "Details",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Editable Double opening balance, 180 wide, with no table mapping.
    /// </summary>
    public struct Soc_OpeningBalance
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_OpeningBalance(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.OpeningBalance.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Opening Balance",
                Position = position,
                Address = address,
                Width = 180
            };
        }
    }
    /// <summary>
    /// Read-only date whose grid key LastIntCalDate differs from its table column IntCalulatedDate
    /// in the deposit header; renaming one enum member does not rename the other.
    /// </summary>
    public struct Soc_LastIntDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_LastIntDate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LastIntCalDate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.DateTime.ToString(),
                Caption = "Last Int Date",
                Position = position,
                Address = address,
                Width = 180,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.IntCalulatedDate.ToString(),
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Read-only DateTime keyed LICToDate, 180 wide, with no table mapping.
    /// </summary>
    public struct Soc_InterstCalToDate 
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_InterstCalToDate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LICToDate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.DateTime.ToString(),
                Caption = "LIC To Date",
                Position = position,
                Address = address,
                Width = 180,
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Read-only Int day count. This and Soc_DPACInterestAmount are the only structs that take
    /// their width from the caller, passed through as a double.
    /// </summary>
    public struct Soc_DepositDays
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_DepositDays(int position, string address,double width)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NoofDays.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Int.ToString(),
                Caption = "No Of Days",
                Position = position,
                Address = address,
                Width = width,
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Required, editable Double amount mapped to the deposit header's Amount column, with edit
    /// category Any.
    /// </summary>
    public struct Soc_Amount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_Amount(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Amount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Amount",
                Position = position,
                Address = address,
                Width = 180,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.Amount.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Any.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable Double installment amount mapped to the deposit header; its read-only Decimal
    /// counterpart is Soc_NPMonthlyInstallments.
    /// </summary>
    public struct Soc_MonthlyInstallments
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_MonthlyInstallments(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MonthlyInstallments.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Monthly Installments",
                Position = position,
                Address = address,
                Width = 180,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.MonthlyInstallments.ToString(),
            };
        }
    }
    /// <summary>
    /// DateTime column keyed Period, 180 wide, with no table and no flags set.
    /// </summary>
    public struct Soc_Pediod
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_Pediod(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Period.ToString(),
                DataType = CalroVio.Enums.FDataTypes.DateTime.ToString(),
                Caption = "Period",
                Position = position,
                Address = address,
                Width = 180,
            };
        }
    }
    /// <summary>
    /// Years, Months and Days all use an Int field 30 wide and map to same-named deposit header
    /// columns with edit category Any. Years sets no LabelWidth, so its label keeps the default,
    /// while Months uses 40 and Days 30.
    /// </summary>
    public struct Soc_Years
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_Years(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Years.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Int.ToString(),
                Caption = "Years",
                Position = position,
                Address = address,
                Width = 30,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.Years.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Any.ToString(),
            };
        }
    }
    /// <summary>
    /// LabelWidth 40 beside a field width of 30, so the label is the wider of the two.
    /// </summary>
    public struct Soc_Months
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_Months(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Months.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Int.ToString(),
                Caption = "Months",
                Position = position,
                Address = address,
                LabelWidth=40,
                Width = 30,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.Months.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Any.ToString(),
            };
        }
    }
    /// <summary>
    /// Label and field are both 30 wide.
    /// </summary>
    public struct Soc_Days
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_Days(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Days.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Int.ToString(),
                Caption = "Days",
                Position = position,
                Address = address,
                LabelWidth = 30,
                Width = 30,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.Days.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Any.ToString(),
            };
        }
    }
    /// <summary>
    /// Required Decimal interest rate mapped to the deposit header's InterestRate, editable with
    /// category Any. It is the only Decimal column here that has a table mapping.
    /// </summary>
    public struct Soc_InterestRate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_InterestRate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Decimal.ToString(),
                Caption = "Interest Rate",
                Position = position,
                Address = address,
                Width = 180,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.InterestRate.ToString(),
                EditCatogery=CalroVio.Enums.EditCatogery.Any.ToString(),
                IsRequired=true
            };
        }
    }
    /// <summary>
    /// Read-only Double interest amount with no table. Soc_DPACInterestAmount uses the same
    /// InterestAmount key but adds a table mapping.
    /// </summary>
    public struct Soc_DPInterestAmount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_DPInterestAmount(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestAmount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                Width = 180,
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Keyed InterestAmount in the grid but mapped to NetInterest in the interest calculation
    /// table; the width is passed straight through from the caller.
    /// </summary>
    public struct Soc_DPACInterestAmount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_DPACInterestAmount(int position, string address,double width)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestAmount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                Width = width,
                   TableName=SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName=SocERPCols.NetInterest.ToString(),
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Read-only maturity date mapped to the deposit header's MaturityDate, 180 wide.
    /// </summary>
    public struct Soc_MaturityDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_MaturityDate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MaturityDate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.DateTime.ToString(),
                Caption = "Maturity Date",
                Position = position,
                Address = address,
                IsReadOnly=true,
                Width = 180,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.MaturityDate.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only maturity amount mapped to the deposit header's MaturityAmount. The hidden button
    /// keyed MaturityAmountUpdate in Soc_MaturityAmountUpdation is a separate column.
    /// </summary>
    public struct Soc_MaturityAmount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_MaturityAmount(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MaturityAmount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                Caption = "Maturity Amount",
                Position = position,
                Address = address,
                Width = 180,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.MaturityAmount.ToString()
            };
        }
    }
    /// <summary>
    /// Interest details MiniButton keyed Details. It is the only details button here that sets a
    /// width (150).
    /// </summary>
    public struct Soc_ShowIntCalculationDetails
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ShowIntCalculationDetails(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Details.ToString(),
                DataType = CalroVio.Enums.FDataTypes.MiniButton.ToString(),
                Caption = "Interest Details",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// MiniButton keyed PreClosingDetails, keeping the default width and flags.
    /// </summary>
    public struct Soc_ShowPreclosingIntCalculationDetails
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ShowPreclosingIntCalculationDetails(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PreClosingDetails.ToString(),
                DataType = CalroVio.Enums.FDataTypes.MiniButton.ToString(),
                Caption = "Pre Closing Int Details",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// MiniButton keyed PenalDetails, keeping the default width and flags.
    /// </summary>
    public struct Soc_ShowPICDetails
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ShowPICDetails(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PenalDetails.ToString(),
                DataType = CalroVio.Enums.FDataTypes.MiniButton.ToString(),
                Caption = "Penal Details",
                Position = position,
                Address = address,
            };
        }
    }
}
