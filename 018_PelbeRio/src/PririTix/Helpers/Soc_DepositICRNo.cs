/*
 * Describes a hidden, read-only integer column named RNo, mapped to RNo in
 * FI_Trans_Soc_DepositIntCalculations, with a CommonMst whose Name is the string 1.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositICRNo
    {
        public TransDataModel colData;

        /// <summary>
        /// Width is taken from the caller even though IsHidden is set. Each call creates a new
        /// CommonMst with only Name filled.
        /// </summary>
        public Soc_DepositICRNo(int position, string address, double width)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.RNo.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "RNo",
                Position = position,
                Address = address,
                Width = width,
                IsReadOnly = true,
                IsHidden = true,
                CommonMst = new CommonMstData { Name = "1" },
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.RNo.ToString()
            };
        }
    }
}
