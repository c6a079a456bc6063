/*
 * Defines structs for the personal section of a member form. Each builds one
 * FMstColumnPropertiesData bound to the Mst_Soc_MemberPersonalInfo table from the caller's
 * position and address.
 */
using System;
using CalroVio;
using ZenviRex.MastersData;

namespace PririTix.Helpers
{
    /// <summary>
    /// DOB is a Date field of width 200, stored under the same column name.
    /// </summary>
    public struct SocMstDOB
    {
        public FMstColumnPropertiesData colData;

        public SocMstDOB(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.DOB.ToString(),
                DataType = Enums.FDataTypes.Date.ToString(),
                TableName = SocTables.Mst_Soc_MemberPersonalInfo.ToString(),
                TableColumnName = SocERPCols.DOB.ToString(),
                Caption = "DOB",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Gender is a combo whose options come from the gender master type group, with the enum value
    /// converted to a long id.
    /// </summary>
    public struct SocMstGender
    {
        public FMstColumnPropertiesData colData;

        public SocMstGender(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.GenderId.ToString(),
                DataType = Enums.FDataTypes.ComboType.ToString(),
                Caption = "Gender",
                TableName = SocTables.Mst_Soc_MemberPersonalInfo.ToString(),
                TableColumnName = SocERPCols.GenderId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(Enums.MstTypeGroups.MSTType_Gender) },
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Aadhar number is Memo text with no width or required flag.
    /// </summary>
    public struct SocMstAadharNo
    {
        public FMstColumnPropertiesData colData;

        public SocMstAadharNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.AadharCardNo.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Aadhar No",
                TableName = SocTables.Mst_Soc_MemberPersonalInfo.ToString(),
                TableColumnName = SocERPCols.AadharCardNo.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
}
