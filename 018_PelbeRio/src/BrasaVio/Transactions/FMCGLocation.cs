using System;
using CalroVio.Enums;
using CalveRel.Constants;
using TellaDex.Helpers;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Header location of the FMCG vouchers, beside the storage bin (whose list follows the
    /// location): a required combo over the Locations group, stored on the FMCG header and
    /// shown, like the bin, only when multi-branch FMCG is on.
    /// </summary>
    public struct FMCGLocation
    {
        public TransColumnPropertiesData colData;
        public FMCGLocation(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.LocationId.ToString(),
                Caption = "Location",
                DataType = FDataTypes.ComboBox.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Locations) },
                TableName = FMCGTables.FI_Trans_FMCG_Header.ToString(),
                TableColumnName = FMCGCols.LocationId.ToString(),
                Position = position,
                Address = address,
                Version = Convert.ToInt32(FVersion.GALBEVIK),
                EditCatogery = EditCatogery.Location.ToString()
            };
            this.colData.IsHidden = !FI_SessionLib.Constants.LoginUserOptions.EnableMultiBranchInFMCG;
        }
    }
}
