/*
 * Builds column definitions for a transaction grid. There are seven value types, and each one's
 * constructor fills a single public TransColumnPropertiesData with a fixed column name, data type
 * and caption, plus the position and address the caller passes in. Six of them bind to a column of
 * the vehicle customer data table. Those six use the same enum member for both the grid column
 * name and the table column name, so the grid field and the stored column always match. The last
 * type is a hidden column of object type with no table binding. Callers read colData after
 * construction, and the structs keep no other state.
 */
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// Each instance carries only its column definition. The struct has no behaviour beyond
    /// building that definition in its constructor.
    /// </summary>
    public struct Auto_CustomerYrOfManufacture
    {
        #region Variables
        /// <summary>
        /// Only the constructor assigns this field. A struct created with default, or with new()
        /// and no arguments, leaves it at its default value.
        /// </summary>
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// Only position and address change from call to call. The name, type, caption, width of
        /// 200 and table binding are fixed.
        /// </summary>
        public Auto_CustomerYrOfManufacture(int position,string address)
        {
            // ColumnName and TableColumnName both come from the same enum member, so the grid
            // field and the stored column share one name.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.YrOfManufacture.ToString(),
                DataType = FDataTypes.TDateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "Year Of Manufacture",
                Width = 200,
                TableColumnName = AutoTransCols.YrOfManufacture.ToString(),
                TableName = AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),
               
            };
        }
        #endregion Constructor

    }
    public struct Auto_CustomerDateofPurchase
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// This column uses the date type, while the year of manufacture column above uses the
        /// date-time type.
        /// </summary>
        public Auto_CustomerDateofPurchase(int position,string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.DateOfPurchase.ToString(),
                DataType = FDataTypes.TDate.ToString(),
                Position = position,
                Address = address,
                Caption = "Date Of Purchase",
                Width = 200,
                TableColumnName = AutoTransCols.DateOfPurchase.ToString(),
                TableName = AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),

            };
        }
        #endregion Constructor

    }
    public struct Auto_CustomerVehicleNo
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// This is the only customer column in this file that sets IsRequired. The others leave
        /// that property at its default.
        /// </summary>
        public Auto_CustomerVehicleNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.VehicleNo.ToString(),
                DataType = FDataTypes.TDateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle No",
                Width = 200,
                IsRequired=true,
                TableColumnName = AutoTransCols.VehicleNo.ToString(),
                TableName = AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),

            };
        }
        #endregion Constructor

    }
    public struct Auto_CustomerInsCompanyName
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// It follows the same pattern as the other customer columns: a fixed caption, a width of
        /// 200, and the position and address the caller gives.
        /// </summary>
        public Auto_CustomerInsCompanyName(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.InsuranceCompanyName.ToString(),
                DataType = FDataTypes.TDateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "Insurance Company Name",
                Width = 200,
                TableColumnName = AutoTransCols.InsuranceCompanyName.ToString(),
                TableName = AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),

            };
        }
        #endregion Constructor

    }
    public struct Auto_CustomerInsPolicyDate
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// The policy date and expiry date columns both use the date type and differ only in column
        /// name and caption.
        /// </summary>
        public Auto_CustomerInsPolicyDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.InsurancePolicyDate.ToString(),
                DataType = FDataTypes.TDate.ToString(),
                Position = position,
                Address = address,
                Caption = "Insurance Policy Date",
                Width = 200,
                TableColumnName = AutoTransCols.InsurancePolicyDate.ToString(),
                TableName = AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),

            };
        }
        #endregion Constructor

    }
    public struct Auto_CustomerInsExpDate
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        public Auto_CustomerInsExpDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.InsuranceExpDate.ToString(),
                DataType = FDataTypes.TDate.ToString(),
                Position = position,
                Address = address,
                Caption = "Insurance Expiry Date",
                Width = 200,
                TableColumnName = AutoTransCols.InsuranceExpDate.ToString(),
                TableName = AutoTables.FI_Trans_Auto_VehicleCustomerData.ToString(),

            };
        }
        #endregion Constructor

    }
    /// <summary>
    /// Unlike the six customer columns, this one uses a literal column name rather than an enum
    /// member.
    /// </summary>
    public struct Auto_EWaybillDetails
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        public Auto_EWaybillDetails(int position, string address)
        {
            // This column is hidden, has object type, and shows a tooltip instead of a caption. It
            // sets neither TableName nor TableColumnName, and it gives no width.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "EWaybillDetails",
                DataType = FDataTypes.TObject.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
                ToolTip= "E-Waybill Details"

            };
        }
        #endregion Constructor

    }
}
