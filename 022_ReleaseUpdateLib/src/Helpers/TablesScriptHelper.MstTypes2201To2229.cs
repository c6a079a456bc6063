/*
 * Builds the SQL text that the release updates from 2201 to 2229 run to seed lookup rows into
 * dbo.MstType and dbo.MstTypeGroups, plus one insert into dbo.FI_Mst_ToolMst. Each
 * GetNNNNVersionMstTypeScript method takes the script built so far, appends its own statements,
 * each after an Environment.NewLine, and returns the longer string, so the methods can be chained
 * by passing one result into the next. Most inserts are wrapped by MsttypeValidation or
 * MStTypeGroupsValidation in an IF NOT EXISTS block, so a rerun skips rows that are already
 * present. Some statements are appended bare and run again on every execution. Only the 2201
 * method branches, adding the common-masters scripts when CheckingDatabaseOnlineOrOffline returns
 * true.
 */
using Enums = CalroVio.Enums;
using CalroVio;
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TablesScriptHelper
    {
        /// <summary>
        /// Adds type 8407 and a group with the same id. Unlike the positional inserts further down,
        /// the group insert names three columns and leaves out RNo.
        /// </summary>
        private string Get2229VersionMstTypeScript(string script, string connectionString)
        {
            // The guard turns this into "If not exists (select * from dbo.MstType where TypeId
            // =8407)", then Begin, the insert and end on separate lines, so the row is written
            // only once however often the script runs.
            string allCouponsGroupQuery = MsttypeValidation("Insert into dbo.MstType (TypeId,TypeName) Values(8407, 'All Coupons')", 8407);
            script = script + System.Environment.NewLine + allCouponsGroupQuery;

            // This guard tests MstTypeGroupId = 8407, not TypeId. The row is skipped if any group
            // with id 8407 already exists, whatever its TypeId.
            string couponReworkQuery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(8407, 'All Coupons Group', 8407)", 8407);
            script = script + System.Environment.NewLine + couponReworkQuery;

            return script;
        }

        /// <summary>
        /// Adds two type and group pairs, 1951 and 6011. Each MstType row is appended before its
        /// MstTypeGroups row, so in the finished script the type insert runs first.
        /// </summary>
        private string Get2227VersionMstTypeScript(string script, string connectionString)
        {
            string ServiceScheduleQuery = MsttypeValidation("Insert into dbo.MstType (TypeId,TypeName) values(1951,'Service Schedule')", 1951);
            script = script + System.Environment.NewLine + ServiceScheduleQuery;
            // Here RNo is named and set to 0, which matches the leading 0 in the positional group
            // inserts of other versions.
            string ServiceScheduleQueryType = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups(RNo,MstTypeGroupId,MstTypeGroupName,TypeId) values(0,1951,'Service Schedule',1951)", 1951);
            script = script + System.Environment.NewLine + ServiceScheduleQueryType;

            // The variable names here do not match the row they carry: this is the 6011 type.
            string coupongeneration = MsttypeValidation("Insert into dbo.MstType (TypeId,TypeName) values(6011,'Deposit Types')", 6011);
            script = script + System.Environment.NewLine + coupongeneration;
            string coupongenerationquery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups(RNo,MstTypeGroupId,MstTypeGroupName,TypeId) values(0,6011,'Deposit Types',6011)", 6011);
            script = script + System.Environment.NewLine + coupongenerationquery;


            return script;
        }

        /// <summary>
        /// Uses positional inserts with no column list. They depend on table column order: MstType
        /// takes (TypeId, TypeName), and MstTypeGroups takes (RNo, MstTypeGroupId,
        /// MstTypeGroupName, TypeId), as the named form at the 2227 method spells out.
        /// </summary>
        private string Get2225VersionMstTypeScript(string script, string connectionString)
        {
            string productionSectionsMstTypeQuery = MsttypeValidation("Insert into dbo.MstType values(1964,'Production Sections')", 1964);
            script = script + System.Environment.NewLine + productionSectionsMstTypeQuery;

            // RNo is 0 here. Group id and TypeId are both 1964, so the group guard on
            // MstTypeGroupId matches the row being inserted.
            string productionSectionsMstTypeGroupQuery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups values(0,1964,'Production Sections',1964)", 1964);
            script = script + System.Environment.NewLine + productionSectionsMstTypeGroupQuery;

            return script;
        }

        /// <summary>
        /// Adds the 8152 type and its group with the same positional, guarded pattern as the 2225
        /// method.
        /// </summary>
        private string Get2223VersionMstTypeScript(string script, string connectionString)
        {
            string comboSchemeMstTypeQuery = MsttypeValidation("Insert into dbo.MstType values(8152,'Combo Scheme')", 8152);
            script = script + System.Environment.NewLine + comboSchemeMstTypeQuery;

            string comboSchemeMstTypeGroupQuery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups values(0,8152,'Combo Scheme',8152)", 8152);
            script = script + System.Environment.NewLine + comboSchemeMstTypeGroupQuery;

            return script;
        }

        /// <summary>
        /// Adds six type and group pairs (1142, 1693, 1226, 1225, 1968, 1944), each guarded.
        /// Positional and named-column inserts are mixed, and both forms give the same four group
        /// values in the same order.
        /// </summary>
        private string Get2222VersionMstTypeScript(string script, string connectionString)
        {
            string rackTypeMstTypeQuery = MsttypeValidation("Insert into dbo.MstType values(1142,'Rack Type')", 1142);
            script = script + System.Environment.NewLine + rackTypeMstTypeQuery;

            string rackTypeMstTypeGroupQuery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups values(0,1142,'Rack Type',1142)", 1142);
            script = script + System.Environment.NewLine + rackTypeMstTypeGroupQuery;

            // The named columns and the spaces inside the values list make no difference to SQL.
            // This produces the same row as a positional insert would.
            string productClassMstTypeQuery = MsttypeValidation("Insert into dbo.MstType(TypeId, TypeName) values(1693, 'Product Class')", 1693);
            script = script + System.Environment.NewLine + productClassMstTypeQuery;

            string productClassMstTypeGroupQuery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups(RNo, MstTypeGroupId, MstTypeGroupName, TypeId) values(0, 1693, 'Product Class', 1693)", 1693);
            script = script + System.Environment.NewLine + productClassMstTypeGroupQuery;

            string ProductionStagesMstTypeQuery = MsttypeValidation("Insert into dbo.MstType Values(1226,'Production Stages')", 1226);
            script = script + System.Environment.NewLine + ProductionStagesMstTypeQuery;

            string ProductionStagesMstTypeGroupQuery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups Values(0,1226,'Production Stages',1226)", 1226);
            script = script + System.Environment.NewLine + ProductionStagesMstTypeGroupQuery;

            // Type 1225 is also seeded by Get2207VersionMstTypeScript. If both scripts run, the
            // guard makes the second copy do nothing instead of adding another 1225 row.
            string BOMMstTypeQuery = MsttypeValidation("Insert into dbo.MstType Values(1225,'BOM')", 1225);
            script = script + System.Environment.NewLine + BOMMstTypeQuery;

            string BOMMstTypeGroupQuery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups Values(0,1225,'BOM',1225)", 1225);
            script = script + System.Environment.NewLine + BOMMstTypeGroupQuery;

            // The double space after "into" is only whitespace to SQL.
            string DateFormatMstTypeQuery = MsttypeValidation("Insert into  dbo.MstType(TypeId,TypeName) Values(1968, 'Date Format')", 1968);
            script = script + System.Environment.NewLine + DateFormatMstTypeQuery;

            string DateFormatMstTypeGroupQuery = MStTypeGroupsValidation("Insert into  dbo.MstTypeGroups(RNo,MstTypeGroupId,MstTypeGroupName,TypeId) Values(0, 1968, 'Date Format', 1968)", 1968);
            script = script + System.Environment.NewLine + DateFormatMstTypeGroupQuery;



            // SQL keywords are case-insensitive, so the lowercase "insert Into" behaves like the
            // other inserts.
            string AppointmentQuery = MsttypeValidation("insert Into dbo.MstType(TypeId,TypeName) values (1944,'Appointment Types')", 1944);
            script = script + System.Environment.NewLine + AppointmentQuery;
            string AppointmentGroupQuery = MStTypeGroupsValidation("insert into dbo.MstTypeGroups(RNo,MstTypeGroupId,MstTypeGroupName,TypeId) values(0,1944,'Appointment Types',1944)", 1944);
            script = script + System.Environment.NewLine + AppointmentGroupQuery;

          
            return script;
        }

        /// <summary>
        /// Most statements here are bare multi-row inserts without a guard, so a rerun does not
        /// skip them. Only the Years pair carries an inline IF NOT EXISTS check.
        /// </summary>
        private string Get2220VersionMstTypeScript(string script, string connectionString)
        {
            // Seven rows go in one INSERT statement, so they succeed or fail together. The \r\n
            // and leading spaces are layout only.
            string HRMasters = "Insert into dbo.MstType (TypeId,TypeName) values\r\n" +
            "            (1720,'Martial Status'),\r\n" +
            "            (1724,'Employee Type'),\r\n" +
            "            (1725,'Basis Type'),\r\n" +
            "            (1735,'Payroll Component Types'),\r\n" +
            "            (1736,'Monetary'),\r\n" +
            "            (1737,'Basis'),\r\n" +
            "            (1738,'Components')";
            script = script + System.Environment.NewLine + HRMasters;

            // Each group row reuses its type id as MstTypeGroupId, for example (1720, name, 1720).
            // This lists the same seven ids as the MstType insert above, in the same order.
            string HRMastersGroup = "Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values\r\n" +
            "            (1720,'Martial Status',1720),\r\n" +
            "            (1724,'Employee Type',1724),\r\n" +
            "            (1725,'Basis Type',1725),\r\n" +
            "            (1735,'Payroll Component Types',1735),\r\n" +
            "            (1736,'Monetary',1736),\r\n" +
            "            (1737,'Basis',1737),\r\n" +
            "            (1738,'Components',1738)";
            script = script + System.Environment.NewLine + HRMastersGroup;

            // The guard is written inline rather than through MsttypeValidation, but the generated
            // SQL has the same shape: test TypeId 1959, insert only when it is absent.
            string years = "If not exists (Select TypeId from dbo.MstType where TypeId =1959)\r\n" +
            "            begin\r\n" +
            "            Insert Into dbo.MstType (TypeId,TypeName) values (1959,'Years')\r\n" +
            "            end";
            script = script + System.Environment.NewLine + years;

            // Unlike MStTypeGroupsValidation, this guard tests TypeId instead of MstTypeGroupId.
            // The row it inserts has 1959 in both columns, so checking for that row gives the same
            // answer either way.
            string yearsGroup = "If not exists (Select TypeId from dbo.MstTypeGroups where TypeId =1959)\r\n" +
            "            begin\r\n" +
            "            Insert Into dbo.MstTypeGroups(MstTypeGroupId,MstTypeGroupName,TypeId) values (1959,'Years',1959)\r\n" +
            "            end";
            script = script + System.Environment.NewLine + yearsGroup;

            // The verbatim @ prefix changes nothing here because the literal contains no escapes.
            // The statement is appended without a guard.
            string EnquiryLevelQuery = @"Insert into dbo.MstType (TypeId,TypeName) Values (1943,'Enquiry Levels')";
            script = script + System.Environment.NewLine + EnquiryLevelQuery;

            string EnquiryLevelGroupQuery = @"Insert into dbo.MstTypeGroups (MstTypeGroupId, MstTypeGroupName, TypeId) Values (1943,'Enquiry Levels',1943)";
            script = script + System.Environment.NewLine + EnquiryLevelGroupQuery;

            // Three type rows in one statement: 1953, 1956 and 1957.
            string FuelStatus = "Insert into dbo.MstType (TypeId,TypeName) values\r\n" +
            "            (1953,'Fuel Status'),\r\n" +
            "            (1956,'Service Type'),\r\n" +
            "            (1957,'Auto Service Type')";
            script = script + System.Environment.NewLine + FuelStatus;

            // Matching group rows with group id equal to TypeId for each of the three types, also
            // unguarded.
            string FuelStatusGroup = "Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values\r\n" +
            "            (1953,'Fuel Status',1953),\r\n" +
            "            (1956,'Service Type',1956),\r\n" +
            "            (1957,'Auto Service Type',1957)";
            script = script + System.Environment.NewLine + FuelStatusGroup;
            return script;
        }

        /// <summary>
        /// Adds five guarded type and group pairs, then a two-row group insert for group 121.
        /// </summary>
        private string Get2218VersionMstTypeScript(string script, string connectionString)
        {
            string FinancialYear = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values(1148,'Financial Year')", 1148);
            script = script + System.Environment.NewLine + FinancialYear;
            // The leading space in the string is harmless because the statement starts after
            // "Begin" on its own line.
            string FinancialYearGroupQuery = MStTypeGroupsValidation(" Insert into dbo.MstTypeGroups (RNo,MstTypeGroupId,MstTypeGroupName,TypeId) values(0,1148,'Financial Year',1148)", 1148);
            script = script + System.Environment.NewLine + FinancialYearGroupQuery;

            string gstDetails = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values (1967,'GST Reg Type')", 1967);
            script = script + System.Environment.NewLine + gstDetails;
            string gstDetailsGroupQuery = MStTypeGroupsValidation(" Insert into dbo.MstTypeGroups (RNo,MstTypeGroupId,MstTypeGroupName,TypeId) values(0,1967,'GST Reg Type',1967)", 1967);
            script = script + System.Environment.NewLine + gstDetailsGroupQuery;

            string transportMode = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values  (1965,'Transport Mode')", 1965);
            script = script + System.Environment.NewLine + transportMode;
            string transportModeGroupQuery = MStTypeGroupsValidation(" Insert into dbo.MstTypeGroups (RNo,MstTypeGroupId,MstTypeGroupName,TypeId) values(0,1965,'Transport Mode',1965)", 1965);
            script = script + System.Environment.NewLine + transportModeGroupQuery;

            string EwayBillVehicleType = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values (1966,'EWayBill Vehicle Type')", 1966);
            script = script + System.Environment.NewLine + EwayBillVehicleType;
            string EwayBillVehicleTypeGroupQuery = MStTypeGroupsValidation(" Insert into dbo.MstTypeGroups (RNo,MstTypeGroupId,MstTypeGroupName,TypeId) values(0,1966,'EWayBill Vehicle Type',1966)", 1966);
            script = script + System.Environment.NewLine + EwayBillVehicleTypeGroupQuery;

            string userroletypes = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values (1200,'User Role Types')", 1200);
            script = script + System.Environment.NewLine + userroletypes;
            string userroletypesGroupQuery = MStTypeGroupsValidation(" Insert into dbo.MstTypeGroups (RNo,MstTypeGroupId,MstTypeGroupName,TypeId) values (0,1200,'User Role Types',1200)", 1200);
            script = script + System.Environment.NewLine + userroletypesGroupQuery;

            // Both tuples sit under one guard keyed on MstTypeGroupId 121, so they are skipped
            // together if any row with group 121 exists. That includes the two rows
            // Get2217VersionMstTypeScript appends without a guard.
            string BankAccountsWithBankODAccountsGroupQuery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId ,MstTypeGroupName,TypeId)\r\n" +
            "            values(121,'BankAccountsWithBankODAccounts',1006),\r\n" +
            "            (121,'BankAccountsWithBankODAccounts',1040)", 121);
            script = script + System.Environment.NewLine + BankAccountsWithBankODAccountsGroupQuery;
            return script;
        }

        /// <summary>
        /// Appends an unguarded positional insert for group 121, then one guarded insert of
        /// eighteen rows for group 120.
        /// </summary>
        private string Get2217VersionMstTypeScript(string script, string connectionString)
        {
            // Positional with RNo 0, giving group 121 two rows, one for TypeId 1006 and one for
            // TypeId 1040. With no guard, each run adds these rows again.
            string BankAccountsWithBankODAccounts = " insert into dbo.MstTypeGroups Values (0,121,'BankAccountsWithBankODAccounts',1006),\r\n" +
            "            (0,121,'BankAccountsWithBankODAccounts',1040) ";
            script = script + System.Environment.NewLine + BankAccountsWithBankODAccounts;

            // Eighteen TypeIds, from 1000 to 1035 and not in sorted order, are all placed under
            // group 120. Since 120 is only a group id, the guard has to test MstTypeGroupId. If
            // even one group-120 row exists, none of the eighteen is inserted.
            string AccountsGroupWithoutCashBankGroupQuery = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) values   \r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1003),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1004),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1008),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1007),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1009),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1000),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1010),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1011),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1012),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1013),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1014),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1015),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1021),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1024),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1025),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1027),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1030),\r\n" +
                        "                        (120,'AccountsGroupWithoutCashBank',1035)", 120);
            script = script + System.Environment.NewLine + AccountsGroupWithoutCashBankGroupQuery;

            return script;
        }

        /// <summary>
        /// Wraps a MstType insert so it runs only when no row has the given TypeId. For example,
        /// (query, 1960) gives "If not exists (select * from dbo.MstType where TypeId =1960)", a
        /// line break, Begin, the query, and end. The guard tests the number passed in, not the
        /// insert text, so callers must pass the same id the insert writes.
        /// </summary>
        private string MsttypeValidation(string msttypequery, int typeId)
        {
            // \r\n is written directly here instead of using Environment.NewLine. SQL treats both
            // as whitespace, so the block parses the same either way.
            return "If not exists (select * from dbo.MstType where TypeId =" + typeId.ToString() + ")\r\nBegin\r\n" + msttypequery + "\r\nend";
        }

        /// <summary>
        /// Despite the parameter name typeId, the number is compared with MstTypeGroupId. Callers
        /// pass the group id, for example 120 for the AccountsGroupWithoutCashBank rows, where the
        /// TypeIds run from 1000 to 1035.
        /// </summary>
        private string MStTypeGroupsValidation(string msttypequery, int typeId)
        {
            // When a group has several rows, this single check covers all of them: one existing
            // row of that group id suppresses the whole insert.
            return "If not exists (select * from dbo.MstTypeGroups where MstTypeGroupId =" + typeId.ToString() + ")\r\nBegin\r\n" + msttypequery + "\r\nend";
        }


        /// <summary>
        /// Adds five guarded positional type and group pairs: 1960, 1961, 1963, 1962 and 1225.
        /// </summary>
        private string Get2207VersionMstTypeScript(string script, string connectionString)
        {
            // The extra spaces around the insert text land inside the Begin and end block and do
            // not affect the SQL.
            string BankReconciliationRoundoffType = MsttypeValidation(" Insert into dbo.MstType Values (1960,'RoundoffType') ", 1960);
            script = script + System.Environment.NewLine + BankReconciliationRoundoffType;
            string BankReconciliationRoundoffTypeGroup = MStTypeGroupsValidation(" Insert into dbo.MstTypeGroups Values (0,1960,'RoundoffType',1960) ", 1960);
            script = script + System.Environment.NewLine + BankReconciliationRoundoffTypeGroup;


            string BankReconciliationInstrumentType = MsttypeValidation("Insert into dbo.MstType Values (1961,'InstrumentType')", 1961);
            script = script + System.Environment.NewLine + BankReconciliationInstrumentType;
            string BankReconciliationInstrumentTypeGroup = MStTypeGroupsValidation(" Insert into dbo.MstTypeGroups Values (0,1961,'InstrumentType',1961) ", 1961);
            script = script + System.Environment.NewLine + BankReconciliationInstrumentTypeGroup;

            string BankReconciliationChequeStatus = MsttypeValidation("Insert into dbo.MstType Values (1963,'ChequeStatus') ", 1963);
            script = script + System.Environment.NewLine + BankReconciliationChequeStatus;
            string BankReconciliationChequeStatusGroup = MStTypeGroupsValidation(" Insert into dbo.MstTypeGroups Values (0,1963,'ChequeStatus',1963) ", 1963);
            script = script + System.Environment.NewLine + BankReconciliationChequeStatusGroup;

            string BankReconciliationBarcodeType = MsttypeValidation(" Insert Into dbo.MstType Values (1962,'BarcodeType') ", 1962);
            script = script + System.Environment.NewLine + BankReconciliationBarcodeType;
            string BankReconciliationBarcodeTypeGroup = MStTypeGroupsValidation(" Insert Into dbo.MstTypeGroups Values (0,1962,'BarcodeType',1962) ", 1962);
            script = script + System.Environment.NewLine + BankReconciliationBarcodeTypeGroup;

            // This repeats the BOM 1225 pair from the 2222 method. The guards keep the rows from
            // being added a second time.
            string BOMMstTypeQuery = MsttypeValidation(" Insert into dbo.MstType Values(1225,'BOM') ", 1225);
            script = script + System.Environment.NewLine + BOMMstTypeQuery;
            string BOMMstTypeGroupQuery = MStTypeGroupsValidation(" Insert into dbo.MstTypeGroups Values(0,1225,'BOM',1225)", 1225);
            script = script + System.Environment.NewLine + BOMMstTypeGroupQuery;

            return script;
        }

        /// <summary>
        /// Appends a type and group pair for 9972 with no guard, so every run issues both inserts.
        /// </summary>
        private string Get2206VersionMstTypeScript(string script, string connectionString)
        {
            string loyaltiCardsScriptType = " insert into dbo.MstType Values (9972,'Loyalti Card Type') ";
            script = script + System.Environment.NewLine + loyaltiCardsScriptType;
            string loyaltiCardsScriptTypeGroup = " insert into dbo.MstTypeGroups Values (0,9972,'Loyalti Card Type',9972) ";
            script = script + System.Environment.NewLine + loyaltiCardsScriptTypeGroup;
            return script;

        }

        /// <summary>
        /// One unguarded positional group row: group 119 pointing at TypeId 1119, with RNo 0.
        /// </summary>
        private string Get2204VersionMstTypeScript(string script, string connectionString)
        {
            string spareQuery = " Insert Into dbo.MstTypeGroups Values (0,119,'AllProducts',1119) ";
            script = script + System.Environment.NewLine + spareQuery;
            return script;
        }

        /// <summary>
        /// Appends the HSN pair and three ProductsGroup rows, then adds the common-masters scripts
        /// only when CheckingDatabaseOnlineOrOffline(connectionString) returns true.
        /// </summary>
        private string Get2201VersionMstTypeScript(string script, string connectionString)
        {
            // A single inline guard on MstType 1138 covers both inserts. If type 1138 exists but
            // its group row does not, the group row is still not added.
            string HSN = " If not exists(select * from dbo.MstType where TypeId =1138) " + System.Environment.NewLine +
                            " begin " + System.Environment.NewLine +
                            " insert into dbo.MstType values(1138,'HSN') " + System.Environment.NewLine +
                            " insert into dbo.MstTypeGroups values(0,1138,'HSN',1138) " + System.Environment.NewLine +
                            " end ";
            script = script + System.Environment.NewLine + HSN;

            // The @ literal is joined with ordinary strings. Group 118 gets three rows for TypeIds
            // 1119, 1121 and 1123, with no guard.
            string MstTypeGroupsQuery = @"insert into dbo.MstTypeGroups values(0,118,'ProductsGroup',1119), " + System.Environment.NewLine +
                                        " (0, 118, 'ProductsGroup', 1121), " + System.Environment.NewLine +
                                        " (0, 118, 'ProductsGroup', 1123)";
            script = script + System.Environment.NewLine + MstTypeGroupsQuery;
            // This is the only place in this code where connectionString affects the output. When
            // the check is false, the script ends with the ProductsGroup insert.
            if (CheckingDatabaseOnlineOrOffline(connectionString))
            {
                // The FI_Mst_ToolMst insert is appended before the user-masters script, so it runs
                // first when the script is executed.
                script = script + System.Environment.NewLine + CommomMastersToolMstScript();
                script = script + System.Environment.NewLine + CommomMastersUserMastersTableScript();
            }
            return script;
        }

        /// <summary>
        /// Returns, without appending, one INSERT into dbo.FI_Mst_ToolMst with 21 value tuples and
        /// no guard. Each tuple is built as (integer value of an Enums.FIMstToolMstIds member, its
        /// description from GetEnumDescription in single quotes, a fixed number).
        /// </summary>
        public string CommomMastersToolMstScript()
        {
            // Convert.ToInt32 on an enum member gives its underlying integer. With value N and
            // description D for CommommastersParties, the first tuple reads (N,'D',1104). The
            // later tuples follow the same pattern, each on a new line.
            string FIMstQuery = " Insert into dbo.FI_Mst_ToolMst Values(" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersParties).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersParties) + "',1104), " +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersSalesStaff).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersSalesStaff) + "',1107)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersArea).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersArea) + "',1110) ," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersAssignArea).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersAssignArea) + "',1113)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersAlterNativeFirm).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersAlterNativeFirm) + "',1116)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersPartyMappingWithDeliveryRelationship).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersPartyMappingWithDeliveryRelationship) + "',1145)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersCircle).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersCircle) + "',1182)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersPartyArea).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersPartyArea) + "',1188)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersBranchMaster).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersBranchMaster) + "',1198)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersLoyaltyCardMaster).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersLoyaltyCardMaster) + "',1648)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersProducts).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersProducts) + "',1120)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersProductGroup).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersProductGroup) + "',1121)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersProductCategory).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersProductCategory) + "',1123)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersPartyProducts).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersPartyProducts) + "',1124)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersPartyProductsGroup).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersPartyProductsGroup) + "',1125)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersPartProductsCategory).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersPartProductsCategory) + "',1126)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersPartyDispatchProducts).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersPartyDispatchProducts) + "',1127)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersPartyCategory).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersPartyCategory) + "',1130)\t," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersPartyGroup).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersPartyGroup) + "',1133)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersAreaCode).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersAreaCode) + "',1138)," + System.Environment.NewLine +
                    " (" + Convert.ToInt32(Enums.FIMstToolMstIds.CommommastersAreaCategory).ToString() + ",'" + GetEnumDescription(Enums.FIMstToolMstIds.CommommastersAreaCategory) + "',1141)";
            // The tab before the comma in the 1130 tuple is just whitespace to SQL. The statement
            // ends at the 1141 tuple with no trailing comma.
            return FIMstQuery;
        }
    }
}
