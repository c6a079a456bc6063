/*
 * Defines the columns that a transaction screen places by position and address. Each struct builds
 * one colData in its constructor. The barcode, consignment number, part number and narration text
 * fields come in two sets with matching captions: one named from H-prefixed AccERPColNames values,
 * and one read-only set named from Barcodes and B-prefixed values. Only the ColumnName tells the
 * two sets apart. The other structs add a product popup, price list and unit comboboxes, rate and
 * quantity inputs, three buttons, read-only product attributes and a gross amount. Of all these,
 * only AccGross names a table and table column.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Collections.Generic;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Required product popup in the barcode label screen, looked up from the product master.
    /// </summary>
    public struct AccStactProduct
    {
        public TransColumnPropertiesData colData;
        public AccStactProduct(int position, string address)
        {
            // This is the only column in this file that sets DisableEnterKey. Together with
            // IsRequired, it makes the 150-wide product popup a mandatory field.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Product.ToString(),
                DataType = FDataTypes.Popup.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.MstProduct)
                },
                Caption = "Product",
                Position = position,
                Address = address,
                IsRequired = true,
                DisableEnterKey = true,
                Width = 150
            };          
        }
    }

    public struct AccBCPrint
    {
        public TransColumnPropertiesData colData;
        public AccBCPrint(int position, string address)
        {
            // Button named from AccERPColNames.BCPrint. It is 100 wide, like the Add and Clear
            // buttons, and the three buttons differ only in name and caption.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.BCPrint.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "BC Print",
                Position = position,
                Address = address,
                Width = 100,
            };
        }
    }

    public struct AccClear
    {
        public TransColumnPropertiesData colData;
        public AccClear(int position, string address)
        {
            // Button named from AccERPColNames.Clear, with the same width and settings as the
            // other two buttons.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Clear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Clear",
                Position = position,
                Address = address,
                Width = 100,
            };
        }
    }

    public struct AccStaticPriceList
    {
        public TransColumnPropertiesData colData;
        public AccStaticPriceList(int position, string address)
        {
            // Price list combobox whose items come from the MstPriceList master group. Its
            // ColumnName is PriceListId from AccERPColNames, and it is neither required nor
            // read-only.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.PriceListId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.MstPriceList)
                },
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    public struct AccSProductRate
    {
        public TransColumnPropertiesData colData;
        public AccSProductRate(int position, string address)
        {
            // Required currency rate named FCols.Rate, with no caption. AccRate uses the same
            // ColumnName but is not required and is 100 wide instead of 150.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Width = 150, 
                IsRequired = true
            };
        }
    }

    public struct AccAddBtn
    {
        public TransColumnPropertiesData colData;
        public AccAddBtn(int position, string address)
        {
            // Button named from AccERPColNames.Add and captioned Add, 100 wide.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Add.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Position = position,
                Address = address,
                Width = 100,
            };
        }
    }

    public struct AccStaticBarcode
    {
        public TransColumnPropertiesData colData;
        public AccStaticBarcode(int position, string address)
        {
            // Named HBarcodes, but it sets IsReadOnly, unlike the other H-prefixed text fields.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.HBarcodes.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    public struct AccConsignmentNo
    {
        public TransColumnPropertiesData colData;
        public AccConsignmentNo(int position, string address)
        {
            // Editable text field, 150 wide. It shares the caption Cnsgmt No with AccBCnsgmtNo, so
            // the two are told apart by ColumnName: HConsignmentNo versus BConsignmentNo.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.HConsignmentNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Cnsgmt No",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    public struct AccPartNo2
    {
        public TransColumnPropertiesData colData;
        public AccPartNo2(int position, string address)
        {
            // Editable part number field named HPartNo2. It shares its caption with the read-only
            // AccBPartNo2.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.HPartNo2.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Part No2",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    public struct AccNarration
    {
        public TransColumnPropertiesData colData;
        public AccNarration(int position, string address)
        {
            // Editable narration field named HNarration. It shares its caption with the read-only
            // AccBNarration.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.HNarration.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Narration",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    public struct AccFIQty
    {
        public TransColumnPropertiesData colData;
        public AccFIQty(int position, string address)
        {

            // Required decimal quantity named FCols.Qty, the same ColumnName as AccSchemeQty. It
            // sets no caption and is only 60 wide.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 60
            };
        }
    }

    public struct AccBBarcode
    {
        public TransColumnPropertiesData colData;
        public AccBBarcode(int position, string address)
        {
            // Read-only barcode text named from AccERPColNames.Barcodes. Unlike the other
            // read-only fields of this set, its name has no B prefix.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Barcodes.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    public struct AccBCnsgmtNo
    {
        public TransColumnPropertiesData colData;
        public AccBCnsgmtNo(int position, string address)
        {
            // Read-only consignment number named BConsignmentNo, the non-editable counterpart of
            // AccConsignmentNo.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.BConsignmentNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Cnsgmt No",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    public struct AccBPartNo2
    {
        public TransColumnPropertiesData colData;
        public AccBPartNo2(int position, string address)
        {
            // Read-only part number named BPartNo2, the non-editable counterpart of AccPartNo2.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.BPartNo2.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Part No2",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    public struct AccBNarration
    {
        public TransColumnPropertiesData colData;
        public AccBNarration(int position, string address)
        {
            // Read-only narration named BNarration, the non-editable counterpart of AccNarration.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.BNarration.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Narration",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Editable base unit combobox, named Unit: the name the product fill query and Add read.
    /// </summary>
    public struct AccUnitId
    {
        public TransColumnPropertiesData colData;
        public AccUnitId(int position, string address)
        {
            // The list comes from the MstBaseUnit master group, the same group FIBaseUnit points
            // at. This column is a visible Combobox named Unit, while FIBaseUnit is a hidden Text
            // column named BaseUnitId.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Unit.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                MstTypeGroup = new MstType
                {
                    Id =Convert.ToInt64(MstTypeGroups.MstBaseUnit)
                },
                Position = position,
                Address = address,
                Caption="Base Unit",
                Width=150
            };
        }
    }

    public struct AccRate
    {
        public TransColumnPropertiesData colData;
        public AccRate(int position, string address)
        {

            // Currency rate with no caption and no required flag, 100 wide. It shares ColumnName
            // FCols.Rate with AccSProductRate.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }

    public struct AccBrand
    {
        public TransColumnPropertiesData colData;
        public AccBrand(int position, string address)
        {
            // This struct and the five after it (Category, Sub Category, Type, Style, Variant) are
            // read-only String columns, 150 wide, named from FCols. They differ only in name and
            // caption, and none sets TableName or TableColumnName.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Brand.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Brand",
                IsReadOnly=true,
                Width = 150
            };
        }
    }

    public struct AccCategory
    {
        public TransColumnPropertiesData colData;
        public AccCategory(int position, string address)
        {
            // Read-only category text, built the same way as Brand.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Category.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Category",
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    public struct AccSubCategory
    {
        public TransColumnPropertiesData colData;
        public AccSubCategory(int position, string address)
        {
            // Read-only sub category text, built the same way as Brand.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SubCategory.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Sub Category",
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    public struct AccType
    {
        public TransColumnPropertiesData colData;
        public AccType(int position, string address)
        {

            // Read-only type text named FCols.Type, built the same way as Brand.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Type.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Type",
                IsReadOnly = true,
                Width = 150

            };
        }
    }

    public struct AccStyle
    {
        public TransColumnPropertiesData colData;
        public AccStyle(int position, string address)
        {

            // Read-only style text, built the same way as Brand.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Style.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Style",
                IsReadOnly = true,
                Width = 150

            };
        }
    }

    public struct AccVariant
    {
        public TransColumnPropertiesData colData;
        public AccVariant(int position, string address)
        {

            // Read-only variant text, the last of the six attribute columns that share Brand's
            // settings.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Variant.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption="Variant",
                IsReadOnly=true,
                Width=150

            };
        }
    }

    /// <summary>
    /// Gross is the row's gross, read-only here and saved to the Gross column of FProducts. Its
    /// table column name is the FCols value, not an FTableColumns one.
    /// </summary>
    public struct AccGross
    {
        public TransColumnPropertiesData colData;
        public AccGross(int position, string address)
        {

            // The column is named BatAmt on screen but is stored under Gross in FProducts, so the
            // name used in the row and the name in the table differ. EditCatogery None is set
            // alongside IsReadOnly.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BatAmt.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Gross",
                Position = position,
                Address = address,
                Width = 110,
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.Gross.ToString(),
                IsReadOnly=true,
                EditCatogery=EditCatogery.None.ToString()
            };
        }
    }
}
