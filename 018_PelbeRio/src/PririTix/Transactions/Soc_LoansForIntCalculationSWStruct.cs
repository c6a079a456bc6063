/*
 * Builds read-only grid column definitions for interest calculation rows. Each struct's
 * constructor fills one TransColumnPropertiesData in colData from a position and address the
 * caller passes in. The column name and data type come from enum names via ToString. Callers read
 * colData right after construction and add it to a column list, as GetSystemDefinedColumns in the
 * penal interest design struct does with the days and principal columns.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using System;
using System.Linq;


namespace PririTix.Transactions
{
    #region Soc_LoansCalInt SW Related Structs
    /// <summary>
    /// The Days column is the only one here with a footer, a Count footer, and it shares the 50
    /// width of the rate column; it binds NoofDays, not the Days column the old deposit header
    /// uses.
    /// </summary>
    public struct LSWDays
    {
        public TransColumnPropertiesData colData;
        public LSWDays(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.NoofDays.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Days",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 50,
                RequiredFooter=FTransDataGrdFooters.Count,
            };
        }
    }
    /// <summary>
    /// Binds the Amount column as Decimal; the old deposit header binds the same Amount name as
    /// Money, so the two are not interchangeable.
    /// </summary>
    public struct LSWPrincipleAmt
    {
        public TransColumnPropertiesData colData;
        public LSWPrincipleAmt(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Amount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Narrow 50-wide rate column captioned IR; the old deposit header's IR field uses the same
    /// column name but sets no width.
    /// </summary>
    public struct LSWIntRate
    {
        public TransColumnPropertiesData colData;
        public LSWIntRate(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "IR",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 50,
            };
        }
    }
    /// <summary>
    /// The interest amount is Money-typed, while the rate and principal columns beside it are
    /// Decimal.
    /// </summary>
    public struct LSWIntAmount
    {
        public TransColumnPropertiesData colData;
        public LSWIntAmount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestAmount.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// The struct only describes a read-only Decimal column bound to Principle with caption
    /// Principle; nothing here adds interest to principal.
    /// </summary>
    public struct LSWIntAmountPlusPrinciple
    {
        public TransColumnPropertiesData colData;
        public LSWIntAmountPlusPrinciple(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Principle.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Principle",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    #endregion
}
