/*
 * Builds SQL text that inserts default rows and remaps stored codes, one private method per
 * release step, in one part of a partial class. Each step method takes the script gathered so far,
 * keeps it at the front and adds its own statements after it, so feeding one method's result into
 * the next yields one growing script. The newer steps collect text in a StringBuilder with
 * AppendLine, and the older ones join strings with Environment.NewLine. Statements are separated
 * only by line breaks, which T-SQL accepts without semicolons. The public
 * GetMstTypeGroupDefaultValuesInsertionScript is also folded into the 436 step.
 */
using System;
using System.Text;

namespace ReleaseUpdateLib.Helpers
{   /// <summary>
    /// Values to be updated in Version transition for area in which default values to be inserted or fixed values to be updated.
    /// </summary>
    public partial class TableValuesUpdationScriptProcess
    {

        /// <summary>
        /// Remaps three kinds of small integer codes to long ids, fills several tab-id lookup
        /// tables and moves zero tab ids to fixed values. The three remaps use the consecutive
        /// target ranges 10009100000109–113, 114–119 and 120–132, so no two maps share a target
        /// value. The updates change nothing on a second run, because no row keeps a source value;
        /// the Insert statements have no existence check.
        /// </summary>
        private string Get2207VersionTableValuesUpdationScript(string script)
        {
            // AppendLine adds Environment.NewLine after each piece, so every block ends on its own
            // line and the next block starts fresh.
            StringBuilder scriptBuilder = new StringBuilder();
            // The incoming script goes first, so its statements come before this step's
            // statements. A null script only adds an empty line, since AppendLine with a null
            // string writes just the line break.
            scriptBuilder.AppendLine(script);
            // Code n becomes 10009100000108 + n; for example, a row with RoundoffTypeId 3 becomes
            // 10009100000111. Running the updates in sequence is safe because no new value falls
            // in 1–5, so a row changed by one line cannot match a later line.
            scriptBuilder.AppendLine(" update dbo.FSecHeader set RoundoffTypeId = 10009100000109 where RoundoffTypeId = 1  " + Environment.NewLine +
                     " update dbo.FSecHeader set RoundoffTypeId = 10009100000110 where RoundoffTypeId = 2  " + Environment.NewLine +
                     " update dbo.FSecHeader set RoundoffTypeId = 10009100000111 where RoundoffTypeId = 3  " + Environment.NewLine +
                     " update dbo.FSecHeader set RoundoffTypeId = 10009100000112 where RoundoffTypeId = 4  " + Environment.NewLine +
                     " update dbo.FSecHeader set RoundoffTypeId = 10009100000113 where RoundoffTypeId = 5");
            // The same RoundoffTypeId map as the FSecHeader block above, so both tables end up
            // with matching ids for the same original code.
            scriptBuilder.AppendLine(" update dbo.MstBranchPreferences set RoundoffTypeId = 10009100000109 where RoundoffTypeId = 1  " + Environment.NewLine +
                     " update dbo.MstBranchPreferences set RoundoffTypeId = 10009100000110 where RoundoffTypeId = 2  " + Environment.NewLine +
                     " update dbo.MstBranchPreferences set RoundoffTypeId = 10009100000111 where RoundoffTypeId = 3  " + Environment.NewLine +
                     " update dbo.MstBranchPreferences set RoundoffTypeId = 10009100000112 where RoundoffTypeId = 4  " + Environment.NewLine +
                     " update dbo.MstBranchPreferences set RoundoffTypeId = 10009100000113 where RoundoffTypeId = 5");
            // InstrumentType n becomes 10009100000113 + n. For example, 1 becomes 10009100000114
            // and 6 becomes 10009100000119, just below the first IsSerialNoProduct target.
            scriptBuilder.AppendLine(" update dbo.FAccounts set InstrumentType = 10009100000114 where InstrumentType = 1  " + Environment.NewLine +
                     " update dbo.FAccounts set InstrumentType = 10009100000115 where InstrumentType = 2  " + Environment.NewLine +
                     " update dbo.FAccounts set InstrumentType = 10009100000116 where InstrumentType = 3  " + Environment.NewLine +
                     " update dbo.FAccounts set InstrumentType = 10009100000117 where InstrumentType = 4  " + Environment.NewLine +
                     " update dbo.FAccounts set InstrumentType = 10009100000118 where InstrumentType = 5  " + Environment.NewLine +
                     " update dbo.FAccounts set InstrumentType = 10009100000119 where InstrumentType = 6");

            // Six (id, name) rows with ids 1 to 6. Id 1 is the value given to every
            // FusilPendingsSetoff row further down.
            scriptBuilder.AppendLine(" Insert into dbo.FusilPendingSetoffTabIds Values(1,'Products')," + Environment.NewLine +
                                     " (2, 'BA')," + Environment.NewLine +
                                     " (3, 'CreditVoucher'), " + Environment.NewLine +
                                     " (4, 'HBalance')," + Environment.NewLine +
                                     " (5,'ReceivablesSetoff')," + Environment.NewLine +
                                     " (6, 'PayablesSetoff')");

            // Rows still carrying TabId 0 get 4, the id inserted with the name 'Qty' into
            // FusilStockLedgerTabIds at the end of this step.
            scriptBuilder.AppendLine("update dbo.FStockLedger set TabId = 4 where TabId = 0");

            // IsSerialNoProduct n becomes 10009100000119 + n for n from 1 to 13. For example, 1
            // becomes 10009100000120 and 13 becomes 10009100000132. Values outside 1–13 are left
            // unchanged.
            scriptBuilder.AppendLine("update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000120 where IsSerialNoProduct = 1 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000121 where IsSerialNoProduct = 2 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000122 where IsSerialNoProduct = 3 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000123 where IsSerialNoProduct = 4 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000124 where IsSerialNoProduct = 5 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000125 where IsSerialNoProduct = 6 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000126 where IsSerialNoProduct = 7 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000127 where IsSerialNoProduct = 8 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000128 where IsSerialNoProduct = 9 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000129 where IsSerialNoProduct = 10 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000130 where IsSerialNoProduct = 11 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000131 where IsSerialNoProduct = 12 " + Environment.NewLine +
                                 " update dbo.MstBaseUnit set IsSerialNoProduct = 10009100000132 where IsSerialNoProduct = 13");

            // This update has no where clause, so every row gets SetoffTabId 1, whatever value it
            // held before.
            scriptBuilder.AppendLine("update dbo.FusilPendingsSetoff set SetoffTabId=1");
            // Only rows with TabId 0 change. Rows that already carry a tab id keep it.
            scriptBuilder.AppendLine("Update dbo.PendingSetoff set TabId = 1  where TabId = 0");
            // Twenty-three rows with consecutive ids 1 to 23, written as one multi-row insert. A
            // single failing row fails the whole statement.
            scriptBuilder.AppendLine("Insert into dbo.FusilLedgerTabIds values  (1,'ChargesDeduction'), (2,'Payments'), (3,'Exchange'), (4,'ImportCosts'), (5, 'RoundoffAmt'), " +
                " (6, 'CashAmt'),  (7, 'CardAmt'), (8, 'UPI'),  (9, 'Refund'),  (10, 'BillDisc'), (11, 'RedeemValue'), (12, 'BillValue'), (13, 'FinBodyCharges'), " +
                " (14, 'AV'), (15, 'CGST'), (16, 'SGST'), (17, 'IGST'), (18, 'FinBodyAmount'), (19, 'CDSGST'), (20, 'CDCGST'), (21, 'CDIGST'), (22, 'CharDedSum'), (23, 'CVAmount')");
            // Adds ids 3, 4 and 5. Id 4 matches the value the FStockLedger update above gives to
            // rows that had TabId 0.
            scriptBuilder.AppendLine("Insert into dbo.FusilStockLedgerTabIds values  (3, 'Exchange'), (4, 'Qty'), (5, 'FGQty')");

            return scriptBuilder.ToString();
        }

