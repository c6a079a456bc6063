/*
 * Builds the column definitions for the production transaction screens: indent reports, internal
 * transfers, other production work, production, receipts from production and planning. Every
 * struct has the same shape. It has one public colData field, and its constructor takes a position
 * and an address and fills a TransColumnPropertiesData with a column name, caption, data type and
 * display flags. Column names and table names come from enum members turned into strings with
 * ToString, so renaming an enum member changes the stored string as well. Some structs also set
 * TableName and TableColumnName, which pairs the grid column with a column of a named production
 * table. The others set neither. A caller builds a struct and reads colData; the structs share no
 * state.
 */
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace BelveRel.ERPTransactions
{
    // Production Reports (Indent View)
    public struct P_HQty
    {
        /// <summary>
        /// The only state of the struct. Because this is a struct, default(P_HQty) or new P_HQty()
        /// with no arguments skips the constructor below and leaves this field null. Only the
        /// two-argument constructor fills it. The same holds for every struct in this file.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The grid column is named HQty, but it is paired with the Qty column of
        /// FI_Trans_AdditionalIssuesAndReceipts. The ColumnName and TableColumnName pair is what
        /// links the two differing names, so both must change together.
        /// </summary>
        public P_HQty(int position, string address)
        {
            // Enum ToString returns the member name, so each string here is exactly the spelling
            // of the ProductionColNames, FDataTypes or ProductionTables member.
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.HQty.ToString(), Caption = "Qty", DataType = FDataTypes.Double.ToString(), Position = position, Address = address, TableName = ProductionTables.FI_Trans_AdditionalIssuesAndReceipts.ToString(), TableColumnName = ProductionColNames.Qty.ToString() };
        }
    }

    // Internal Production Transfers
    public struct BOMReceivedQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only double with a fixed width of 80 and no table pairing. The value is only shown
        /// in the internal transfer grid and is never bound to a table column by this definition.
        /// </summary>
        public BOMReceivedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.ReceivedQty.ToString(), Caption = "Received Qty", DataType = FDataTypes.Double.ToString(), Position = position, Address = address, IsReadOnly = true, Width = 80 };
        }
    }

    public struct FGRRMProduct
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only combo box that is also marked required, so the product must arrive already
        /// filled, since the user cannot edit it.
        /// </summary>
        public FGRRMProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.ProductId.ToString(), Caption = "Product", DataType = FDataTypes.ComboBox.ToString(), Position = position, Address = address, IsReadOnly = true, IsRequired = true };
        }
    }

    // Production Other Works
    public struct ProductionPendingId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Hidden, read-only combo box whose caption is the raw "PendingId". It carries a value in
        /// the row without showing it.
        /// </summary>
        public ProductionPendingId(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.PendingId.ToString(), Caption = "PendingId", DataType = FDataTypes.ComboBox.ToString(), Position = position, Address = address, Width = 100, IsHidden = true, IsReadOnly = true };
        }
    }

    public struct ProExcessQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Uses ExcessQty as both the grid column name and the table column name, paired with
        /// FI_Trans_ProductionBody.
        /// </summary>
        public ProExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.ExcessQty.ToString(), Caption = "Excess Qty", DataType = FDataTypes.Double.ToString(), Position = position, Address = address, Width = 80, IsReadOnly = true, TableName = ProductionTables.FI_Trans_ProductionBody.ToString(), TableColumnName = ProductionColNames.ExcessQty.ToString() };
        }
    }

    public struct ProIssuedQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The grid column BIssuedQty has no table pairing, unlike ProExcessQty just above it.
        /// </summary>
        public ProIssuedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.BIssuedQty.ToString(), Caption = "Issued Qty", DataType = FDataTypes.Double.ToString(), Position = position, Address = address, Width = 80, IsReadOnly = true };
        }
    }

    public struct PHBalQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The struct name does not match its column: the ColumnName is WIPQty with the caption
        /// "WIP Qty". Search by ColumnName, not by struct name, when tracing this column.
        /// EditCatogery is set to BaseReadOnly in addition to IsReadOnly.
        /// </summary>
        public PHBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.WIPQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "WIP Qty", Position = position, Address = address, IsReadOnly = true, Width = 80, EditCatogery = EditCatogery.BaseReadOnly.ToString() };
        }
    }

    public struct PQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// PQty, PIssQty, PRecQty and ProductionWIPFGQty all use the grid column name FGQty and
        /// differ only in table and stored column. This one maps to Qty of
        /// FI_Trans_ProductionIndentHeader. isRequired defaults to true, so new PQty(pos, addr)
        /// gives a required column.
        /// </summary>
        public PQty(int position, string address, bool isRequired = true)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.FGQty.ToString(), DataType = FDataTypes.Double.ToString(), TableName = ProductionTables.FI_Trans_ProductionIndentHeader.ToString(), TableColumnName = ProductionColNames.Qty.ToString(), Caption = "Qty", Position = position, Address = address, IsRequired = isRequired, Width = 100, EditCatogery = EditCatogery.BaseReadOnly.ToString() };
        }
    }

    public struct PIssQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same FGQty grid column as PQty, but stored in IssQty of FI_Trans_ProductionHeader.
        /// isRequired defaults to true.
        /// </summary>
        public PIssQty(int position, string address, bool isRequired = true)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.FGQty.ToString(), DataType = FDataTypes.Double.ToString(), TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(), TableColumnName = ProductionColNames.IssQty.ToString(), Caption = "Qty", Position = position, Address = address, IsRequired = isRequired, Width = 100, EditCatogery = EditCatogery.BaseReadOnly.ToString() };
        }
    }

    public struct PRecQty  
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The parameter IsReadOnly has the same name as the property. Inside the object
        /// initializer, the left-hand IsReadOnly names the property of the new object and the
        /// right-hand one resolves to the parameter, so the caller's value passes straight through.
        /// Of the three FGQty header variants, only this one lets the caller choose read-only, and
        /// that argument has no default.
        /// </summary>
        public PRecQty(int position, string address, bool IsReadOnly, bool isRequired = true)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.FGQty.ToString(), DataType = FDataTypes.Double.ToString(), TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(), TableColumnName = ProductionColNames.RecQty.ToString(), Caption = "Qty", Position = position, Address = address, IsRequired = isRequired, Width = 100, IsReadOnly = IsReadOnly, EditCatogery = EditCatogery.BaseReadOnly.ToString() };
        }
    }

    public struct SemiFGQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Maps BOMFGQty to the column of the same name in FI_Trans_ProductionHeader. No IsReadOnly
        /// is set, unlike its neighbour SemiFGAvlQty.
        /// </summary>
        public SemiFGQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.BOMFGQty.ToString(), DataType = FDataTypes.Double.ToString(), TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(), TableColumnName = ProductionColNames.BOMFGQty.ToString(), Caption = "BOM FG Qty", Position = position, Address = address, Width = 100, EditCatogery = EditCatogery.BaseReadOnly.ToString() };
        }
    }

    public struct TotalQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Hidden, read-only and required all at once, so the column must hold a value that the
        /// user neither sees nor edits.
        /// </summary>
        public TotalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.TotalQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Total Qty", Position = position, Address = address, Width = 100, EditCatogery = EditCatogery.BaseReadOnly.ToString(), IsReadOnly = true, IsHidden=true, IsRequired = true };
        }
    }

    public struct SemiFGAvlQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only BOMFGAvlQty with no table pairing. It sits beside SemiFGQty, which is stored.
        /// </summary>
        public SemiFGAvlQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.BOMFGAvlQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "BOM FG Avl Qty", Position = position, Address = address, IsReadOnly = true, Width = 100, EditCatogery = EditCatogery.BaseReadOnly.ToString() };
        }
    }

    public struct IssuesHRack
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The grid name comes from ERPTransCols.HRackId, while the stored column comes from
        /// ERPTableColumns.RackId in FI_Trans_ProductionHeader. Two different enums are involved,
        /// so a rename in either one changes only its own side.
        /// </summary>
        public IssuesHRack(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HRackId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Rack",
                IsReadOnly = true,
                Position = position,
                Address = address,
                TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = ERPTableColumns.RackId.ToString()
            };
        }
    }

    public struct IssuesHBarcodes
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only text box from ERPTransCols.HBarcodes with width 120. PHBarcodes below uses the
        /// ProductionColNames member of the same name instead.
        /// </summary>
        public IssuesHBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ERPTransCols.HBarcodes.ToString(), DataType = FDataTypes.TextBox.ToString(), Position = position, Address = address, Width = 120, IsReadOnly = true, Caption = "Barcodes" };
        }
    }


    public struct ERPBOMHAdd
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A Button column with no width, table or read-only flag. Only its name, caption and
        /// placement are defined here.
        /// </summary>
        public ERPBOMHAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.BOMFGAdd.ToString(),
                Caption = "Utilize BOM FG",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    public struct HRecIssuedQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only IssuedQty column with no table pairing. HRecIssuedQtyForFLinkedSetoffPostings
        /// reuses the same column name with a table attached.
        /// </summary>
        public HRecIssuedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.IssuedQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Issued Qty", Position = position, Address = address, IsReadOnly = true, Width = 100 };
        }
    }

    public struct HProUtilizeQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only UtilizedQty with width 100 and no table pairing.
        /// </summary>
        public HProUtilizeQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.UtilizedQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Utilized Qty", Position = position, Address = address, IsReadOnly = true, Width = 100 };
        }
    }
    public struct HRecIssuedQtyForFLinkedSetoffPostings
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Shares the IssuedQty grid column name with HRecIssuedQty, but is hidden, required and
        /// paired with FLinkedDataSetoff. The stored column is the literal "PendingSetoffValue"
        /// rather than an enum member, so no enum rename or compile-time check reaches it.
        /// CommonMst is filled with a CommonMstData whose Name is "1", a setting the other column
        /// definitions here do not use.
        /// </summary>
        public HRecIssuedQtyForFLinkedSetoffPostings(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.IssuedQty.ToString(), DataType = FDataTypes.Double.ToString(), TableName = ProductionTables.FLinkedDataSetoff.ToString(), TableColumnName = "PendingSetoffValue", Caption = "Issued Qty", Position = position, Address = address, IsRequired = true, Width = 100, CommonMst = new CommonMstData { Name = "1" }, EditCatogery = EditCatogery.BaseReadOnly.ToString(), IsHidden = true };
        }
    }
    // Production
    public struct ProductionSectionId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Required AutoComplete for HSectionId, stored in SectionId of FI_Trans_ProductionHeader,
        /// with width 300. ProductionHSectionId below sets the same values in a different order, so
        /// the two produce identical colData.
        /// </summary>
        public ProductionSectionId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ProductionColNames.HSectionId.ToString(),
                DataType = FDataTypes.AutoComplete.ToString(),
                TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = ProductionTableColumns.SectionId.ToString(),
                Caption = "Section",
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.BaseReadOnly.ToString(),
                Width=300
            };
        }
    }
    public struct ProIndentSectionId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same as ProductionSectionId except that TableName is FI_Trans_ProductionIndentHeader.
        /// This is the indent-screen copy of the section column.
        /// </summary>
        public ProIndentSectionId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ProductionColNames.HSectionId.ToString(),
                DataType = FDataTypes.AutoComplete.ToString(),
                TableName = ProductionTables.FI_Trans_ProductionIndentHeader.ToString(),
                TableColumnName = ProductionTableColumns.SectionId.ToString(),
                Caption = "Section",
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.BaseReadOnly.ToString(),
                Width = 300
            };
        }
    }
    public struct ProIndentBOMId  // BOMId Column In Planning Screen
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Required BOM AutoComplete stored in BOMId of the indent header. ProductionBOMId differs
        /// only by using FI_Trans_ProductionHeader.
        /// </summary>
        public ProIndentBOMId(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.BOMId.ToString(), Caption = "BOM", DataType = FDataTypes.AutoComplete.ToString(), TableName = ProductionTables.FI_Trans_ProductionIndentHeader.ToString(), TableColumnName = ProductionColNames.BOMId.ToString(), Position = position, Address = address, Width = 300, IsRequired = true, EditCatogery = EditCatogery.BaseReadOnly.ToString() };
        }
    }
    public struct ProductionHSectionId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Every property matches ProductionSectionId, so either struct yields the same column
        /// definition.
        /// </summary>
        public ProductionHSectionId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ProductionColNames.HSectionId.ToString(),
                DataType = FDataTypes.AutoComplete.ToString(),
                TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = ProductionTableColumns.SectionId.ToString(),
                Caption = "Section",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 300,
                EditCatogery = EditCatogery.BaseReadOnly.ToString()
            };
        }
    }

    //Receipts from Production
    public struct BProductClass
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only combo box for ProductClassId with width 140 and no table pairing.
        /// </summary>
        public BProductClass(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.ProductClassId.ToString(), DataType = FDataTypes.ComboBox.ToString(), Caption = "Product Class", Position = position, Address = address,IsReadOnly=true, Width=140 };
        }
    }

    public struct BRAddlQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The struct name says additional quantity, but the column is WIPAvlExcessQty on both the
        /// grid side and the FI_Trans_ProductionBody side, with width 110.
        /// </summary>
        public BRAddlQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.WIPAvlExcessQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "WIP Avl Excess Qty", Position = position, Address = address, IsReadOnly = true, Width = 110,TableName=ProductionTables.FI_Trans_ProductionBody.ToString(),TableColumnName=ProductionColNames.WIPAvlExcessQty.ToString()  };
        }
    }

    public struct BRMQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Required yet read-only RMQty, stored in the same-named column of
        /// FI_Trans_ProductionBody, so a value has to be supplied to the row without user entry.
        /// </summary>
        public BRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RMQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "RM Qty", Position = position, Address = address,IsRequired=true, IsReadOnly = true, Width = 80, TableName = ProductionTables.FI_Trans_ProductionBody.ToString(), TableColumnName = ProductionColNames.RMQty.ToString() };
        }
    }

    public struct BRReqQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only ReqQty paired with the same-named column of FI_Trans_ProductionBody.
        /// </summary>
        public BRReqQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.ReqQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Req Qty", Position = position, Address = address, IsReadOnly = true, Width = 80, TableName = ProductionTables.FI_Trans_ProductionBody.ToString(), TableColumnName = ProductionColNames.ReqQty.ToString() };
        }
    }

    public struct BRRecRMQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The grid column RecRMQty is stored as RMQty in FI_Trans_ReceiptsFromProductionBody. It
        /// shares the caption "RM Qty" with BRMQty, so only ColumnName and TableName tell the two
        /// apart.
        /// </summary>
        public BRRecRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RecRMQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "RM Qty", Position = position, Address = address, IsReadOnly = true, Width = 80,TableName=ProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(),TableColumnName=ProductionColNames.RMQty.ToString() };
        }
    }
    public struct FGRRMQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same grid column name, caption and width as BRRecRMQty, but with no table pairing. The
        /// FGR-prefixed quantity columns in this group follow this unpaired pattern.
        /// </summary>
        public FGRRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RecRMQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "RM Qty", Position = position, Address = address, IsReadOnly = true, Width = 80 };
        }
    }

    public struct FGRReqQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Unpaired copy of BRRecReqQty's RecReqQty column, read-only with width 80.
        /// </summary>
        public FGRReqQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RecReqQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Req Qty", Position = position, Address = address, IsReadOnly = true, Width = 80 };
        }
    }

    public struct FGRIssuedQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Unpaired RMIssuedQty column. BRRMIssuedQty pairs the same name with the receipts body
        /// table.
        /// </summary>
        public FGRIssuedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RMIssuedQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Issued Qty", Position = position, Address = address, IsReadOnly = true, Width = 80 };
        }
    }

    public struct FGRExcessQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Unpaired and read-only RMExcessQty. The paired BRRMExcessQty is editable instead.
        /// </summary>
        public FGRExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RMExcessQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Excess Qty", Position = position, Address = address, IsReadOnly = true, Width = 80 };
        }
    }

    public struct FGRMDMQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Unpaired and read-only RMDMQty. The paired BRRMDMQty is editable instead.
        /// </summary>
        public FGRMDMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RMDMQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "DM Qty", Position = position, Address = address, IsReadOnly = true, Width = 80 };
        }
    }
    public struct FGRRackId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Both flags come from the caller and have no defaults, so every call must pass them.
        /// Convert.ToInt64 on MstTypeGroups.RACK yields that enum member's underlying integer,
        /// which becomes the Id of the master type group for the combo.
        /// </summary>
        public FGRRackId(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.RackId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Rack",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.RACK) },
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden
            };
        }
    }
    public struct FGRNarration
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Editable narration text box from FCols with no caption set. It is the only column in
        /// this group built from the FCols enum.
        /// </summary>
        public FGRNarration(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = FCols.Narration.ToString(), DataType = FDataTypes.TextBox.ToString(), Position = position, Address = address, Width = 130 };
        }
    }
    public struct BRSectionId
    {
        public TransColumnPropertiesData colData;
        public BRSectionId(int position, string address)
        {
            // Read-only combo box for SectionId with width 150. The header section columns above
            // use AutoComplete on HSectionId instead.
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.SectionId.ToString(), DataType = FDataTypes.ComboBox.ToString(), Caption = "Section", Position = position, Address = address, IsReadOnly = true, Width = 150 };
        }
    }

    public struct BRBOMId
    {
        public TransColumnPropertiesData colData;
        public BRBOMId(int position, string address)
        {
            // Read-only BOM combo box with no table pairing, unlike the AutoComplete BOM columns
            // that are stored in a header table.
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.BOMId.ToString(), DataType = FDataTypes.ComboBox.ToString(), Caption = "BOM", Position = position, Address = address, IsReadOnly = true, Width = 150 };
        }
    }

    public struct BRRecReqQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The grid column RecReqQty is stored as ReqQty in FI_Trans_ReceiptsFromProductionBody.
        /// This is the same renaming pattern as BRRecRMQty.
        /// </summary>
        public BRRecReqQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RecReqQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Req Qty", Position = position, Address = address, IsReadOnly = true, Width = 80, TableName = ProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(), TableColumnName = ProductionColNames.ReqQty.ToString() };
        }
    }

    public struct BRRMIssuedQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// RMIssuedQty, read-only and paired with the same-named column of the receipts body.
        /// </summary>
        public BRRMIssuedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RMIssuedQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Issued Qty", Position = position, Address = address, IsReadOnly = true, Width = 80, TableName = ProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(), TableColumnName = ProductionColNames.RMIssuedQty.ToString() };
        }
    }

    public struct BRRMExcessQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// IsReadOnly is set to false explicitly, so this excess quantity is editable and stored in
        /// RMExcessQty. FGRExcessQty shows the same column read-only and unpaired.
        /// </summary>
        public BRRMExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RMExcessQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Excess Qty", Position = position, Address = address, IsReadOnly = false, Width = 80, TableName = ProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(), TableColumnName = ProductionColNames.RMExcessQty.ToString() };
        }
    }

    public struct BRRMDMQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Also explicitly editable, and stored in RMDMQty of the receipts body. Together with
        /// BRRMExcessQty, these are the only editable quantity columns in this group.
        /// </summary>
        public BRRMDMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RMDMQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "DM Qty", Position = position, Address = address, IsReadOnly = false, Width = 80, TableName = ProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(), TableColumnName = ProductionColNames.RMDMQty.ToString() };
        }
    }

    public struct ITPVNO
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only column with width 150, stored in ITPVNO of the receipts body. Its data type is
        /// FDataTypes.Combo, a different member from the ComboBox used by the other selection
        /// columns.
        /// </summary>
        public ITPVNO(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.ITPVNO.ToString(), DataType = FDataTypes.Combo.ToString(), Caption = "ITP VNo", Position = position, Address = address, IsReadOnly = true, Width = 150, TableName = ProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(), TableColumnName = ProductionColNames.ITPVNO.ToString() };
        }
    }

    public struct BRAddlExcessQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only ExcessAvlQty with width 110 and no table pairing, unlike BRAddlQty, which is
        /// stored.
        /// </summary>
        public BRAddlExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.ExcessAvlQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "Excess Avl Qty", Position = position, Address = address, IsReadOnly = true, Width = 110 };
        }
    }
    public struct ProductionBOMId  // BOMId Column In Planning Screen
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The same settings as ProIndentBOMId except that TableName is FI_Trans_ProductionHeader,
        /// so keep the two in step when either changes.
        /// </summary>
        public ProductionBOMId(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.BOMId.ToString(), Caption = "BOM", DataType = FDataTypes.AutoComplete.ToString(), TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(), TableColumnName = ProductionColNames.BOMId.ToString(), Position = position, Address = address, Width = 300, IsRequired = true, EditCatogery = EditCatogery.BaseReadOnly.ToString() };
        }
    }
    public struct ProductionWIPFGQty  // Qty Column In Planning Screen
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Fourth user of the FGQty grid name, stored in FGQty of
        /// FI_Trans_ProductionPlanningHeader. It is read-only yet required, so the value must be
        /// filled in without user entry.
        /// </summary>
        public ProductionWIPFGQty(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.FGQty.ToString(), DataType = FDataTypes.Double.ToString(), Caption = "WIP FG Qty", Position = position, Address = address, IsReadOnly = true, IsRequired = true, TableName = ProductionTables.FI_Trans_ProductionPlanningHeader.ToString(), TableColumnName = ProductionColNames.FGQty.ToString() };
        }
    }
    public struct ProductionRack  // Rack Column In Planning Screen
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// AutoComplete rack column, using the same RACK master type group conversion as FGRRackId
        /// and stored in RackId of the production header. No IsReadOnly is set, so it stays
        /// editable.
        /// </summary>
        public ProductionRack(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.RackId.ToString(), DataType = FDataTypes.AutoComplete.ToString(), Caption = "Rack", MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.RACK) }, Position = position, Address = address, TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(), TableColumnName = ProductionColNames.RackId.ToString() };
        }
    }
    public struct ProHIsUnique
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Check box for HIsUnique with no table pairing, width or read-only flag.
        /// </summary>
        public ProHIsUnique(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.HIsUnique.ToString(), Caption = "Is Unique", DataType = FDataTypes.CheckBox.ToString(), Position = position, Address = address };
        }
    }
    public struct PHBarcodes
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only barcodes text box using ProductionColNames.HBarcodes. No width is set, unlike
        /// IssuesHBarcodes.
        /// </summary>
        public PHBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.HBarcodes.ToString(), DataType = FDataTypes.TextBox.ToString(), Position = position, Address = address, IsReadOnly = true, Caption = "Barcodes" };
        }
    }
    public struct ProIsNonInventory
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Hidden, read-only Int column that holds HIsNonInventory in the row without showing it.
        /// </summary>
        public ProIsNonInventory(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.HIsNonInventory.ToString(), DataType = FDataTypes.Int.ToString(), Caption = "Is Non Inventory", Position = position, Address = address, IsReadOnly = true, IsHidden = true };
        }
    }
    public struct ProIsSerailNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Hidden, read-only combo box for HIsSerialNoProduct. Only the caption spells out its
        /// purpose.
        /// </summary>
        public ProIsSerailNo(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.HIsSerialNoProduct.ToString(), DataType = FDataTypes.ComboBox.ToString(), Caption = "IsSerialNo Product", Position = position, Address = address, IsReadOnly = true, IsHidden = true };
        }
    }

    // Production Planning New
    public struct ProductionFinalGoodId  //FinalGoodId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only combo box for FinalGoodId, with width 300, font size 14 and bold text, and no
        /// table pairing.
        /// </summary>
        public ProductionFinalGoodId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ProductionColNames.FinalGoodId.ToString(),
                Caption = "Finished Good",
                Position = position,
                Address = address,
                IsReadOnly = true,
                DataType = FDataTypes.ComboBox.ToString(),
                Width = 300,
                EditCatogery = EditCatogery.BaseReadOnly.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }

    public struct FGRFinalGoodId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same look as ProductionFinalGoodId, but the grid column FinalGoodId is stored in
        /// FinishedGoodId of FI_Trans_ProductionPlanningHeader. The two spellings differ on purpose
        /// of the pairing, so both must be kept.
        /// </summary>
        public FGRFinalGoodId(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.FinalGoodId.ToString(), Caption = "Finished Good", Position = position, Address = address, IsReadOnly = true, DataType = FDataTypes.ComboBox.ToString(), TableName = ProductionTables.FI_Trans_ProductionPlanningHeader.ToString(), TableColumnName = ProductionColNames.FinishedGoodId.ToString(), Width = 300, EditCatogery = EditCatogery.BaseReadOnly.ToString(), FontSize = 14, FontWeight = "Bold" };
        }
    }

    public struct ProductionFinalStage
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only FinalStage text box in bold at size 14, with no width or table pairing.
        /// </summary>
        public ProductionFinalStage(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ProductionColNames.FinalStage.ToString(),
                Caption = "Final Stage",
                Position = position,
                Address = address,
                IsReadOnly = true,
                DataType = FDataTypes.TextBox.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }

    public struct ProDetailsButton
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Button column captioned "Planning Details" with no width, table or flags beyond its data
        /// type.
        /// </summary>
        public ProDetailsButton(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = ProductionColNames.ProductionDetails.ToString(), Caption = "Planning Details", Position = position, Address = address, DataType = FDataTypes.Button.ToString() };
        }
    }

    public struct PPlanningVNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only but required text box for the planning number, in bold at size 14 and with no
        /// table pairing, so its value has to arrive already filled.
        /// </summary>
        public PPlanningVNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ProductionColNames.PlanningVNo.ToString(),
                Caption = "Planning No",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
}
