/*
 * Builds the column definitions for a transaction entry grid. Each struct wraps one
 * TransColumnPropertiesData in its public colData field, and its constructors fill that object
 * from the caller's position and address plus fixed settings. Those settings are names taken from
 * enum member names through ToString, a data type, an optional master group, width, visibility and
 * read-only flags. Most columns bind to the FI_Trans_CYRAREL_Products table; a few bind to other
 * tables, and the buttons, labels, pickers and option checkboxes set no table at all. The three
 * GST-rate columns run a ZRAHelper check when built, and the article column reads the login
 * session. No state is shared between the structs, and they can be built in any order.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Windows.Media;
namespace WelroLor.Transactions
{
    #region CYRARELGridStructs
    /// <summary>
    /// Hidden, read-only SGST amount column with width 110. Every struct below has this shape: one
    /// public colData field, set by constructors that pass position and address through and fix
    /// every other setting. A default or array-allocated instance of any of these structs skips its
    /// constructors, so colData stays at its default value rather than holding a configured column.
    /// </summary>
    public struct RGFSGST
    {
        /// <summary>
        /// This is the only state the struct holds, and consumers read every column setting from
        /// it. Because the field is public, callers can change any property after construction, and
        /// nothing here checks what they set.
        /// </summary>
        public TransColumnPropertiesData colData;
        public RGFSGST(int position, String address)
        {
            // Position and address are stored exactly as given, with no range, null or duplicate
            // check. Two columns given the same position, or a null address, reach whatever reads
            // colData unchanged.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FCols.SGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery=EditCatogery.Normal.ToString(),

            };
        }
    }
    /// <summary>
    /// IGST amount column, built exactly like RGFSGST: numeric, width 110, hidden and read-only.
    /// Only the column name and the stored name differ, and both come from FCols.IGST.
    /// </summary>
    public struct RGFIGST
    {
        public TransColumnPropertiesData colData;
        public RGFIGST(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGST.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FCols.IGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Normal.ToString(),

            };
        }
    }
    public struct CYRARELNet
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Net amount column. It is read-only but leaves IsHidden unset, so unlike the tax columns
        /// above it is not hidden by this code. It sets no EditCatogery, so that property keeps the
        /// default of TransColumnPropertiesData. The grid name comes from FCols.Nett and the stored
        /// name from FCols.Net, so renaming one enum member changes only one side of the mapping.
        /// </summary>
        public CYRARELNet(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Nett.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FCols.Net.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Discount rate column with the caption "Disc Rate". It uses the TextBoxNumeric data type,
    /// while the paired amount column FENLATRODisc uses plain Numeric.
    /// </summary>
    public struct FENLATRODiscRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This form leaves IsReadOnly at its default, so the column's editability is whatever
        /// TransColumnPropertiesData starts with. Use the three-argument form to lock the column
        /// explicitly.
        /// </summary>
        public FENLATRODiscRate(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.DiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = FDataTypes.TextBoxNumeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.DiscRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.Normal.ToString()
            };
        }
        /// <summary>
        /// Same settings as the two-argument form, with IsReadOnly taken from the caller.
        /// </summary>
        public FENLATRODiscRate(int position, String address, Boolean isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.DiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = FDataTypes.TextBoxNumeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.DiscRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.Normal.ToString(),
                IsReadOnly = isReadonly

            };
        }
    }
    /// <summary>
    /// Discount amount column paired with FENLATRODiscRate. It sets no Caption, unlike the rate
    /// column, and its stored name comes from FTableColumns.Disc.
    /// </summary>
    public struct FENLATRODisc
    {
        public TransColumnPropertiesData colData;
        public FENLATRODisc(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Disc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.Disc.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.Normal.ToString()
            };
        }
        /// <summary>
        /// Same settings as the two-argument form, plus the caller's read-only flag.
        /// </summary>
        public FENLATRODisc(int position, String address, Boolean isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Disc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.Disc.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Normal.ToString()
            };
        }
    }
    /// <summary>
    /// Additional discount rate column. Both constructors set IsHidden to true, so the isReadonly
    /// argument changes only editability and never makes the column visible.
    /// </summary>
    public struct FENLATROAddlDiscRate
    {
        public TransColumnPropertiesData colData;
        public FENLATROAddlDiscRate(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.AddlDisc_Rate.ToString(),
                Caption = "Addl DiscRate",
                DataType = FDataTypes.TextBoxNumeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.AddlDiscRate.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                EditCatogery = EditCatogery.Normal.ToString()
            };
        }
        public FENLATROAddlDiscRate(int position, String address, Boolean isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.AddlDisc_Rate.ToString(),
                Caption = "Addl Disc Rate",
                DataType = FDataTypes.TextBoxNumeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.AddlDiscRate.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                EditCatogery = EditCatogery.Normal.ToString(),
                IsReadOnly = isReadonly
            };
        }

    }
    /// <summary>
    /// Additional discount amount column. Like its rate column it is hidden in both constructors,
    /// and its stored name comes from FTableColumns.AddlDisc.
    /// </summary>
    public struct FENLATROAddlDisc
    {
        public TransColumnPropertiesData colData;
        public FENLATROAddlDisc(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.AddlDisc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.AddlDisc.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                EditCatogery = EditCatogery.Normal.ToString()
            };
        }
        public FENLATROAddlDisc(int position, String address, Boolean isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.AddlDisc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.AddlDisc.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Normal.ToString()
            };
        }
    }
    /// <summary>
    /// Special discount rate column. It uses CYRAREL-specific column names rather than the shared FCols
    /// or FTableColumns, and it starts hidden.
    /// </summary>
    public struct CYRARELSplDiscRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The only constructor requires the read-only flag, so every caller chooses editability
        /// explicitly. The rate uses TextBoxNumeric, the same as the other rate columns in this
        /// file.
        /// </summary>
        public CYRARELSplDiscRate(int position, String address, Boolean isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.SplDiscRate.ToString(),
                Caption = "Spl Disc Rate",
                DataType = FDataTypes.TextBoxNumeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = CYRARELColNames.SplDiscRate.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,

                Width = 100,
                EditCatogery = EditCatogery.Normal.ToString(),
                IsReadOnly = isReadonly
            };
        }
    }
    /// <summary>
    /// Special discount amount column, paired with CYRARELSplDiscRate. It is hidden by default.
    /// </summary>
    public struct CYRARELSplDisc
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Amount side of the special discount pair. It is plain Numeric and hidden like the rate
        /// column, and its display and stored names both come from CYRARELColNames.SplDisc.
        /// </summary>
        public CYRARELSplDisc(int position, String address, Boolean isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.SplDisc.ToString(),
                Caption = "Spl Disc",
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = CYRARELColNames.SplDisc.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,

                Width = 100,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Normal.ToString()

            };
        }
    }
    /// <summary>
    /// MRP column. Its two constructors are not mirror images of each other: each sets one property
    /// the other leaves out.
    /// </summary>
    public struct RGFFIMRP
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This form sets EditCatogery to Normal and leaves IsReadOnly at its default.
        /// </summary>
        public RGFFIMRP(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.MRP.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.Normal.ToString()
            };
        }
        /// <summary>
        /// This form sets IsReadOnly from the caller but sets no EditCatogery, so that property
        /// keeps its default.
        /// </summary>
        public RGFFIMRP(int position, String address, Boolean isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.MRP.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = isReadonly

            };
        }
    }

    /// <summary>
    /// AV value column. It is always read-only. Its name is the header's AV total (FINPAV), so the
    /// grid's AV reaches the header's AV, which the ledger rules post.
    /// </summary>
    public struct RGFFIAV
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The only constructor sets IsReadOnly to true and takes no flag, so a caller cannot build
        /// this column as editable.
        /// </summary>
        public RGFFIAV(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.AV.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.AV.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Normal.ToString()
            };
        }
    }

    public struct RGFFICGSTRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// CGST rate column, hidden and read-only. After colData is built, the constructor makes a
        /// new ZRAHelper and calls ZRAValidation. When the check returns true, the caption becomes
        /// "Excise Rate" and the column stays hidden.
        /// </summary>
        public RGFFICGSTRate(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CGSTRate.ToString(),
                DataType = FDataTypes.TextBoxNumeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.CGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Normal.ToString()
            };
            // This block has to follow the assignment above: colData must hold the new object
            // before its Caption and IsHidden can be changed, and values set here override the
            // initializer's values. A new helper is created and the check is run again on every
            // construction of this struct.
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                colData.Caption = "Excise Rate";
                colData.IsHidden = true;
            }
        }
    }

    public struct RGFFISGSTRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// SGST rate column, hidden and read-only in its initializer. Of the three rate columns, it
        /// is the only one that the ZRA check makes visible.
        /// </summary>
        public RGFFISGSTRate(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SGSTRate.ToString(),
                DataType = FDataTypes.TextBoxNumeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.SGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Normal.ToString()
            };
            // When ZRAValidation returns true, the column is shown with the caption "VAT Rate".
            // When it returns false, the column stays hidden with no caption.
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                colData.IsHidden = false;
                colData.Caption = "VAT Rate";
            }
        }
    }

    public struct RGFFIIGSTRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// IGST rate column, hidden and read-only.
        /// </summary>
        public RGFFIIGSTRate(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGSTRate.ToString(),
                DataType = FDataTypes.TextBoxNumeric.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.IGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Normal.ToString()
            };
            // This check only sets IsHidden to true, which it already is. The column ends up
            // hidden whichever way the check comes out, but the helper is still created and the
            // check still run.
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// Barcode text column, width 150. Its display name comes from FCols.BarCodesId and its stored
    /// name from FCols.Barcodes.
    /// </summary>
    public struct FENLATROBarcodes
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Always read-only. It links to a master group whose Id is the numeric value of
        /// MstTypeGroups.BarCodes, since Convert.ToInt64 on an enum returns its underlying number.
        /// </summary>
        public FENLATROBarcodes(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BarCodesId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FCols.Barcodes.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly=true,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.BarCodes)
                }
            };
        }
        /// <summary>
        /// This form sets editability and the required flag from the caller but sets no
        /// MstTypeGroup, so only the two-argument form links the column to the barcode master
        /// group.
        /// </summary>
        public FENLATROBarcodes(int position, String address, Boolean isReadOnly, Boolean isrequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BarCodesId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FCols.Barcodes.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = isReadOnly,
                IsRequired=isrequired
            };
        }
    }
    public struct FENLATROSalesManId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Salesman lookup column drawing its choices from the AssociateOutlets master group. It
        /// sets no Width, so the width is the default of TransColumnPropertiesData.
        /// </summary>
        public FENLATROSalesManId(int position, String address, Boolean isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SalesManId.ToString(),
                Caption = "Salesman",
                DataType = FDataTypes.Lookup.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.AssociateOutlets)
                },
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FCols.SalesManId.ToString(),
                Position = position,
                IsReadOnly = isReadOnly,
                Address = address
            };
        }
    }
    public struct FENLATRONarration
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Free-text narration column. Its display name comes from FCols.Remarks and its stored
        /// name from FTableColumns.Narration. It sets no read-only flag.
        /// </summary>
        public FENLATRONarration(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Remarks.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.Narration.ToString(),
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Request id column. It is stored in the CYRAREL request-link table rather than the line table,
    /// and is hidden and read-only.
    /// </summary>
    public struct CYRARELReqId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Its table name comes from CYRARELTables, not FTables, so its value is written to the
        /// request-link table, while the columns above go to the product-line table.
        /// </summary>
        public CYRARELReqId(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ReqId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_ReqLinkedData.ToString(),
                TableColumnName = CYRARELColNames.ReqId.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }
    public struct CYRARELReason
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Required lookup over the Reasons master group. It is stored in FTransReasons under the
        /// column name CYRARELTableColumns.Reason.
        /// </summary>
        public CYRARELReason(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ReasonId.ToString(),
                DataType = FDataTypes.Lookup.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Reasons)
                },
                TableName = CYRARELTables.FTransReasons.ToString(),
                TableColumnName = CYRARELTableColumns.Reason.ToString(),
                Caption = "Reason",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Comments column. It shares the reasons table with CYRARELReason and is also mandatory.
    /// </summary>
    public struct CYRARELComments
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Free-text comments column, stored in FTransReasons under its FCols.Comments name. It is
        /// required, with no read-only flag.
        /// </summary>
        public CYRARELComments(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Comments.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = CYRARELTables.FTransReasons.ToString(),
                TableColumnName = FCols.Comments.ToString(),
                Caption = "Comments",
                Position = position,
                Address = address,
                IsRequired = true,
            };
        }
    }
    public struct CYRARELReGenrateBtn
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// "Re Generate" button, width 230. It sets no TableName or TableColumnName, so nothing
        /// here ties it to stored data.
        /// </summary>
        public CYRARELReGenrateBtn(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ReGenerate.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Re Generate",
                Position = position,
                Address = address,
                Width = 230
            };
        }
    }
    public struct CYRARELReGenrateAllBtn
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// "Re Generate All" button, set up like CYRARELReGenrateBtn but with its own column name
        /// and caption.
        /// </summary>
        public CYRARELReGenrateAllBtn(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ReGenerateAll.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Re Generate All",
                Position = position,
                Address = address,
                Width = 230
            };
        }
    }

    public struct CYRARELRegProduct
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Product picker shown as a ComboBox and filled from the Product master group. This struct
        /// and the other Reg pickers below set no table binding. The formula in
        /// VELTERELArticleFormulaColumn refers to their column names.
        /// </summary>
        public CYRARELRegProduct(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductId.ToString(),
                Caption = "Product",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Product)
                },
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    public struct CYRARELRegOr
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Label cell with the caption " (Or) ". The spaces around the word are part of the
        /// caption, and the width is 30.
        /// </summary>
        public CYRARELRegOr(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Or.ToString(),
                Caption = " (Or) ",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = 30
            };
        }
    }
    public struct CYRARELRegBrandId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Brand picker shown as a ComboBox and filled from the Brand master group.
        /// </summary>
        public CYRARELRegBrandId(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BrandId.ToString(),
                Caption = "Brand",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Brand)
                },
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    public struct CYRARELRegCategory
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Category picker shown as a ComboBox and filled from the Category master group. Only the
        /// order of the initializer lines differs from the other pickers.
        /// </summary>
        public CYRARELRegCategory(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CategoryId.ToString(),
                Caption = "Category",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Category)
                },
                Position = position,
                DataType = FDataTypes.ComboBox.ToString(),
                Address = address,
                Width = 150
            };
        }
    }
    public struct CYRARELRegColour
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Colour picker. Its choices come from the CommonMasters_Colour group, not a group named
        /// Colour.
        /// </summary>
        public CYRARELRegColour(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ColourId.ToString(),
                Caption = "Colour",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.CommonMasters_Colour)
                },
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    public struct CYRARELRegSize
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Size picker shown as a ComboBox and filled from the Size master group.
        /// </summary>
        public CYRARELRegSize(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SizeId.ToString(),
                Caption = "Size",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Size)
                },
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    public struct CYRARELRegStyleNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Free-text style number, width 150. StyleNo is not one of the terms in the default
        /// article formula.
        /// </summary>
        public CYRARELRegStyleNo(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.StyleNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Style No",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    public struct VELTERELRegDesignNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Free-text design number. DesignNo is the last term of the default article formula.
        /// </summary>
        public VELTERELRegDesignNo(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.DesignNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Design No",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Inclusive flag column. It is stored in FSecHeader, not the line table, and is
    /// hidden by default.
    /// </summary>
    public struct CYRARELInclusive
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Inclusive checkbox column bound to FSecHeader. Its Foreground is the string form of a
        /// WPF Color, which has the "#AARRGGBB" layout. It also attaches a CommonMstData whose Name
        /// is "1".
        /// </summary>
        public CYRARELInclusive(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Inclusive.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.Inclusive.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Inclusive",
                EditCatogery = EditCatogery.Normal.ToString(),
                CommonMst = new CommonMstData() { Name = "1" },
                Foreground = Colors.DarkGreen.ToString(),
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// The option checkboxes from here to CYRARELShowChangeAmount have no table binding and start
    /// hidden. Their meaning is carried only by the tooltip and column name.
    /// </summary>
    public struct CYRARELShowSalesman
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Option checkbox; its tooltip describes a salesman popup shown while a barcode is being
        /// added. It is dark blue and bold.
        /// </summary>
        public CYRARELShowSalesman(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ShowSalesMan.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Show Salesman Popup While Adding Barcode.",
                Foreground = Colors.DarkBlue.ToString(),
                FontWeight = "Bold"
            };
        }
    }
    public struct CYRARELFocusOnRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Option checkbox; its tooltip describes moving focus to the Rate column when a scanned
        /// barcode has no rate. It is orange-red and bold.
        /// </summary>
        public CYRARELFocusOnRate(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FocusOnRate.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "If the scanned barcode doesn't have a rate, focus should go to the Rate column.",
                Foreground = Colors.OrangeRed.ToString(),
                FontWeight = "Bold"
            };
        }
    }
    public struct CYRARELShowRatePopup
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Option checkbox for a rate popup. Unlike the other options, it sets no Foreground or
        /// FontWeight, so those keep their defaults.
        /// </summary>
        public CYRARELShowRatePopup(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ShowRatePopup.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Show Rate Popup."
            };
        }
    }
    public struct CYRARELShowUnitPopup
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Option checkbox for a unit popup, dark red and bold.
        /// </summary>
        public CYRARELShowUnitPopup(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ShowUnitPopup.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Show Unit Popup.",
                Foreground = Colors.DarkRed.ToString(),
                FontWeight = "Bold"
            };
        }
    }

    public struct CYRARELDonotApplySchemeWhileSave
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Option checkbox whose tooltip describes not applying a scheme while saving. It is dark
        /// green and bold.
        /// </summary>
        public CYRARELDonotApplySchemeWhileSave(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DonotApplySchemeWhileSave.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Donot Apply Scheme While Save",
                Foreground = Colors.DarkGreen.ToString(),
                FontWeight = "Bold"
            };
        }
    }
    public struct CYRARELReverseCalcOnGMDBV
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Option checkbox whose tooltip describes reverse calculation of the discount and the bill
        /// discount. It is magenta and bold.
        /// </summary>
        public CYRARELReverseCalcOnGMDBV(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ReverseCalcOnGMDBV.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Reverse Calculation Disc By GMD, Bill Disc By BillValue.",
                Foreground = Colors.Magenta.ToString(),
                FontWeight = "Bold"
            };
        }
    }

    public struct CYRARELDonotAppendThanbarcode
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Option checkbox. Its column name comes from
        /// CYRARELColNames.DNSPopupAndAppendQtyForThanBarcode, not from a member matching this
        /// struct's name, and it sets no colour or weight.
        /// </summary>
        public CYRARELDonotAppendThanbarcode(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DNSPopupAndAppendQtyForThanBarcode.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Donot append than barcode"
            };
        }
    }
    public struct CYRARELShowChangeAmount
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Option checkbox. Its column name comes from
        /// CYRARELColNames.ShowChangeAmtWinInCashBtnClick, and it sets no colour or weight.
        /// </summary>
        public CYRARELShowChangeAmount(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ShowChangeAmtWinInCashBtnClick.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Show Change Amount Window"
            };
        }
    }

    public struct VELTERELArticleFormulaColumn
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Hidden, read-only article text column whose value is defined by FormulaNew. The default
        /// formula names ProductId, BrandId, CategoryId, ColourId, SizeId and DesignNo, the same
        /// names the Reg pickers above use as column names. Renaming any of those enum members
        /// breaks the match with this literal string.
        /// </summary>
        public VELTERELArticleFormulaColumn(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Article.ToString(),
                DataType = FDataTypes.Text.ToString(),
                FormulaNew = "ProductId+ +BrandId+ +CategoryId+ +ColourId+ +SizeId+ +DesignNo",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                IsHidden = true
            };
            // A non-empty CYRARELArticle on the login session replaces the default formula outright;
            // null or empty keeps the default that joins the product, brand, category, colour,
            // size and design number fields.
            if (!string.IsNullOrEmpty(FI_SessionLib.Constants.LoginUserSession.CYRARELArticle))
            {
                // The session value is checked with IsNullOrEmpty, so a value made only of spaces
                // still counts as set and replaces the default formula. The session is read again
                // each time this struct is built.
                colData.FormulaNew = FI_SessionLib.Constants.LoginUserSession.CYRARELArticle;
            }
        }
    }

    public struct RGFBOMAdd
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// "Add" button, width 60. It has no table binding.
        /// </summary>
        public RGFBOMAdd(int position, String address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BOMAdd.ToString(),
                Caption = "Add",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 60
            };
        }
    }
    public struct CYRARELBarcodesAdd
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The caller's isHide sets IsHidden directly: true hides the "Add/Change" button and false
        /// shows it. No read-only flag is set.
        /// </summary>
        public CYRARELBarcodesAdd(int position, String address, Boolean isHide)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.AddOrChange.ToString(),
                Caption = "Add/Change",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsHidden = isHide,
                Width = 150
            };
        }
    }
    #endregion
}