        /// <summary>
        /// Adds no statements of its own and returns the incoming script followed by one line
        /// break, so this step changes only trailing whitespace.
        /// </summary>
        private string Get2206VersionTableValuesUpdationScript(string script)
        {
            StringBuilder scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine(script);
            return scriptBuilder.ToString();
        }

        /// <summary>
        /// Appends one multi-row insert of six file names into FI_FusilStaticFilesDownload. Each
        /// row supplies a single value, so the statement depends on the table taking exactly one
        /// column without a column list.
        /// </summary>
        private string Get2205VersionTableValuesUpdationScript(string script)
        {
            StringBuilder scriptBuilder = new StringBuilder();

            scriptBuilder.AppendLine(script);
            scriptBuilder.AppendLine(" Insert into dbo.FI_FusilStaticFilesDownload Values ('FusilData.sql'), " +
                "('ReleaseUpdateLib.dll'), " +
                "('SetUpDataLib.dll'), " +
                "('SetupHelperLib.dll'), " +
                "('GarriRex.exe'), " +
                "('InfinitySetup.exe')");

            return scriptBuilder.ToString();
        }

        /// <summary>
        /// Appends one insert of keyboard shortcut rows into FIShortcutkeys. Each row carries a
        /// name, two 0/1 flags, a key text and a last value of 'B' or 'H'.
        /// </summary>
        private string Get2204VersionTableValuesUpdationScript(string script)
        {
            StringBuilder scriptBuilder = new StringBuilder();

            scriptBuilder.AppendLine(script);
            // A name can appear in more than one row when the last value differs. For example,
            // ExecutiveId is bound to F3 with 'B' and to F10 with 'H'. The values are positional,
            // so the table's column order must match.
            scriptBuilder.AppendLine("INSERT [dbo].[FIShortcutkeys] VALUES(N'ExecutiveId', 0, 0, N'F3', N'B')" + Environment.NewLine +
                " , (N'Qty', 0, 0, N'F6', N'B'),(N'Rate', 0, 0, N'F7', N'B'),(N'DiscRate', 0, 0, N'F8', N'B')" + Environment.NewLine +
                " , (N'ExecutiveId', 0, 0, N'F10', N'H'),(N'DiscAmount', 0, 0, N'F11', N'H'),(N'BillDisc', 0, 0, N'F12', N'H')" + Environment.NewLine +
                " , (N'Narration', 1, 0, N'N', N'B'),(N'RSPMarginRate', 1, 0, N'G', N'H'),(N'RSPDiscPercentage', 1, 0, N'Z', N'H')" + Environment.NewLine +
                " , (N'SP', 1, 0, N'L', N'H'),(N'BC', 0, 1, N'B', N'H'),(N'CD', 1, 0, N'T', N'H'),(N'BA', 1, 0, N'A', N'H')" + Environment.NewLine +
                " , (N'Pay', 1, 0, N'Y', N'H'),(N'Inclusive', 1, 0, N'I', N'H'),(N'CV', 1, 0, N'C', N'H'),(N'Ex', 1, 0, N'E', N'H')" + Environment.NewLine +
                " , (N'CC', 1, 0, N'S', N'H'),(N'Hold', 1, 0, N'H', N'H'),(N'UnHold', 1, 0, N'O', N'H'),(N'CB', 1, 0, N'V', N'H')" + Environment.NewLine +
                " , (N'ByCard', 1, 0, N'B', N'H'),(N'ByUPI', 1, 0, N'U', N'H'),(N'CashAmt', 1, 0, N'D', N'H'),(N'AmountReturn', 1, 0, N'R', N'H')" + Environment.NewLine +
                " , (N'HExecutiveId', 1, 0, N'X', N'H'),(N'ProductBarcode', 0, 1, N'F', N'H'),(N'HProduct', 1, 0, N'F', N'H')" + Environment.NewLine +
                " , (N'Date', 0, 1, N'F3', N'H'),(N'AccountId', 1, 0, N'P', N'H'),(N'GetPendingOrders', 0, 1, N'O', N'H')" + Environment.NewLine +
                " , (N'GetPendingDeliveries', 0, 1, N'L', N'H'),(N'GetData', 1, 0, N'Q', N'H'),(N'DiscPercentage', 1, 0, N'M', N'H')");

            return scriptBuilder.ToString();
        }
        /// <summary>
        /// Splits each MstPreferences row into one of three preference tables, chosen by the TypeId
        /// of the joined Mst row. It then registers tool 401 with its single property row.
        /// </summary>
        private string Get2201VersionTableValuesUpdationScript(string script)
        {
            StringBuilder scriptBuilder = new StringBuilder();

            scriptBuilder.AppendLine(script);
            // Only preferences whose Mst row has TypeId 1101 are copied here. Columns are filled
            // by position in the select list, so a.PurchaseUnitId lands in AccountId.
            scriptBuilder.AppendLine("Insert into dbo.MstBranchPreferences (MstId, SalesAccId,PurchaseAccId,AccountId)  " + Environment.NewLine +
                " (select a.MstId, a.SalesAccountId, a.PurchaseAccountId, a.PurchaseUnitId from dbo.MstPreferences a " + Environment.NewLine +
                " join dbo.Mst b on a.MstId = b.MstId where b.TypeId = 1101) ");

            // Takes the rows whose Mst TypeId is 1119. The select list lines up one to one with
            // the thirteen target columns; for example, a.SalesRate fills StdSalesRate.
            scriptBuilder.AppendLine(" Insert into dbo.MstProductPrefernces(MstId, SalesAccId,PurchaseAccId,SalesUnitId,PurchaseUnitId,TransporterId,ExecutiveId,LeadDays,SalesQty,PurchaseQty,StdSalesRate,StdPurchaseRate,MRP)  " + Environment.NewLine +
                " (select a.MstId, a.SalesAccountId, a.PurchaseAccountId, a.SalesUnitId, a.PurchaseUnitId, a.TransporterId, a.ExecutiveId, a.LeadDays, a.SalesQty, a.PurchaseQty, a.SalesRate, a.PurchaseRate, a.MRP from dbo.MstPreferences a " + Environment.NewLine +
                " join dbo.Mst b on a.MstId = b.MstId where b.TypeId = 1119) ");

            // Takes every joined row whose TypeId is neither 1119 nor 1101. Together with the two
            // inserts above, each MstPreferences row that joins to Mst goes to at most one target
            // table. The values are matched by position, not by name; for example, a.DueDays fills
            // CreditDays.
            scriptBuilder.AppendLine("Insert into dbo.MstPartyPreferences(MstId, ReferedById,PriceListId,ExecutiveId,AgentId,TransporterId,DiscStructureId,CurrencyId, " + Environment.NewLine +
                " TaxClassId,CreditLimit,CreditDays,LeadDays,BillDiscRate,NonInventoryDisc,InventoryDisc)  " + Environment.NewLine +
                " (select a.MstId ,a.SalesUnitId,a.PriceListId,a.ExecutiveId,a.AgentId,a.TransporterId,a.PurchaseUnitId,a.CurrencyId, " + Environment.NewLine +
                " a.PurchaseAccountId,a.CreditLimit,a.DueDays,a.LeadDays,a.SalesQty,a.SalesRate,a.PurchaseRate from dbo.MstPreferences a " + Environment.NewLine +
                " join dbo.Mst b on a.MstId = b.MstId where TypeId not in (1119, 1101))");

            // Tool id 401 here is the same id used as the key of the FusilTransToolProperties row
            // that follows.
            scriptBuilder.AppendLine(" Insert into dbo.FusilTransTool Values " + Environment.NewLine +
            " (401, 'Assign Touch Menu', '', 0)");
            scriptBuilder.AppendLine(" Insert into dbo.FusilTransToolProperties Values " + Environment.NewLine +
                " (401, 1, 'FusilAssignTouchMenu', 0)");

            return scriptBuilder.ToString();
        }

