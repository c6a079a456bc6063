/*
 * Builds a common-master column captioned Roundoff Type, limited to the RoundoffTypes group and
 * stored in TransDesc. The constructor fills colData from position and address and assigns the
 * AccClosed edit category.
 */
using CalroVio.Enums;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccRoundoffType
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccRoundoffType(int position,string address)
        {
            // The group Id is the numeric value of RoundoffTypes from Convert.ToInt64. The storage
            // column is TransDescCommonMasterDivThree, the same TransDesc table used by the
            // Roundoff amount column.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.RoundoffType.ToString(),
                Caption = "Roundoff Type",
                DataType = CalroVio.Enums.FDataTypes.CommonMst.ToString(),
                TableName = CalroVio.Enums.FTables.TransDesc.ToString(),
                TableColumnName = CalroVio.Enums.FTableColumns.TransDescCommonMasterDivThree.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeGroups.RoundoffTypes) },
                Position = position,
                Address = address,
                EditCatogery=EditCatogery.AccClosed.ToString(),
            };
        }      



    }
}
