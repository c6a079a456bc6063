using CalroVio.Enums;
using System;
using System.ComponentModel;
using System.Text;

namespace WelneTor.Helpers
{
    /// <summary>
    /// The members of MstScript that the setup steps call and the split files do not hold: the enum
    /// description, the date and time stamps of seeded rows, and the default colour, sales man and
    /// society masters. Each default row is inserted only when its MstId is not there yet.
    /// </summary>
    public partial struct MstScript
    {
        public string GetEnumDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr != null ? attr.Description : value.ToString();
        }

        public string GetDateYYYYmmDD()
        {
            return HelperFunctions.CurrentDate.GetDateYYYYmmDD();
        }

        public string GetTimeByTimeFormat()
        {
            return HelperFunctions.CurrentDate.GetTimeByTimeFormat();
        }

        private string DefaultMstRow(MstIdsEnum mstId, MstTypeId typeId, long parentId, string date, string time)
        {
            return "if not exists (select MstId from dbo.Mst where MstId = " + Convert.ToInt64(mstId) + ")" + Environment.NewLine +
                " Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) " +
                " Values (" + Convert.ToInt64(mstId) + ", '" + GetEnumDescription(mstId).Replace("'", "''") + "', " + (int)typeId + ", " + parentId + ", '', '', 0, 0, " + (int)typeId + ", 1, '" + date + "', '" + time + "')" + Environment.NewLine;
        }

        private string DefaultMstGroup(MstTypeId typeId, MstIdsEnum head, params MstIdsEnum[] members)
        {
            string date = GetDateYYYYmmDD();
            string time = GetTimeByTimeFormat();
            var sb = new StringBuilder(DefaultMstRow(head, typeId, 0, date, time));
            foreach (var m in members)
                sb.Append(DefaultMstRow(m, typeId, Convert.ToInt64(head), date, time));
            return sb.ToString();
        }

        public string CYRARELGetColorsScript()
        {
            return DefaultMstGroup(MstTypeId.ProductColors, MstIdsEnum.AllProductColors,
                MstIdsEnum.Red, MstIdsEnum.Blue, MstIdsEnum.Green, MstIdsEnum.Orange);
        }

        public string CYRARELGetSalesManScript()
        {
            return DefaultMstGroup(MstTypeId.SalesMan, MstIdsEnum.AllSalesMan, MstIdsEnum.DefaultSalesMan);
        }

        public string Soc_GetDefaultMstScript()
        {
            return DefaultMstGroup(MstTypeId.SocietiesLoanTypes, MstIdsEnum.Soc_AllLoanTypes,
                       MstIdsEnum.Soc_Gold, MstIdsEnum.Soc_Deposit, MstIdsEnum.Soc_Mortigage, MstIdsEnum.Soc_Vehicle, MstIdsEnum.Soc_CashCreditLoan)
                 + DefaultMstGroup(MstTypeId.SocietiesLoanSubTypes, MstIdsEnum.Soc_AllLoanSubTypes,
                       MstIdsEnum.Soc_OneTimeAcural, MstIdsEnum.Soc_OneTimeDirect, MstIdsEnum.Soc_EMI)
                 + DefaultMstGroup(MstTypeId.SocietiesInstallmentTypes, MstIdsEnum.Soc_AllInterestTypes,
                       MstIdsEnum.Soc_Monthly, MstIdsEnum.Soc_Quarterly, MstIdsEnum.Soc_HalfYearly, MstIdsEnum.Soc_Yearly)
                 + DefaultMstGroup(MstTypeId.SocietiesPenalTypes, MstIdsEnum.Soc_AllPenalTypes,
                       MstIdsEnum.Soc_Standard, MstIdsEnum.Soc_Fixed, MstIdsEnum.Soc_SlabWise, MstIdsEnum.Soc_IOI, MstIdsEnum.Soc_DirectPercentage, MstIdsEnum.Soc_AgeDays);
        }
    }

    /// <summary>
    /// The clock, the date and time formats of the seeded rows (yyyy-MM-dd, HH:mm:ss) and the
    /// description of an enum member.
    /// </summary>
    internal static class HelperFunctions
    {
        public static DateTime CurrentDate { get { return DateTime.Now; } }

        public static string GetDateYYYYmmDD(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd");
        }

        public static string GetEnumDescription(this Enum value)
        {
            return new MstScript().GetEnumDescription(value);
        }

        public static string GetTimeByTimeFormat(this DateTime date)
        {
            return date.ToString("HH:mm:ss");
        }
    }
}