        /// <summary>
        /// Unlike the StringBuilder steps, this method puts the line break before its text and
        /// leaves none after it. A null script simply counts as empty in the concatenation.
        /// </summary>
        private string Get452VersionTableValuesUpdationScript(string script)
        {
            // Sets both RoleId and UserId on every Mst row whose TypeId is 1610.
            string scriptString = "update dbo.Mst set RoleId = 1610,UserId = 1 where TypeId = 1610";
            script = script + Environment.NewLine + scriptString;
            return script;
        }

        /// <summary>
        /// Appends five statements in one string: one MstTypeGroups row, then tool types, trans
        /// tools and the property rows for both.
        /// </summary>
        private string Get450VersionTableValuesUpdationScript(string script)
        {
            // Each property row starts with an id from the type or tool rows inserted earlier in
            // the same string, followed by a sequence number. For example, type 102 gets three
            // rows numbered 1 to 3, and tool 301 gets one row numbered 1.
            string scriptString = "insert into dbo.MstTypeGroups values(0,899,'Roundoff Barcode Rates',899)" + Environment.NewLine +
                "Insert into dbo.FusilToolMstTypes Values" + Environment.NewLine +
                "(100,'Functions')," + Environment.NewLine +
                "(102, 'Columns')," + Environment.NewLine +
                "(103, 'InboundColumns')," + Environment.NewLine +
                "(200, 'PendingTypes')," + Environment.NewLine +
                "(201, 'DependencyColumns')," + Environment.NewLine +
                "(202, 'PendingsGettingQuery')," + Environment.NewLine +
                "(203, 'PendingsFillingQuery')," + Environment.NewLine +
                "(204, 'PendingSetoffPostings')," + Environment.NewLine +
                "(205, 'ButtonFillingQuery')," + Environment.NewLine +
                "(206, 'ButtonActionNames')" + Environment.NewLine +
                " Insert into dbo.FusilTransTool Values " + Environment.NewLine +
                " (300,'Tool Masters','',0)," + Environment.NewLine +
                " (301, 'New Trans Generation', '', 0)," + Environment.NewLine +
                " (302, 'Bills Adjustments', '', 0)," + Environment.NewLine +
                " (303, 'Pending Generation', '', 0), " + Environment.NewLine +
                " (304, 'PendingSetoff', '', 0)," + Environment.NewLine +
                " (305, 'Generate Financial Postings', '', 0)," + Environment.NewLine +
                " (306, 'Generate Inventory Postings', '', 0), " + Environment.NewLine +
                " (307, 'Fusil Button Action', '', 0), " + Environment.NewLine +
                " (308, 'Assing Table Postings', '', 0)," + Environment.NewLine +
                " (309, 'Extention View', '', 0)," + Environment.NewLine +
                " (310, 'Transactions To Report', '', 0)," + Environment.NewLine +
                " (311, 'CYRAREL Queries', '', 0)," + Environment.NewLine +
                " (400, 'User Reports', '', 0)" + Environment.NewLine +
                "Insert into dbo.FusilToolMstProperties Values" + Environment.NewLine +
                " (100,1,'FusilToolMst',0), " + Environment.NewLine +
                " (100, 2, 'FusilFunctions', 0), " + Environment.NewLine +
                " (102, 1, 'FusilColumnProperties', 0)," + Environment.NewLine +
                " (102, 2, 'FusilTransTables', 0)," + Environment.NewLine +
                " (102, 3, 'FusilUserDataStructure', 0), " + Environment.NewLine +
                " (103, 1, 'FusilInboundColumnProperties', 0)," + Environment.NewLine +
                " (103, 2, 'FusilAssignInboundColumns', 0), " + Environment.NewLine +
                " (201, 1, 'FusilDependencyColumnProperties', 0)," + Environment.NewLine +
                " (201, 2, 'FusilAssignDependencyColumns', 0), " + Environment.NewLine +
                " (202, 1, 'FusilPendingGettingQuery', 0), " + Environment.NewLine +
                " (203, 1, 'FusilPendingFillingQuery', 0), " + Environment.NewLine +
                " (204, 1, 'FusilPendingSetoffPostings', 0), " + Environment.NewLine +
                " (205, 1, 'FusilButtonFillingQuery', 0), " + Environment.NewLine +
                " (206, 1, 'FusilButtonActionData', 0)," + Environment.NewLine +
                " (206, 2, 'FusilButtonActionProperties', 0)," + Environment.NewLine +
                " (206, 3, 'FusilAssignButtonActionData', 0)" + Environment.NewLine +
                " Insert into dbo.FusilTransToolProperties Values" + Environment.NewLine +
                " (301,1,'FusilUserTransactions',0), " + Environment.NewLine +
                " (302, 1, 'FusilBA', 0), " + Environment.NewLine +
                " (303, 1, 'FusilCustomPendingGeneration', 0), " + Environment.NewLine +
                " (304, 1, 'FusilPendingsSetoff', 0), " + Environment.NewLine +
                " (305, 1, 'FusilCustomFinancialPostings', 0)," + Environment.NewLine +
                " (306, 1, 'FusilCustomInventoryPostings', 0), " + Environment.NewLine +
                " (308, 1, 'FusilAssignTablePostings', 0), " + Environment.NewLine +
                " (309, 1, 'FusilTransExtViewData', 0), " + Environment.NewLine +
                " (310, 1, 'FusilTransactionToReport', 0), " + Environment.NewLine +
                " (400, 1, 'UserReports', 0)";

            // The new text follows a line break, so it starts on a fresh line after whatever the
            // incoming script ended with.
            script = script + Environment.NewLine + scriptString;
            return script;
        }

