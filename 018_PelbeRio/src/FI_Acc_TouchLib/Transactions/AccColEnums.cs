/*
 * Defines the columns of a transaction grid, one small struct per column. Each struct's
 * constructor builds a new TransColumnPropertiesData, stores it in the struct's single public
 * colData field, copies position and address into it unchanged, and sets a fixed column name, data
 * type, caption, width and flags. Columns that pick from a master list set MstTypeGroup to an
 * MstType whose Id comes from a MstTypeGroups member. Columns tied to storage set TableName and
 * TableColumnName. Five structs also have a three-argument overload whose settings differ from the
 * two-argument one, and the only branch in the file is AccBillDiscAccount's version check, which
 * can hide its column after it is built.
 */
using System;
using CalveRel.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Visible, required String column named from AccERPColNames.ToSize. It draws on the same Size
    /// master group as AccERPSize, which instead is hidden, optional and named from FCols.Size. No
    /// Width is set, so it keeps whatever default TransColumnPropertiesData has.
    /// </summary>
    public struct AccERPToSize
    {
        /// <summary>
        /// The one public field every struct in this file carries; callers read it after
        /// construction. If a struct is created with its parameterless default instead of this
        /// constructor, colData keeps its default value and none of these settings apply. The same
        /// holds for every struct below.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are stored as given, with no range or null check. Everything else
        /// is constant, so new AccERPToSize(3, a) and new AccERPToSize(4, a) differ only in
        /// Position.
        /// </summary>
        public AccERPToSize(int position, string address)
        {
            // MstType is built with only Id set. Convert.ToInt64 turns the MstTypeGroups member
            // into its underlying numeric value, and that number becomes the group Id.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.ToSize.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "To Size",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Size),
                },
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Required, visible Int column 60 wide, named from AccERPColNames.TotalQty rather than FCols.
    /// It has no master group and no table mapping.
    /// </summary>
    public struct AccERPTotalQty
    {
        public TransColumnPropertiesData colData;
        public AccERPTotalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.TotalQty.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Total Qty",
                Position = position,
                Address = address,
                Width = 60,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Bool column captioned Add, with only name, type, caption, position and address set.
    /// Required, hidden, read-only and width are all left at their defaults.
    /// </summary>
    public struct AccERPAddProducts
    {
        public TransColumnPropertiesData colData;
        public AccERPAddProducts(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.AddProducts.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Caption = "Add",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// First of six hidden, 100-wide String columns that each read from a master group. The
    /// ColumnName is the text of FCols.Barnd, with that spelling, while the caption and the group
    /// member use Brand.
    /// </summary>
    public struct AccERPBarnd
    {
        public TransColumnPropertiesData colData;
        public AccERPBarnd(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Barnd.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Brand",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Brand),
                },
                Position = position,
                Address = address,
                IsHidden = true,
                Width=100
            };
        }
    }
    /// <summary>
    /// Same shape as the Barnd column, with the Category group and FCols.Category as its name.
    /// </summary>
    public struct AccERPCategory
    {
        public TransColumnPropertiesData colData;
        public AccERPCategory(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Category.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Category",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Category),
                },
                Position = position,
                Address = address,
                IsHidden = true,
                Width=100
            };
        }
    }
    /// <summary>
    /// Same hidden master-group pattern, using the SubCategory group and FCols.SubCategory as its
    /// name.
    /// </summary>
    public struct AccERPSubCategory
    {
        public TransColumnPropertiesData colData;
        public AccERPSubCategory(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SubCategory.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Sub Category",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.SubCategory),
                },
                Position = position,
                Address = address,
                IsHidden = true,
                Width=100
            };
        }
    }
    /// <summary>
    /// The column name comes from FCols.Type, but the group member is the plural
    /// MstTypeGroups.Types.
    /// </summary>
    public struct AccERPType
    {
        public TransColumnPropertiesData colData;
        public AccERPType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Type.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Type",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Types),
                },
                Position = position,
                Address = address,
                IsHidden = true,
                Width=100
            };
        }
    }
    /// <summary>
    /// Hidden and optional, whereas AccERPToSize, which reads from the same Size group, is visible
    /// and required.
    /// </summary>
    public struct AccERPSize
    {
        public TransColumnPropertiesData colData;
        public AccERPSize(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Size.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Size",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Size),
                },
                Position = position,
                Address = address,
                IsHidden = true,
                Width=100
            };
        }
    }
    /// <summary>
    /// Last of the six hidden master-group columns, with MstTypeGroups.Colour as its group.
    /// </summary>
    public struct AccERPColour
    {
        public TransColumnPropertiesData colData;
        public AccERPColour(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Colour.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Colour",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Colour),
                },
                Position = position,
                Address = address,
                IsHidden = true,
                Width=100
            };
        }
    }
    /// <summary>
    /// Hidden and 100 wide like the columns above, but typed DString instead of String and without
    /// a master group or table mapping.
    /// </summary>
    public struct AccERPPartNo2
    {
        public TransColumnPropertiesData colData;
        public AccERPPartNo2(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PartNo2.ToString(),
                DataType = FDataTypes.DString.ToString(),
                Caption = "PartNo2",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Float column whose ColumnName is the same FCols.Rate text that AccERPRate uses. Unlike that
    /// struct, it has no caption, table mapping, required flag or edit category. A layout holding
    /// both would have two columns with the same name.
    /// </summary>
    public struct AccERPPurchaseRate
    {
        public TransColumnPropertiesData colData;
        public AccERPPurchaseRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.Float.ToString(),
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Float column captioned S Rate and named from AccERPColNames.SalesRate. Like the purchase
    /// rate column, it has no table mapping and is neither hidden nor read-only.
    /// </summary>
    public struct AccERPSalesRate
    {
        public TransColumnPropertiesData colData;
        public AccERPSalesRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.SalesRate.ToString(),
                DataType = FDataTypes.Float.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "S Rate"
            };
        }
    }
    /// <summary>
    /// Account column for the bill discount, mapped to BillDiscAccId in AccSalesHeader and
    /// filtered by the LedgerGroup3 master group.
    /// </summary>
    public struct AccBillDiscAccount
    {
        public TransColumnPropertiesData colData;
        public AccBillDiscAccount(int position, string address)
        {
            // Required popup column of type MstSQLLookup with Price as its edit category. IsHidden
            // is not set in this initializer; visibility is decided only by the check below.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.BillDiscAccId.ToString(),
                DataType = FDataTypes.MstSQLLookup.ToString(),
                Caption = "BillDisc A/C",
                IsRequired = true,
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.LedgerGroup3),
                },
                TableName = FTables.AccSalesHeader.ToString(),
                TableColumnName = FTableColumns.BillDiscAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Price.ToString(),
                IsPopupColumn = true,
            };
            // A new FVersionHelper is created every time this constructor runs, so CheckVersion is
            // called once for each column built.
            FVersionHelper ver = new FVersionHelper();
            // When CheckVersion returns true, IsHidden is set after the initializer. When it
            // returns false, IsHidden keeps its default. IsRequired stays true in both cases.
            if (ver.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// The product is picked through the grid lookup; the cell itself is read-only, and the chosen
    /// id maps to ProductId in FProducts.
    /// </summary>
    public struct AccERPProduct
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Uses SQLMasterLookup rather than the MstSQLLookup type of AccBillDiscAccount, and sets
        /// neither IsPopupColumn nor a version check.
        /// </summary>
        public AccERPProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Product.ToString(),
                Caption = "Product",
                DataType = FDataTypes.SQLMasterLookup.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Products),
                },
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.ProductId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 140,
                IsReadOnly = true,
                EditCatogery = EditCatogery.GridLookup.ToString()
            };
        }
    }
    /// <summary>
    /// AccLinkedQty also takes FCols.Qty as its ColumnName. Both produce columns with the same name
    /// but different storage: FProducts.Qty here, and FLinkedDataSetoff.PendingSetoffValue there.
    /// </summary>
    public struct AccERPQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The only touch column here that is both required and editable by default; it maps to
        /// Qty in FProducts.
        /// </summary>
        public AccERPQty(int position, string address)
        {
            // Int type, 50 wide. The edit category is GridLookup, as on the product column, not
            // Price as on the rate and discount columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Int.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Qty.ToString(),
                Position = position,
                Address = address,
                IsTouchColumn = true,
                IsRequired = true,
                Width = 50,
                EditCatogery = EditCatogery.GridLookup.ToString()
            };
        }
    }
    /// <summary>
    /// The two overloads give different columns. The two-argument form gives a 70-wide, read-only
    /// touch column. The three-argument form gives a 100-wide column without IsTouchColumn,
    /// read-only only when isreadonly is true. Both are required, use the Price edit category and
    /// map to FProducts.Rate.
    /// </summary>
    public struct AccERPRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only touch column, width 70, mapped to Rate in FProducts.
        /// </summary>
        public AccERPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.Float.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Rate.ToString(),
                Position = position,
                Address = address,
                Width = 70,
                IsTouchColumn = true,
                IsRequired = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
        /// <summary>
        /// For example, new AccERPRate(2, a, false) yields an editable, required Rate column at
        /// position 2, 100 wide, that is not flagged as a touch column.
        /// </summary>
        public AccERPRate(int position, string address, bool isreadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.Float.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Rate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = isreadonly,
                IsRequired = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    /// <summary>
    /// Both overloads give the same hidden, 100-wide Float column on FProducts.NLC and differ only
    /// in how IsReadOnly is set.
    /// </summary>
    public struct AccERPNLC
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Hidden NLC column mapped to FProducts.NLC; the read-only state is left at its
        /// default.
        /// </summary>
        public AccERPNLC(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.NLC.ToString(),
                DataType = FDataTypes.Float.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.NLC.ToString(),
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 100,
            };
        }
        /// <summary>
        /// This overload sets IsReadOnly to true in the initializer, so a column built here is both
        /// hidden and read-only.
        /// </summary>
        public AccERPNLC(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.NLC.ToString(),
                DataType = FDataTypes.Float.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.NLC.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Decimal column, hidden in both overloads and mapped to FProducts.MRP. The two-argument form
    /// is 80 wide and leaves IsReadOnly at its default. The three-argument form is 100 wide and
    /// takes IsReadOnly from isReadonly.
    /// </summary>
    public struct AccERPMRP
    {
        public TransColumnPropertiesData colData;
        public AccERPMRP(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.MRP.ToString(),
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 80,
            };
        }
        public AccERPMRP(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.MRP.ToString(),
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = isReadonly
            };
        }
    }
    /// <summary>
    /// The only column in this file with a formula, and it has no table mapping. FormulaNew is the
    /// text of FCols.Qty, an asterisk, then the text of FCols.MRP. These are the same ToString
    /// calls that name the AccERPQty and AccERPMRP columns, so renaming either enum member changes
    /// the column name and the formula text together. Read as a product, a Qty of 3 and an MRP of
    /// 25.50 give 76.50.
    /// </summary>
    public struct AccERPMRPAmount
    {
        public TransColumnPropertiesData colData;
        public AccERPMRPAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.MRPAmount.ToString(),
                Caption = "MRP Amount",
                DataType = FDataTypes.Decimal.ToString(),
                FormulaNew = FCols.Qty.ToString() + "*" + FCols.MRP.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only Decimal column, 90 wide, with Price edit category. Neither a table mapping
    /// nor a formula is set here.
    /// </summary>
    public struct AccERPGross
    {
        public TransColumnPropertiesData colData;
        public AccERPGross(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Gross.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Gross",
                Position = position,
                Address = address,
                Width = 90,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    public struct AccERPDiscRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Discount rate mapped to DiscRate in FProducts; hidden but editable by default.
        /// </summary>
        public AccERPDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = FDataTypes.Float.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.DiscRate.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
        /// <summary>
        /// Matches the two-argument overload exactly, except that IsReadOnly comes from isReadonly.
        /// Passing false therefore gives the same editable hidden column, with IsReadOnly set
        /// explicitly.
        /// </summary>
        public AccERPDiscRate(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = FDataTypes.Float.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.DiscRate.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                EditCatogery = EditCatogery.Price.ToString(),
                IsReadOnly=isReadonly
            };
        }
    }
    public struct AccERPDisc
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Discount amount mapped to FProducts.Disc; this overload is always read-only.
        /// </summary>
        public AccERPDisc(int position, string address) 
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Disc.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Disc.ToString(),
                Position = position,
                Address = address,
                Width = 70,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
        /// <summary>
        /// Differs from the two-argument form in two ways: it is 100 wide instead of 70, and it is
        /// read-only only when isReadOnly is true. Passing false makes the discount amount
        /// editable.
        /// </summary>
        public AccERPDisc(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Disc.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Disc.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden, read-only Decimal column, 110 wide, with no table mapping and no edit category,
    /// unlike the tax amount columns that share its width.
    /// </summary>
    public struct AccERPGMD
    {
        public TransColumnPropertiesData colData;
        public AccERPGMD(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.GMD.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }
    public struct AccERPAV
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The AV column, stored in AV of FProducts.
        /// </summary>
        public AccERPAV(int position, string address)
        {
            // Hidden and read-only with the Price edit category, the same settings as the GST rate
            // columns below, but typed Decimal rather than Float.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AV.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.AV.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    /// <summary>
    /// Each GST rate column maps to its own rate field in FProducts. The matching amount
    /// columns CGST, SGST and IGST have no table mapping, and all of them are hidden and read-only.
    /// </summary>
    public struct AccERPCGSTRate
    {
        public TransColumnPropertiesData colData;
        public AccERPCGSTRate(int position, string address)
        {
            // The rate is a Float and maps to FProducts.CGSTRate. Its amount partner is the
            // Decimal column built by AccERPCGST. Rate columns are 100 wide and amount columns
            // 110.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGSTRate.ToString(),
                DataType = FDataTypes.Float.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.CGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    /// <summary>
    /// Amount partner of the CGST rate: Decimal and 110 wide, with no TableName or TableColumnName
    /// set.
    /// </summary>
    public struct AccERPCGST
    {
        public TransColumnPropertiesData colData;
        public AccERPCGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    /// <summary>
    /// Same settings as AccERPCGSTRate, mapped to FProducts.SGSTRate.
    /// </summary>
    public struct AccERPSGSTRate
    {
        public TransColumnPropertiesData colData;
        public AccERPSGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGSTRate.ToString(),
                DataType = FDataTypes.Float.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.SGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    /// <summary>
    /// Same settings as AccERPCGST, named from FCols.SGST.
    /// </summary>
    public struct AccERPSGST
    {
        public TransColumnPropertiesData colData;
        public AccERPSGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    /// <summary>
    /// Same settings as the other rate columns, mapped to FProducts.IGSTRate.
    /// </summary>
    public struct AccERPIGSTRate
    {
        public TransColumnPropertiesData colData;
        public AccERPIGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGSTRate.ToString(),
                DataType = FDataTypes.Float.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.IGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    /// <summary>
    /// Same settings as the other tax amount columns, named from FCols.IGST.
    /// </summary>
    public struct AccERPIGST
    {
        public TransColumnPropertiesData colData;
        public AccERPIGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGST.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Price.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only Decimal column, 80 wide, with no table mapping. Unlike Gross and the tax amounts,
    /// it is not hidden.
    /// </summary>
    public struct AccERPNet
    {
        public TransColumnPropertiesData colData;
        public AccERPNet(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Net.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Hidden Boolean column mapped to CB of AccSalesHeader, both names taken from AccERPTables and
    /// AccERPTableColumns rather than from FTables and FTableColumns as in AccBillDiscAccount. Its
    /// only label is the ToolTip; no Caption is set. Its type is the Boolean member, where
    /// AccERPAddProducts uses Bool.
    /// </summary>
    public struct AccERPAmountReturn
    {
        public TransColumnPropertiesData colData;
        public AccERPAmountReturn(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.AmountReturn.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.CB.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Amount Return"
            };
        }
    }
    /// <summary>
    /// Editable touch text column mapped to FProducts.Narration.
    /// </summary>
    public struct AccERPNarration
    {
        public TransColumnPropertiesData colData;
        public AccERPNarration(int position, string address)
        {
            // 80 wide and not required, with no caption. It is one of three columns here flagged
            // IsTouchColumn, together with Qty and the two-argument Rate.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Narration.ToString(),
                DataType = FDataTypes.DString.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Narration.ToString(),
                IsTouchColumn=true,
                Position = position,
                Address = address,
                Width = 80,
            };
        }
    }
    /// <summary>
    /// ColumnName is the literal "Delt" rather than an enum member, so it is not tied to FCols or
    /// AccERPColNames and any rename has to be made here. It is a Boolean column captioned Del, 50
    /// wide, with the tooltip Delete and the image name Delete.
    /// </summary>
    public struct AccERPDelt
    {
        public TransColumnPropertiesData colData;
        public AccERPDelt(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Delt",
                Caption= "Del",
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Delete",
                ImageName="Delete",
                Width=50
            };
        }
    }
    /// <summary>
    /// First of three hidden, read-only linked columns mapped to FLinkedDataSetoff through
    /// AccERPTables and AccERPTableColumns. This one is a LeaveMstSQLLookup on LinkedTransId.
    /// </summary>
    public struct AccLinkedVoucherNo
    {
        public TransColumnPropertiesData colData;
        public AccLinkedVoucherNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.LinkedTransId.ToString(),
                Caption = "Linked VNo",
                DataType = FDataTypes.LeaveMstSQLLookup.ToString(),
                TableName = AccERPTables.FLinkedDataSetoff.ToString(),
                TableColumnName = AccERPTableColumns.LinkedTransId.ToString(),
                Position = position,
                IsReadOnly=true,
                Address = address,
                IsHidden=true
            };
        }
    }
    /// <summary>
    /// Long column on LinkedRNo, with the same hidden, read-only settings as the linked voucher
    /// number column.
    /// </summary>
    public struct AccLinkedRNo
    {
        public TransColumnPropertiesData colData;
        public AccLinkedRNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.LinkedRNo.ToString(),
                Caption = "Linked RNo",
                DataType = FDataTypes.Long.ToString(),
                TableName = AccERPTables.FLinkedDataSetoff.ToString(),
                TableColumnName = AccERPTableColumns.LinkedRNo.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Captioned Linked Qty and typed Int. Its stored value is PendingSetoffValue in
    /// FLinkedDataSetoff, not a Qty field.
    /// </summary>
    public struct AccLinkedQty
    {
        public TransColumnPropertiesData colData;
        public AccLinkedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                Caption = "Linked Qty",
                DataType = FDataTypes.Int.ToString(),
                TableName = AccERPTables.FLinkedDataSetoff.ToString(),
                TableColumnName = AccERPTableColumns.PendingSetoffValue.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Uses the Button data type like AccERPCombo, but is hidden and read-only, while the combo
    /// button is visible and editable by default.
    /// </summary>
    public struct AccERPCardbtn
    {
        public TransColumnPropertiesData colData;
        public AccERPCardbtn(int position, string address)
        {
            // ColumnName is a literal string; hidden and read-only keep this column out of normal
            // entry, as its tooltip says. It holds the card window of the tender's Cardbtn and is a
            // button of window 99 like it, so that the save posts that window's lines with the bill.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Cardbtn",
                DataType = FDataTypes.Button.ToString(),
                ToolTip="It is not for use.",
                Position = position,
                Address = address,
                OtherTabId = 99,
                IsHidden=true,
                IsReadOnly=true,
                Width=50
            };
        }
    }
    /// <summary>
    /// The only column here that sets Height, at 40. It is named from AccERPColNames.Combo, carries
    /// the tooltip Combo and has no caption or width.
    /// </summary>
    public struct AccERPCombo
    {
        public TransColumnPropertiesData colData;
        public AccERPCombo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Combo.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Height=40,
                ToolTip="Combo"
            };
        }
    }


}
