/*
 * Builds the column definitions for a loan top-up transaction screen. Each struct takes a position
 * and an address in its constructor and fills its one colData field with a
 * TransColumnPropertiesData. That object holds the column name, a data type from FDataTypes, a
 * caption, and any read-only, required and width settings. Where TableName and TableColumnName are
 * set, the column is tied to a column of a named Soc table, and that table column's name can
 * differ from the column's own ColumnName. The structs share no state, and the order of columns
 * comes only from the positions that callers pass in.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using System;

namespace PririTix
{
    /// <summary>
    /// Declares no members; the column definitions are the structs that follow it in this
    /// namespace.
    /// </summary>
    public class SocERPLoanTopUpColCreation
    {
    }

    /// <summary>
    /// Member number column, integer type, width 150. It is the only column in this set that is
    /// both required and read-only, so its value has to arrive without user editing.
    /// </summary>
    public struct Soc_LoanMemberId
    {
        /// <summary>
        /// Set only by the two-argument constructor; a default-constructed struct leaves colData at
        /// its default value.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position and address are copied through unchanged and never checked, so duplicate or
        /// out-of-order positions reach the column data as given.
        /// </summary>
        public Soc_LoanMemberId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.MemberId.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "Member No",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// String column, read-only, with no width or table mapping, so its width is whatever
    /// TransColumnPropertiesData defaults to.
    /// </summary>
    public struct Soc_LoanMemberName
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanMemberName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.MemberName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Member Name",
                IsReadOnly = true,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// The one combo column here, and editable. Its ColumnName is LoanSeriesNo, but it is bound to
    /// the LoanNo column of FI_Trans_Soc_LoanTopUpHeader, so the two names must each stay in their
    /// own property when persistence is changed.
    /// </summary>
    public struct Soc_LoanAccNo
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanAccNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanSeriesNo.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = SocTables.FI_Trans_Soc_LoanTopUpHeader.ToString(),
                TableColumnName = SocERPCols.LoanNo.ToString(),
                Caption = "Loan No",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Integer, read-only loan account column; unlike the Loan No combo it carries no table
    /// mapping.
    /// </summary>
    public struct Soc_LoanAcc
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanAccId.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "Loan A/C",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Integer, read-only sub-type column with no table mapping.
    /// </summary>
    public struct Soc_LoanSubtypeId
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanSubtypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanSubTypeId.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "Loan Sub Type",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// The caption reads Ornament Name, while the value type is Integer and the bound column is
    /// OrnamentId in FI_Trans_Soc_GoldDetails.
    /// </summary>
    public struct Soc_OrnamentName
    {
        public TransColumnPropertiesData colData;
        public Soc_OrnamentName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.OrnamentId.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "Ornament Name",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_GoldDetails.ToString(),
                TableColumnName = SocERPCols.OrnamentId.ToString(),
            };
        }
    }
    /// <summary>
    /// Per-ornament decimal column bound to GrossWeight in FI_Trans_Soc_GoldDetails; read-only,
    /// width 100.
    /// </summary>
    public struct Soc_LoanGrossWeight
    {
        public TransColumnPropertiesData colData;

        public Soc_LoanGrossWeight(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.GrossWeight.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Gross Weight",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_GoldDetails.ToString(),
                TableColumnName = SocERPCols.GrossWeight.ToString(),
            };
        }
    }

    /// <summary>
    /// Per-ornament decimal column bound to NetWeight in FI_Trans_Soc_GoldDetails; read-only, width
    /// 100.
    /// </summary>
    public struct Soc_LoanNetWeight
    {
        public TransColumnPropertiesData colData;

        public Soc_LoanNetWeight(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NetWeight.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Net Weight",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_GoldDetails.ToString(),
                TableColumnName = SocERPCols.NetWeight.ToString(),
            };
        }
    }
    /// <summary>
    /// Shares the caption "Net Weight" with Soc_LoanNetWeight, but it is a separate column:
    /// OrnNetWeight in FI_Trans_Soc_LoanTopUpHeader, width 150. Code has to tell the two apart by
    /// ColumnName, not by caption.
    /// </summary>
    public struct Soc_LoanSumNetWeight
    {
        public TransColumnPropertiesData colData;

        public Soc_LoanSumNetWeight(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.OrnNetWeight.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Net Weight",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LoanTopUpHeader.ToString(),
                TableColumnName = SocLoanCols.OrnNetWeight.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable Boolean column. Its ColumnName is Release, but it is bound to the Status column of
    /// FI_Trans_Soc_GoldDetails.
    /// </summary>
    public struct Soc_Release
    {
        public TransColumnPropertiesData colData;
        public Soc_Release(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.Release.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Caption = "Release",
                Position = position,
                Address = address,
                Width = 100,
                TableName = SocTables.FI_Trans_Soc_GoldDetails.ToString(),
                TableColumnName = SocERPCols.Status.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable rate column of type Double; the amount columns in this set use Decimal. It is bound
    /// to FI_Trans_Soc_Header rather than the top-up header table.
    /// </summary>
    public struct Soc_RatePerGram
    {
        public TransColumnPropertiesData colData;
        public Soc_RatePerGram(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.RatePerGram.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Rate Per Gram",
                Position = position,
                Address = address,
                Width = 150,
                TableName = SocTables.FI_Trans_Soc_Header.ToString(),
                TableColumnName = SocERPCols.RatePerGram.ToString(),
            };
        }
    }

    /// <summary>
    /// Captioned Actual Value, but its ColumnName and bound column are both NetAmount in
    /// FI_Trans_Soc_LoanTopUpHeader.
    /// </summary>
    public struct Soc_ActualValue
    {
        public TransColumnPropertiesData colData;

        public Soc_ActualValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NetAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Actual Value",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LoanTopUpHeader.ToString(),
                TableColumnName = SocERPCols.NetAmount.ToString(),
            };
        }
    }
    /// <summary>
    /// The Dep structs (this one, DepLedgerBalance, DepNetValue and DepSanctionedValue) reuse the
    /// caption of their loan counterpart but take D-prefixed SocLoanCols names. Two columns with
    /// the same visible caption therefore stay distinct by ColumnName.
    /// </summary>
    public struct Soc_DepActualValue
    {
        public TransColumnPropertiesData colData;

        public Soc_DepActualValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.DActualValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Actual Value",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LoanTopUpHeader.ToString(),
                TableColumnName = SocLoanCols.DActualValue.ToString(),
            };
        }
    }
    /// <summary>
    /// ColumnName comes from SocLoanCols.LedgerBalance, while the bound column is
    /// SocERPCols.LedgerBal; the two names differ.
    /// </summary>
    public struct Soc_LedgerBalance
    {
        public TransColumnPropertiesData colData;

        public Soc_LedgerBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.LedgerBalance.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Ledger Balance",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LoanTopUpHeader.ToString(),
                TableColumnName = SocERPCols.LedgerBal.ToString(),
            };
        }
    }
    /// <summary>
    /// Deposit-side ledger balance: read-only decimal bound to DLedgerBalance in the top-up header
    /// table.
    /// </summary>
    public struct Soc_DepLedgerBalance
    {
        public TransColumnPropertiesData colData;

        public Soc_DepLedgerBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.DLedgerBalance.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Ledger Balance",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LoanTopUpHeader.ToString(),
                TableColumnName = SocLoanCols.DLedgerBalance.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only decimal bound to NetValue in FI_Trans_Soc_LoanTopUpHeader.
    /// </summary>
    public struct Soc_NetValue
    {
        public TransColumnPropertiesData colData;

        public Soc_NetValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.NetValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Net Value",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LoanTopUpHeader.ToString(),
                TableColumnName = SocLoanCols.NetValue.ToString(),
            };
        }
    }
    /// <summary>
    /// Deposit-side counterpart of Soc_NetValue, bound to DNetValue in the same table.
    /// </summary>
    public struct Soc_DepNetValue
    {
        public TransColumnPropertiesData colData;

        public Soc_DepNetValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.DNetValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Net Value",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_LoanTopUpHeader.ToString(),
                TableColumnName = SocLoanCols.DNetValue.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable decimal column bound to the LoanSanctioner column of FI_Trans_Soc_Header. Its
    /// deposit counterpart is bound to the top-up header table instead.
    /// </summary>
    public struct Soc_SanctionedValue
    {
        public TransColumnPropertiesData colData;
        public Soc_SanctionedValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.SanctionedValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Sanctioned Value",
                TableName = SocTables.FI_Trans_Soc_Header.ToString(),
                TableColumnName = SocERPCols.LoanSanctioner.ToString(),
                Position = position,
                Address = address,
                Width = 150,
             };
        }
    }
    /// <summary>
    /// Editable deposit-side sanctioned value, bound to DSanctionedValue in
    /// FI_Trans_Soc_LoanTopUpHeader.
    /// </summary>
    public struct Soc_DepSanctionedValue
    {
        public TransColumnPropertiesData colData;
        public Soc_DepSanctionedValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.DSanctionedValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Sanctioned Value",
                Position = position,
                Address = address,
                Width = 150,
                TableName = SocTables.FI_Trans_Soc_LoanTopUpHeader.ToString(),
                TableColumnName = SocLoanCols.DSanctionedValue.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only column of Date type, with no width or table mapping.
    /// </summary>
    public struct Soc_Tenure
    {
        public TransColumnPropertiesData colData;

        public Soc_Tenure(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.Tenure.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Tenure",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Shares the caption "Deposit No" with Soc_NewDepositNo. This one is read-only and of type
    /// LoansTransId.
    /// </summary>
    public struct Soc_LDepositNo
    {
        public TransColumnPropertiesData colData;
        public Soc_LDepositNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.DepositNo.ToString(),
                DataType = FDataTypes.LoansTransId.ToString(),
                Caption = "Deposit No",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Editable and required, of type TransID. It is the deposit number the user supplies, as
    /// opposed to the read-only Soc_LDepositNo.
    /// </summary>
    public struct Soc_NewDepositNo
    {
        public TransColumnPropertiesData colData;
        public Soc_NewDepositNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.NewDepositNo.ToString(),
                DataType = FDataTypes.TransID.ToString(),
                Caption = "Deposit No",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
            };
        }
    }
    /// <summary>
    /// Read-only "Deposit Value" column named from SocLoanCols.NewDepositValue, with no table
    /// mapping.
    /// </summary>
    public struct Soc_NewDepositValue
    {
        public TransColumnPropertiesData colData;
        public Soc_NewDepositValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocLoanCols.NewDepositValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Deposit Value",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Also captioned "Deposit Value", but named from SocERPCols.DepositValue; it likewise has no
    /// table mapping.
    /// </summary>
    public struct Soc_LAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_LAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Deposit Value",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }
}