        /// <summary>
        /// Adds one MstMaxDiscountRate row and one MstTypeGroups row. Both inserts are positional,
        /// with no column lists.
        /// </summary>
        private string Get447VersionTableValuesUpdationScript(string script)
        {
            string scriptString = " Insert Into dbo.MstMaxDiscountRate values(9901,9901,2,99) " + Environment.NewLine +
                " Insert into dbo.MstTypeGroups values(0,891,'ESDPaymentMode',891)";

            script = script + Environment.NewLine + scriptString;
            return script;
        }

        /// <summary>
        /// Inserts eighteen FusilAuthData rows, each with 0 as its second value.
        /// </summary>
        private string Get443VersionTableValuesUpdationScript(string script)
        {
            string scriptString = " Insert into dbo.FusilAuthData Values(8205,0), " + Environment.NewLine +
                " (8203,0), " + Environment.NewLine +
                " (8136,0), " + Environment.NewLine +
                " (8134,0)," + Environment.NewLine +
                " (8132,0)," + Environment.NewLine +
                " (8128,0)," + Environment.NewLine +
                " (8126,0)," + Environment.NewLine +
                " (8061,0)," + Environment.NewLine +
                " (8086,0)," + Environment.NewLine +
                " (8088,0)," + Environment.NewLine +
                " (8090,0)," + Environment.NewLine +
                " (8092,0)," + Environment.NewLine +
                " (8094,0)," + Environment.NewLine +
                " (8096,0)," + Environment.NewLine +
                " (8041,0)," + Environment.NewLine +
                " (8043,0)," + Environment.NewLine +
                " (8046,0)," + Environment.NewLine +
                " (8048,0)";

            script = script + Environment.NewLine + scriptString;
            return script;
        }
        /// <summary>
        /// Inserts fifteen FusilAuthData rows whose second values are 0, 1 or 2. For example, 2002
        /// gets 1 and 2003 gets 2.
        /// </summary>
        private string Get440VersionTableValuesUpdationScript(string script)
        {
            string scriptString = " insert into dbo.FusilAuthData values (2002,1), " + Environment.NewLine +
                    " (2003,2), " + Environment.NewLine +
                    " (2004,2), " + Environment.NewLine +
                    " (2005,1), " + Environment.NewLine +
                    " (2008,2), " + Environment.NewLine +
                    " (2009,1), " + Environment.NewLine +
                    " (2012,1), " + Environment.NewLine +
                    " (2014,2), " + Environment.NewLine +
                    " (2022,2), " + Environment.NewLine +
                    " (2024,1), " + Environment.NewLine +
                    " (2042,0), " + Environment.NewLine +
                    " (2043,0), " + Environment.NewLine +
                    " (2096,2), " + Environment.NewLine +
                    " (2137,1), " + Environment.NewLine +
                    " (2090,1)";

            script = script + Environment.NewLine + scriptString;
            return script;
        }
        /// <summary>
        /// Adds a single FusilAuthData row, in the same form as the 440 and 443 steps.
        /// </summary>
        private string Get441VersionTableValuesUpdationScript(string script)
        {
            string scriptString = " insert into dbo.FusilAuthData values (2056,1)";

            script = script + Environment.NewLine + scriptString;
            return script;
        }

