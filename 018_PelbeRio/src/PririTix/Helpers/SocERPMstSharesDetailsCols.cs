/*
 * Defines structs for the shares section of a member form, each building one
 * FMstColumnPropertiesData from the caller's position and address. Most bind to the
 * Mst_Soc_MemberSharesDetails table under the same column name, while the heading label and the
 * share value field set no table. The numeric fields are number of shares, each share, share value
 * and joining fee. The account fields mix combo and DC types.
 */
using CalroVio;
using ZenviRex.MastersData;

namespace PririTix.Helpers
{
    /// <summary>
    /// Number of shares is numeric and carries a CommonMst with Name "1" and no id set.
    /// </summary>
    public struct SocMstNoofShares
    {
        public FMstColumnPropertiesData colData;

        public SocMstNoofShares(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.NoOfShares.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Caption = "No of Shares",
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.NoOfShares.ToString(),
                Position = position,
                Address = address,
                CommonMst = new CalveRel.Constants.CommonMstData { Name = "1" }
            };
        }
    }

    /// <summary>
    /// Each share is required and numeric.
    /// </summary>
    public struct SocMstEachShare
    {
        public FMstColumnPropertiesData colData;

        public SocMstEachShare(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.EachShare.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Caption = "Each Share",
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.EachShare.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Share value is required yet read-only, and this definition maps it to no table column, so a
    /// user cannot type into it.
    /// </summary>
    public struct SocMstTotalShareValue
    {
        public FMstColumnPropertiesData colData;

        public SocMstTotalShareValue(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.ShareValue.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Caption = "Share Value",
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// A bold size-15 heading for the section, built like the general-info heading with no table
    /// binding.
    /// </summary>
    public struct SocMstSharesDetails
    {
        public FMstColumnPropertiesData colData;
        public SocMstSharesDetails(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.SharesDetails.ToString(),
                DataType = Enums.FDataTypes.Label.ToString(),
                Caption = "Shares Details :",
                DoestRequiredLable = false,
                IsLable = true,
                FontSize = 15,
                FontWeight = "Bold",
                Position = position,
                Address = address,
                Width = 250
            };
        }
    }

    /// <summary>
    /// Share account is a required combo of width 200; no MstTypeGroup is set on it.
    /// </summary>
    public struct SocMstShareAccId
    {
        public FMstColumnPropertiesData colData;

        public SocMstShareAccId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.ShareAccId.ToString(),
                DataType = Enums.FDataTypes.ComboType.ToString(),
                Caption = "Share A/C",
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.ShareAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Joining fee is numeric and not marked required.
    /// </summary>
    public struct SocMstJoiningFee
    {
        public FMstColumnPropertiesData colData;

        public SocMstJoiningFee(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.JoiningFee.ToString(),
                DataType = Enums.FDataTypes.Numeric.ToString(),
                Caption = "Joining Fee",
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.JoiningFee.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Joining fee account uses the DC data type, is read-only and has width 200.
    /// </summary>
    public struct SocMstJoiningFeeAccount
    {
        public FMstColumnPropertiesData colData;

        public SocMstJoiningFeeAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.JoiningFeeAccId.ToString(),
                DataType = Enums.FDataTypes.DC.ToString(),
                Caption = "Joining Fee A/C",
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.JoiningFeeAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Dividend account is a combo of width 200 that is not marked required.
    /// </summary>
    public struct SocMstDividendAccount
    {
        public FMstColumnPropertiesData colData;

        public SocMstDividendAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.DividendAccId.ToString(),
                DataType = Enums.FDataTypes.ComboType.ToString(),
                Caption = "Dividend Account",
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.DividendAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Dividend payable uses the FText type rather than Numeric, with no width set.
    /// </summary>
    public struct SocMstDividendPayable
    {
        public FMstColumnPropertiesData colData;

        public SocMstDividendPayable(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.DividendPayable.ToString(),
                DataType = Enums.FDataTypes.FText.ToString(),
                Caption = "Dividend Payable",
                TableName = SocTables.Mst_Soc_MemberSharesDetails.ToString(),
                TableColumnName = SocERPCols.DividendPayable.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
}
