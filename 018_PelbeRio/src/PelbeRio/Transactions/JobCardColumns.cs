/*
 * Defines three column definitions bound to the job card details table. Each constructor builds a
 * TransColumnPropertiesData that uses one enum member as both the grid and the table column name,
 * with a width of 200 and the MasterIdCont edit category. The two next-service columns are
 * required and take a read-only flag from the caller. The service name column takes only a
 * position and an address.
 */
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;

namespace PelbeRio.Transactions
{
    public struct Auto_NextServiceDate
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// IsReadOnly is copied straight into the definition, so the caller decides whether this
        /// column can be edited.
        /// </summary>
        public Auto_NextServiceDate(int position, string address, bool IsReadOnly)
        {
            // The column is required and has date type. It is stored under the same enum name in
            // both the grid and the job card details table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.NextServiceDate.ToString(),
                DataType = FDataTypes.TDate.ToString(),
                IsRequired = true,
                Caption = "NextService Dt",
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName = AutoTransCols.NextServiceDate.ToString(),
                Position=position,
                Address=address,
                IsReadOnly=IsReadOnly,
                Width=200,
                EditCatogery=EditCatogery.MasterIdCont.ToString()
            };
        }
        #endregion Constructor

    }
    public struct Auto_DaysNextService
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        public Auto_DaysNextService(int position, string address,bool IsReadOnly)
        {
            // The settings match the next service date column except for the decimal data type and
            // the caption.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DaysForNextService.ToString(),
                DataType = FDataTypes.TDecimal.ToString(),
                IsRequired = true,
                Caption = "DaysFor Next Service",
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName = AutoTransCols.DaysForNextService.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = IsReadOnly,
                Width = 200,
                EditCatogery = EditCatogery.MasterIdCont.ToString()
            };
        }
        #endregion Constructor

    }
    public struct Auto_ServiceName
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// This constructor has no read-only parameter and sets no IsRequired, so both stay at
        /// their defaults.
        /// </summary>
        public Auto_ServiceName(int position, string address)
        {
            // The grid column holds the service schedule id as an int and is shown under the
            // caption Service Name.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.ServiceScheduleId.ToString(),
                DataType = FDataTypes.TInt.ToString(),              
                Caption = "Service Name",
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName = AutoTransCols.ServiceScheduleId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.MasterIdCont.ToString()
            };
        }
        #endregion Constructor
    }
}
