/*
 * Defines the column structs used by the HSN tax summary grid. Each one only builds a single
 * read-only column description from the position and address it is given. The grid order is set by
 * the caller, which assigns positions one after another. The HSN, unit, quantity and AV columns
 * set a caption here, but the tax rate and tax amount columns do not.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace BrasaVio.Transactions
{
    public struct FMCGTaxSumHSN
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// HSN is a single-line text column, 150 wide.
        /// </summary>
        public FMCGTaxSumHSN(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Hsn.ToString(),
                DataType = FDataTypes.SingleLineTextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "HSN",
                Width =150,
                IsReadOnly = true
            };
        }
    }

    public struct FMCGTaxSumBaseUnit
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The unit column reads the Unit_Name1 value as text, 100 wide.
        /// </summary>
        public FMCGTaxSumBaseUnit(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Unit_Name1.ToString(),
                DataType = FDataTypes.SingleLineTextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Unit",
                IsReadOnly = true,
                Width = 100
            };
        }
    }

    public struct FMCGTaxSumQty
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Quantity is taken from the QtyInBU column and shown as a quantity numeric box.
        /// </summary>
        public FMCGTaxSumQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FMCGCols.QtyInBU.ToString(),
                DataType = FDataTypes.QtyNumericBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Case Qty or Piece Qty",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    public struct FMCGTaxSumAV
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// AV is a decimal column, 100 wide.
        /// </summary>
        public FMCGTaxSumAV(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AV.ToString(),
                DataType = FDataTypes.DecimalNumericBox.ToString(),
                Position = position,
                Address = address,
                Caption = "AV",
                Width = 100,
                IsReadOnly = true
            };
        }
    }
    
    public struct FMCGTaxSumCGSTRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Of the tax columns, only the CGST rate sets EditCatogery, giving it Master.
        /// </summary>
        public FMCGTaxSumCGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.PercentNumericBox.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Master.ToString()
            };
        }
    }

    public struct FMCGTaxSumCGST
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The tax amount columns, CGST here and SGST and IGST below, are decimal boxes 110 wide,
        /// while the rate columns are percent boxes 100 wide.
        /// </summary>
        public FMCGTaxSumCGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGSTAmt.ToString(),
                DataType = FDataTypes.DecimalNumericBox.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true
            };
        }
    }

    public struct FMCGTaxSumSGSTRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The SGST rate is a percent column with the same settings as the IGST rate apart from its
        /// column name.
        /// </summary>
        public FMCGTaxSumSGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.PercentNumericBox.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    public struct FMCGTaxSumSGST
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The SGST amount follows the same layout as the other amount columns.
        /// </summary>
        public FMCGTaxSumSGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGSTAmt.ToString(),
                DataType = FDataTypes.DecimalNumericBox.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true
            };
        }
    }

    public struct FMCGTaxSumIGSTRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The IGST rate is a percent column, 100 wide.
        /// </summary>
        public FMCGTaxSumIGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGST.ToString(),
                DataType = FDataTypes.PercentNumericBox.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    public struct FMCGTaxSumIGST
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The IGST amount is a decimal column, 110 wide.
        /// </summary>
        public FMCGTaxSumIGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGSTAmt.ToString(),
                DataType = FDataTypes.DecimalNumericBox.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true
            };
        }
    }
}
