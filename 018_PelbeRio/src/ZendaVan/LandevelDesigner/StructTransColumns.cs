/*
 * Builds column setting records: each struct's constructor fills a TransColumnPropertiesData with
 * a fixed column name, data type, caption or tooltip and width, while the caller chooses the
 * position and address. The result is read through the public colData field. A struct made with
 * default instead of its constructor leaves colData null.
 */
using System;
using FI_Enums =  CalroVio.Enums;
using FI_Model = CalveRel.Constants;

namespace ZendaVan.LandevelDesigner
{
    public struct GetProduct
    {
        public FI_Model.TransColumnPropertiesData colData;
        public GetProduct(int position, string address)
        {
            // MstTypeGroup takes its Id from the numeric value of the Product group enum member
            // and its Name from that member's text, so both refer to the same group.
            colData = new FI_Model.TransColumnPropertiesData
            {
                ColumnName = FI_Enums.FCols.Product.ToString(),
                DataType = FI_Enums.FDataTypes.TextBox.ToString(),
                MstTypeGroup = new FI_Model.MstType
                {
                    Id = Convert.ToInt64(FI_Enums.MstTypeGroups.Product),
                    Name = FI_Enums.MstTypeGroups.Product.ToString()
                },
                Caption = "Product",
                Width = 200,
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
    }
    public struct GetQty
    {
        public FI_Model.TransColumnPropertiesData colData;
        public GetQty(int position, string address)
        {
            // Qty is the only one of these four columns that sets IsRequired, and it uses the
            // Calculator data type.
            colData = new FI_Model.TransColumnPropertiesData
            {
                ColumnName = FI_Enums.FCols.Qty.ToString(),
                DataType = FI_Enums.FDataTypes.Calculator.ToString(),
                Position = position,
                Address = address,
                Caption = "Qty",
                IsRequired = true,
                Width = 70,
            };
        }
    }
    public struct GetBalQty
    {
        public FI_Model.TransColumnPropertiesData colData;
        public GetBalQty(int position, string address)
        {
            // Bal Qty keeps the Calculator data type of Qty but is marked read-only.
            colData = new FI_Model.TransColumnPropertiesData
            {
                ColumnName = FI_Enums.FCols.BalQty.ToString(),
                DataType = FI_Enums.FDataTypes.Calculator.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Bal Qty",
                Width = 70
            };
        }
    }
    public struct GetShowBalQty
    {
        public FI_Model.TransColumnPropertiesData colData;
        public GetShowBalQty(int position, string address)
        {
            // The column name is a literal string rather than an FCols member, and this column
            // sets a tooltip where the other three set a caption.
            colData = new FI_Model.TransColumnPropertiesData
            {
                ColumnName = "ShowBalQty",
                DataType = FI_Enums.FDataTypes.Checkbox.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Show Balance Qty",
                Width = 105
            };
        }
    }
}
