/*
 * Each struct here describes one transaction-grid column. Its constructor builds a
 * TransColumnPropertiesData from fixed settings plus the caller's position and address, and
 * exposes the result through the public colData field. Callers construct the structs they want and
 * read colData for the column's name, input kind, caption, size, flags and storage mapping.
 * Columns that set TableName and TableColumnName are tied to a stored table column; the rest, such
 * as the lot counts, quantities and charge columns, name no table here. Two product constructors
 * read LoginUserOptions while they run and may swap the input kind to a product lookup.
 */
using System.Windows.Media;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Hidden boolean column captioned Copy MRP, drawn bold in magenta. Foreground holds the color
    /// as text: Colors.Magenta.ToString() gives "#FFFF00FF", the WPF #AARRGGBB form, so consumers
    /// get a string rather than a Color.
    /// </summary>
    public struct CYRARELCopyMRPToRate
    {
        /// <summary>
        /// The column's settings. Only the constructor below fills this field, so a struct made
        /// with new() and no arguments, or with default, leaves it at its default value.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// position and address pass into the settings unchanged, and every other setting is fixed.
        /// Two instances built here therefore differ only in those two values.
        /// </summary>
        public CYRARELCopyMRPToRate(int position, string address)
        {
            // The object initializer sets these properties after TransColumnPropertiesData's
            // parameterless constructor runs. Anything not listed, such as TableName or
            // EditCatogery here, keeps the value that constructor leaves.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CopyMRPToRate.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                IsHidden = true,
                Caption = "Copy MRP",
                ToolTip = "Copy MRP To Rate",
                Foreground = Colors.Magenta.ToString(),
                FontWeight = "Bold",
            };
        }
    }

    /// <summary>
    /// Same hidden, bold boolean layout and the same width of 80 as the MRP copy column. It differs
    /// only in column name, caption, tooltip and its dark red text.
    /// </summary>
    public struct CYRARELCopyPCostToRate
    {
        public TransColumnPropertiesData colData;

        public CYRARELCopyPCostToRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CopyPCostToRate.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                IsHidden = true,
                Caption = "Copy PCost",
                ToolTip = "Copy PCost To Rate",
                Foreground = Colors.DarkRed.ToString(),
                FontWeight = "Bold",
            };
        }
    }

    /// <summary>
    /// Hidden bold boolean copy column like the two above, but 130 wide. The OSP, BRSP1 and BRSP2
    /// copy columns all use 130, while MRP and PCost use 80.
    /// </summary>
    public struct CYRARELCopyOSPToRate
    {
        public TransColumnPropertiesData colData;

        public CYRARELCopyOSPToRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CopyOSPToRate.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 130,
                IsHidden = true,
                Caption = "Copy OSP",
                ToolTip = "Copy OSP To Rate",
                Foreground = Colors.DarkGreen.ToString(),
                FontWeight = "Bold",
            };
        }
    }

    /// <summary>
    /// Same settings as the OSP copy column, apart from its own column name, caption, tooltip and
    /// dark blue text.
    /// </summary>
    public struct CYRARELCopyBRSP1ToRate
    {
        public TransColumnPropertiesData colData;

        public CYRARELCopyBRSP1ToRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CopyBRSP1ToRate.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 130,
                IsHidden = true,
                Caption = "Copy BRSP1",
                ToolTip = "Copy BRSP1 To Rate",
                Foreground = Colors.DarkBlue.ToString(),
                FontWeight = "Bold",
            };
        }
    }

    /// <summary>
    /// Same settings as the OSP copy column, apart from its own column name, caption, tooltip and
    /// orange-red text.
    /// </summary>
    public struct CYRARELCopyBRSP2ToRate
    {
        public TransColumnPropertiesData colData;

        public CYRARELCopyBRSP2ToRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CopyBRSP2ToRate.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 130,
                IsHidden = true,
                Caption = "Copy BRSP2",
                ToolTip = "Copy BRSP2 To Rate",
                Foreground = Colors.OrangeRed.ToString(),
                FontWeight = "Bold",
            };
        }
    }

    /// <summary>
    /// Button column captioned Apply Schemes on a bisque background. It is the only column in this
    /// file whose height is passed in by the caller.
    /// </summary>
    public struct ApplySchemes
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// height sets Height only. No width is given, so Width stays at whatever
        /// TransColumnPropertiesData starts with.
        /// </summary>
        public ApplySchemes(int position, string address, double height)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ApplySchemes.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Height = height,
                Caption = "Apply Schemes",
                Background = Colors.Bisque.ToString(),
            };
        }
    }

    /// <summary>
    /// Decimal P Cost column, 100 wide, stored under the PCost column name. It names no table here,
    /// and it can be edited unless isReadonly is true.
    /// </summary>
    public struct CYRARELWinPCost
    {
        public TransColumnPropertiesData colData;

        public CYRARELWinPCost(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PCost.ToString(),
                DataType = FDataTypes.DecimalTextbox.ToString(),
                Position = position,
                Address = address,
                Caption = "P Cost",
                Width = 100,
                IsReadOnly = isReadonly,
            };
        }
    }

    /// <summary>
    /// Required picker for the finished good in the simple production header. The chosen value maps
    /// to that header table's FinishedGoodId column, and the list is scoped by the Products master
    /// type group.
    /// </summary>
    public struct RGFSIPHeaderProduct
    {
        public TransColumnPropertiesData colData;

        public RGFSIPHeaderProduct(int position, string address)
        {
            // Starts as a HeaderComboBox. With the product lookup option off, DataType stays
            // FDataTypes.HeaderComboBox.ToString(); the check below may replace it.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FinishedGoodId.ToString(),
                DataType = FDataTypes.HeaderComboBox.ToString(),
                MstTypeGroup = new MstType {Id = (long)MstTypeGroups.Products},
                TableName = CYRARELTables.FI_Trans_CYRARELSimpleProductionHeader.ToString(),
                TableColumnName = CYRARELTableColumns.FinishedGoodId.ToString(),
                Caption = "Finished Good",
                Position = position,
                Address = address,
                IsRequired = true,
                DisableEnterKey = true,
                Width = 200
            };
            // The option is read once, while the constructor runs. When it is true, DataType
            // becomes FDataTypes.ProductLookup.ToString() and every other setting stays the same.
            // Changing the option afterwards does not alter colData values already built.
            if (LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                colData.DataType = FDataTypes.ProductLookup.ToString();
            }
        }
    }

    /// <summary>
    /// BOM choice stored in the simple production header's BOMId column. It is both read-only and
    /// required, and unlike the product pickers it sets no MstTypeGroup to scope its list.
    /// </summary>
    public struct RGFBOMId
    {
        public TransColumnPropertiesData colData;

        public RGFBOMId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BOMId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "BOM",
                Position = position,
                Address = address,
                TableName = CYRARELTables.FI_Trans_CYRARELSimpleProductionHeader.ToString(),
                TableColumnName = CYRARELTableColumns.BOMId.ToString(),
                Width = 200,
                IsReadOnly = true,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Finished-good quantity shown in bold, typed as UDecimal and required. It is saved to the
    /// simple production header's FGQty column.
    /// </summary>
    public struct RGFSIPHQty
    {
        public TransColumnPropertiesData colData;

        public RGFSIPHQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FGQty.ToString(),
                DataType = FDataTypes.UDecimal.ToString(),
                Position = position,
                Caption = "FG Qty",
                Address = address,
                FontWeight = "Bold",
                TableName = CYRARELTables.FI_Trans_CYRARELSimpleProductionHeader.ToString(),
                TableColumnName = CYRARELTableColumns.FGQty.ToString(),
                IsRequired = true,
                Width = 80,
            };
        }
    }

    /// <summary>
    /// Button captioned BOM Fill that sets only name, kind, caption, position and address. Width
    /// and table mapping keep their starting values.
    /// </summary>
    public struct CYRARELSimpleProFill
    {
        public TransColumnPropertiesData colData;

        public CYRARELSimpleProFill(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Fill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "BOM Fill",
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Hidden product picker that shows each item's Alias member. Unlike CYRARELHeaderProduct, its
    /// MstType also carries the group's name, taken from MstTypeGroups.Products.ToString() next to
    /// the numeric id.
    /// </summary>
    public struct CYRARELProductAlias
    {
        public TransColumnPropertiesData colData;

        public CYRARELProductAlias(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductAlias.ToString(),
                DataType = FDataTypes.HeaderComboBox.ToString(),
                MstTypeGroup = new MstType { Id = (long)MstTypeGroups.Products, Name = MstTypeGroups.Products.ToString() },
                Caption = "Product Alias",
                Position = position,
                Address = address,
                Width = 190,
                DisableEnterKey = true,
                DisplayMemberPath = "Alias",
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Required product header picker under the FCols.Product name, 190 wide. Unlike
    /// RGFSIPHeaderProduct it names no table, so its value has no storage mapping here.
    /// </summary>
    public struct CYRARELHeaderProduct
    {
        public TransColumnPropertiesData colData;

        public CYRARELHeaderProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Product.ToString(),
                DataType = FDataTypes.HeaderComboBox.ToString(),
                MstTypeGroup = new MstType { Id = (long)MstTypeGroups.Products },
                Caption = "Product",
                Position = position,
                Address = address,
                IsRequired = true,
                DisableEnterKey = true,
                Width = 190
            };
            // Same one-time switch as in RGFSIPHeaderProduct: with the option off the column
            // remains a HeaderComboBox, and with it on it becomes a ProductLookup.
            if (LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                colData.DataType = FDataTypes.ProductLookup.ToString();
            }
        }
    }

    /// <summary>
    /// Hidden text column whose BindingMember names the Product column and whose DisplayMemberPath
    /// is Code. The alias column above uses Alias and sets no BindingMember.
    /// </summary>
    public struct CYRARELProductCode
    {
        public TransColumnPropertiesData colData;

        public CYRARELProductCode(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductCode.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                MstTypeGroup = new MstType { Id = (long)MstTypeGroups.Products, Name = MstTypeGroups.Products.ToString() },
                Caption = "Product Code",
                Position = position,
                Address = address,
                Width = 190,
                BindingMember = FCols.Product.ToString(),
                DisplayMemberPath = "Code",
                DisableEnterKey = true,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Raw material column stored in the simple production products table's RawMaterialId column,
    /// read-only and required. It is the only column here with the HeaderEdit edit category; every
    /// other column that sets one uses Common.
    /// </summary>
    public struct RGFSIPProduct
    {
        public TransColumnPropertiesData colData;

        public RGFSIPProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.RawMaterialId.ToString(),
                Caption = "Raw Materials",
                DataType = FDataTypes.ProductComboBox.ToString(),
                TableName = FTables.FI_Trans_SimpleProductionProducts.ToString(),
                TableColumnName = FTableColumns.RawMaterialId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,                
                Width = 200,
                IsReadOnly = true,
                EditCatogery = EditCatogery.HeaderEdit.ToString()
            };
        }
    }


    /// <summary>
    /// Read-only unsigned decimal RM Qty column with no table mapping and no width set, unlike Req
    /// Qty at 100 and Excess Qty at 80.
    /// </summary>
    public struct RGFSIPRMQty
    {
        public TransColumnPropertiesData colData;

        public RGFSIPRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.RMQty.ToString(),
                DataType = FDataTypes.UDecimal.ToString(),
                Caption = "RM Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Read-only UDecimal column 100 wide with no TableName, so no stored column is named for it.
    /// </summary>
    public struct RGFSIPReqQty
    {
        public TransColumnPropertiesData colData;
        public RGFSIPReqQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ReqQty.ToString(),
                DataType = FDataTypes.UDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Req Qty",
                IsReadOnly = true,
                Width = 100
            };
        }
    }

    /// <summary>
    /// Read-only UDecimal Excess Qty column, 80 wide, with no table mapping, like RM Qty and Req
    /// Qty above.
    /// </summary>
    public struct CYRARELProExcessQty
    {
        public TransColumnPropertiesData colData;

        public CYRARELProExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ExcessQty.ToString(),
                Caption = "Excess Qty",
                DataType = FDataTypes.UDecimal.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Button column captioned MB, 60 wide, with no table mapping.
    /// </summary>
    public struct RGFHMBAdd
    {
        public TransColumnPropertiesData colData;

        public RGFHMBAdd(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HMBAdd.ToString(),
                Caption = "MB",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 60,
            };
        }
    }

    /// <summary>
    /// Boolean stored in the simple production header. TableColumnName comes from CYRARELColNames
    /// rather than CYRARELTableColumns, so the stored column name is the same text as the grid
    /// column name.
    /// </summary>
    public struct RGFHIsUnique
    {
        public TransColumnPropertiesData colData;

        public RGFHIsUnique(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HIsUnique.ToString(),
                Caption = "Is Unique",
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                TableName = CYRARELTables.FI_Trans_CYRARELSimpleProductionHeader.ToString(),
                TableColumnName = CYRARELColNames.HIsUnique.ToString(),
            };
        }
    }

    /// <summary>
    /// Barcodes text column, 120 wide. The caller decides read-only and required, and no table
    /// mapping is set.
    /// </summary>
    public struct RGFHBarcodes
    {
        public TransColumnPropertiesData colData;

        public RGFHBarcodes(int position, string address, bool isReadOnly, bool isrequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HBarcodes.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsRequired = isrequired,
                Caption = "Barcodes",
            };
        }
    }

    /// <summary>
    /// Required decimal FG Rate column, 100 wide, saved to the simple production header's FGRate
    /// column with the Common edit category.
    /// </summary>
    public struct RGFHPRate
    {
        public TransColumnPropertiesData colData;

        public RGFHPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FGRate.ToString(),
                DataType = FDataTypes.DecimalTextbox.ToString(),
                Position = position,
                Address = address,
                Caption = "FG Rate",
                Width = 100,
                TableName = CYRARELTables.FI_Trans_CYRARELSimpleProductionHeader.ToString(),
                TableColumnName = CYRARELColNames.FGRate.ToString(),
                IsRequired = true,
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// MRP column typed UInt, which takes whole numbers only, like RSP. WSP uses DecimalTextbox
    /// instead. All three are 120 wide and saved to the simple production header under their own FG
    /// column names.
    /// </summary>
    public struct RGFSIPHMRP
    {
        public TransColumnPropertiesData colData;

        public RGFSIPHMRP(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FGMRP.ToString(),
                DataType = FDataTypes.UInt.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP",
                Width = 120,
                TableName = CYRARELTables.FI_Trans_CYRARELSimpleProductionHeader.ToString(),
                TableColumnName = CYRARELColNames.FGMRP.ToString(),
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// Same settings as the MRP column, apart from the FGRSP name and the RSP caption.
    /// </summary>
    public struct RGFSIPHRSP
    {
        public TransColumnPropertiesData colData;

        public RGFSIPHRSP(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FGRSP.ToString(),
                DataType = FDataTypes.UInt.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP",
                Width = 120,
                TableName = CYRARELTables.FI_Trans_CYRARELSimpleProductionHeader.ToString(),
                TableColumnName = CYRARELColNames.FGRSP.ToString(),
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// Button whose ColumnName is the literal "BarcodeMasterRates" rather than an enum member. Code
    /// that looks this column up by name has to use that exact text.
    /// </summary>
    public struct CYRARELBarcodeMasterRates
    {
        public TransColumnPropertiesData colData;

        public CYRARELBarcodeMasterRates(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "BarcodeMasterRates",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Barcode Master Rates",
                Width = 180,
            };
        }
    }

    /// <summary>
    /// Button 230 wide whose ColumnName is a literal string like the one above. Its name text has
    /// to match wherever the column is looked up.
    /// </summary>
    public struct CYRARELDeleteAndExportInvalidRows
    {
        public TransColumnPropertiesData colData;

        public CYRARELDeleteAndExportInvalidRows(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "DeleteAndExportInvalidRows",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Delete And Export Invalid Rows",
                Width = 230,
            };
        }
    }

    /// <summary>
    /// Decimal WSP column, unlike the UInt MRP and RSP columns, saved to the header's FGWSP column
    /// with the Common edit category.
    /// </summary>
    public struct RGFSIPHWSP
    {
        public TransColumnPropertiesData colData;

        public RGFSIPHWSP(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FGWSP.ToString(),
                DataType = FDataTypes.DecimalTextbox.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP",
                Width = 120,
                TableName = CYRARELTables.FI_Trans_CYRARELSimpleProductionHeader.ToString(),
                TableColumnName = CYRARELColNames.FGWSP.ToString(),
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// Lot count typed UShort, so 0 to 65535, and saved to the TR header's TotalLots column. The
    /// caller chooses the read-only and required flags.
    /// </summary>
    public struct CYRARELTotalLots
    {
        public TransColumnPropertiesData colData;

        public CYRARELTotalLots(int position, string address, bool isRaadOnly, bool isRequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.TotalLots.ToString(),
                Caption = "Lots",
                DataType = FDataTypes.UShort.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.TotalLots.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = isRequired,
                IsReadOnly = isRaadOnly,
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// Boolean flag saved to the TR header's DirectPRC column. Its tooltip spells out the short
    /// caption.
    /// </summary>
    public struct CYRARELDirectPRC
    {
        public TransColumnPropertiesData colData;

        public CYRARELDirectPRC(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DirectPRC.ToString(),
                Caption = "DirectPRC",
                ToolTip = "Direct Parcel Receipts",
                DataType = FDataTypes.Boolean.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.DirectPRC.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// Raised, setoff and pending lot counts are read-only UShort columns, each 150 wide. None sets
    /// a TableName, so no stored column is named for them here.
    /// </summary>
    public struct CYRARELRaisedLots
    {
        public TransColumnPropertiesData colData;

        public CYRARELRaisedLots(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.RaisedLots.ToString(),
                Caption = "Raised Lots",
                DataType = FDataTypes.UShort.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Same layout as Raised Lots under the SetoffLots name.
    /// </summary>
    public struct CYRARELSetoffLots
    {
        public TransColumnPropertiesData colData;

        public CYRARELSetoffLots(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.SetoffLots.ToString(),
                Caption = "Setoff Lots",
                DataType = FDataTypes.UShort.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Same layout as Raised Lots under the PendingLots name.
    /// </summary>
    public struct CYRARELPendingLots
    {
        public TransColumnPropertiesData colData;

        public CYRARELPendingLots(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PendingLots.ToString(),
                Caption = "Pending Lots",
                DataType = FDataTypes.UShort.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }   

    /// <summary>
    /// Total quantity saved to the TR header's TotalQty column. The caller sets required, read-only
    /// and hidden, so a screen can keep the column mapped while not showing it.
    /// </summary>
    public struct CYRARELLotsTotalQty
    {
        public TransColumnPropertiesData colData;

        public CYRARELLotsTotalQty(int position, string address, bool isRaadOnly, bool isRequired, bool isHide)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.TotalQty.ToString(),
                Caption = "Total Qty",
                DataType = FDataTypes.UDecimal.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.TotalQty.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = isRequired,
                IsReadOnly = isRaadOnly,
                IsHidden = isHide,
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }


    /// <summary>
    /// Charges, Deductions and Total Charges are hidden, read-only UInt columns marked
    /// IsPopupColumn, with no table mapping. Only the name and caption differ between the three.
    /// </summary>
    public struct RGFERPCDCharges
    {
        public TransColumnPropertiesData colData;

        public RGFERPCDCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CDCharges.ToString(),
                DataType = FDataTypes.UInt.ToString(),
                Position = position,
                Address = address,
                Caption = "Charges",
                IsHidden = true,
                IsReadOnly = true,
                IsPopupColumn = true,
            };
        }
    }

    /// <summary>
    /// Same settings as the Charges column under the CDDeductions name.
    /// </summary>
    public struct RGFERPCDDeductions
    {
        public TransColumnPropertiesData colData;

        public RGFERPCDDeductions(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CDDeductions.ToString(),
                DataType = FDataTypes.UInt.ToString(),
                Position = position,
                Address = address,
                Caption = "Deductions",
                IsHidden = true,
                IsReadOnly = true,
                IsPopupColumn = true,
            };
        }
    }

    /// <summary>
    /// Same settings as the Charges column under the CDTotalCharges name.
    /// </summary>
    public struct RGFERPCDTotalCharges
    {
        public TransColumnPropertiesData colData;

        public RGFERPCDTotalCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CDTotalCharges.ToString(),
                DataType = FDataTypes.UInt.ToString(),
                Position = position,
                Address = address,
                Caption = "Total Charges",
                IsHidden = true,
                IsReadOnly = true,
                IsPopupColumn = true,
            };
        }
    }

    /// <summary>
    /// Header LR number. Its ColumnName is HLRNo but its TableColumnName is LRNo, the same table
    /// column RGFLRNo uses, so both map onto the TR header's LRNo. This one is fixed at 200 wide.
    /// </summary>
    public struct RGFHLRNo
    {
        public TransColumnPropertiesData colData;

        public RGFHLRNo(int position, string address, bool isReadOnly, bool isRequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HLRNo.ToString(),
                Caption = "LR No",
                DataType = FDataTypes.TextBox.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.LRNo.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = isRequired,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// Header LR date, mapped the same way: named HLRDate but stored in the TR header's LRDate
    /// column, at a fixed width of 200.
    /// </summary>
    public struct RGFHLRDate
    {
        public TransColumnPropertiesData colData;

        public RGFHLRDate(int position, string address, bool isReadOnly, bool isRequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HLRDate.ToString(),
                Caption = "LR Date",
                DataType = FDataTypes.Date.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.LRDate.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = isRequired,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// Maps to the same TR header LRNo column as RGFHLRNo, but with ColumnName LRNo and a width
    /// chosen by the caller.
    /// </summary>
    public struct RGFLRNo
    {
        public TransColumnPropertiesData colData;

        public RGFLRNo(int position, string address, bool isReadOnly, bool isRequired, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LRNo.ToString(),
                Caption = "LR No",
                DataType = FDataTypes.TextBox.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.LRNo.ToString(),
                Position = position,
                Address = address,
                Width = width,
                IsRequired = isRequired,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// Maps to the same TR header LRDate column as RGFHLRDate, but with ColumnName LRDate and a
    /// width chosen by the caller.
    /// </summary>
    public struct RGFLRDate
    {
        public TransColumnPropertiesData colData;

        public RGFLRDate(int position, string address, bool isReadOnly, bool isRequired, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LRDate.ToString(),
                Caption = "LR Date",
                DataType = FDataTypes.Date.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.LRDate.ToString(),
                Position = position,
                Address = address,
                Width = width,
                IsRequired = isRequired,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }

    /// <summary>
    /// First of five hidden link-id columns with the same shape. Each uses one name for both
    /// ColumnName and TableColumnName, so every link id lands in its own column of the linked-data
    /// table.
    /// </summary>
    public struct RGFPVWITransId
    {
        public TransColumnPropertiesData colData;

        public RGFPVWITransId(int position, string address)
        {
            // Hidden, read-only link to a related document: the id its fill gives, of kind Null,
            // which means Long. It is saved to the linked-data table through TableName and
            // TableColumnName.
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PVWITransId.ToString(),
                DataType = FDataTypes.Null.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRLinkedData.ToString(),
                TableColumnName = CYRARELColNames.PVWITransId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Same settings as RGFPVWITransId under the LRTransId name, so it saves to a separate
    /// linked-data column.
    /// </summary>
    public struct RGFLRTransId
    {
        public TransColumnPropertiesData colData;

        public RGFLRTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LRTransId.ToString(),
                DataType = FDataTypes.Null.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRLinkedData.ToString(),
                TableColumnName = CYRARELColNames.LRTransId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Same settings as RGFPVWITransId under the LRATransId name.
    /// </summary>
    public struct RGFLRATransId
    {
        public TransColumnPropertiesData colData;

        public RGFLRATransId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LRATransId.ToString(),
                DataType = FDataTypes.Null.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRLinkedData.ToString(),
                TableColumnName = CYRARELColNames.LRATransId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Same settings as RGFPVWITransId under the LRRTransId name.
    /// </summary>
    public struct RGFLRRTransId
    {
        public TransColumnPropertiesData colData;

        public RGFLRRTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LRRTransId.ToString(),
                DataType = FDataTypes.Null.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRLinkedData.ToString(),
                TableColumnName = CYRARELColNames.LRRTransId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Same settings as RGFPVWITransId under the DLRTransId name.
    /// </summary>
    public struct RGFDLRTransId
    {
        public TransColumnPropertiesData colData;

        public RGFDLRTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.DLRTransId.ToString(),
                DataType = FDataTypes.Null.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRLinkedData.ToString(),
                TableColumnName = CYRARELColNames.DLRTransId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Hamali combo box saved to the TR header's HamaliId column. Its MstType id comes from
    /// MstTypeId.Hamalies, whereas the product pickers take theirs from MstTypeGroups.
    /// </summary>
    public struct CYRARELHamali
    {
        public TransColumnPropertiesData colData;

        public CYRARELHamali(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HamaliId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = (long)MstTypeId.Hamalies },
                Caption = "Hamali",
                Position = position,
                Address = address,
                Width = 150,
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.HamaliId.ToString()
            };
        }
    }

    public struct RGFBHamali
    {
        public TransColumnPropertiesData colData;

        public RGFBHamali(int position, string address)
        {
            // Uses the same column name as CYRARELHamali but is stored in the products table
            // instead of the header table. Put only one of the two on a grid, or the two columns
            // would share one name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HamaliId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = (long)MstTypeId.Hamalies },
                Caption = "Hamali",
                Position = position,
                Address = address,
                Width = 150,
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRProducts.ToString(),
                TableColumnName = CYRARELColNames.HamaliId.ToString()
            };
        }
    }

    /// <summary>
    /// Vehicle number text saved to the TR header. No caption or width is set, so both keep the
    /// values TransColumnPropertiesData starts with.
    /// </summary>
    public struct CYRARELVehicleNo
    {
        public TransColumnPropertiesData colData;

        public CYRARELVehicleNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.VehicleNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.VehicleNo.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Driver text saved to the TR header, with the same bare settings as the vehicle number
    /// column: no caption or width.
    /// </summary>
    public struct CYRARELDriver
    {
        public TransColumnPropertiesData colData;

        public CYRARELDriver(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Driver.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRHeader.ToString(),
                TableColumnName = CYRARELColNames.Driver.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
}
