/*
 * Defines one small struct per address or contact field of a society member form, each holding a
 * single FMstColumnPropertiesData built in its constructor. Every struct binds its field to the
 * Mst_Soc_MemberAddressInfo table and uses the same SocERPCols name for both the form column and
 * the table column. Each copies the caller's position and address unchanged, so callers construct
 * a struct and read colData. All fields are Memo except State, which is a combo tied to the State
 * master type group. Only City, Mandal, District, State and Country fix a width of 200.
 */
using System;
using CalroVio;
using ZenviRex.MastersData;

namespace PririTix.Helpers
{
    /// <summary>
    /// First address line. As a Memo field with no Width set here, it keeps whatever width
    /// FMstColumnPropertiesData defaults to.
    /// </summary>
    public struct SocMstAdd1
    {
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// position and address pass straight into the column definition; no validation or range
        /// check is done on them here.
        /// </summary>
        public SocMstAdd1(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Address1.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Address1",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.Address1.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Second address line, built the same way as SocMstAdd1 apart from its column name and
    /// caption.
    /// </summary>
    public struct SocMstAdd2
    {
        public FMstColumnPropertiesData colData;

        public SocMstAdd2(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Address2.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Address2",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.Address2.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Third address line, with the same shape as the other two.
    /// </summary>
    public struct SocMstAdd3
    {
        public FMstColumnPropertiesData colData;

        public SocMstAdd3(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Address3.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Address3",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.Address3.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// City binds to the CityId column, is typed Memo, and is given a fixed width of 200.
    /// </summary>
    public struct SocMstCity
    {
        public FMstColumnPropertiesData colData;
        public SocMstCity(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.CityId.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "City",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.CityId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Mandal binds to MandalId, is typed Memo and has width 200.
    /// </summary>
    public struct SocMstMandal
    {
        public FMstColumnPropertiesData colData;

        public SocMstMandal(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.MandalId.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Mandal",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.MandalId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// PIN is stored as Memo text, with no numeric type or width set.
    /// </summary>
    public struct SocMstPIN
    {
        public FMstColumnPropertiesData colData;

        public SocMstPIN(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.PIN.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "PIN",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.PIN.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// District binds to DistrictId, is typed Memo and has width 200.
    /// </summary>
    public struct SocMstDistrict
    {
        public FMstColumnPropertiesData colData;

        public SocMstDistrict(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.DistrictId.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "District",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.DistrictId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// State is the only address field built as a combo. Its MstTypeGroup carries the State group's
    /// enum value converted to a long id.
    /// </summary>
    public struct SocMstState
    {
        public FMstColumnPropertiesData colData;

        public SocMstState(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.StateId.ToString(),
                DataType = Enums.FDataTypes.ComboType.ToString(),
                Caption = "State",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.StateId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(Enums.MstTypeGroups.MSTType__State) }, // State
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Country binds to CountryId, is typed Memo and has width 200.
    /// </summary>
    public struct SocMstCountry
    {
        public FMstColumnPropertiesData colData;

        public SocMstCountry(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.CountryId.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Country",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.CountryId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Contact person, office number, alternate mobile number and email follow the same Memo
    /// pattern without a width.
    /// </summary>
    public struct SocMstContactPerson
    {
        public FMstColumnPropertiesData colData;

        public SocMstContactPerson(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.ContactPerson.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Contact Person",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.ContactPerson.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    public struct SocMstOfcNo
    {
        public FMstColumnPropertiesData colData;

        public SocMstOfcNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.OfficeNo.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Office No",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.OfficeNo.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    public struct SocMstAltMobileNo
    {
        public FMstColumnPropertiesData colData;

        public SocMstAltMobileNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.AltMobileNo.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Alt Mobile No",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.AltMobileNo.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Email is plain Memo text; no format rule is attached to the column here.
    /// </summary>
    public struct SocMstEmail
    {
        public FMstColumnPropertiesData colData;

        public SocMstEmail(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Email.ToString(),
                DataType = Enums.FDataTypes.Memo.ToString(),
                Caption = "Email",
                TableName = SocTables.Mst_Soc_MemberAddressInfo.ToString(),
                TableColumnName = SocERPCols.Email.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
}
