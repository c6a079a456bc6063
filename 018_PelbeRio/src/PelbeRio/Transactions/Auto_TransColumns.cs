/*
 * Builds the column definitions for a transaction grid, one small struct per column, each exposing
 * a ready TransColumnPropertiesData in its public colData field. Each constructor takes the
 * column's position and address from the caller and fills in the name, data type, caption, width
 * and flags. Most columns are mapped through TableName and TableColumnName to one of three tables:
 * FProducts for part lines, FI_Trans_Auto_LabourProducts for labour lines, and
 * FI_Trans_Auto_VehicleCustomerData for customer details. Total columns and a few hidden product
 * columns carry no table mapping. Two constructors also read settings when they run, so what they
 * produce depends on the moment of creation.
 */
using PelbeRio.Transactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// Hidden product column whose ColumnName comes from FCols.Id, while its caption says Product
    /// Alias and DisplayMemberPath is set to Alias. It carries the Product type group and turns off
    /// the Enter key, like the header product column.
    /// </summary>
    public struct Auto_ProductAlias
    {
        /// <summary>
        /// Holds the definition built by the constructor. A default(Auto_ProductAlias) skips the
        /// constructor and leaves this field at its default value, so callers must build the struct
        /// through the two-argument constructor.
        /// </summary>
        public TransColumnPropertiesData colData;
        public Auto_ProductAlias(int position, string address)
        {
            // The type group gets both its numeric Id, from Convert.ToInt64 on
            // MstTypeGroups.Product, and its Name. Auto_HeaderProduct sets only the Id, so code
            // that reads MstTypeGroup.Name gets a value here but not there.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Id.ToString(),
                DataType = FDataTypes.VARCHAR.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Product), Name = MstTypeGroups.Product.ToString() },
                Caption = "Product Alias",
                Position = position,
                Address = address,
                Width = 190,
                DisableEnterKey = true,
                DisplayMemberPath = "Alias",
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// One of three matching hidden, read-only NVARCHAR columns of width 150, along with the HSN
    /// and code columns below. None of the three sets a caption, TableName or TableColumnName, so
    /// nothing here maps them to a table field.
    /// </summary>
    public struct Auto_ProductDescription
    {
        public TransColumnPropertiesData colData;
        public Auto_ProductDescription(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductDescription.ToString(),
                DataType = FDataTypes.NVARCHAR.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Same shape as the description column. Only ColumnName differs: it comes from
    /// FCols.ProductHSN.
    /// </summary>
    public struct Auto_ProductHSN
    {
        public TransColumnPropertiesData colData;
        public Auto_ProductHSN(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductHSN.ToString(),
                DataType = FDataTypes.NVARCHAR.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Same shape again, keyed by FCols.ProductCode. Because it is hidden and read-only, the user
    /// neither sees nor types a value in it.
    /// </summary>
    public struct Auto_ProductCode
    {
        public TransColumnPropertiesData colData;
        public Auto_ProductCode(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductCode.ToString(),
                DataType = FDataTypes.NVARCHAR.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Required header column keyed by FCols.ProductGroupId, caption Product, width 190. Its data
    /// type starts as LookUpTypeish and may be replaced below by a setting.
    /// </summary>
    public struct Auto_HeaderProduct
    {
        public TransColumnPropertiesData colData;
        public Auto_HeaderProduct(int position, string address)
        {
            // MstTypeGroup sets only the Id of the Product group here and leaves Name unset.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductGroupId.ToString(),
                DataType = FDataTypes.LookUpTypeish.ToString(),

                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Product) },
                Caption = "Product",
                Position = position,
                Address = address,
                IsRequired = true,
                DisableEnterKey = true,
                Width = 190
            };

            // The option is read when this constructor runs. Changing it later has no effect on
            // definitions already built; only columns built after the change pick it up.
            if (LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                // Switches the column from the product picker to the transaction lookup editor.
                // Every other property set above stays the same.
                colData.DataType = FDataTypes.TransLookup.ToString();
            }
        }
    }

    /// <summary>
    /// Rate column for part lines. Both constructors map to the same Rate field of the parts
    /// table and mark it required, so a line cannot be saved without a rate.
    /// </summary>
    public struct Auto_ProductsRate
    {
        /// <summary>
        /// Definition of the rate column, filled by one of the two constructors below.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Leaves IsReadOnly unset, so the column gets whatever default TransColumnPropertiesData
        /// gives that property. For example, Auto_ProductsRate(4, addr) yields a required DECIMAL
        /// column at position 4, width 100, stored in FProducts.Rate.
        /// </summary>
        public Auto_ProductsRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductRate.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Rate.ToString(),
                Position = position,
                Address = address,
                Width=100,
                IsRequired = true,
                EditCatogery=EditCatogery.Text.ToString()
            };
        }
        /// <summary>
        /// Identical to the two-argument constructor except that IsReadOnly is set to the caller's
        /// flag. Passing true keeps the column required but stops the user from typing in it.
        /// </summary>
        public Auto_ProductsRate(int position, string address, bool isreadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductRate.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Rate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly=isreadonly,
                IsRequired = true,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only MONEY column captioned Gross, width 110. Its TableColumnName comes from
    /// FCols.Gross, the same source as its ColumnName, not from FTableColumns as the rate and
    /// discount columns do.
    /// </summary>
    public struct Auto_Gross
    {
        public TransColumnPropertiesData colData;
        public Auto_Gross(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Gross.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.Gross.ToString(),
                Caption = "Gross",
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly=true,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only MONEY column in FProducts. Like Gross, it takes ColumnName and
    /// TableColumnName from the same FCols.GMD member, and it sets no caption.
    /// </summary>
    public struct Auto_GMD
    {
        public TransColumnPropertiesData colData;
        public Auto_GMD(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.GMD.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.GMD.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden=true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// MRP column stored in FProducts.MRP, width 100, with no caption and no EditCatogery. This
    /// differs from the rate and discount columns, which set EditCatogery to Text.
    /// </summary>
    public struct Auto_ProductMRP
    {
        public TransColumnPropertiesData colData;
        public Auto_ProductMRP(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.MRP.ToString(),
                Position = position,
                Address = address,
                Width = 100
            };
        }
        /// <summary>
        /// Same mapping as the two-argument MRP constructor, plus an explicit IsReadOnly taken from
        /// isReadonly.
        /// </summary>
        public Auto_ProductMRP(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.MRP.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly= isReadonly
            };
        }
    }

    /// <summary>
    /// Discount rate per part line, stored in DiscRate. The overload with isReadonly differs only
    /// in whether the user can edit the rate.
    /// </summary>
    public struct Auto_ProDiscRate
    {
        /// <summary>
        /// Definition of the discount rate column.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Editable form: IsReadOnly is not set, while the caption Disc Rate, DECIMAL type, width
        /// 100 and the FProducts.DiscRate mapping are.
        /// </summary>
        public Auto_ProDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PDiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.DiscRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }

        /// <summary>
        /// Sets the same properties as the constructor above and adds IsReadOnly from isReadonly,
        /// so the two differ only in that flag.
        /// </summary>
        public Auto_ProDiscRate(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PDiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.DiscRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery=EditCatogery.Text.ToString(),
                IsReadOnly=isReadonly
            };
        }
    }

    /// <summary>
    /// Discount amount per part line, stored in Disc. It is a MONEY value, kept next to the
    /// DECIMAL rate column.
    /// </summary>
    public struct Auto_ProductDisc
    {
        /// <summary>
        /// Definition of the discount amount column.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// ColumnName comes from FCols.PDAmount, but the stored field is FTableColumns.Disc, so the
        /// grid name and the table field name come from different members. No caption is set.
        /// </summary>
        public Auto_ProductDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PDAmount.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Disc.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }

        /// <summary>
        /// Adds IsReadOnly from isReadOnly. The rest matches the two-argument discount constructor.
        /// </summary>
        public Auto_ProductDisc(int position, string address,bool isReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PDAmount.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Disc.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly=isReadOnly,
                EditCatogery=EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Additional discount rate. It is hidden in both constructors and stored in the parts table's
    /// AddlDiscRate field.
    /// </summary>
    public struct Auto_AddlDiscRate
    {
        /// <summary>
        /// Definition of the additional discount rate column.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Caption is Addl DiscRate, without a space. The overload below uses Addl Disc Rate, so
        /// which constructor a screen calls decides the header text, should the column ever be
        /// shown.
        /// </summary>
        public Auto_AddlDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AddlDiscRate.ToString(),
                Caption = "Addl DiscRate",
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.AddlDiscRate.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
                Width=100,
                EditCatogery=EditCatogery.Text.ToString()
            };
        }

        /// <summary>
        /// Apart from the caption spacing and the extra IsReadOnly flag, this sets the same
        /// properties as the constructor above, including IsHidden.
        /// </summary>
        public Auto_AddlDiscRate(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AddlDiscRate.ToString(),
                Caption = "Addl Disc Rate",
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.AddlDiscRate.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                EditCatogery = EditCatogery.Text.ToString(),
                IsReadOnly= isReadonly
            };
        }
    }

    /// <summary>
    /// Additional discount amount. It is hidden and stored in the AddlDisc field.
    /// </summary>
    public struct Auto_AddlDisc
    {
        /// <summary>
        /// Definition of the additional discount amount column.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// ColumnName comes from FCols.AddlDiscount while the table field is
        /// FTableColumns.AddlDisc. The column is MONEY and hidden, with no caption.
        /// </summary>
        public Auto_AddlDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AddlDiscount.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.AddlDisc.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }

        /// <summary>
        /// Adds IsReadOnly from isReadOnly to the otherwise identical hidden amount column.
        /// </summary>
        public Auto_AddlDisc(int position, string address,bool isReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AddlDiscount.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.AddlDisc.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100,
                IsReadOnly=isReadOnly,
                EditCatogery=EditCatogery.Text.ToString()
            };
        }
    }
     
    /// <summary>
    /// The value is stored in the parts table's AV field.
    /// </summary>
    public struct Auto_ProductAV
    {
        /// <summary>
        /// Definition of the part line AV column.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only MONEY column captioned AV, width 100, mapped to FProducts.AV.
        /// Auto_labourChargesAV reuses the same FCols.AV column name without any table mapping.
        /// </summary>
        public Auto_ProductAV(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AV.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.AV.ToString(),
                Caption = "AV",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly=true,
                EditCatogery=EditCatogery.Text.ToString()
            };
        }
    }
    /// <summary>
    /// First of three product tax pairs (CGST, SGST, IGST). Each pair has a DECIMAL rate column of
    /// width 100 and a MONEY amount column of width 110, and every column in them is built hidden
    /// and read-only.
    /// </summary>
    public struct Auto_CGSTRate
    {
        public TransColumnPropertiesData colData;
        public Auto_CGSTRate(int position, string address)
        {
            // The rate's TableColumnName comes from FTableColumns.CGSTRate. The matching amount
            // column below takes its table field name from FCols instead.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGSTRate.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.CGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// CGST amount column. Nothing in this constructor changes its visibility after it is built.
    /// </summary>
    public struct Auto_CGST
    {
        public TransColumnPropertiesData colData;
        public Auto_CGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.CGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// SGST rate column. It stays hidden even when the SGST amount column below is shown as VAT.
    /// </summary>
    public struct Auto_SGSTRate
    {
        public TransColumnPropertiesData colData;
        public Auto_SGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGSTRate.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.SGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// SGST amount column, built hidden like the other tax columns and then possibly shown by the
    /// check at the end of the constructor.
    /// </summary>
    public struct Auto_SGST
    {
        public TransColumnPropertiesData colData;
        public Auto_SGST(int position, string address)
        {
            // These settings are the starting point; the ZRA check below may override IsHidden and
            // Caption afterwards.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.SGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Text.ToString()
            };

           
            // A new ZRAHelper is created on every construction, so the validation is evaluated
            // again each time this column is built.
            ZRAHelper zraHelper = new ZRAHelper();
            // When ZRAValidation returns false, the column stays hidden with no caption. When it
            // returns true, the two assignments below show the column and caption it VAT.
            if (zraHelper.ZRAValidation())
            {
                // Overrides the IsHidden = true set in the initializer above. Keep this after the
                // initializer or the initializer would hide the column again.
                colData.IsHidden = false; 
                // Sets a caption only in this branch. In the other case the column keeps the
                // caption left unset by the initializer.
                colData.Caption = "VAT"; 
            }
        }
    }

    /// <summary>
    /// IGST rate column, hidden and read-only, mapped to FProducts through FTableColumns.IGSTRate.
    /// </summary>
    public struct Auto_IGSTRate
    {
        public TransColumnPropertiesData colData;
        public Auto_IGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGSTRate.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.IGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// IGST amount column. Unlike SGST, it has no runtime check, so it stays hidden.
    /// </summary>
    public struct Auto_IGST
    {
        public TransColumnPropertiesData colData;
        public Auto_IGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGST.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.IGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery= EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Net column for the part line: visible, read-only MONEY, width 110, mapped to FProducts
    /// through FCols.Net. It sets no caption and no EditCatogery.
    /// </summary>
    public struct Auto_Net
    {
        public TransColumnPropertiesData colData;
        public Auto_Net(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Net.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.Net.ToString(),
                Position = position,
                Address = address,
                Width = 110,

                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Editable NVARCHAR narration column in FProducts.Narration, width 100, with no caption.
    /// </summary>
    public struct Auto_Narration
    {
        public TransColumnPropertiesData colData;
        public Auto_Narration(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Narration.ToString(),
                DataType = FDataTypes.NVARCHAR.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Narration.ToString(),
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }

    /// <summary>
    /// Labour product picker, a combo of the non-inventory products the job card screens load.
    /// </summary>
    public struct Auto_LabourProductId
    {
        /// <summary>
        /// Definition of the labour product picker.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// ColumnName comes from AutoTransCols.LProductId, while TableColumnName comes from
        /// AutoTablescols.LProductId. These two enums supply the grid name and the table field name
        /// separately.
        /// </summary>
        public Auto_LabourProductId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LProductId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Product",
                Position = position,
                Address = address,
                Width = 200,
                TableName = AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTablescols.LProductId.ToString(),
            };
        }
    }

    /// <summary>
    /// Editable DECIMAL amount for a labour line, width 100, caption Amount, stored in the labour
    /// table's LAmount field.
    /// </summary>
    public struct Auto_LabourAmount
    {
        public TransColumnPropertiesData colData;
        public Auto_LabourAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LAmount.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                Caption = "Amount",
                TableName = AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTablescols.LAmount.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery=EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only AV for labour lines. Both ColumnName and TableColumnName come from
    /// AutoTablescols.LAV, unlike the other labour columns, whose ColumnName comes from
    /// AutoTransCols.
    /// </summary>
    public struct Auto_LproductsAV
    {
        public TransColumnPropertiesData colData;
        public Auto_LproductsAV(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTablescols.LAV.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTablescols.LAV.ToString(),
                Caption = "AV",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly=true,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Editable narration for labour lines, stored in the labour table's LNarration field and
    /// captioned Narration.
    /// </summary>
    public struct Auto_LabourNarration
    {
        public TransColumnPropertiesData colData;
        public Auto_LabourNarration(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LNarration.ToString(),
                DataType = FDataTypes.NVARCHAR.ToString(),
                Caption = "Narration",
                TableName = AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTablescols.LNarration.ToString(),
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }   

    /// <summary>
    /// Read-only MONEY column captioned Gross with no table mapping. Its ColumnName comes from
    /// AutoTransCols.LabourCharges, the same member Auto_labourCharges uses with a FLOAT type and a
    /// different caption.
    /// </summary>
    public struct Auto_LabourGross
    {
        public TransColumnPropertiesData colData;
        public Auto_LabourGross(int position, string address)
        {
            // No TableName or TableColumnName is set, so this definition names no table field for
            // the value.
            colData = new TransColumnPropertiesData
            {
                ColumnName =AutoTransCols.LabourCharges.ToString(),
                DataType =FDataTypes.MONEY.ToString(),
                Caption="Gross",
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Text.ToString()

            };
        }
    }
    /// <summary>
    /// First of three labour tax pairs. Each mirrors the product tax pair with the same hidden,
    /// read-only flags and widths, but is mapped to FI_Trans_Auto_LabourProducts and has an
    /// explicit caption.
    /// </summary>
    public struct Auto_LabourCGSTRate
    {
        public TransColumnPropertiesData colData;
        public Auto_LabourCGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LCGSTRate.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName= AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTablescols.LCGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                Caption="CGSTRate",
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Labour CGST amount. Its TableColumnName comes from AutoTransCols.LCGST, the same source as
    /// its ColumnName, while the rate column takes its field from AutoTablescols.
    /// </summary>
    public struct Auto_LabourCGST
    {
        public TransColumnPropertiesData colData;
        public Auto_LabourCGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LCGST.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName= AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTransCols.LCGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                Caption="CGST",
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Labour SGST rate column, hidden and read-only, captioned SGSTRate.
    /// </summary>
    public struct Auto_LabourSGSTRate
    {
        public TransColumnPropertiesData colData;
        public Auto_LabourSGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LSGSTRate.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName= AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTablescols.LSGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                Caption="SGSTRate",
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Labour SGST amount column. It has no ZRA check, so unlike Auto_SGST it stays hidden whatever
    /// that validation returns.
    /// </summary>
    public struct Auto_LabourSGST
    {
        public TransColumnPropertiesData colData;
        public Auto_LabourSGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LSGST.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName= AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTransCols.LSGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                Caption="SGST",
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Labour IGST rate column with caption IGST Rate. Its table field comes from
    /// AutoTablescols.LIGSTRate.
    /// </summary>
    public struct AutoLabour_IGSTRate
    {
        public TransColumnPropertiesData colData;
        public AutoLabour_IGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LIGSTRate.ToString(),
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTablescols.LIGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                Caption="IGST Rate",
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Labour IGST amount column. Like the other labour amounts, it takes TableColumnName from
    /// AutoTransCols.
    /// </summary>
    public struct Auto_labourIGST
    {
        public TransColumnPropertiesData colData;
        public Auto_labourIGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LIGST.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTransCols.LIGST.ToString(),
                Position = position,
                Address = address,
                Caption="IGST",
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only FLOAT column captioned Labour Charges, width 150, with no table mapping. It shares
    /// its ColumnName with Auto_LabourGross, which declares MONEY instead.
    /// </summary>
    public struct Auto_labourCharges
    {
        public TransColumnPropertiesData colData;
        public Auto_labourCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LabourCharges.ToString(),
                DataType = FDataTypes.FLOAT.ToString(),
                Position = position,
                Address = address,
                Caption = "Labour Charges",
                Width = 150,
                IsReadOnly = true,
                EditCatogery=EditCatogery.Text.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only FLOAT column captioned AV, width 150. It shares the FCols.AV column name with
    /// Auto_ProductAV but sets no table mapping.
    /// </summary>
    public struct Auto_labourChargesAV
    {
        public TransColumnPropertiesData colData;
        public Auto_labourChargesAV(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AV.ToString(),
                DataType = FDataTypes.FLOAT.ToString(),
                Position = position,
                Address = address,
                Caption = "AV",
                Width = 150,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Text.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only MONEY total with FontWeight Bold, width 150, keyed by AutoTransCols.ProductNet. No
    /// table mapping is set.
    /// </summary>
    public struct Auto_ProductNet
    {
        public TransColumnPropertiesData colData;
        public Auto_ProductNet(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.ProductNet.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption="Prodcut Total",
                FontWeight = "Bold",
                IsReadOnly=true
                
            };
        }
    }

    /// <summary>
    /// Read-only labour net column captioned Net, mapped to the labour table. Both its column and
    /// table field names come from AutoTransCols.LNet.
    /// </summary>
    public struct Auto_LabourNet
    {
        public TransColumnPropertiesData colData;
        public Auto_LabourNet(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LNet.ToString(),
                DataType = FDataTypes.MONEY.ToString(),
                TableName = AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTransCols.LNet.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                Caption="Net",
                IsReadOnly = true
            };
        }
    }
        /// <summary>
        /// Required customer name field, NVARCHAR, width 200, stored in
        /// FI_Trans_Auto_VehicleCustomerData. It is the only customer column here with IsRequired
        /// set.
        /// </summary>
        public struct Auto_CustomerName
        {
            public TransColumnPropertiesData colData;
            public Auto_CustomerName(int position, string address)
            {
                // ColumnName and TableColumnName both come from AutoTransCols.CustomerName, so the
                // grid name and the stored field name match.
                colData = new TransColumnPropertiesData
                {
                    ColumnName = AutoTransCols.CustomerName.ToString(),
                    DataType = FDataTypes.NVARCHAR.ToString(),
                    Position = position,
                    Caption="Customer Name",
                    Address = address,
                    Width = 200,
                    TableColumnName=AutoTransCols.CustomerName.ToString(),
                    TableName=AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),
                IsRequired=true
                };
            }
        }

    /// <summary>
    /// Optional customer address field in the vehicle customer table, width 200, keyed by
    /// AutoTransCols.Address for both names.
    /// </summary>
    public struct Auto_CustomerAddress
    {
        public TransColumnPropertiesData colData;
        public Auto_CustomerAddress(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.Address.ToString(),
                DataType = FDataTypes.NVARCHAR.ToString(),
                Position = position,
                Address = address,
                Caption="Address",
                Width = 200,
                TableColumnName = AutoTransCols.Address.ToString(),
                TableName = AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),
            };
        }
    }

    /// <summary>
    /// Optional mobile number field stored as NVARCHAR, not as a number, so leading zeros and
    /// symbols in the text are kept.
    /// </summary>
    public struct Auto_CustomerMobileNo
    {
        public TransColumnPropertiesData colData;
        public Auto_CustomerMobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.MobileNo.ToString(),
                DataType = FDataTypes.NVARCHAR.ToString(),
                Position = position,
                Address = address,
                Caption="Mobile No",
                Width = 200,
                TableColumnName = AutoTransCols.MobileNo.ToString(),
                TableName = AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),
            };
        }
    }

    /// <summary>
    /// Optional field for the car's make, stored as NVARCHAR in the vehicle customer table under
    /// AutoTransCols.MakeOftheCar.
    /// </summary>
    public struct Auto_CustomerMakeoftheCar
    {
        public TransColumnPropertiesData colData;
        public Auto_CustomerMakeoftheCar(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.MakeOftheCar.ToString(),
                DataType = FDataTypes.NVARCHAR.ToString(),
                Position = position,
                Address = address,
                Caption="Make Of the Car",
                Width = 200,
                TableColumnName = AutoTransCols.MakeOftheCar.ToString(),
                TableName = AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),
            };
        }
    }
}
