/*
 * Defines production column definitions that design classes place into header groups and body
 * tabs. Each struct wraps one TransColumnPropertiesData built in its constructor from a
 * caller-supplied position and address. Callers construct the struct inline and read colData, as
 * the production design classes do with ProductionPendingId, BOMFinishedGood, BOMReceivedQty,
 * PHBalQty and PRecQty. Columns that set TableName and TableColumnName map to a named production
 * table and column, which may differ from ColumnName; the rest carry no table mapping. Most
 * quantity columns share the PQtyChange edit category.
 */
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;

namespace WelroLor.Transactions
{
    #region Production

    /// <summary>
    /// Has only an empty constructor; the column definitions are the structs that follow.
    /// </summary>
    public class CYRARELProductionTransCols
    {
        #region Constructors
        public CYRARELProductionTransCols() { }

        #endregion Constructors
    }
    /// <summary>
    /// Read-only master column whose ColumnName is FinishedGoodId, with no table mapping. The
    /// receipts design places it in its H3 group.
    /// </summary>
    public struct BOMFinishedGood
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Like every constructor in this file, it copies position and address into the column
        /// unchanged. Callers pass a prefix-incremented counter and an Enums.FTabs name.
        /// </summary>
        public BOMFinishedGood(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.FinishedGoodId.ToString(),
                Caption = "BOM Finished Good",
                DataType = Enums.FDataTypes.Master.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                LabelWidth = 120,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Checkbox column stored in FI_Trans_AdditionalIssuesAndReceipts under IsDamageProduct.
    /// ColumnName and TableColumnName are the same value.
    /// </summary>
    public struct IsDamagedProduct
    {
        public TransColumnPropertiesData colData;
        public IsDamagedProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.IsDamageProduct.ToString(),
                Caption = "Is Damage Product",
                DataType = Enums.FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                TableName = CYRARELProductionTables.FI_Trans_AdditionalIssuesAndReceipts.ToString(),
                TableColumnName = CYRARELProductionColNames.IsDamageProduct.ToString()
            };
        }
    }
    /// <summary>
    /// Master column with an IntelliSense lookup restricted to the Product master type group. Its
    /// ColumnName is HProductId, while its TableColumnName in FI_Trans_AdditionalIssuesAndReceipts
    /// is ProductId.
    /// </summary>
    public struct HProductId
    {
        public TransColumnPropertiesData colData;
        public HProductId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.HProductId.ToString(),
                Caption = "Product",
                DataType = Enums.FDataTypes.MasterIntelliSense.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt32(Enums.MstTypeGroups.Product) },
                Position = position,
                Address = address,
                Width = 250,
                TableName = CYRARELProductionTables.FI_Trans_AdditionalIssuesAndReceipts.ToString(),
                TableColumnName = CYRARELProductionColNames.ProductId.ToString()
            };
        }
    }
    /// <summary>
    /// Uses the same table as HProductId, with ColumnName HQty mapped to column Qty. No Width is
    /// set, so the TransColumnPropertiesData default applies.
    /// </summary>
    public struct P_HQty
    {
        public TransColumnPropertiesData colData;
        public P_HQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.HQty.ToString(),
                Caption = "Qty",
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                TableName = CYRARELProductionTables.FI_Trans_AdditionalIssuesAndReceipts.ToString(),
                TableColumnName = CYRARELProductionColNames.Qty.ToString()

            };
        }
    }
    /// <summary>
    /// Read-only numeric column 80 wide, with no table mapping.
    /// </summary>
    public struct BOMReceivedQty
    {
        public TransColumnPropertiesData colData;
        public BOMReceivedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.ReceivedQty.ToString(),
                Caption = "Received Qty",
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }
    /// <summary>
    /// Both read-only and required, with no table mapping, so the user cannot type the value the
    /// required flag asks for.
    /// </summary>
    public struct FGRRMProduct
    {
        public TransColumnPropertiesData colData;
        public FGRRMProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.ProductId.ToString(),
                Caption = "Product",
                DataType = Enums.FDataTypes.Master.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Hidden, read-only master column. The planning design adds it only for the
    /// ProductionPlanningEntry menu item, right after PHPlanningTransId.
    /// </summary>
    public struct ProductionPendingId
    {
        public TransColumnPropertiesData colData;
        public ProductionPendingId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.PendingId.ToString(),
                Caption = "PendingId",
                DataType = Enums.FDataTypes.Master.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Read-only excess quantity mapped to FI_Trans_ProductionBody, the only struct in this file
    /// that maps to that table.
    /// </summary>
    public struct ProExcessQty
    {
        public TransColumnPropertiesData colData;
        public ProExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.ExcessQty.ToString(),
                Caption = "Excess Qty",
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true,
                TableName = CYRARELProductionTables.FI_Trans_ProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.ExcessQty.ToString()
            };
        }
    }
    /// <summary>
    /// ColumnName is BIssuedQty; the column is read-only and has no table mapping.
    /// </summary>
    public struct ProIssuedQty
    {
        public TransColumnPropertiesData colData;
        public ProIssuedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.BIssuedQty.ToString(),
                Caption = "Issued Qty",
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Captioned "WIP Qty" under ColumnName WIPQty. It is read-only, yet it is tagged PQtyChange
    /// like the editable quantity columns.
    /// </summary>
    public struct PHBalQty
    {
        public TransColumnPropertiesData colData;
        public PHBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.WIPQty.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Caption = "WIP Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80,
                EditCatogery = Enums.EditCatogery.PQtyChange.ToString()
            };
        }
    }
    /// <summary>
    /// PQty, PIssQty and PRecQty all use ColumnName FGQty and caption "Qty" but store to different
    /// places. PQty maps to FI_Trans_ProductionIndentHeader.Qty, PIssQty to
    /// FI_Trans_ProductionHeader.IssQty and PRecQty to FI_Trans_ProductionHeader.RecQty. isRequired
    /// defaults to true in all three.
    /// </summary>
    public struct PQty
    {
        public TransColumnPropertiesData colData;
        public PQty(int position, string address, bool isRequired = true)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.FGQty.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionIndentHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.Qty.ToString(),
                Caption = "Qty",
                Position = position,                
                Address = address,
                IsRequired = isRequired,
                Width = 100,
                EditCatogery = Enums.EditCatogery.PQtyChange.ToString()
            };
        }
    }
    public struct PIssQty
    {
        public TransColumnPropertiesData colData;
        public PIssQty(int position, string address, bool isRequired = true)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.FGQty.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.IssQty.ToString(),
                Caption = "Qty",
                Position = position,                
                Address = address,
                IsRequired = isRequired,
                Width = 100,
                EditCatogery = Enums.EditCatogery.PQtyChange.ToString()
            };
        }
    }
    public struct PRecQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The IsReadOnly parameter has no default and is copied straight into the column. The
        /// receipts design passes true for it and for isRequired, giving a required column the user
        /// cannot edit.
        /// </summary>
        public PRecQty(int position, string address, bool IsReadOnly, bool isRequired = true)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.FGQty.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.RecQty.ToString(),
                Caption = "Qty",
                Position = position,                
                Address = address,
                IsRequired = isRequired,
                Width = 100,
                IsReadOnly = IsReadOnly,
                EditCatogery = Enums.EditCatogery.PQtyChange.ToString()
            };
        }
    }
    /// <summary>
    /// ColumnName and TableColumnName are both BOMFGQty in FI_Trans_ProductionHeader. Unlike
    /// SemiFGAvlQty, it is editable.
    /// </summary>
    public struct SemiFGQty
    {
        public TransColumnPropertiesData colData;
        public SemiFGQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.BOMFGQty.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.BOMFGQty.ToString(),
                Caption = "BOM FG Qty",
                Position = position,                
                Address = address,
                Width = 100,
                EditCatogery = Enums.EditCatogery.PQtyChange.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden, read-only and required at once, with no table mapping, so the user neither sees nor
    /// enters the value the required flag asks for.
    /// </summary>
    public struct TotalQty
    {
        public TransColumnPropertiesData colData;
        public TotalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.TotalQty.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),               
                Caption = "Total Qty",
                Position = position,               
                Address = address,               
                Width = 100,
                EditCatogery = Enums.EditCatogery.PQtyChange.ToString(),
                IsReadOnly =true,
                IsHidden=true,
                IsRequired=true

            };
        }
    }
    /// <summary>
    /// Read-only companion of SemiFGQty under BOMFGAvlQty, with no table mapping.
    /// </summary>
    public struct SemiFGAvlQty
    {
        public TransColumnPropertiesData colData;
        public SemiFGAvlQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.BOMFGAvlQty.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),

                Caption = "BOM FG Avl Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 100,
                EditCatogery = Enums.EditCatogery.PQtyChange.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden, read-only combo whose ColumnName HRackId maps to RackId in
    /// FI_Trans_ProductionHeader. Width is left at its default.
    /// </summary>
    public struct IssuesHRack
    {
        public TransColumnPropertiesData colData;
        public IssuesHRack(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProductionColNames.HRackId.ToString(),
                DataType = Enums.FDataTypes.Combo.ToString(),
                Caption = "Rack",
                IsReadOnly = true,
                IsHidden = true,
                Position = position,
                Address = address,
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.RackId.ToString()
            };
        }
    }
    #endregion Production

}
