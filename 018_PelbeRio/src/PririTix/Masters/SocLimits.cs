/*
 * Describes loan and slab grid columns as small structs, each of whose constructors fills one
 * TransColumnPropertiesData with a column name from SocERPCols, a type name from FDataTypes, a
 * caption, flags and a width. The caller supplies the position and address, which are copied
 * unchanged, so the same struct can place its column anywhere in a layout. The B-prefixed loan
 * structs are read-only display columns, two of them also hidden. The Slab structs are editable
 * columns plus Save and Clear buttons. The loan id columns use FDataTypes.Integer while counts and
 * days use Int32, and the rate column uses Decimal.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using System;

namespace PririTix.Masters
{
    /// <summary>
    /// Hidden, read-only Integer column stored under the name LoanAcc, 190 wide.
    /// </summary>
    public struct SocLoanAccId
    {
        /// <summary>
        /// Filled only by the constructor; a default-constructed struct leaves this field at its
        /// default value.
        /// </summary>
        public TransColumnPropertiesData colData;

        public SocLoanAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.LoanAcc.ToString();
            colData.DataType = FDataTypes.Integer.ToString();
            colData.IsReadOnly = true;
            colData.IsHidden = true;
            colData.Caption = "Loan AccountId";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 190;
        }
    }
    /// <summary>
    /// Visible read-only String column for the loan account, stored under LoanAccId, while the
    /// hidden Integer columns use LoanAcc.
    /// </summary>
    public struct BSocLoanAcc
    {
        public TransColumnPropertiesData colData;
        public BSocLoanAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.LoanAccId.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Loan Account";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 190;
        }
    }
    /// <summary>
    /// Sets the same name, type, flags, caption and width as SocLoanAccId, so either struct yields
    /// an identical hidden LoanAcc column.
    /// </summary>
    public struct BSocLoanAccId
    {
        public TransColumnPropertiesData colData;

        public BSocLoanAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.LoanAcc.ToString();
            colData.DataType = FDataTypes.Integer.ToString();
            colData.IsReadOnly = true;
            colData.IsHidden = true;
            colData.Caption = "Loan AccountId";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 190;
        }
    }
    /// <summary>
    /// Read-only String column for the penal account, 150 wide.
    /// </summary>
    public struct BSocPenaLAccount
    {
        public TransColumnPropertiesData colData;
        public BSocPenaLAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.PenalAccId.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Penal Account";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 150;
        }
    }

    /// <summary>
    /// Read-only String column for the loan series, at a narrow width of 80.
    /// </summary>
    public struct BSocLoanSeries
    {
        public TransColumnPropertiesData colData;
        public BSocLoanSeries(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.LSeries.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Series";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 80;
        }
    }

    /// <summary>
    /// Read-only Int32 start number at width 50, the narrowest width set in this file.
    /// </summary>
    public struct BSocLoanStartNo
    {
        public TransColumnPropertiesData colData;
        public BSocLoanStartNo(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.BStartNo.ToString();
            colData.DataType = FDataTypes.Int32.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Start No";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 50;
        }
    }
    /// <summary>
    /// Read-only String column holding the loan type under LoanTypeId, 150 wide.
    /// </summary>
    public struct BSocLoanType
    {
        public TransColumnPropertiesData colData;
        public BSocLoanType(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.LoanTypeId.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Type";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 150;
        }
    }

    /// <summary>
    /// Read-only String sub-type column, 100 wide, under LoanSubTypeId.
    /// </summary>
    public struct BSocLoanSubType
    {
        public TransColumnPropertiesData colData;
        public BSocLoanSubType(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.LoanSubTypeId.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Sub Type";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 100;
        }
    }
    /// <summary>
    /// Read-only String column for the interest type, stored under the name IntrestTypeId as
    /// spelled in SocERPCols.
    /// </summary>
    public struct BSocInterestType
    {
        public TransColumnPropertiesData colData;
        public BSocInterestType(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.IntrestTypeId.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Interest Type";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 100;
        }
    }
    /// <summary>
    /// Read-only String interest account column at width 150.
    /// </summary>
    public struct BSocInterestAccount
    {
        public TransColumnPropertiesData colData;
        public BSocInterestAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.InterestAccId.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Interest Account";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 150;
        }
    }
    /// <summary>
    /// Read-only String penal type column at width 100.
    /// </summary>
    public struct BSocPenalType
    {
        public TransColumnPropertiesData colData;
        public BSocPenalType(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.PenalTypeId.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Penal Type";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 100;
        }
    }
    /// <summary>
    /// Decimal type lets the penal rate hold fractions; it is shown under the short caption P IR at
    /// width 60.
    /// </summary>
    public struct BSocPenalInterestRate
    {
        public TransColumnPropertiesData colData;
        public BSocPenalInterestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.BPenalInterestRate.ToString();
            colData.DataType = FDataTypes.Decimal.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "P IR";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 60;
        }
    }
    /// <summary>
    /// Read-only Int32 count of penal grace days at width 60.
    /// </summary>
    public struct BSocPenalGraceDays
    {
        public TransColumnPropertiesData colData;
        public BSocPenalGraceDays(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.BPenalGraceDays.ToString();
            colData.DataType = FDataTypes.Int32.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "P Grace Days";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 60;
        }
    }
    /// <summary>
    /// Button column that sets neither IsReadOnly nor Width, so both keep whatever value a new
    /// TransColumnPropertiesData starts with.
    /// </summary>
    public struct BSocChargesConfig
    {
        public TransColumnPropertiesData colData;
        public BSocChargesConfig(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.ChargesConfig.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Charges Config";
            colData.Position = position;
            colData.Address = address;
        }
    }
    /// <summary>
    /// Read-only Int32 number of days, 90 wide.
    /// </summary>
    public struct BSocIOINoOfDays
    {
        public TransColumnPropertiesData colData;
        public BSocIOINoOfDays(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.BIOINoOfDays.ToString();
            colData.DataType = FDataTypes.Int32.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "No of Days";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 90;
        }
    }
    /// <summary>
    /// Save and Clear are button columns at width 80; like the other slab columns, they set no
    /// read-only flag.
    /// </summary>
    public struct SocSlabSave
    {
        public TransColumnPropertiesData colData;
        public SocSlabSave(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.SlabSave.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Save";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 80;
        }
    }
    public struct SocSlabClear
    {
        public TransColumnPropertiesData colData;
        public SocSlabClear(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.SlabClear.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Clear";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 80;
        }
    }
    /// <summary>
    /// From Days and To Days are the only columns in this file marked IsRequired; both are editable
    /// Int32 values at width 100.
    /// </summary>
    public struct SocSlabFromDays
    {
        public TransColumnPropertiesData colData;
        public SocSlabFromDays(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.FromDays.ToString();
            colData.DataType = FDataTypes.Int32.ToString();
            colData.IsRequired = true;
            colData.Caption = "From Days";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 100;
        }
    }
    /// <summary>
    /// Required editable Int32 upper day bound, paired with SocSlabFromDays.
    /// </summary>
    public struct SocSlabTodays
    {
        public TransColumnPropertiesData colData;
        public SocSlabTodays(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.Todays.ToString();
            colData.DataType = FDataTypes.Int32.ToString();
            colData.IsRequired = true;
            colData.Caption = "To Days";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 100;
        }
    }
    /// <summary>
    /// Editable Int32 rate column that, unlike the two day columns, is not marked required.
    /// </summary>
    public struct SocSlabInterestRate
    {
        public TransColumnPropertiesData colData;
        public SocSlabInterestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.SlabInterestRate.ToString();
            colData.DataType = FDataTypes.Int32.ToString();
            colData.Caption = "Interest Rate";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 100;
        }
    }
}
