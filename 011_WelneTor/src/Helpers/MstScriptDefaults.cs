using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.ComponentModel;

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

        /// <summary>
        /// Adds to the script the row of one default master, inserted only when its MstId is not
        /// there yet; its values are parameters named after the MstId (@Name + MstId, ...).
        /// </summary>
        private void DefaultMstRow(ParameterizedQuery script, MstIdsEnum mstId, MstTypeId typeId, long parentId)
        {
            string id = Convert.ToInt64(mstId).ToString();
            script.Text += "if not exists (select MstId from dbo.Mst where MstId = @MstId" + id + ")" + Environment.NewLine +
                " Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) " +
                " Values (@MstId" + id + ", @Name" + id + ", @TypeId" + id + ", @ParentId" + id + ", '', '', 0, 0, @TypeId" + id + ", 1, @CreatedDate, @CreatedTime)" + Environment.NewLine;
            script.Parameters["@MstId" + id] = Convert.ToInt64(mstId);
            script.Parameters["@Name" + id] = GetEnumDescription(mstId);
            script.Parameters["@TypeId" + id] = (int)typeId;
            script.Parameters["@ParentId" + id] = parentId;
        }

        /// <summary>
        /// Adds to the script the head master of the type and the members under it, all stamped
        /// with the current date and time.
        /// </summary>
        private ParameterizedQuery DefaultMstGroup(ParameterizedQuery script, MstTypeId typeId, MstIdsEnum head, params MstIdsEnum[] members)
        {
            script.Parameters["@CreatedDate"] = GetDateYYYYmmDD();
            script.Parameters["@CreatedTime"] = GetTimeByTimeFormat();
            DefaultMstRow(script, head, typeId, 0);
            foreach (var m in members)
            {
                DefaultMstRow(script, m, typeId, Convert.ToInt64(head));
            }
            return script;
        }

        public ParameterizedQuery CYRARELGetColorsScript()
        {
            return DefaultMstGroup(new ParameterizedQuery(), MstTypeId.ProductColors, MstIdsEnum.AllProductColors,
                MstIdsEnum.Red, MstIdsEnum.Blue, MstIdsEnum.Green, MstIdsEnum.Orange);
        }

        public ParameterizedQuery CYRARELGetSalesManScript()
        {
            return DefaultMstGroup(new ParameterizedQuery(), MstTypeId.SalesMan, MstIdsEnum.AllSalesMan, MstIdsEnum.DefaultSalesMan);
        }

        public ParameterizedQuery Soc_GetDefaultMstScript()
        {
            ParameterizedQuery script = new ParameterizedQuery();
            DefaultMstGroup(script, MstTypeId.SocietiesLoanTypes, MstIdsEnum.Soc_AllLoanTypes,
                MstIdsEnum.Soc_Gold, MstIdsEnum.Soc_Deposit, MstIdsEnum.Soc_Mortigage, MstIdsEnum.Soc_Vehicle, MstIdsEnum.Soc_CashCreditLoan);
            DefaultMstGroup(script, MstTypeId.SocietiesLoanSubTypes, MstIdsEnum.Soc_AllLoanSubTypes,
                MstIdsEnum.Soc_OneTimeAcural, MstIdsEnum.Soc_OneTimeDirect, MstIdsEnum.Soc_EMI);
            DefaultMstGroup(script, MstTypeId.SocietiesInstallmentTypes, MstIdsEnum.Soc_AllInterestTypes,
                MstIdsEnum.Soc_Monthly, MstIdsEnum.Soc_Quarterly, MstIdsEnum.Soc_HalfYearly, MstIdsEnum.Soc_Yearly);
            return DefaultMstGroup(script, MstTypeId.SocietiesPenalTypes, MstIdsEnum.Soc_AllPenalTypes,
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
