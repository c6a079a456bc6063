/*
 * Describes a single editable integer column of the notice header grid, From Age Days, bound to
 * FromAgeDays in the FI_Trans_Soc_NoticeHeader table; callers read the built settings from
 * colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using Newtonsoft.Json;

namespace PririTix.Helpers
{
    #region Trans

    public struct Soc_FromAgeDays
    {
        #region Variables
        public TransColumnPropertiesData colData;
        #endregion

        #region Constructor
        public Soc_FromAgeDays(int position, string address)
        {
            // Unlike the read-only FMCG columns, no IsReadOnly or IsHidden flag is set here, so
            // those keep the defaults of TransColumnPropertiesData.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.FromAgeDays.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "From Age Days",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_NoticeHeader.ToString(),
                TableColumnName = SocERPCols.FromAgeDays.ToString()
            };
        }
        #endregion
    }

    #endregion 
}
