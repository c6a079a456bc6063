/*
 * Builds a single SQL INSERT that seeds unit rows into dbo.Mst and returns it as a string. The
 * creation date and time are taken from the struct's helpers first, before any row is built. Then
 * one VALUES tuple is concatenated per unit. Each tuple takes its MstId from the enum member
 * converted to long, uses a hard-coded name, and gets its Description from GetEnumDescription for
 * that member. The method has no parameters and touches no database, so calling it has no side
 * effects beyond building the string.
 */
using Enums = CalroVio.Enums;
using CalroVio;
using System;

namespace WelneTor.Helpers
{
    public partial struct MstScript
    {
        /// <summary>
        /// Builds one multi-row INSERT that seeds every standard unit into dbo.Mst and returns it
        /// as text; nothing is run against the database here. Each row is a child of the Unit
        /// master: its ParentId is the numeric value of MstIdsEnum.Unit, and its MstId is the
        /// numeric value of the matching enum member. A unit added to the enum is not seeded until
        /// a row is added here too.
        /// </summary>
        public string UnitsMstScript()
        {
            // The date and time are read once, before any row is built, so every row gets exactly
            // the same CreatedDate and CreatedTime. Calling the helpers inside each row could give
            // rows that differ when the clock ticks over part way through.
            string sDate = GetDateYYYYmmDD();
            // This value goes into every row as a quoted string, so whatever GetTimeByTimeFormat
            // returns must be text the CreatedTime column can accept.
            string sTimeFormat = GetTimeByTimeFormat();
            // Each tuple fills the column list in order: MstId, Name, TypeId 1120, ParentId from
            // MstIdsEnum.Unit, an empty Code, the description, Inactive 0, GroupId 0, RoleId 1120,
            // UserId 1, then the date and time. For example, the BAG tuple becomes " (<BAG as
            // long>, 'BAG', 1120, <Unit as long>, '', '<BAG description>', 0, 0, 1120, 1,'<date>',
            // '<time>'),". Every tuple ends with a comma except the final NOS tuple, which closes
            // the list. The quoted name is typed by hand, so it only matches the enum member
            // because the two are written alike.
            string sInsertUnitMstScript = " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime)  Values  " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.BAG).ToString() + ", 'BAG', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.BAG) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.BAL).ToString() + ", 'BAL', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.BAL) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.BDL).ToString() + ", 'BDL', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.BDL) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.BKL).ToString() + ", 'BKL', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '','" + GetEnumDescription(Enums.MstIdsEnum.BKL) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.BOU).ToString() + ", 'BOU', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.BOU) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.BOX).ToString() + ", 'BOX', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '','" + GetEnumDescription(Enums.MstIdsEnum.BOX) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.BTL).ToString() + ", 'BTL', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.BTL) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.BUN).ToString() + ", 'BUN', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.BUN) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.CAN).ToString() + ", 'CAN', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.CAN) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.CBM).ToString() + ", 'CBM', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.CBM) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.CCM).ToString() + ", 'CCM', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.CCM) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.CMS).ToString() + ", 'CMS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.CMS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.CTN).ToString() + ", 'CTN', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.CTN) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.DOZ).ToString() + ", 'DOZ', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '','" + GetEnumDescription(Enums.MstIdsEnum.DOZ) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.DRM).ToString() + ", 'DRM', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.DRM) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.GGK).ToString() + ", 'GGK', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.GGK) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.GMS).ToString() + ", 'GMS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.GMS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.GRS).ToString() + ", 'GRS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.GRS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.GYD).ToString() + ", 'GYD', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.GYD) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.KGS).ToString() + ", 'KGS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.KGS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.KLR).ToString() + ", 'KLR', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '','" + GetEnumDescription(Enums.MstIdsEnum.KLR) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.KME).ToString() + ", 'KME', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.KME) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.LTR).ToString() + ", 'LTR', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.LTR) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.MTR).ToString() + ", 'MTR', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.MTR) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.MLT).ToString() + ", 'MLT', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '','" + GetEnumDescription(Enums.MstIdsEnum.MLT) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.MTS).ToString() + ", 'MTS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '','" + GetEnumDescription(Enums.MstIdsEnum.MTS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.OTH).ToString() + ", 'OTH', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.OTH) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.PAC).ToString() + ", 'PAC', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.PAC) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.PCS).ToString() + ", 'PCS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '','" + GetEnumDescription(Enums.MstIdsEnum.PCS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.PRS).ToString() + ", 'PRS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.PRS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.QTL).ToString() + ", 'QTL', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.QTL) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.ROL).ToString() + ", 'ROL', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.ROL) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.SET).ToString() + ", 'SET', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.SET) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.SQF).ToString() + ", 'SQF', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.SQF) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.SQMS).ToString() + ", 'SQMS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '','" + GetEnumDescription(Enums.MstIdsEnum.SQMS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.SQYS).ToString() + ", 'SQYS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.SQYS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.TBS).ToString() + ", 'TBS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.TBS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.TGM).ToString() + ", 'TGM', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.TGM) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.THD).ToString() + ", 'THD', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.THD) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.TON).ToString() + ", 'TON', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.TON) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.TUB).ToString() + ", 'TUB', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.TUB) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.UGS).ToString() + ", 'UGS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.UGS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.UNT).ToString() + ", 'UNT', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.UNT) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.YDS).ToString() + ", 'YDS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.YDS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "'),   " +
            System.Environment.NewLine + " (" + Convert.ToInt64(Enums.MstIdsEnum.NOS).ToString() + ", 'NOS', 1120, " + Convert.ToInt64(Enums.MstIdsEnum.Unit).ToString() + ", '', '" + GetEnumDescription(Enums.MstIdsEnum.NOS) + "', 0, 0, 1120, 1,'" + sDate + "', '" + sTimeFormat + "')";

            // The caller gets the whole statement as one string, which must be executed in full.
            // Because all rows sit in a single INSERT, the server either adds every row or, if any
            // row is rejected, adds none of them.
            return sInsertUnitMstScript;
        } 
    }
}
