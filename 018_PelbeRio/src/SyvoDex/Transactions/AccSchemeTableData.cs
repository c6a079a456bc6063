/*
 * Defines the columns of a scheme entry form: a branch selector, a numeric value range, a product
 * and a free product with their quantities, two hidden comboboxes and a Refresh button. Each
 * struct exposes one colData, built in its constructor from fixed settings plus the caller's
 * position and address. None of these definitions sets TableName or TableColumnName.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// MultiSelect column over the branch master group. Apart from the two hidden comboboxes and
    /// the button, it is the only column in this file not marked IsRequired.
    /// </summary>
    public struct AccSchemeBranchId
    {
        public TransColumnPropertiesData colData;
        public AccSchemeBranchId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BranchId.ToString(),
                DataType = FDataTypes.MultiSelect.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.MstBranch)
                },
                Caption = "Branch",
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Lower end of a numeric value range that pairs with AccSchemeToValue. Both ends are required
    /// and take their ColumnName from AccERPColNames rather than FCols.
    /// </summary>
    public struct AccSchemeFromValue
    {
        public TransColumnPropertiesData colData;
        public AccSchemeFromValue(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FromValue.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "From Value",
                Position = position,
                Address = address, 
                IsRequired=true
            };
        }
    }

    /// <summary>
    /// Upper end of the range started by AccSchemeFromValue, with the same data type and the same
    /// required flag.
    /// </summary>
    public struct AccSchemeToValue
    {
        public TransColumnPropertiesData colData;
        public AccSchemeToValue(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.ToValue.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "To Value",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Required product popup over the product master group, 300 wide. Its ColumnName comes from
    /// FCols.ProductId, while the free product popup uses AccERPColNames.FreeProductId. The two
    /// lookups share one master group but keep distinct column names.
    /// </summary>
    public struct AccSchemeProductId
    {
        public TransColumnPropertiesData colData;
        public AccSchemeProductId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductId.ToString(),
                DataType = FDataTypes.Popup.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.MstProduct)
                },
                Caption = "Product",
                Position = position,
                Address = address,
                Width = 300, 
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Button column whose ColumnName is the literal string Refresh rather than an AccERPColNames
    /// or FCols value. It is 120 wide.
    /// </summary>
    public struct EXRefreshButton
    {
        public TransColumnPropertiesData colData;
        public EXRefreshButton(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Refresh",
                DataType = FDataTypes.Button.ToString(),
                Caption = "Refresh",
                Position = position,
                Address = address,
                Width = 120,
            };
        }
    }

    /// <summary>
    /// Combobox for the scheme property type. It is hidden from the start and sets a LabelWidth of
    /// 120 instead of a Width.
    /// </summary>
    public struct AccSchemePropertyType
    {
        public TransColumnPropertiesData colData;
        public AccSchemePropertyType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.SchemePropertyType.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Scheme Property Type",
                Position = position,
                Address = address,
                LabelWidth = 120,
                IsHidden=true
            };
        }
    }

    /// <summary>
    /// Hidden scheme type combobox. Unlike the property type combobox, it sets no LabelWidth.
    /// Neither of the two sets a MstTypeGroup, so this definition does not tie their items to a
    /// master group.
    /// </summary>
    public struct AccMSchemeType
    {
        public TransColumnPropertiesData colData;
        public AccMSchemeType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.SchemeType.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Scheme Type",
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Required decimal quantity for the scheme product. It is named from FCols.Qty, the same
    /// ColumnName that AccFIQty uses.
    /// </summary>
    public struct AccSchemeQty
    {
        public TransColumnPropertiesData colData;
        public AccSchemeQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Qty",
                Position = position,
                Address = address,
                IsRequired=true
            };
        }
    }

    /// <summary>
    /// Required popup for the free product. It draws on the same MstProduct master group and has
    /// the same 300 width as AccSchemeProductId.
    /// </summary>
    public struct AccSchemeFreeProductId
    {
        public TransColumnPropertiesData colData;
        public AccSchemeFreeProductId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FreeProductId.ToString(),
                DataType = FDataTypes.Popup.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.MstProduct)
                },
                Caption = "Free Product",
                Position = position,
                Address = address,
                Width = 300, 
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Required decimal quantity for the free product. Its name, AccERPColNames.FreeQty, keeps it
    /// apart from the Qty column above.
    /// </summary>
    public struct AccSchemeFreeQty
    {
        public TransColumnPropertiesData colData;
        public AccSchemeFreeQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FreeQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Free Qty",
                Position = position,
                Address = address,
                IsRequired= true
            };
        }
    }
}
