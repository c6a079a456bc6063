/*
 * Defines structs for the general section of a member form, each building one
 * FMstColumnPropertiesData from the caller's position and address. The date, salutation,
 * introducer and remarks fields bind to the Mst_Soc_MemberSharesDetails table. The heading label,
 * group combo, member series and number fields, and the create-manual checkbox set no table at
 * all. Combo and autofill fields carry a MstTypeGroup id, taken from an enum except for the group
 * field, whose id the caller supplies. Callers construct a struct and read its colData.
 */
using System;
using CalroVio;
using ZenviRex.MastersData;

namespace PririTix.Helpers
{
    /// <summary>
    /// A bold, size-15 section heading rather than an input: IsLable is true, DoestRequiredLable is
    /// false, and it has no table binding.
    /// </summary>
    public struct SocMstGeneral
    {
        public FMstColumnPropertiesData colData;

        public SocMstGeneral(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.General.ToString(),
                DataType = Enums.FDataTypes.Label.ToString(),
                Caption = "General Info :",
                DoestRequiredLable = false,
                IsLable = true,
                Position = position,
                Address = address,
                FontWeight = "Bold",
                FontSize = 15,
                Width = 250
            };
        }
    }

    /// <summary>
    /// Date is a Date-typed field of width 200 in the shares details table.
    /// </summary>
    public struct SocMstDate
    {
        public FMstColumnPropertiesData colData;

        public SocMstDate(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Date.ToString(),
                DataType = Enums.FDataTypes.Date.ToString(),
                Caption = "Date",
                Position = position,
                Address = address,
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.Date.ToString(),
                Width = 200
            };
        }
    }

    /// <summary>
    /// Salutation shows as column Salutation but stores into SalutationId, so its form and table
    /// column names differ here. It is required and takes its options from the person-salutation
    /// type group. It also carries a CommonMst whose id is CM_Mst and whose name is that enum
    /// value's description.
    /// </summary>
    public struct SocSalutation
    {
        public FMstColumnPropertiesData colData;

        public SocSalutation(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Salutation.ToString(),
                DataType = Enums.FDataTypes.ComboType.ToString(),
                Caption = "Salutation",
                Position = position,
                Address = address,
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(Enums.MstTypeGroups.MSTType_Person_Salutation) },
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.SalutationId.ToString(),
                Width = 200,
                IsRequired = true,
                CommonMst = new CalveRel.Constants.CommonMstData
                {
                    Id = Convert.ToInt64(Enums.MstIdsEnum.CM_Mst),
                    Name = FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(Enums.MstIdsEnum.CM_Mst)
                }
            };
        }
    }

    /// <summary>
    /// Group is the only struct here with a third argument: typeId becomes the MstTypeGroup id, so
    /// one struct serves whichever group type the caller passes. DataType is the literal
    /// "ComboGroup" rather than an enum name, and the field is required.
    /// </summary>
    public struct SocMstGroup
    {
        public FMstColumnPropertiesData colData;

        public SocMstGroup(int position, string address, int typeId)
        {
            this.colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.GroupId.ToString(),
                DataType = "ComboGroup",
                Caption = "Group",
                MstTypeGroup = new CalveRel.Constants.MstType { Id = typeId },
                Width = 200,
                Position = position,
                Address = address,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Introducer is an autofill field whose MstTypeGroup id is the mst_Soc_Memberslist type id.
    /// </summary>
    public struct SocMstInroducer
    {
        public FMstColumnPropertiesData colData;

        public SocMstInroducer(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Introducer.ToString(),
                DataType = Enums.FDataTypes.FAutoFill.ToString(),
                Caption = "Introducer",
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(Enums.MstTypeId.mst_Soc_Memberslist) },
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.Introducer.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Notes saves into the Remarks column and is captioned Remarks.
    /// </summary>
    public struct SocMstNotes
    {
        public FMstColumnPropertiesData colData;
        public SocMstNotes(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Remarks.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.Remarks.ToString(),
                Caption = "Remarks",
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Member series and member number are both required but have no table binding; the number
    /// field's column name is StartNo.
    /// </summary>
    public struct SocMstMemberSeries
    {
        public FMstColumnPropertiesData colData;
        public SocMstMemberSeries(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Series.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Member Series",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }

    public struct SocMstMemberNo
    {
        public FMstColumnPropertiesData colData;
        public SocMstMemberNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.StartNo.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Caption = "Member No",
                IsRequired = true,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Create Manual is a checkbox with no table binding.
    /// </summary>
    public struct SocMstCreateManual
    {
        public FMstColumnPropertiesData colData;
        public SocMstCreateManual(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.CreateManual.ToString(),
                DataType = Enums.FDataTypes.Checkbox.ToString(),
                Caption = "Create Manual",
                Position = position,
                Address = address,
            };
        }
    }
}
