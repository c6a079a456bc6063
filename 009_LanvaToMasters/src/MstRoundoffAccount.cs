/*
 * Describes the roundoff account as a required lookup field of branch preferences. It is stored in
 * RoundoffAccId of MstBranchPreferences and grouped by MstTypeGroups.Roundoffdaccount.
 */
using System;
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
    public struct MstRoundoffAccount
    {
        public FMstColumnPropertiesData colData;
        public MstRoundoffAccount(int position, string address)
        {
            // Like MstRoundoffType, it sets EditCatogery to EditOptional. It is the only field
            // here that sets IsRequired, so how optional editing and a required value combine is
            // decided wherever these flags are read.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.RoundoffAccId.ToString(),
                DataType = FDataTypes.fDataLookUp.ToString(),
                Caption = "Roundoff A/C",
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(MstTypeGroups.Roundoffdaccount) },
                TableName = MstColumns.MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.RoundoffAccId.ToString(),
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth,
                EditCatogery = EditCatogery.EditOptional.ToString(),
                IsRequired = true
                
            };
        }
    }
}
