/*
 * Builds the layout entry for a lookup field stored in PartyForDMSLedgerId of the
 * MstBranchPreferences table. Its master type group Id is taken from
 * MstTypeGroups.PartyForDmsLedger.
 */
using System.Net.Http;
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using System.Windows;
using TellaDex.Helpers;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct BrMstPartyForDMSLedger
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied in as given, with no checks. The width is always
        /// SizeConstants.MstColumnWidth, so instances differ only in where they are placed.
        /// </summary>
        public BrMstPartyForDMSLedger(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.PartyForDMSLedgerId.ToString(),
                DataType = FDataTypes.fDataLookUp.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = System.Convert.ToInt64(MstTypeGroups.PartyForDmsLedger) },
                TableName = MstColumns.MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.PartyForDMSLedgerId.ToString(),
                Caption = "Party For DMS Ledger",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
