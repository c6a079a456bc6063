/*
 * Describes a hidden, read-only, 200-wide GeneralList column named after FCols.Master1, listing
 * entries of the PayHeaders master-type group.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FIPayHeaderAccount
    {
        public TransColumnPropertiesData colData;

        public FIPayHeaderAccount(int position, string address)
        {
            // It maps to the Type column of Mst_Types, and unlike the other master-type columns
            // here its MstTypeGroup carries a Name, the enum member's text, besides the Id.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Master1.ToString(),
                DataType = FDataTypes.GeneralList.ToString(),
                Position = position,
                Address = address,

                // Popup Attributes
                IsReadOnly = true,
                IsHidden = true,
                TableName = FTables.Mst_Types.ToString(),
                TableColumnName = FTableColumns.Type.ToString(),
                Width = 200,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.PayHeaders), Name = MstTypeGroups.PayHeaders.ToString() }
            };
        }
    }
}
