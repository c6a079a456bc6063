/*
 * Each struct builds one grid column definition in its constructor. The column name comes from
 * FMCGCols, the data type is always F_QTY, and position and address are taken from the caller. The
 * caller reads colData and adds it to its column list. The structs differ only in column name,
 * caption and whether the column is read-only.
 */
using BrasaVio.Transactions;
using CalroVio.Enums;
using CalveRel.Constants;

namespace BrasaVio.Masters.Designs
{
    // The batch rate fields of the batch properties updation, beside MstSDiscRate, MstSDiscPerPiece
    // and MstPieceMRP: editable and not required, since a rate left at zero keeps the stored one.
    /// <summary>
    /// CF: the product's conversion factor, which the screen fills from the product (ProductCF), so it is read-only.
    /// </summary>
    public struct FMCGMstProductCF
    {
        /// <summary>
        /// colData is the struct's only state. A default instance (new FMCGMstProductCF()) skips
        /// this constructor and leaves colData null.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied as given; nothing checks their range or value.
        /// </summary>
        public FMCGMstProductCF(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CF.ToString(),
                DataType = FDataTypes.F_QTY.ToString(),
                Position = position,
                Address = address,
                Caption = "CF",
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// From here on, the six rate columns set IsReadOnly false and keep the same F_QTY type as CF.
    /// </summary>
    public struct MstCPRate
    {
        public TransColumnPropertiesData colData;
        public MstCPRate(int position, string address)
        {
            // Only ColumnName and Caption vary among these initializers; the other properties
            // match the CF column.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CasePRate.ToString(),
                DataType = FDataTypes.F_QTY.ToString(),
                Position = position,
                Address = address,
                Caption = "Case PRate",
                IsReadOnly = false
            };
        }
    }

    public struct MstPPRate
    {
        public TransColumnPropertiesData colData;
        public MstPPRate(int position, string address)
        {
            // Position and address are used exactly as passed, as in every struct here.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PiecePRate.ToString(),
                DataType = FDataTypes.F_QTY.ToString(),
                Position = position,
                Address = address,
                Caption = "Piece PRate",
                IsReadOnly = false
            };
        }
    }

    public struct MstPDiscRate
    {
        public TransColumnPropertiesData colData;
        public MstPDiscRate(int position, string address)
        {
            // The caption text is what the grid header shows, independent of the column name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PDiscRate.ToString(),
                DataType = FDataTypes.F_QTY.ToString(),
                Position = position,
                Address = address,
                Caption = "PDisc Rate",
                IsReadOnly = false
            };
        }
    }

    public struct MstPDiscPerPiece
    {
        public TransColumnPropertiesData colData;
        public MstPDiscPerPiece(int position, string address)
        {
            // Like the other rates, the column is editable and carries no IsRequired flag.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PDiscPerPiece.ToString(),
                DataType = FDataTypes.F_QTY.ToString(),
                Position = position,
                Address = address,
                Caption = "PDisc/Piece",
                IsReadOnly = false
            };
        }
    }

    public struct MstCSRate
    {
        public TransColumnPropertiesData colData;
        public MstCSRate(int position, string address)
        {
            // This is the same pattern as the purchase-side columns above, with a CaseSRate column
            // name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CaseSRate.ToString(),
                DataType = FDataTypes.F_QTY.ToString(),
                Position = position,
                Address = address,
                Caption = "Case SRate",
                IsReadOnly = false
            };
        }
    }

    public struct MstPSRate
    {
        public TransColumnPropertiesData colData;
        public MstPSRate(int position, string address)
        {
            // This is the last rate column; its shape is identical to the ones before it.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PieceSRate.ToString(),
                DataType = FDataTypes.F_QTY.ToString(),
                Position = position,
                Address = address,
                Caption = "Piece SRate",
                IsReadOnly = false
            };
        }
    }
}
