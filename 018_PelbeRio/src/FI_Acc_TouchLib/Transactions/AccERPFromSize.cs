/*
 * Builds a required common-master column captioned From Size, limited to the StockFSizes group.
 * The constructor fills colData from position and address.
 */
using CalroVio.Enums;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPFromSize
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPFromSize(int position, string address)
        {
            // No table binding is set, and IsRequired is true, unlike most columns here. The group
            // Id is the numeric value of the StockFSizes member.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FromSize.ToString(),
                DataType = FDataTypes.CommonMst.ToString(),
                Caption = "From Size",
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeGroups.StockFSizes) },
                Position = position,
                Address = address,
                IsRequired = true,
            };
        }

    }
}
