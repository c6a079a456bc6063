/*
 * Each struct here describes one column of a transaction screen, mostly production vouchers. Its
 * constructor fills a single public TransColumnPropertiesData with a fixed column name, data type,
 * caption, width and flags, plus the position and address the caller passes in. No struct keeps
 * other state or calls another, so they can be built in any order, and whatever reads colData
 * decides how the column is shown and saved. Structs that set TableName and TableColumnName bind
 * the column to that table and column; the rest leave both unset. Several structs share one
 * ColumnName and differ only in table, width, type or flags, so a change to one often needs a
 * matching change to its siblings.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Read-only memo column captioned Barcodes, 120 wide. Its name comes from
    /// CYRARELColNames.HBarcodes, whereas PHBarcodes further down takes it from
    /// CYRARELProductionColNames.HBarcodes and sets no width.
    /// </summary>
    public struct IssuesHBarcodes
    {
        /// <summary>
        /// This is the only field. A default-constructed value, such as default(IssuesHBarcodes),
        /// leaves it at its default because only the two-argument constructor assigns it. The same
        /// holds for every struct in this file.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position and address are stored exactly as given, with no range or null check, so a
        /// negative position or a null address reaches the consumer unchanged. This is true of
        /// every constructor below.
        /// </summary>
        public IssuesHBarcodes(int position, string address)
        {
            // The object initializer runs after TransColumnPropertiesData's parameterless
            // constructor. Every property listed overrides the default, and any property left out,
            // here TableName and IsRequired among others, keeps it.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HBarcodes.ToString(),
                DataType = FDataTypes.Memo.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = true,
                Caption = "Barcodes"
            };
        }
    }
    #region Production

    /// <summary>
    /// Button column captioned Utilize BOM FG. It sets no width, read-only flag or table mapping,
    /// so those keep the defaults TransColumnPropertiesData gives them.
    /// </summary>
    public struct ERPBOMHAdd
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// For example, new ERPBOMHAdd(5, addr).colData ends up with Position 5, Address addr, the
        /// Button data type name and the caption Utilize BOM FG. All other properties are at their
        /// defaults.
        /// </summary>
        public ERPBOMHAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BOMFGAdd.ToString(),
                Caption = "Utilize BOM FG",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Read-only double column for IssuedQty, 100 wide, with no table. RecIssuedQty reuses this
    /// column name without a width, and HRecIssuedQtyForFLinkedSetoffPostings adds a table and
    /// hides it. Choose the struct whose flags match the screen, not just the name.
    /// </summary>
    public struct HRecIssuedQty
    {
        public TransColumnPropertiesData colData;
        public HRecIssuedQty(int position, string address)
        {
            // Names are built by calling ToString on named members rather than from literals. The
            // only literals are the two FLinkedDataSetoff table columns further down.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.IssuedQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Issued Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Same shape as HRecIssuedQty, including width 100 and the read-only flag, but bound to
    /// UtilizedQty under the caption Utilized Qty.
    /// </summary>
    public struct HProUtilizeQty
    {
        public TransColumnPropertiesData colData;
        public HProUtilizeQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.UtilizedQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Utilized Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Hidden but required IssuedQty column bound to the literal column PendingSetoffValue of the
    /// FLinkedDataSetoff table. That name is a plain string, not an enum member, so renaming the
    /// database column means editing this text. CommonMst is given Name "1", the same value
    /// ProductionQty uses.
    /// </summary>
    public struct HRecIssuedQtyForFLinkedSetoffPostings
    {
        public TransColumnPropertiesData colData;
        public HRecIssuedQtyForFLinkedSetoffPostings(int position, string address)
        {
            // Unlike HRecIssuedQty, this sets IsRequired and IsHidden instead of IsReadOnly. It
            // also places the column in the Details edit category.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.IssuedQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = CYRARELProductionTables.FLinkedDataSetoff.ToString(),
                TableColumnName = "PendingSetoffValue",
                Caption = "Issued Qty",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 100,
                CommonMst = new CommonMstData() { Name = "1" },
                EditCatogery = EditCatogery.Details.ToString(),
                IsHidden = true

            };
        }
    }
    /// <summary>
    /// Required Section text box, 300 wide, saved to SectionId of FI_Trans_ProductionHeader.
    /// ProductionHSectionId sets exactly the same values in a different order, so keep the two in
    /// step if both are used.
    /// </summary>
    public struct ProductionSectionId
    {
        public TransColumnPropertiesData colData;
        public ProductionSectionId(int position, string address)
        {
            // The column name is HSectionId, while the table column comes from
            // CYRARELProductionTableColumns.SectionId. The header therefore stores under a
            // different name than the one the column is keyed by.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.HSectionId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionTableColumns.SectionId.ToString(),
                Caption = "Section",
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.Details.ToString(),
                Width = 300
            };
        }
    }

    /// <summary>
    /// Identical to ProductionSectionId except for the table, FI_Trans_ProductionIndentHeader.
    /// Indent and production headers thus store the section under the same column name in separate
    /// tables.
    /// </summary>
    public struct ProIndentSectionId
    {
        public TransColumnPropertiesData colData;
        public ProIndentSectionId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.HSectionId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionIndentHeader.ToString(),
                TableColumnName = CYRARELProductionTableColumns.SectionId.ToString(),
                Caption = "Section",
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.Details.ToString(),
                Width = 300
            };
        }
    }

    /// <summary>
    /// Required BOM text box for the indent header, 300 wide. Its TableColumnName comes from
    /// CYRARELProductionColNames.BOMId, not from CYRARELProductionTableColumns as the section
    /// columns use.
    /// </summary>
    public struct ProIndentBOMId
    {
        public TransColumnPropertiesData colData;
        public ProIndentBOMId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.BOMId.ToString(),
                Caption = "BOM",
                DataType = FDataTypes.TextBox.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionIndentHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.BOMId.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                IsRequired = true,
                EditCatogery = EditCatogery.Details.ToString(),
            };
        }
    }
    /// <summary>
    /// Every property value here matches ProductionSectionId: name, type, table, table column,
    /// caption, width, required flag and edit category.
    /// </summary>
    public struct ProductionHSectionId
    {
        public TransColumnPropertiesData colData;
        public ProductionHSectionId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.HSectionId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionTableColumns.SectionId.ToString(),
                Caption = "Section",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 300,
                EditCatogery = EditCatogery.Details.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only master drop-down for ProductClassId, 140 wide. Unlike FGRRackId and
    /// ProductionRack, it sets no MstTypeGroup, so this struct does not say which master list fills
    /// it.
    /// </summary>
    public struct BProductClass
    {
        public TransColumnPropertiesData colData;
        public BProductClass(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.ProductClassId.ToString(),
                DataType = FDataTypes.MasterDropDown.ToString(),
                Caption = "Product Class",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 140
            };
        }
    }


    /// <summary>
    /// Caption WIP Avl Excess Qty, read-only, 110 wide, bound to the WIPAvlExcessQty column of
    /// FI_Trans_ProductionBody. BRAddlExcessQty has the same width but uses ExcessAvlQty and no
    /// table.
    /// </summary>
    public struct BRAddlQty
    {
        public TransColumnPropertiesData colData;
        public BRAddlQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.WIPAvlExcessQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "WIP Avl Excess Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 110,
                TableName = CYRARELProductionTables.FI_Trans_ProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.WIPAvlExcessQty.ToString()
            };
        }
    }
    /// <summary>
    /// Marked both required and read-only, 80 wide, bound to RMQty of FI_Trans_ProductionBody.
    /// BRRecRMQty shares the RM Qty caption but targets the receipts body table.
    /// </summary>
    public struct BRMQty
    {
        public TransColumnPropertiesData colData;
        public BRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RMQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RM Qty",
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true,
                Width = 80,
                TableName = CYRARELProductionTables.FI_Trans_ProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.RMQty.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only ReqQty of FI_Trans_ProductionBody, 80 wide. BRRecReqQty stores into a column also
    /// named ReqQty, but in the receipts body table and under the column name RecReqQty.
    /// </summary>
    public struct BRReqQty
    {
        public TransColumnPropertiesData colData;
        public BRReqQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.ReqQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Req Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80,
                TableName = CYRARELProductionTables.FI_Trans_ProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.ReqQty.ToString()
            };
        }
    }
    /// <summary>
    /// ColumnName is RecRMQty, but TableColumnName is RMQty in FI_Trans_ReceiptsFromProductionBody.
    /// A lookup by ColumnName finds RecRMQty, while the saved column is RMQty.
    /// </summary>
    public struct BRRecRMQty
    {
        public TransColumnPropertiesData colData;
        public BRRecRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RecRMQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RM Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80,
                TableName = CYRARELProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.RMQty.ToString()
            };
        }
    }
    /// <summary>
    /// Same column name, caption, width and read-only flag as BRRecRMQty, but with no table
    /// mapping.
    /// </summary>
    public struct FGRRMQty
    {
        public TransColumnPropertiesData colData;
        public FGRRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RecRMQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RM Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }
    /// <summary>
    /// Unbound counterpart of BRRecReqQty: same RecReqQty name, Req Qty caption, width 80 and
    /// read-only flag.
    /// </summary>
    public struct FGRReqQty
    {
        public TransColumnPropertiesData colData;
        public FGRReqQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RecReqQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Req Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }
    /// <summary>
    /// Unbound counterpart of BRRMIssuedQty, keyed by RMIssuedQty with the caption Issued Qty.
    /// </summary>
    public struct FGRIssuedQty
    {
        public TransColumnPropertiesData colData;
        public FGRIssuedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RMIssuedQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Issued Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }
    /// <summary>
    /// Read-only RMExcessQty with no table. BRRMExcessQty uses the same name but is bound to a
    /// table and sets IsReadOnly to false.
    /// </summary>
    public struct FGRExcessQty
    {
        public TransColumnPropertiesData colData;
        public FGRExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RMExcessQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Excess Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }
    /// <summary>
    /// Read-only RMDMQty with no table. BRRMDMQty is the bound form with IsReadOnly false.
    /// </summary>
    public struct FGRMDMQty
    {
        public TransColumnPropertiesData colData;
        public FGRMDMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RMDMQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "DM Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }

    /// <summary>
    /// IsHidden takes the caller's isHidden value. IsReadOnly takes the caller's
    /// isReadOnly value.
    /// </summary>
    public struct FGRRackId
    {
        /// <summary>
        /// Filled only by the four-argument constructor below. Width 120 and the Rack master group
        /// are fixed; visibility and editability are not.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is the only constructor in the file that takes more than position and address.
        /// MstTypeGroup gets the numeric value of MstTypeGroups.Rack through Convert.ToInt64. For
        /// example, FGRRackId(2, addr, true, false) gives a visible, read-only Rack drop-down at
        /// position 2.
        /// </summary>
        public FGRRackId(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.RackId.ToString(),
                DataType = FDataTypes.MasterDropDown.ToString(),
                Caption = "Rack",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Rack) },
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden

            };
        }
    }

    /// <summary>
    /// Memo column named from FCols.FullNarration, 130 wide. It sets no caption, read-only flag or
    /// table, so those keep their defaults.
    /// </summary>
    public struct FGRNarration
    {
        public TransColumnPropertiesData colData;
        public FGRNarration(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.FullNarration.ToString(),
                DataType = FDataTypes.Memo.ToString(),
                Position = position,
                Address = address,
                Width = 130

            };
        }
    }


    /// <summary>
    /// Read-only master drop-down for SectionId, 150 wide. The header section columns above use
    /// HSectionId as required, table-bound text boxes instead.
    /// </summary>
    public struct BRSectionId
    {
        public TransColumnPropertiesData colData;
        public BRSectionId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.SectionId.ToString(),
                DataType = FDataTypes.MasterDropDown.ToString(),
                Caption = "Section",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Read-only BOM drop-down, 150 wide, with no table. ProductionBOMId and ProIndentBOMId use the
    /// same BOMId name as required, table-bound text boxes.
    /// </summary>
    public struct BRBOMId
    {
        public TransColumnPropertiesData colData;
        public BRBOMId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.BOMId.ToString(),
                DataType = FDataTypes.MasterDropDown.ToString(),
                Caption = "BOM",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }
    /// <summary>
    /// Shown under RecReqQty but stored in ReqQty of FI_Trans_ReceiptsFromProductionBody. This
    /// follows the same split between names as BRRecRMQty.
    /// </summary>
    public struct BRRecReqQty
    {
        public TransColumnPropertiesData colData;
        public BRRecReqQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RecReqQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Req Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80,
                TableName = CYRARELProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.ReqQty.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only RMIssuedQty, 80 wide, bound to the column of the same name in the receipts body
    /// table. FGRIssuedQty is the unbound form.
    /// </summary>
    public struct BRRMIssuedQty
    {
        public TransColumnPropertiesData colData;
        public BRRMIssuedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RMIssuedQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Issued Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80,
                TableName = CYRARELProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.RMIssuedQty.ToString()
            };
        }
    }

    /// <summary>
    /// IsReadOnly is set to false here and in BRRMDMQty. These are the only two quantity columns
    /// bound to FI_Trans_ReceiptsFromProductionBody that are not read-only.
    /// </summary>
    public struct BRRMExcessQty
    {
        public TransColumnPropertiesData colData;
        public BRRMExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RMExcessQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Excess Qty",
                Position = position,
                Address = address,
                IsReadOnly = false,
                Width = 80,
                TableName = CYRARELProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.RMExcessQty.ToString()
            };
        }
    }
    /// <summary>
    /// Editable, table-bound counterpart of FGRMDMQty, storing RMDMQty in the receipts body table
    /// with width 80.
    /// </summary>
    public struct BRRMDMQty
    {
        public TransColumnPropertiesData colData;
        public BRRMDMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RMDMQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "DM Qty",
                Position = position,
                Address = address,
                IsReadOnly = false,
                Width = 80,
                TableName = CYRARELProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.RMDMQty.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only combo, 150 wide, under the caption ITP VNo, bound to the ITPVNO column of
    /// FI_Trans_ReceiptsFromProductionBody.
    /// </summary>
    public struct ITPVNO
    {
        public TransColumnPropertiesData colData;
        public ITPVNO(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.ITPVNO.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "ITP VNo",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                TableName = CYRARELProductionTables.FI_Trans_ReceiptsFromProductionBody.ToString(),
                TableColumnName = CYRARELProductionColNames.ITPVNO.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only ExcessAvlQty under the caption Excess Avl Qty. It is 110 wide like BRAddlQty but
    /// has no table mapping.
    /// </summary>
    public struct BRAddlExcessQty
    {
        public TransColumnPropertiesData colData;
        public BRAddlExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.ExcessAvlQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Excess Avl Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 110
            };
        }
    }
    /// <summary>
    /// Same settings as ProIndentBOMId except the table, which is FI_Trans_ProductionHeader here.
    /// Both are required 300-wide text boxes in the Details category.
    /// </summary>
    public struct ProductionBOMId
    {
        public TransColumnPropertiesData colData;
        public ProductionBOMId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.BOMId.ToString(),
                Caption = "BOM",
                DataType = FDataTypes.TextBox.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.BOMId.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                IsRequired = true,
                EditCatogery = EditCatogery.Details.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only but required FGQty bound to FGQty of FI_Trans_ProductionPlanningHeader, with no
    /// width. ProductionQty binds the same table column at width 60, under a ColumnName from
    /// CYRARELColNames, and sets no read-only flag.
    /// </summary>
    public struct ProductionWIPFGQty
    {
        public TransColumnPropertiesData colData;
        public ProductionWIPFGQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.FGQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "WIP FG Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                TableName = CYRARELProductionTables.FI_Trans_ProductionPlanningHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.FGQty.ToString()
            };
        }
    }
    /// <summary>
    /// A Rack master, whose Id the production postings read. It is hidden and saved to RackId in
    /// the production header.
    /// </summary>
    public struct ProductionRack
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Uses the Combo type where FGRRackId uses MasterDropDown. Both point MstTypeGroup at the
        /// numeric value of MstTypeGroups.Rack, but only this one sets a table.
        /// </summary>
        public ProductionRack(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.RackId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Rack",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Rack) },
                Position = position,
                Address = address,
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.RackId.ToString(),
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Check-box column for HIsUnique. It sets no width, table or flags, so all of those stay at
    /// their defaults.
    /// </summary>
    public struct ProHIsUnique
    {
        public TransColumnPropertiesData colData;
        public ProHIsUnique(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.HIsUnique.ToString(),
                Caption = "Is Unique",
                DataType = FDataTypes.BooleanCheckBox.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Read-only memo captioned Barcodes, named from CYRARELProductionColNames.HBarcodes, with no
    /// width. Compare IssuesHBarcodes, whose name comes from CYRARELColNames and which is 120 wide.
    /// </summary>
    public struct PHBarcodes
    {
        public TransColumnPropertiesData colData;

        public PHBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.HBarcodes.ToString(),
                DataType = FDataTypes.Memo.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Barcodes"
            };
        }

    }
    /// <summary>
    /// Hidden, read-only column for HIsNonInventory. Its type is Boolean, not the BooleanCheckBox
    /// that ProHIsUnique uses.
    /// </summary>
    public struct ProIsNonInventory
    {
        public TransColumnPropertiesData colData;
        public ProIsNonInventory(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.HIsNonInventory.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Caption = "Is Non Inventory",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Hidden, read-only column for HIsSerialNoProduct, typed as MasterDropDown rather than either
    /// Boolean type used elsewhere in this file.
    /// </summary>
    public struct ProIsSerailNo
    {
        public TransColumnPropertiesData colData;
        public ProIsSerailNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.HIsSerialNoProduct.ToString(),
                DataType = FDataTypes.MasterDropDown.ToString(),
                Caption = "IsSerialNo Product",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Read-only drop-down for FinalGoodId, 300 wide, in bold at font size 14, with no table.
    /// FGRFinalGoodId has the same look but adds a table mapping.
    /// </summary>
    public struct ProductionFinalGoodId
    {
        public TransColumnPropertiesData colData;
        public ProductionFinalGoodId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.FinalGoodId.ToString(),
                Caption = "Finished Good",
                Position = position,
                Address = address,
                IsReadOnly = true,
                DataType = FDataTypes.MasterDropDown.ToString(),
                Width = 300,
                EditCatogery = EditCatogery.Details.ToString(),
                FontSize = 14,
                FontWeight="Bold"
            };
        }
    }
    /// <summary>
    /// ColumnName is FinalGoodId, but the stored column is FinishedGoodId of
    /// FI_Trans_ProductionPlanningHeader. That is the same table column ProductionFinishedGoodId
    /// binds, under a different ColumnName and type.
    /// </summary>
    public struct FGRFinalGoodId
    {
        public TransColumnPropertiesData colData;
        public FGRFinalGoodId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.FinalGoodId.ToString(),
                Caption = "Finished Good",
                Position = position,
                Address = address,
                IsReadOnly = true,
                DataType = FDataTypes.MasterDropDown.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionPlanningHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.FinishedGoodId.ToString(),
                Width = 300,
                EditCatogery = EditCatogery.Details.ToString(),
                FontSize=14,
                FontWeight="Bold"
            };
        }
    }
    /// <summary>
    /// Read-only memo for FinalStage, in bold at font size 14, with no width or table.
    /// </summary>
    public struct ProductionFinalStage
    {
        public TransColumnPropertiesData colData;
        public ProductionFinalStage(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.FinalStage.ToString(),
                Caption = "Final Stage",
                Position = position,
                Address = address,
                IsReadOnly = true,
                DataType = FDataTypes.Memo.ToString(),
                 FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Button keyed by ProductionDetails while its caption reads Planning Details. Lookups by
    /// ColumnName must use ProductionDetails.
    /// </summary>
    public struct ProDetailsButton
    {
        public TransColumnPropertiesData colData;
        public ProDetailsButton(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.ProductionDetails.ToString(),
                Caption = "Planning Details",
                Position = position,
                Address = address,
                DataType = FDataTypes.Button.ToString(),

            };
        }
    }
    /// <summary>
    /// Required, read-only memo captioned Planning No, bold at size 14, with no table. Three
    /// structs below share this caption but are keyed by PlanningTransId.
    /// </summary>
    public struct PPlanningVNo
    {
        public TransColumnPropertiesData colData;
        public PPlanningVNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.PlanningVNo.ToString(),
                Caption = "Planning No",
                DataType = FDataTypes.Memo.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired=true,
                FontSize=14,
                FontWeight="Bold"
            };
        }
    }

    /// <summary>
    /// Hidden, required, read-only PlanningTransId combo bound to the indent header.
    /// PHPlanningTransId is identical except that its table is FI_Trans_ProductionHeader.
    /// </summary>
    public struct ProIndentPlanningTransId
    {
        public TransColumnPropertiesData colData;
        public ProIndentPlanningTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.PlanningTransId.ToString(),
                Caption = "Planning No",
                DataType = FDataTypes.Combo.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionIndentHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.PlanningTransId.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                IsHidden = true,
                EditCatogery = EditCatogery.Details.ToString(),
                FontSize=14,
                FontWeight="Bold"
            };
        }
    }
    /// <summary>
    /// Same values as ProIndentPlanningTransId apart from TableName. A change to either usually
    /// needs the same change to the other.
    /// </summary>
    public struct PHPlanningTransId
    {
        public TransColumnPropertiesData colData;
        public PHPlanningTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.PlanningTransId.ToString(),
                Caption = "Planning No",
                DataType = FDataTypes.Combo.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.PlanningTransId.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                IsHidden = true,
                EditCatogery = EditCatogery.Details.ToString(),
                FontSize=14,
                FontWeight="Bold"
            };
        }
    }
    /// <summary>
    /// Binds PlanningTransId, typed VoucherList, to the literal column LinkedTransId of
    /// FLinkedDataSetoff. It shares that table with HRecIssuedQtyForFLinkedSetoffPostings, and both
    /// are hidden, required and in the Details category.
    /// </summary>
    public struct PPlanningTransForFLinkedSetoffPostings
    {
        public TransColumnPropertiesData colData;
        public PPlanningTransForFLinkedSetoffPostings(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.PlanningTransId.ToString(),
                Caption = "Planning No",
                DataType = FDataTypes.VoucherList.ToString(),
                TableName = CYRARELProductionTables.FLinkedDataSetoff.ToString(),
                TableColumnName = "LinkedTransId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                EditCatogery = EditCatogery.Details.ToString(),
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Read-only PlanningQty in the Details category, bold at size 14, with no width or table.
    /// </summary>
    public struct PPlanningPQty
    {
        public TransColumnPropertiesData colData;
        public PPlanningPQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.PlanningQty.ToString(),
                Caption = "Planning Qty",
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Details.ToString(),
                FontSize=14,
                FontWeight="Bold"
            };
        }
    }

    /// <summary>
    /// Required, read-only master drop-down for FinishedGoodId, 250 wide, with no table.
    /// </summary>
    public struct HFinishedGoodId
    {
        public TransColumnPropertiesData colData;
        public HFinishedGoodId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.FinishedGoodId.ToString(),
                Caption = "Finished Good",
                DataType = FDataTypes.MasterDropDown.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 250,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Required, read-only BOM drop-down, 300 wide, with no table, unlike the table-bound BOM text
    /// boxes above.
    /// </summary>
    public struct HBOM
    {
        public TransColumnPropertiesData colData;
        public HBOM(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.BOMId.ToString(),
                Caption = "BOM",
                DataType = FDataTypes.MasterDropDown.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 300,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Read-only VoucherList column keyed by IssueVNo, 150 wide, captioned Issue VNo.
    /// </summary>
    public struct RecIssuesTransId
    {
        public TransColumnPropertiesData colData;
        public RecIssuesTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.IssueVNo.ToString(),
                Caption = "Issue VNo",
                DataType = FDataTypes.VoucherList.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Read-only IssuedQty with no width. HRecIssuedQty is the same column at width 100.
    /// </summary>
    public struct RecIssuedQty
    {
        public TransColumnPropertiesData colData;
        public RecIssuedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.IssuedQty.ToString(),
                Caption = "Issued Qty",
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Read-only PendingQty, typed Double, with no width or table.
    /// </summary>
    public struct RecPendingQty
    {
        public TransColumnPropertiesData colData;
        public RecPendingQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.PendingQty.ToString(),
                Caption = "Pending Qty",
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Read-only BalQty, typed Double, with no width or table.
    /// </summary>
    public struct RecBalQty
    {
        public TransColumnPropertiesData colData;
        public RecBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.BalQty.ToString(),
                Caption = "Bal Qty",
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Required FinishedGoodId typed VoucherNo and bound to the planning header, with a field width
    /// of 300 and a label width of 100. It is the only struct in this file that sets LabelWidth.
    /// </summary>
    public struct ProductionFinishedGoodId
    {
        public TransColumnPropertiesData colData;
        public ProductionFinishedGoodId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.FinishedGoodId.ToString(),
                Caption = "Finished Good",
                DataType = FDataTypes.VoucherNo.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionPlanningHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.FinishedGoodId.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                LabelWidth = 100,
                EditCatogery = EditCatogery.Details.ToString(),
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// ColumnName comes from CYRARELColNames.FGQty while TableColumnName comes from
    /// CYRARELProductionColNames.FGQty. These are two different enums, so renaming one member does
    /// not rename the other.
    /// </summary>
    public struct ProductionQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Required Qty column, 60 wide, in the Details category, bound to FGQty of
        /// FI_Trans_ProductionPlanningHeader. Its CommonMst Name "1" matches the one in
        /// HRecIssuedQtyForFLinkedSetoffPostings.
        /// </summary>
        public ProductionQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FGQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = CYRARELProductionTables.FI_Trans_ProductionPlanningHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.FGQty.ToString(),
                Caption = "Qty",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 60,
                CommonMst = new CommonMstData() { Name = "1" },
                EditCatogery = EditCatogery.Details.ToString()
            };
        }
    }
    #endregion
}
