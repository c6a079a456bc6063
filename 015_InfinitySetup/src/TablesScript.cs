/*
 * Builds SQL upgrade text by adding version-specific statements to a script string the caller
 * passes in, and returns the longer string. GetTablesScript takes one version number and sends the
 * script to a builder: a method of this class for versions 140 to 243, the TableScriptHelper
 * instance for 264 to 2201, or the FITableScriptHelper instance for 2202. Any other number returns
 * the script unchanged. GetMstTypesTypeGroupsScript does the same for master-type rows, but only
 * for version 2201. Both helpers are created once in the constructor, and the methods shown return
 * SQL text without running it.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using CalroVio;
using FIMstToolMstIds = CalroVio.Enums.FIMstToolMstIds;
using FIMstUserMastersIds = CalroVio.Enums.FIMstUserMastersIds;


namespace InfinitySetup
{
    public partial class TablesScript
    {
        #region declaration
        /// <summary>
        /// Helper that GetTablesScript calls for every version from 264 up to and including 2201.
        /// It is built with no arguments, so its output cannot depend on the sub-release numbers
        /// held here.
        /// </summary>
        TableScriptHelper tsh;
        /// <summary>
        /// Helper used only for version 2202. It is the one object here that receives both the old
        /// and the current sub-release numbers.
        /// </summary>
        FITableScriptHelper _fitsh;
        int _subReleaseNo;
        string serverName = string.Empty;
        string dataBaseName = string.Empty;

        #endregion

        /// <summary>
        /// Keeps the old sub-release number on this instance and passes both numbers to the FI
        /// helper. None of the builder methods shown read either number, so of all the branches,
        /// only the 2202 branch can produce output that depends on them.
        /// </summary>
        public TablesScript(int oldsubReleaseNo, int currentSubRelNo)
        {
            _subReleaseNo = oldsubReleaseNo;
            tsh = new TableScriptHelper();
            _fitsh = new FITableScriptHelper(oldsubReleaseNo, currentSubRelNo);
        }


        /// <summary>
        /// Only version 2201 adds anything; every other value, for example 2200, returns the script
        /// exactly as passed. The connection string is used only by the 2201 branch, to decide
        /// whether the FI master blocks are added.
        /// </summary>
        public string GetMstTypesTypeGroupsScript(int versionNo, string script, string connectionString)
        {
            if (versionNo == 2201)
            {
                script = Get2201VersionMstTypeScript(script, connectionString);
            }
            return script;
        }

        /// <summary>
        /// Appends three parts in a fixed order, each after a newline. First a guarded block that
        /// adds type 1138 and its group row. Next a three-row MstTypeGroups insert. Last, when the
        /// connection check passes, the tool-master and user-master inserts.
        /// </summary>
        private string Get2201VersionMstTypeScript(string script, string connectionString)
        {
            // The IF NOT EXISTS with BEGIN/END makes both inserts depend on one check. If MstType
            // already holds TypeId 1138, neither the MstType row nor its MstTypeGroups row is
            // added. Both inserts give values by position with no column list, so they rely on the
            // column order of those tables.
            string query_dbo_MstType = " If not exists(select * from dbo.MstType where TypeId =1138) " + Environment.NewLine +
                                        " begin " + Environment.NewLine +
                                        " insert into dbo.MstType values(1138,'HSN') " + Environment.NewLine +
                                        " insert into dbo.MstTypeGroups values(0,1138,'HSN',1138) " + Environment.NewLine +
                                        " end ";
            // Strings are immutable, so each addition builds a new string and reassigns script.
            // The caller receives the text only through the return value.
            script = script + Environment.NewLine + query_dbo_MstType;

            // One INSERT with three VALUES rows. They share 0, 118 and 'ProductsGroup' and differ
            // only in the last value: 1119, 1121 and 1123.
            string query_dbo_MstTypeGroups = "insert into dbo.MstTypeGroups values(0,118,'ProductsGroup',1119), " + Environment.NewLine +
                                             " (0, 118, 'ProductsGroup', 1121), " + Environment.NewLine +
                                             " (0, 118, 'ProductsGroup', 1123)";
            script = script + Environment.NewLine + query_dbo_MstTypeGroups;

            // The two FI master blocks are added only when CheckingDatabaseOnlineOrOffline returns
            // true for this connection string. Otherwise the result ends with the MstTypeGroups
            // insert. The tool-master insert comes first because each user-master row carries a
            // tool-master id in its MasterId column.
            if (CheckingDatabaseOnlineOrOffline(connectionString))
            {
                script = script + Environment.NewLine + CommomMastersToolMstScript();
                script = script + Environment.NewLine + CommomMastersUserMastersTableScript();
            }

            return script;
        }

        /// <summary>
        /// Returns one INSERT into dbo.FI_Mst_ToolMst with 21 rows and no column list. Each row is
        /// the numeric value of a FIMstToolMstIds member, its description in single quotes, and a
        /// fixed third number. The rows follow the same order as the user-master script.
        /// </summary>
        public string CommomMastersToolMstScript()
        {
            // Convert.ToInt32 on an enum member gives its underlying integer, so the first column
            // is that number rather than the member name. The text from GetEnumDescription is
            // placed between quotes as is. The extra spaces, missing newline and tab between some
            // rows only change layout, not the SQL.
            string FI_Mst_ToolMst = " Insert into dbo.FI_Mst_ToolMst Values(" + Convert.ToInt32(FIMstToolMstIds.OTHERRECEIPTS_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.OTHERRECEIPTS_VOUCHERTYPE) + "',1104)," +
                                    "  (" + Convert.ToInt32(FIMstToolMstIds.OTHERPAYMENTS_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.OTHERPAYMENTS_VOUCHERTYPE) + "',1107)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.OTHERVOUCHERS_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.OTHERVOUCHERS_VOUCHERTYPE) + "',1110) ," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.CASHESTIMATE_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.CASHESTIMATE_VOUCHERTYPE) + "',1113)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.CREDITESTIMATE_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.CREDITESTIMATE_VOUCHERTYPE) + "',1116)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.FAVORITY_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.FAVORITY_VOUCHERTYPE) + "',1145)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.CASHSALES_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.CASHSALES_VOUCHERTYPE) + "',1182)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.CREDITSALES_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.CREDITSALES_VOUCHERTYPE) + "',1188)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.SRITNRETURN_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.SRITNRETURN_VOUCHERTYPE) + "',1198)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.BRSCASH_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.BRSCASH_VOUCHERTYPE) + "',1648)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.SPREADSHEETRECEIPT_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.SPREADSHEETRECEIPT_VOUCHERTYPE) + "',1120)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.SPREADSHEETPAYMENT_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.SPREADSHEETPAYMENT_VOUCHERTYPE) + "',1121)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.SPREADSHEETJOURNAL_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.SPREADSHEETJOURNAL_VOUCHERTYPE) + "',1123)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.SJV_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.SJV_VOUCHERTYPE) + "',1124)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.SALES_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.SALES_VOUCHERTYPE) + "',1125)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.BADORDER_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.BADORDER_VOUCHERTYPE) + "',1126)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.BADORDERRETURN_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.BADORDERRETURN_VOUCHERTYPE) + "',1127)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.GRANDSALES_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.GRANDSALES_VOUCHERTYPE) + "',1130)\t," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.SRDEPOSIT_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.SRDEPOSIT_VOUCHERTYPE) + "',1133)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.PURCHASES_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.PURCHASES_VOUCHERTYPE) + "',1138)," + Environment.NewLine +
                                    " (" + Convert.ToInt32(FIMstToolMstIds.SROUTOFSALES_VOUCHERTYPE) + ",'" + GetEnumDescription(FIMstToolMstIds.SROUTOFSALES_VOUCHERTYPE) + "',1141)";
            return FI_Mst_ToolMst;
        }

        /// <summary>
        /// Returns one INSERT into dbo.FI_Mst_UserMasters with an explicit column list and 21 rows.
        /// Each row pairs a FIMstUserMastersIds value (MenuItemId) with the FIMstToolMstIds value
        /// of the same name (MasterId). Caption is empty and Position is a running number.
        /// SubModule is 101 for the first ten rows, from OTHERRECEIPTS to BRSCASH, and 103 for the
        /// remaining eleven, from SPREADSHEETRECEIPT to SROUTOFSALES.
        /// </summary>
        public string CommomMastersUserMastersTableScript()
        {
            // Running position counter. Each row uses ++count, and C# evaluates the concatenation
            // left to right, so the rows get 1 to 21 in listed order. For example, OTHERRECEIPTS
            // gets 1, BRSCASH gets 10, SPREADSHEETRECEIPT gets 11 and SROUTOFSALES gets 21.
            // Inserting a row in the middle shifts every later position by one.
            int count = 0;
            // Pre-increment raises count before its value is concatenated, so the first row gets
            // Position 1, not 0.
            string FI_Mst_UserMasters = "Insert into dbo.FI_Mst_UserMasters (MenuItemId,MasterId,Caption,SubModule,Position) Values(" + Convert.ToInt32(FIMstUserMastersIds.OTHERRECEIPTS_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.OTHERRECEIPTS_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.OTHERPAYMENTS_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.OTHERPAYMENTS_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.OTHERVOUCHERS_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.OTHERVOUCHERS_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.CASHESTIMATE_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.CASHESTIMATE_VOUCHERTYPE) + ",'',101," + ++count + ")   ," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.CREDITESTIMATE_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.CREDITESTIMATE_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.FAVORITY_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.FAVORITY_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.CASHSALES_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.CASHSALES_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.CREDITSALES_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.CREDITSALES_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.SRITNRETURN_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.SRITNRETURN_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.BRSCASH_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.BRSCASH_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.SPREADSHEETRECEIPT_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.SPREADSHEETRECEIPT_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.SPREADSHEETPAYMENT_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.SPREADSHEETPAYMENT_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.SPREADSHEETJOURNAL_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.SPREADSHEETJOURNAL_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.SJV_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.SJV_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.SALES_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.SALES_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.BADORDER_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.BADORDER_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.BADORDERRETURN_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.BADORDERRETURN_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.GRANDSALES_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.GRANDSALES_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.SRDEPOSIT_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.SRDEPOSIT_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.PURCHASES_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.PURCHASES_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(FIMstUserMastersIds.SROUTOFSALES_USERMASTER) + "," + Convert.ToInt32(FIMstToolMstIds.SROUTOFSALES_VOUCHERTYPE) + ",'',103," + ++count + ") ";
            return FI_Mst_UserMasters;
        }

        /// <summary>
        /// Adds the table changes for exactly one version. The switch has no default, so any number
        /// without a case returns the script unchanged; 160, 172 and 244 are examples. Covering
        /// several versions takes one call per version, each given the previous result.
        /// </summary>
        public string GetTablesScript(int versionNo, string script)
        {
            switch (versionNo)
            {
                // Cases 140 through 243 go to methods of this class, which take and return the
                // script string in the same way as the helper methods.
                case 140: script = Get140VersionTableScript(script);
                    break;
                case 141: script = Get141VersionTableScript(script);
                    break;
                case 142: script = Get142VersionTableScript(script);
                    break;
                case 143: script = Get143VersionTableScript(script);
                    break;
                case 144: script = Get144VersionTableScript(script);
                    break;
                case 145: script = Get145VersionTableScript(script);
                    break;
                case 146: script = Get146VersionTableScript(script);
                    break;
                case 147: script = Get147VersionTableScript(script);
                    break;
                case 148: script = Get148VersionTableScript(script);
                    break;
                case 149: script = Get149VersionTableScript(script);
                    break;
                case 150: script = Get150VersionTableScript(script);
                    break;
                case 151: script = Get151VersionTableScript(script);
                    break;
                case 152: script = Get152VersionTableScript(script);
                    break;
                case 153: script = Get153VersionTableScript(script);
                    break;
                case 154: script = Get154VersionTableScript(script);
                    break;
                case 155: script = Get155VersionTableScript(script);
                    break;
                case 156: script = Get156VersionTableScript(script);
                    break;
                case 157: script = Get157VersionTableScript(script);
                    break;
                case 158: script = Get158VersionTableScript(script);
                    break;
                case 159: script = Get159VersionTableScript(script);
                    break;
                case 161: script = Get161VersionTableScript(script);
                    break;
                case 163: script = Get163VersionTableScript(script);
                    break;
                case 164: script = Get164VersionTableScript(script);
                    break;
                case 165: script = Get165VersionTableScript(script);
                    break;
                case 166: script = Get166VersionTableScript(script);
                    break;
                case 167: script = Get167VersionTableScript(script);
                    break;
                case 168: script = Get168VersionTableScript(script);
                    break;
                case 169: script = Get169VersionTableScript(script);
                    break;
                case 170: script = Get170VersionTableScript(script);
                    break;
                case 171: script = Get171VersionTableScript(script);
                    break;
                case 173: script = Get173VersionTableScript(script);
                    break;
                case 174: script = Get174VersionTableScript(script);
                    break;
                case 175: script = Get175VersionTableScript(script);
                    break;
                case 176: script = Get176VersionTableScript(script);
                    break;
                case 177: script = Get177VersionTableScript(script);
                    break;
                case 178: script = Get178VersionTableScript(script);
                    break;
                case 180: script = Get180VersionTableScript(script);
                    break;
                case 181: script = Get181VersionTableScript(script);
                    break;
                case 185: script = Get185VersionTableScript(script);
                    break;
                case 186: script = Get186VersionTableScript(script);
                    break;
                case 187: script = Get187VersionTableScript(script);
                    break;
                case 188: script = Get188VersionTableScript(script);
                    break;
                case 190: script = Get190VersionTableScript(script);
                    break;
                case 191: script = Get191VersionTableScript(script);
                    break;
                case 192: script = Get192VersionTableScript(script);
                    break;
                case 194: script = Get194VersionTableScript(script);
                    break;
                case 198: script = Get198VersionTableScript(script);
                    break;
                case 199: script = Get199VersionTableScript(script);
                    break;
                case 200: script = Get200VersionTableScript(script);
                    break;
                case 202: script = Get202VersionTableScript(script);
                    break;
                case 203: script = Get203VersionTableScript(script);
                    break;
                case 204: script = Get204VersionTableScript(script);
                    break;
                case 205: script = Get205VersionTableScript(script);
                    break;
                case 208: script = Get208VersionTableScript(script);
                    break;
                case 209: script = Get209VersionTableScript(script);
                    break;
                case 210: script = Get210VersionTableScript(script);
                    break;
                case 211: script = Get211VersionTableScript(script);
                    break;
                case 212: script = Get212VersionTableScript(script);
                    break;
                case 215: script = Get215VersionTableScript(script);
                    break;
                case 218: script = Get218VersionTableScript(script);
                    break;
                case 219: script = Get219VersionTableScript(script);
                    break;
                case 223: script = Get223VersionTableScript(script);
                    break;
                case 224: script = Get224VersionTableScript(script);
                    break;
                case 226: script = Get226VersionTableScript(script);
                    break;
                case 228: script = Get228VersionTableScript(script);
                    break;
                case 230: script = Get230VersionTableScript(script);
                    break;
                case 234: script = Get234VersionTableScript(script);
                    break;
                case 235: script = Get235VersionTableScript(script);
                    break;
                case 237: script = Get237VersionTableScript(script);
                    break;
                case 241: script = Get241VersionTableScript(script);
                    break;
                case 242: script = Get242VersionTableScript(script);
                    break;
                case 243: script = Get243VersionTableScript(script);
                    break;
                // From 264 on, through 2201, each version is handed to the shared
                // TableScriptHelper instance instead of a method of this class.
                case 264: script = tsh.Get264VersionTableScript(script);
                    break;
                case 266: script = tsh.Get266VersionTableScript(script);
                    break;
                case 270: script = tsh.Get270VersionTableScript(script);
                    break;
                case 272: script = tsh.Get272VersionTableScript(script);
                    break;
                case 282: script = tsh.Get282VersionTableScript(script);
                    break;
                case 286: script = tsh.Get286VersionTableScript(script);
                    break;
                case 316: script = tsh.Get316VersionTableScript(script);
                    break;
                case 318: script = tsh.Get318VersionTableScript(script);
                    break;
                case 319: script = tsh.Get319VersionTableScript(script);
                    break;
                case 326: script = tsh.Get326VersionTableScript(script);
                    break;
                case 328: script = tsh.Get328VersionTableScript(script);
                    break;
                case 330: script = tsh.Get330VersionTableScript(script);
                    break;
                case 336: script = tsh.Get336VersionTableScript(script);
                    break;
                case 343: script = tsh.Get343VersionTableScript(script);
                    break;
                case 348: script = tsh.Get348VersionTableScript(script);
                    break;
                case 350: script = tsh.Get350VersionTableScript(script);
                    break;
                case 353: script = tsh.Get353VersionTableScript(script);
                    break;
                case 354: script = tsh.Get354VersionTableScript(script);
                    break;
                case 357: script = tsh.Get357VersionTableScript(script);
                    break;
                case 373: script = tsh.Get373VersionTableScript(script);
                    break;
                case 381: script = tsh.Get381VersionTableScript(script);
                    break;
                case 384: script = tsh.Get384VersionTableScript(script);
                    break;
                case 395: script = tsh.Get395VersionTableScript(script);
                    break;
                case 400: script = tsh.Get400VersionTableScript(script);
                    break;
                case 406: script = tsh.Get406VersionTableScript(script);
                    break;
                case 423: script = tsh.Get423VersionTableScript(script);
                    break;
                case 430: script = tsh.Get430VersionTableScript(script);
                    break;
                case 433: script = tsh.Get433VersionTableScript(script);
                    break;
                case 436: script = tsh.Get436VersionTableScript(script);
                    break;
                case 439: script = tsh.Get439VersionTableScript(script);
                    break;
                case 440: script = tsh.Get440VersionTableScript(script);
                    break;
                case 441: script = tsh.Get441VersionTableScript(script);
                    break;
                case 442: script = tsh.Get442VersionTableScript(script);
                    break;
                case 443: script = tsh.Get443VersionTableScript(script);
                    break;
                case 444: script = tsh.Get444VersionTableScript(script);
                    break;
                case 445: script = tsh.Get445VersionTableScript(script);
                    break;
                case 446: script = tsh.Get446VersionTableScript(script);
                    break;
                case 447: script = tsh.Get447VersionTableScript(script);
                    break;
                case 448: script = tsh.Get448VersionTableScript(script);
                    break;
                case 449: script = tsh.Get449VersionTableScript(script);
                    break;
                case 450: script = tsh.Get450VersionTableScript(script);
                    break;
                case 451: script = tsh.Get451VersionTableScript(script);
                    break;
                case 452: script = tsh.Get452VersionTableScript(script);
                    break;
                case 453: script = tsh.Get453VersionTableScript(script);
                    break;
                case 454: script = tsh.Get454VersionTableScript(script);
                    break;
                case 455: script = tsh.Get455VersionTableScript(script);
                    break;
                case 456: script = tsh.Get456VersionTableScript(script);
                    break;
                case 457: script = tsh.Get457VersionTableScript(script);
                    break;
                case 2201: script = tsh.Get2201VersionTableScript(script);
                    break;
                // Version 2202 is the only case sent to the FI helper, which was built with the
                // sub-release numbers.
                case 2202:
                    script = _fitsh.Get2202VersionTableScript(script);
                    break;
            }

            return script;
        }

        /// <summary>
        /// Appends one block after a newline. The block adds two NOT NULL columns with defaults to
        /// dbo.Header, so existing rows get '' for BRSStatus and 1800-01-01 for BRSClearDate. It
        /// then drops the tables sampleuser and inserted.
        /// </summary>
        private string Get243VersionTableScript(string script)
        {
            // Both new columns are added in one ALTER TABLE, with a comma between the column
            // definitions. The IF lines that follow are separate statements in the same batch
            // text.
            string query_dbo_Header = " Alter Table dbo.Header Add BRSStatus nvarchar(250) Default('') NOT NULL " + Environment.NewLine +
                                      " ,BRSClearDate datetime Default ('1800-01-01') NOT NULL " + Environment.NewLine +
                                       " IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[sampleuser]') AND type in (N'U')) " + Environment.NewLine +
                                       " DROP TABLE [dbo].[sampleuser] " + Environment.NewLine +
                                       " IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[inserted]') AND type in (N'U')) " + Environment.NewLine +
                                       " DROP TABLE [dbo].[inserted]";

            script = script + Environment.NewLine + query_dbo_Header;
            return script;
        }

        /// <summary>
        /// Adds thirteen NOT NULL columns to dbo.ModifiedSalesRate in one ALTER TABLE. Ten are
        /// bigint ids defaulting to 0, ConsignmentNo and PartNo2 are nvarchar(250) defaulting to
        /// '', and MRP is decimal(18,6) defaulting to 0.
        /// </summary>
        private string Get242VersionTableScript(string script)
        {
            // Because each column is NOT NULL with a default, SQL Server fills existing rows with
            // the default when the column is added, so the ALTER succeeds on a table that already
            // has data. decimal(18,6) holds 18 digits with 6 after the point, so the largest MRP
            // is 999999999999.999999.
            string query_dbo_SalesRateAudit = " Alter table dbo.ModifiedSalesRate add ProductId bigint default(0) not null, " + Environment.NewLine +
                                              " ColorId bigint default(0) not null, " + Environment.NewLine +
                                              " SizeId bigint default(0) not null, " + Environment.NewLine +
                                              " BrandId bigint default(0) not null, " + Environment.NewLine +
                                              " CategoryId bigint default(0) not null, " + Environment.NewLine +
                                              " SubCategoryId bigint default(0) not null, " + Environment.NewLine +
                                              " TypeId bigint default(0) not null, " + Environment.NewLine +
                                              " SubTypeId bigint default(0) not null, " + Environment.NewLine +
                                              " StyleId bigint default(0) not null, " + Environment.NewLine +
                                              " VariantId bigint default(0) not null, " + Environment.NewLine +
                                              " ConsignmentNo nvarchar(250) default('') not null, " + Environment.NewLine +
                                              " PartNo2 nvarchar(250) default('') not null, " + Environment.NewLine +
                                              " MRP decimal(18,6) default(0) not null";

            // The newline keeps this statement separate from the text of earlier versions in the
            // script. The result counts only if the caller uses the returned string.
            script = script + Environment.NewLine + query_dbo_SalesRateAudit;
            return script;
        }
    }
}
