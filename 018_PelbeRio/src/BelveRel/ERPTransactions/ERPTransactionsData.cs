/*
 * Defines columns for production screens. Each struct's constructor fills one
 * TransColumnPropertiesData with a column name, caption, data type and display flags, taking the
 * grid position and address from the caller, and exposes the result through its colData field.
 * Definitions that set TableName and TableColumnName tie the column to a stored table column; the
 * others set no table mapping in their initializer. Several are hidden, read-only, required, or
 * limited to new vouchers through EditCatogery.OnlyNew.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Defines a hidden, read-only, required planning number, shown bold at size 14 and stored in
    /// the PlanningTransId column of the production indent header. It can be set only on new
    /// vouchers.
    /// </summary>
    public struct ProIndentPlanningTransId
    {
        public TransColumnPropertiesData colData;
        public ProIndentPlanningTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.PlanningTransId.ToString(),
                Caption = "Planning No",
                DataType = FDataTypes.StringType.ToString(),
                TableName = ProductionTables.FI_Trans_ProductionIndentHeader.ToString(),
                TableColumnName = ProductionColNames.PlanningTransId.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                IsHidden = true,
                EditCatogery = EditCatogery.OnlyNew.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }

    /// <summary>
    /// Identical to ProIndentPlanningTransId except that it is stored in the production header
    /// table.
    /// </summary>
    public struct PHPlanningTransId
    {
        public TransColumnPropertiesData colData;
        public PHPlanningTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.PlanningTransId.ToString(),
                Caption = "Planning No",
                DataType = FDataTypes.StringType.ToString(),
                TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = ProductionColNames.PlanningTransId.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                IsHidden = true,
                EditCatogery = CalroVio.Enums.EditCatogery.OnlyNew.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }

    /// <summary>
    /// Keeps the PlanningTransId column name but stores the value in the LinkedTransId column of
    /// the linked set-off table. Unlike the two header versions, it sets no font.
    /// </summary>
    public struct PPlanningTransForFLinkedSetoffPostings
    {
        public TransColumnPropertiesData colData;
        public PPlanningTransForFLinkedSetoffPostings(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.PlanningTransId.ToString(),
                Caption = "Planning No",
                DataType = FDataTypes.StringType.ToString(),
                TableName = ProductionTables.FLinkedDataSetoff.ToString(),
                TableColumnName = "LinkedTransId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                EditCatogery = CalroVio.Enums.EditCatogery.OnlyNew.ToString(),
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Defines a read-only decimal planning quantity, shown bold at size 14 and limited to new
    /// vouchers, with no table mapping.
    /// </summary>
    public struct PPlanningPQty
    {
        public TransColumnPropertiesData colData;
        public PPlanningPQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.PlanningQty.ToString(),
                Caption = "Planning Qty",
                DataType = FDataTypes.DecimalType.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                EditCatogery = EditCatogery.OnlyNew.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Defines a required, read-only finished good of master-data type, 250 wide, with no table
    /// mapping.
    /// </summary>
    public struct HFinishedGoodId
    {
        public TransColumnPropertiesData colData;
        public HFinishedGoodId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.FinishedGoodId.ToString(),
                Caption = "Finished Good",
                DataType = FDataTypes.CommonMstDataType.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 250,
                IsReadOnly=true
            };
        }
    }

    /// <summary>
    /// Defines a required, read-only BOM entry of master-data type, 300 wide, with no table
    /// mapping.
    /// </summary>
    public struct HBOM
    {
        public TransColumnPropertiesData colData;
        public HBOM(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.BOMId.ToString(),
                Caption = "BOM",
                DataType = FDataTypes.CommonMstDataType.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 300 ,
                IsReadOnly = true
            };
        }
    }
    
  
  
    /// <summary>
    /// Defines a read-only string issue voucher number, 150 wide, with no table mapping.
    /// </summary>
    public struct RecIssuesTransId
    {
        public TransColumnPropertiesData colData;
        public RecIssuesTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.IssueVNo.ToString(),
                Caption = "Issue VNo",
                DataType = FDataTypes.StringType.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Defines a read-only decimal issued quantity. FinishedGoodReceiptsUC reads the header value
    /// under this column name in its receipt quantity check.
    /// </summary>
    public struct RecIssuedQty
    {
        public TransColumnPropertiesData colData;
        public RecIssuedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.IssuedQty.ToString(),
                Caption = "Issued Qty",
                DataType = FDataTypes.DecimalType.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Defines a read-only decimal pending quantity with no table mapping.
    /// </summary>
    public struct RecPendingQty
    {
        public TransColumnPropertiesData colData;
        public RecPendingQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.PendingQty.ToString(),
                Caption = "Pending Qty",
                DataType = FDataTypes.DecimalType.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Defines a read-only decimal balance quantity. The issued, pending and balance columns differ
    /// only in name and caption.
    /// </summary>
    public struct RecBalQty
    {
        public TransColumnPropertiesData colData;
        public RecBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.BalQty.ToString(),
                Caption = "Bal Qty",
                DataType = FDataTypes.DecimalType.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Finished good stored in the planning header, picked from the header lookup's list of
    /// finished goods the screen loads. Required, and can be set only on new vouchers.
    /// </summary>
    public struct ProductionFinishedGoodId
    {
        public TransColumnPropertiesData colData;
        public ProductionFinishedGoodId(int position, string address)
        {
            // Unlike HFinishedGoodId, this column is a lookup combo, is not read-only, and maps to
            // the planning header. LabelWidth gives its caption 100 units.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.FinishedGoodId.ToString(),
                Caption = "Finished Good",
                DataType = FDataTypes.LookUpCombo.ToString(),
                TableName = ProductionTables.FI_Trans_ProductionPlanningHeader.ToString(),
                TableColumnName = ProductionColNames.FinishedGoodId.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                LabelWidth = 100,
                EditCatogery = EditCatogery.OnlyNew.ToString(),
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Defines a required decimal quantity for the planning header, 60 wide and set only on new
    /// vouchers. The grid column name comes from ERPTransCols.FGQty, while the stored column name
    /// comes from ProductionColNames.FGQty.
    /// </summary>
    public struct ProductionQty
    {
        public TransColumnPropertiesData colData;
        public ProductionQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.FGQty.ToString(),
                DataType = CalroVio.Enums.FDataTypes.DecimalType.ToString(),
                TableName = ProductionTables.FI_Trans_ProductionPlanningHeader.ToString(),
                TableColumnName = ProductionColNames.FGQty.ToString(),
                Caption = "Qty",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 60,
                CommonMst = new CommonMstData() { Name = "1" },
                EditCatogery = EditCatogery.OnlyNew.ToString()
            };
        }
    }
}
