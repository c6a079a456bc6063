/*
 * Defines column descriptors for production screens. Each struct's constructor fills one
 * TransColumnPropertiesData with a fixed column name, caption, data type and width, plus the
 * position and address the caller passes in. Design classes create one, read its colData and add
 * it to a group or grid. The structs hold no other state.
 */
using System;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ProductionTransCols
    {
        public ProductionTransCols()
        {

        }
    }

    #region HeaderColumns


    /// <summary>
    /// Read-only text column whose ColumnName is FinishedGoodId, the same name the receipts
    /// screen's header stock-ledger entry uses as BarcodeId. It sets no TableName.
    /// </summary>
    public struct BOMFinishedGood
    {
        public TransColumnPropertiesData colData;
        public BOMFinishedGood(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.FinishedGoodId.ToString(),
                Caption = "BOM Finished Good",
                DataType = FDataTypes.TextReadOnlyBox.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                LabelWidth = 120,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Checkbox bound to IsDamageProduct in FI_Trans_AdditionalIssuesAndReceipts; its ColumnName
    /// and TableColumnName are the same.
    /// </summary>
    public struct IsDamagedProduct
    {
        public TransColumnPropertiesData colData;
        public IsDamagedProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.IsDamageProduct.ToString(),
                Caption = "Is Damage Product",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                TableName = ProductionTables.FI_Trans_AdditionalIssuesAndReceipts.ToString(),
                TableColumnName = ProductionColNames.IsDamageProduct.ToString()
            };
        }
    }

    /// <summary>
    /// Search box over the Product master group. The screen column is HProductId, but it is stored
    /// as ProductId in the same table IsDamagedProduct uses.
    /// </summary>
    public struct HProductId
    {
        public TransColumnPropertiesData colData;
        public HProductId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.HProductId.ToString(),
                Caption = "Product",
                DataType = FDataTypes.TextSearchBox.ToString(),
                MstTypeGroup = new MstType() { Id = System.Convert.ToInt32(MstTypeGroups.Product) },
                Position = position,
                Address = address,
                Width = 250,
                TableName = ProductionTables.FI_Trans_AdditionalIssuesAndReceipts.ToString(),
                TableColumnName = ProductionColNames.ProductId.ToString()
            };
        }
    }

    #endregion
}