        /// <summary>
        /// Adds two fixed MstTypeGroups rows, copies every MstType into MstTypeGroups, and then
        /// fills MRVNoId on matching Header rows.
        /// </summary>
        private string Get439VersionTableValuesUpdationScript(string script)
        {
            string scriptString = " Insert into dbo.MstTypeGroups Values (0,117, 'AllBranches',1101), " + Environment.NewLine +
            "                             (0,101,'BankAccountsGroup',1011)" + Environment.NewLine +
                " Insert into dbo.MstTypeGroups (MstTypeGroupId, MstTypeGroupName,TypeId) " + Environment.NewLine +
                " (select TypeId, TypeName,TypeId from dbo.MstType )" + Environment.NewLine +
                " update dbo.Header set MRVNoId=RouteId where MenuItemId=2137 and RouteId !=0";

            script = script + Environment.NewLine + scriptString;
            return script;
        }
        /// <summary>
        /// Puts the MstTypeGroups defaults first and the UserCredentials insert after them, with
        /// both following the incoming script.
        /// </summary>
        private string Get436VersionTableValuesUpdationScript(string script)
        {
            string scriptString = GetMstTypeGroupDefaultValuesInsertionScript() + Environment.NewLine
                + "INSERT INTO dbo.UserCredentials Values ('2','FA','<FA_USER_PASSWORD>','1')";
            script = script + Environment.NewLine + scriptString;
            return script;
        }
        /// <summary>
        /// Inserting default data into MstTypeGroups
        /// </summary>
        public string GetMstTypeGroupDefaultValuesInsertionScript()
        {
            // Returns one multi-row insert and does not take or extend an existing script. Each
            // row carries 0, a group id, a group name and a type id, and a group spans several
            // rows. For example, group 101 'BankAccountsGroup' pairs with types 1006 and 1040. The
            // rows are positional, so they depend on the table's column order, and one bad row
            // fails the whole insert.
            return " Insert into dbo.MstTypeGroups values " + Environment.NewLine +
                " (0,101,'BankAccountsGroup',1006), " + Environment.NewLine +
                " (0,101,'BankAccountsGroup',1040), " + Environment.NewLine +
                " (0,102,'CashBankAccountsGroup',1005), " + Environment.NewLine +
                " (0,102,'CashBankAccountsGroup',1006), " + Environment.NewLine +
                " (0,102,'CashBankAccountsGroup',1040), " + Environment.NewLine +
                " (0,103,'BankCashAccountsGroup',1005), " + Environment.NewLine +
                " (0,103,'BankCashAccountsGroup',1006), " + Environment.NewLine +
                " (0,104,'PartiesGroup',1003), " + Environment.NewLine +
                " (0,104,'PartiesGroup',1004), " + Environment.NewLine +
                " (0,105,'PartiesGroupWithCashBankAccounts',1003), " + Environment.NewLine +
                " (0,105,'PartiesGroupWithCashBankAccounts',1004), " + Environment.NewLine +
                " (0,105,'PartiesGroupWithCashBankAccounts',1005), " + Environment.NewLine +
                " (0,105,'PartiesGroupWithCashBankAccounts',1006), " + Environment.NewLine +
                " (0,105,'PartiesGroupWithCashBankAccounts',1040), " + Environment.NewLine +
                " (0,106,'CustomerAccountsWithCashBankAccounts',1003), " + Environment.NewLine +
                " (0,106,'CustomerAccountsWithCashBankAccounts',1005), " + Environment.NewLine +
                " (0,106,'CustomerAccountsWithCashBankAccounts',1006), " + Environment.NewLine +
                " (0,106,'CustomerAccountsWithCashBankAccounts',1040), " + Environment.NewLine +
                " (0,107,'SupplierAccountsWithCashBankAccounts',1004), " + Environment.NewLine +
                " (0,107,'SupplierAccountsWithCashBankAccounts',1005), " + Environment.NewLine +
                " (0,107,'SupplierAccountsWithCashBankAccounts',1006), " + Environment.NewLine +
                " (0,107,'SupplierAccountsWithCashBankAccounts',1040), " + Environment.NewLine +
                " (0,108,'ControlAccountsGroup',1009), " + Environment.NewLine +
                " (0,108,'ControlAccountsGroup',1000), " + Environment.NewLine +
                " (0,109,'PurchaseAccountsWithInventoryGroup',1008), " + Environment.NewLine +
                " (0,109,'PurchaseAccountsWithInventoryGroup',1025), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1005), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1006), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1040), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1003), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1004), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1008), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1007), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1009), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1000), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1010), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1011), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1012), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1013), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1014), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1015), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1021), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1024), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1025), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1027), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1030), " + Environment.NewLine +
                " (0,110,'AccountsGroup',1035), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1005), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1006), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1040), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1003), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1004), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1008), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1007), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1009), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1010), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1011), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1012), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1013), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1014), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1015), " + Environment.NewLine +
                " (0,111,'AccountsWithBankODGroup',1025), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1005), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1006), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1040), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1008), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1007), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1009), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1000), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1010), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1011), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1012), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1013), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1014), " + Environment.NewLine +
                " (0,112,'NonPartiesAccountsGroup',1015), " + Environment.NewLine +
                " (0,113,'TaxAccountsGroup',1007), " + Environment.NewLine +
                " (0,113,'TaxAccountsGroup',1008), " + Environment.NewLine +
                " (0,113,'TaxAccountsGroup',1009), " + Environment.NewLine +
                " (0,113,'TaxAccountsGroup',1010), " + Environment.NewLine +
                " (0,113,'TaxAccountsGroup',1011), " + Environment.NewLine +
                " (0,113,'TaxAccountsGroup',1012), " + Environment.NewLine +
                " (0,113,'TaxAccountsGroup',1013), " + Environment.NewLine +
                " (0,113,'TaxAccountsGroup',1014), " + Environment.NewLine +
                " (0,113,'TaxAccountsGroup',1015), " + Environment.NewLine +
                " (0,114,'IncomesAccountsGroup',1012), " + Environment.NewLine +
                " (0,114,'IncomesAccountsGroup',1013), " + Environment.NewLine +
                " (0,114,'IncomesAccountsGroup',1007), " + Environment.NewLine +
                " (0,115,'DoctorsGroup',1810), " + Environment.NewLine +
                " (0,115,'DoctorsGroup',1811), " + Environment.NewLine +
                " (0,116,'ProfitAndLossGroup',1000), " + Environment.NewLine +
                " (0,116,'ProfitAndLossGroup',1035) ";
        }

        /// <summary>
        /// Wraps the accounts-tree default inserts in a row-count guard, so they run only when the
        /// table is empty.
        /// </summary>
        private string Get413VersionTableValuesUpdationScript(string script)
        {
            // @totalRowNo1 holds the current AccountsTree row count. The statements from
            // GetAccountsTreeDefaultValuesInsertionScript sit inside the Begin/End block, so on a
            // table with even one row the whole block is skipped and running the script again adds
            // nothing.
            string scriptString = " declare @totalRowNo1  as int " + Environment.NewLine +
                    " set @totalRowNo1 =ISNULL((Select COUNT(*) as TotalRowCount from dbo.AccountsTree),0) " + Environment.NewLine +
                    " if(@totalRowNo1 = 0)  " + Environment.NewLine +
                    " Begin " + Environment.NewLine +
                       GetAccountsTreeDefaultValuesInsertionScript() + Environment.NewLine +
                    " End ";
            // The guarded block is added after the incoming script with a line break between them,
            // and nothing follows it.
            script = script + Environment.NewLine + scriptString;
            return script;
        }

    }
}
