/*
 * Builds the T-SQL text that fills dbo.Menu with a menu tree for a new setup, and runs none of it.
 * GetModuleWiseMenuScript starts with the general rows, adds multi-currency rows when
 * SetupSession._IntegrationType is positive, then appends one block per entry of
 * SetupSession._modulesList. FI_Accounting also pulls in ZRA or EFRIS rows. Each row holds ten
 * values: id, name, type, parent id, module, sub-module, caption, order, hide flag and an FVersion
 * value. Rows that several blocks emit are wrapped in 'if not exists' checks on MenuItemId, so the
 * first block to run inserts them and later blocks skip them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CalroVio.Enums;
using WelneTor.CommonSetup;
using CalroVio.Helpers;
using TellaDex.Helpers;

namespace WelneTor.Helpers
{
    /// <summary>
    /// The struct has no fields. Every instance, default(MenuScript) included, therefore returns
    /// the same text for the same SetupSession state. The methods only read SetupSession and the
    /// FVersion enum and build strings, so they can be called in any order and as often as needed
    /// without side effects.
    /// </summary>
    public struct MenuScript
    {
        /// <summary>
        /// Entry point that joins the blocks into one script. The result depends on
        /// SetupSession._IntegrationType, on SetupSession._LMode (read inside GetGenerealMenu) and
        /// on SetupSession._modulesList at call time, so the session must be filled first. The
        /// general block and the optional multi-currency block come first, then the module blocks
        /// in list order. Module rows name parents that earlier blocks create, so the statements
        /// are meant to run in the order they appear in the returned text.
        /// </summary>
        public string GetModuleWiseMenuScript()
        {
            // AppendLine puts Environment.NewLine after each block. This keeps the closing
            // parenthesis of one block's last VALUES row apart from the INSERT or IF keyword that
            // starts the next block.
            var _sb = new StringBuilder();

            // The general block must come first. The module blocks hang their top rows off ids it
            // creates: 1, 2 and 3 for the Masters, Transactions and Reports roots, 98 for
            // Settings, 99 for Tools, and 101 and 103 for the General and Inventory master groups.
            _sb.AppendLine(GetGenerealMenu());

            // Any positive integration type adds the currency, exchange-rate and pay-mode rows.
            // The same "> 0" test is repeated inside GetGenerealMenu and GetFIFinanceMenu, so one
            // session value switches all four places together. A value of zero or below leaves out
            // every integration-driven row, including the ZRA and EFRIS rows chosen in the
            // FI_Accounting case.
            if (SetupSession._IntegrationType > 0)
            {
                // The block checks each of its four ids before inserting. If this text runs
                // against a table that already holds some of them, only the missing ones are
                // added.
                _sb.AppendLine(GetMultiCurrencyMenu());
            }

            // The list is walked exactly as given. An empty list yields only the general block,
            // plus multi-currency when enabled. A null list makes foreach throw
            // NullReferenceException. A module listed twice gets its block appended twice, and on
            // the second pass only the rows inside 'if not exists' checks are skipped.
            foreach (var _module in SetupSession._modulesList)
            {
                // A new helper is created for every entry and is not kept between iterations. The
                // lookup below is its only use.
                EnumsDescHelper _e = new EnumsDescHelper();

                // Maps the description string held in the session list to a GALBEVIKModule value.
                // The result for an unrecognised description depends on
                // GetFIModuleEnumByDescription, but whatever value comes back, only the values
                // listed in the cases below add any text.
                var _galbeVikModule = _e.GetFIModuleEnumByDescription(_module);

                // The switch has no default branch. A module value without a case here adds
                // nothing, even if this struct has a builder for it.
                switch (_galbeVikModule)
                {
                    case GALBEVIKModule.FI_Accounting:
                        // The FI Accounting rows are appended before the ZRA rows because those
                        // rows use 190, 193 and 194, created here, as parents.
                        _sb.AppendLine(GetFIAccountingMenu());
                        // Chooses the integration menu. With type 0 neither ZRA nor EFRIS rows are
                        // added. A positive type other than FIntegration.EFRIS takes the ZRA
                        // branch. A type equal to FIntegration.EFRIS fails the inequality and
                        // falls to the else-if. Both branches exist only inside this case, so a
                        // module list without FI_Accounting never gets these rows, whatever the
                        // integration type is.
                        if (SetupSession._IntegrationType > 0 && SetupSession._IntegrationType != (int)FIntegration.EFRIS)
                        {
                            // GetZRAMenu writes its two settings rows without a guard. If
                            // FI_Accounting appeared twice in the list, these are the ZRA rows
                            // that would be written twice.
                            _sb.AppendLine(GetZRAMenu());
                            // This call must come before GetZRADeviceMenu. It creates the 195
                            // group that the device row names as its parent, together with the
                            // guarded purchase, sales and settings rows placed under 193, 194 and
                            // 195.
                            _sb.AppendLine(GetZRASmartInvoiceMenuDeviceMenu());
                            // Writes 9852 under 195 inside its own existence check, so a rerun or
                            // a second FI_Accounting entry does not add it again.
                            _sb.AppendLine(GetZRADeviceMenu());
                        }
                        else if (SetupSession._IntegrationType == (int)FIntegration.EFRIS)
                        {
                            // EFRIS uses its own Transactions group 217 and none of the ZRA ids.
                            // In this branch 195 and the 98xx ZRA settings rows are not written.
                            _sb.AppendLine(GetEFRISMenu());
                        }
                        break;

                    case GALBEVIKModule.CYRAREL:
                        // Besides its own tree, this block carries the guarded General rows 1225
                        // and 1685. That is why the position of CYRAREL relative to FI_Accounting
                        // and ERP in the list decides which block actually writes them.
                        _sb.AppendLine(GetCYRARELMenu());
                        break;

                    case GALBEVIKModule.CYRAREL_Production:
                        // The production rows point at 196 and 310 from the CYRAREL block. Whether
                        // those parents exist when these statements run depends on CYRAREL coming
                        // earlier in _modulesList, or already being present in dbo.Menu.
                        _sb.AppendLine(GetCYRARELProductionMenu());
                        break;

                    case GALBEVIKModule.CYRAREL_Procurement:
                        // Procurement has the same parent dependency on 196 and 310 as production.
                        _sb.AppendLine(GetCYRARELProcurementMenu());
                        break;

                    case GALBEVIKModule.FI_Finance:
                        // The Finance rows do not depend on FI_Accounting's tree. They build their
                        // own groups, 191 under Transactions and 299 under Reports, so this case
                        // can appear in the list with or without FI_Accounting.
                        _sb.AppendLine(GetFIFinanceMenu());
                        break;

                    case GALBEVIKModule.Soc_ERP:
                        // Societies ERP creates its own roots under 1, 2 and 3 and needs only the
                        // general block ahead of it.
                        _sb.AppendLine(GetSoc_ERPMenu());
                        break;

                    case GALBEVIKModule.Payroll:
                        // Payroll likewise builds its own roots 120, 220 and 355 and needs only
                        // the general roots.
                        _sb.AppendLine(GetPayrollMenu());
                        break;

                    case GALBEVIKModule.Auto_Service:
                        // The Auto Services block names all its columns and uses roots 111, 213
                        // and 319.
                        _sb.AppendLine(GetAutoServicesMenu());
                        break;

                    case GALBEVIKModule.Auto_Showroom:
                        // The Auto Showroom block has no Masters root. It creates 212 under
                        // Transactions and 318 under Reports.
                        _sb.AppendLine(GetAutoShowroomMenu());
                        break;

                    case GALBEVIKModule.ERP:
                        // The ERP block also carries the guarded 1685 and 1225 rows. When CYRAREL
                        // or FI_Accounting runs earlier in the list, its checks find those ids and
                        // skip them.
                        _sb.AppendLine(GetERPMenu());
                        break;

                    case GALBEVIKModule.FMCG:
                        // FMCG creates roots 324, 325 and 331 and the Settings child 989.
                        _sb.AppendLine(GetFMCGMenu());
                        break;
                }
            }

            // Worked trace: with _IntegrationType 0, _LMode "Offline" and a list of FI_Accounting
            // then CYRAREL, the text is the general rows without the online masters, then the FI
            // Accounting rows with the BOM check, then the CYRAREL rows. When the CYRAREL BOM
            // check runs, it finds 1225 already inserted and skips it, while its 1685 check
            // inserts Barcode Policy.
            return _sb.ToString();
        }

        /// <summary>
        ///GALBEVIKModule.FI_Accounting
        /// </summary>
        public string GetFIAccountingMenu()
        {
            // One INSERT with positional VALUES. Each row has ten values in the same order as the
            // explicit column list used by GetAutoServicesMenu, so the statement relies on
            // dbo.Menu's column order. The tree is 190 under Transactions with groups 192
            // Inventory, 193 Purchase and 194 Sales; 298 under Reports with 341-343 and 495; and
            // 987 under Settings holding the 815x rows. Each row takes either FVersion.Version1 or
            // Version3, and changing one row's member affects only that row.
            string _fiAccountsMenu = " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (190,'FI Accounting',0,2,'FI Accounting','FI Accounting','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (192, 'Inventory', 0, 190, 'FI Accounting', 'FI Accounting', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (193, 'Purchase', 0, 190, 'FI Accounting', 'FI Accounting', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (194, 'Sales', 0, 190, 'FI Accounting', 'FI Accounting', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (298, 'FI Accounting', 0, 3, 'FI Accounting', 'FI Accounting', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (341, 'Inventory', 0, 298, 'FI Accounting', 'FI Accounting', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (342, 'Purchase', 0, 298, 'FI Accounting', 'FI Accounting', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (343, 'Sales', 0, 298, 'FI Accounting', 'FI Accounting', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (495, 'Stock Reports', 0, 298, 'FI Accounting', 'FI Accounting', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (987,'FI Accounting Setup',0,98,'FI Accounting','FI Accounting','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8041, 'Opening Stock', 2, 192, 'FI Accounting', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8042,'Excess',2,192,'FI Accounting','Inventory','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8043, 'Shortages', 2, 192, 'FI Accounting', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8046, 'Stock Transfers', 2, 192, 'FI Accounting', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8150,'Simple Scheme',98,987,'FI Accounting','FI Accounting','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8152,'Combo Scheme',98,987,'FI Accounting','FI Accounting','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8153,'Static Barcode Printing',98,987,'FI Accounting','FI Accounting','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8154,'Ledger Reposting',98,987,'FI Accounting','FI Accounting','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8061, 'Stock Audit', 2, 192, 'FI Accounting', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8048, 'Stock Conversion', 2, 192, 'FI Accounting', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8050, 'Simple Production', 2, 192, 'FI Accounting', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8203, 'Stock Transfer To Branch', 2, 192, 'FI Accounting', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8205, 'Stock Received From Branch', 2, 192, 'FI Accounting', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8086, 'Purchase Orders', 2, 193, 'FI Accounting', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8088, 'Material Receipts', 2, 193, 'FI Accounting', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8089, 'Purchase Vouchers Against Material Receipts', 2, 193, 'FI Accounting', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8090, 'Purchase Vouchers', 2, 193, 'FI Accounting', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8092, 'Purchase Orders Cancellation', 2, 193, 'FI Accounting', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8094, 'Material Returns', 2, 193, 'FI Accounting', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8096, 'Purchase Returns', 2, 193, 'FI Accounting', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8123, 'Proforma Sales', 2, 194, 'FI Accounting', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (8126, 'Sales Orders', 2, 194, 'FI Accounting', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8128, 'Deliveries', 2, 194, 'FI Accounting', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8129, 'Sales Invoices Against Deliveries', 2, 194, 'FI Accounting', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8130, 'Sales Invoices', 2, 194, 'FI Accounting', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8132, 'Sales Orders Cancellation', 2, 194, 'FI Accounting', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8134, 'Delivery Returns', 2, 194, 'FI Accounting', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8136, 'Sales Returns', 2, 194, 'FI Accounting', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ") ";

            // BOM (1225) is guarded with "if not exists" because GetCYRARELMenu and GetERPMenu emit
            // the same row. Whichever licensed module runs first inserts it, and the others skip
            // it.
            string _barcodesMenu = @"if not exists(select MenuItemId from dbo.Menu Where MenuItemId = 1225)" + Environment.NewLine +
                @"Insert into dbo.Menu Values" + Environment.NewLine +
                @" (1225,'BOM',1,103,'General','General','',0,0, " + Convert.ToInt32(FVersion.Version1) + ")";

            // The guarded BOM statement is joined to the multi-row INSERT with a line break and
            // runs as a separate statement. The IF covers only the 1225 INSERT, never the FI
            // Accounting rows above it, so those are inserted whether or not BOM already exists.
            _fiAccountsMenu += Environment.NewLine + _barcodesMenu;

            // The returned text has no trailing line break. The dispatcher's AppendLine adds one
            // before the next block.
            return _fiAccountsMenu;

        }

        /// <summary>
        ///GALBEVIKModule.FI_Finance
        /// </summary>
        public string GetFIFinanceMenu()
        {
            // Builds the Finance tree: transactions under 191, reports under 299, and the report
            // groups 344-349 at the end of the VALUES list. 14691 and 14692 name 348 as parent and
            // come earlier in the list than 348 itself, but all of them belong to this single
            // INSERT statement. 13062, 13072, 14691 and 14692 carry hide flag 1, and the other
            // rows carry 0.
            string _fiFinanceMenu = " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (191,'FI Finance',0,2,'FI Finance','FI Finance','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (299, 'FI Finance', 0, 3, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (346, 'Statements', 0, 299, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8002, 'Party Receipts', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8003, 'Party Payments', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8004, 'Cash Receipts', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8005, 'Cash Payments', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8008, 'Bank Receipts', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8009, 'Bank Payments', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8012, 'Book Expenses', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8014, 'Book Incomes', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8016, 'Journal Entries', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8018, 'Contra Entries', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8022, 'Supplier Debit Notes', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8023, 'Supplier Credit Notes', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8024, 'Customer Credit Notes', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8025, 'Customer Debit Notes', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8028, 'Opening Balances', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8030, 'BRS', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8039, 'Receivables Payables SetOff', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "),  " + Environment.NewLine +
                " (13051, 'Trial Balance', 3, 346, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (13061, 'Profit and Loss', 3, 346, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (13062,'Profit and Loss Std',3,346,'FI Finance','FI Finance','',0,1," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (13065, 'Trading and Profit and Loss', 3, 346, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (13071, 'Balance Sheet', 3, 346, 'FI Finance', 'FI Finance', '',0, 0, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (13072, 'Balance Sheet Std',3,346,'FI Finance','FI Finance','',0, 1, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (14691, 'Customer Outstanding Followup Report', 3, 348, 'FI Finance', 'FI Finance', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (14692, 'Customer Outstanding BillWise Detailed Report', 3, 348, 'FI Finance', 'FI Finance', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (344,'Tax Reports',0,299,'FI Finance','FI Finance','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (345,'Listing Reports',0,299,'FI Finance','FI Finance','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (347,'Ledger',0,299,'FI Finance','FI Finance','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (348,'Balances',0,299,'FI Finance','FI Finance','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (349,'Books',0,299,'FI Finance','FI Finance','',0,0," + Convert.ToInt32(FVersion.Version1) + ")";

            // Feeds the hide column of five GST rows: 3170, 3183, 3184, 3185 and 3186. At 0 they
            // are written as visible. Changing it to 1 would hide those five, while 3172 and 3173
            // stay at their literal 1 and are unaffected by this variable.
            int _tBoxHide = 0;

            // This is a second INSERT statement, not more rows in the first one. Every row hangs
            // under 344 Tax Reports, which the first statement creates, so this text has to follow
            // it.
            var _taxesMenu = " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (3170,'Party GST Return Filing Details',3,344,'FI Finance','FI Finance','',0," + _tBoxHide + "," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (3172,'GSTR1 Validations',3,344,'FI Finance','FI Finance','',0,1," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (3173,'GSTR2 Validations',3,344,'FI Finance','FI Finance','',0,1," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (3183,'GSTR3B',3,344,'FI Finance','FI Finance','',0," + _tBoxHide + "," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (3184,'GSTR1',3,344,'FI Finance','FI Finance','',0," + _tBoxHide + "," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (3185,'GSTR2',3,344,'FI Finance','FI Finance','',0," + _tBoxHide + "," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (3186,'GSTR9',3,344,'FI Finance','FI Finance','',0," + _tBoxHide + "," + Convert.ToInt32(FVersion.Version1) + ")";

            // A line break separates the two statements so the second INSERT does not run into the
            // closing parenthesis of the first.
            _fiFinanceMenu += Environment.NewLine + _taxesMenu;

            // Same positive-integration test as in the dispatcher. With type 0, 8034 is left out
            // and group 191 keeps the twenty transaction rows written by the first statement.
            if (SetupSession._IntegrationType > 0)
            {
                // The single row 8034 goes under 191, the Finance transactions group from the
                // first statement. It is a third, separate INSERT.
                string _trailBalMenu = " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                    " (8034, 'Book Exchange Fluctuation', 2, 191, 'FI Finance', 'FI Finance', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ") ";

                // Appended last, so the text is: main Finance INSERT, then the tax INSERT, then
                // this one.
                _fiFinanceMenu += Environment.NewLine + _trailBalMenu;
            }

            // Returned without a trailing line break. The dispatcher adds it.
            return _fiFinanceMenu;
        }

        /// <summary>
        ///GALBEVIKModule.DALDEFEN
        /// </summary>
        public string GetDALDEFENMenu()
        {
            // Builds an DALDEFEN module block. The dispatcher has no case that calls it, so running
            // setup through GetModuleWiseMenuScript never emits it.
            string _daldefenMenu = " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (218,'DALDEFEN',0,2,'DALDEFEN','DALDEFEN','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (251, 'Inventory', 0, 218, 'DALDEFEN', 'DALDEFEN', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (252, 'Purchase', 0, 218, 'DALDEFEN', 'DALDEFEN', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (253, 'Sales', 0, 218, 'DALDEFEN', 'DALDEFEN', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (350, 'DALDEFEN', 0, 3, 'DALDEFEN', 'DALDEFEN', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (351, 'Inventory', 0, 350, 'DALDEFEN', 'DALDEFEN', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (352, 'Purchase', 0, 350, 'DALDEFEN', 'DALDEFEN', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (353, 'Sales', 0, 350, 'DALDEFEN', 'DALDEFEN', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (986, 'DALDEFEN Setup', 0, 98, 'DALDEFEN', 'DALDEFEN', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9351, 'Opening Stock', 2, 251, 'DALDEFEN', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9352, 'Stock Audit', 2, 251, 'DALDEFEN', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (9353, 'Shortages', 2, 251, 'DALDEFEN', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9357, 'Stock Transfers', 2, 251, 'DALDEFEN', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9358, 'Stock Transfer To Branch', 2, 251, 'DALDEFEN', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (9359, 'Stock Received From Branch', 2, 251, 'DALDEFEN', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (9364, 'Purchase Orders', 2, 252, 'DALDEFEN', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9366, 'Material Receipts', 2, 252, 'DALDEFEN', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9368, 'Purchase Vouchers', 2, 252, 'DALDEFEN', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9370, 'Purchase Orders Cancellation', 2, 252, 'DALDEFEN', 'Purchase', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9372, 'Material Returns', 2, 252, 'DALDEFEN', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9374, 'Purchase Returns', 2, 252, 'DALDEFEN', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9380, 'Proforma Sales', 2, 253, 'DALDEFEN', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9382, 'Sales Orders', 2, 253, 'DALDEFEN', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9384, 'Deliveries against Sales', 2, 253, 'DALDEFEN', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9386, 'Sales Invoices', 2, 253, 'DALDEFEN', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9389, 'Sales Orders Cancellation', 2, 253, 'DALDEFEN', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9391, 'Delivery Returns', 2, 253, 'DALDEFEN', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9393, 'Sales Returns', 2, 253, 'DALDEFEN', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9395, 'Card Settlements', 2, 253, 'DALDEFEN', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9398,'DALDEFEN Schemes',98,986,'DALDEFEN','DALDEFEN','',0,0," + Convert.ToInt32(FVersion.Version1) + ")";
            // The block puts 251-253 under 218 and 351-353 under 350, plus 986 under Settings with
            // 9398 as its only child. It contains no guarded rows, so every id in it is inserted
            // unconditionally whenever this text runs.
            return _daldefenMenu;
        }

        /// <summary>
        /// Builds one unguarded INSERT for the Societies ERP tree: 615 under Masters (1), 616 under
        /// Transactions (2) and 617 under Reports (3). 616 holds the Loans, Deposits and
        /// Authorizations groups (618, 620, 625). 617 holds Loans, Deposits, Members and Ledger
        /// report groups (619, 621, 623, 624), and of these only 619 gets a child here.
        /// </summary>
        public string GetSoc_ERPMenu()
        {
            // The master items 6001-6028 sit directly under 615 with type 1. The transaction items
            // use type 2 under 618, 620 or 625, and their SubModule value repeats the group name:
            // 'Loans', 'Deposits' or 'Authorizations'.
            string _soclMenu = "Insert into dbo.Menu values " + Environment.NewLine +
                " (615,'Societies ERP',0,1,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (616,'Societies ERP',0,2,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (617,'Societies ERP',0,3,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (618,'Loans',0,616,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (619,'Loans',0,617,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (620,'Deposits',0,616,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (621,'Deposits',0,617,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (623,'Members',0,617,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (624,'Ledger',0,617,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (625,'Authorizations',0,616,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6001,'Members Creation',1,615,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6012,'Societies Configuration',1,615,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6014, 'Member Openings', 1, 615, 'Societies ERP', 'Societies ERP', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6016, 'Loan Openings', 1, 615, 'Societies ERP', 'Societies ERP', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6022,'Deposit Openings',1,615,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6023,'Charges Details Import',1,615,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6024,'Ornament Details Import',1,615,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6026,'Deposit Details Import',1,615,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6028,'Accounts Ledger Import',1,615,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6101,'Loans',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6103,'Bank Payments',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6104,'Cash Payments',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6106,'Loan Interest Calculations',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6107,'Loan Receipts',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6109,'Bank Receipts',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6110,'Cash Receipts',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6111,'Transfers',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6113,'Additional Shares',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6115,'Share Transfers',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6117,'Share Withdrawals',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6118, 'Loan Top Up',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6119,'Notices',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6120,'Deposits',2,620,'Societies ERP','Deposits','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6122,'Deposits Interest Calculations',2,620,'Societies ERP','Deposits','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6124,'Deposits Account Closing',2,620,'Societies ERP','Deposits','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6126,'Share Dividend',2,618,'Societies ERP','Loans','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6140,'Pending Authorizations',2,625,'Societies ERP','Authorizations','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6142,'Delete Authorize And UnAuthorize Vouchers',2,625,'Societies ERP','Authorizations','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6143,'Dues List Report',3,619,'Societies ERP','Societies ERP','',0,0," + Convert.ToInt32(FVersion.Version1) + ")";


            // Returned as one statement with no trailing line break.
            return _soclMenu;
        }

        /// <summary>
        /// Return Payroll Menu
        /// </summary>
        public string GetPayrollMenu()
        {
            // Payroll builds 120 under Masters, 220 under Transactions and 355 under Reports.
            // Master groups 431-441 hang off 120, transaction groups 451-465 off 220, and each
            // leaf names its group id as parent. The hide column is mostly written as a quoted '0'
            // or '1' and in a few rows as a bare number. The quoted values depend on the database
            // converting them to the column's type.
            string _payrollMenu = "INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (120, 'Payroll', 0, 1, 'Payroll', 'Payroll','',0,'0', " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (220, 'Payroll', 0, 2 ,'Payroll','Payroll','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (355, 'Payroll', 0, 3, 'Payroll', 'Payroll', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (431,'Setup' ,0 ,120, 'Payroll', 'Setup','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (433, 'Attendance' ,0, 120, 'Payroll' ,'Attendance','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (435, 'Leaves' ,0, 120, 'Payroll', 'Leaves','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (437, 'Remuneration' ,0, 120, 'Payroll' ,'Remuneration','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (439, 'Employees Info' ,0, 120 ,'Payroll', 'Employees Info','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (441, 'Others' ,0, 120, 'Payroll', 'Others','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (451, 'Employee' ,0, 220, 'Payroll', 'Employee','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (453, 'Leaves' ,0, 220, 'Payroll', 'Leaves','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (455, 'Attendance' ,0, 220, 'Payroll', 'Attendance','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (457, 'Payslip' ,0, 220, 'Payroll', 'Payslip','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (459, 'Loans' ,0, 220, 'Payroll' ,'Loans','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (461, 'Advances' ,0, 220 ,'Payroll', 'Advances','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (463, 'Others ',0, 220, 'Payroll', 'Others','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (465, 'Gratuity' ,0, 220, 'Payroll', 'Gratuity','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1703, 'Pay Locations',1, 431 ,'Payroll', 'PayRoll','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1705, 'Periodicities',1, 431 ,'Payroll', 'PayRoll','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1706, 'Pay Periods',1, 431 ,'Payroll', 'PayRoll','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1707, 'Payroll Years',1, 431 ,'Payroll', 'PayRoll','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1709, 'Holiday Lists',1, 431 ,'Payroll', 'PayRoll','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1712, 'Attendance Types',1, 433 ,'Payroll', 'PayRoll','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1713, 'Shifts',1, 433 ,'PayRoll', 'Payroll','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1716, 'Leave Types',1, 435 ,'Payroll', 'PayRoll','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1717, 'Leave Structure',1, 435 ,'Payroll', 'PayRoll','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1721, 'Pay Component Types',1, 437 ,'Payroll', 'PayRoll','',0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1722, 'Pay Components',1, 437 ,'Payroll', 'PayRoll','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1723, 'Pay Structures',1, 437 ,'Payroll', 'PayRoll','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1730, 'Designations',1, 439 ,'Payroll', 'PayRoll','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1734, 'Employees',1, 439 ,'Payroll', 'PayRoll','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2702, 'Leave Openings', 2 ,451 ,'Payroll', 'Employee','' , 0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2703, 'Employee Opening Info - Bulk', 2, 451, 'Payroll', 'Employee','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2705, 'Salary Revisions', 2, 451, 'Payroll' ,'Employee','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2706, 'Employment Revisions', 2, 451, 'Payroll', 'Employee','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2707,'Assign Salaries',2,451,'Payroll','Employee','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2708, 'Assign Holiday List', 2, 451 ,'Payroll', 'Employee','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2710, 'Resignation Info', 2, 451 ,'Payroll', 'Employee','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2711, 'Relieving Info', 2 ,451, 'Payroll', 'Employee','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2714,'Revise Emp Leave Entitlements', 2, 453, 'Payroll', 'Leaves','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2715,'Leave Applications', 2, 453, 'Payroll', 'Leaves' ,'', 0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2716,'Process Leave Applications', 2, 453 ,'Payroll', 'Leaves','',  0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2717,'Detailed Leaves', 2 ,453 ,'Payroll', 'Leaves','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2718,'Leave Encashment', 2, 453 ,'Payroll', 'Leaves','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2721,'Daily Attendance', 2 ,455, 'Payroll' ,'Attendance' ,'', 0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2722,'Periodic-Attendance & Leaves', 2, 455 ,'Payroll', 'Attendance','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2723,'Import Attendance', 2, 455, 'Payroll', 'Attendance','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2726,'Generate Payslip', 2, 457, 'Payroll', 'Payslip','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2725,'Assign Loss Of Pay', 2, 457, 'Payroll' ,'Payslip','',  0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2727,'Generate Bulk Payslip', 2, 457, 'Payroll' ,'Payslip','',  0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2728,'Over Time', 2, 457 ,'Payroll', 'Payslip' ,'', 0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2730,'Adhoc Earning And Deductions',2,457,'Payroll','Payslip','',0,'0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2731,'Opening Loans', 2, 459 ,'Payroll', 'Loans','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2732,'Loans Granted', 2, 459 ,'Payroll', 'Loans','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2733,'Loans to Deduct', 2, 459, 'Payroll', 'Loans','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2735,'Opening Advances', 2, 461, 'Payroll', 'Advances','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2736,'Advance To Deduct', 2, 461 ,'Payroll', 'Advances','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2738,'Adhoc - Payments', 2 ,463, 'Payroll', 'Others','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (2741,'Gratuity', 2, 465 ,'Payroll', 'Gratuity','',  0,'1'," + Convert.ToInt32(FVersion.Version1) + ")";

            // Returned as one statement with no trailing line break.
            return _payrollMenu;
        }

        /// <summary>
        ///GALBEVIKModule.AUTOSERVICES
        /// </summary>
        public string GetAutoServicesMenu()
        {
            // This INSERT names all ten columns, so its values bind by name and not by dbo.Menu's
            // column order. Masters sit under 111 with module 'Auto'. Transactions sit under 213,
            // and the report root 319 has module 'Auto Service'. 2990 and 2994 are inserted with
            // hide flag 1, and every other row with 0.
            string _autoServicesMenu = "Insert Into dbo.Menu(MenuItemId,MenuItemName,MenuItemTypeId,MenuItemParentId,Module,SubModule,MenuItemCaption,MenuItemOrder,MenuItemHide,FVersion)  Values " + Environment.NewLine +
                " (111,'Auto',0,1,'Auto','Auto Services','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (213,'Auto Service',0,2,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (319,'Auto Service',0,3,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1940,'Vehicle Models',1,111,'Auto','Auto Services','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1942,'Vehicles',1,111,'Auto','Auto Services','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1951,'Service Schedule',1,111,'Auto','Auto Services','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1958,'Service Executives',1,111,'Auto','Auto Services','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2951,'Service Appointments',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2953,'Service Estimations',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2955,'Jobcard Bookings',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2956,'Spares Request',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2957,'Spares Issues',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2959,'Spares Returns',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2961,'Jobcard Invoices',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2963,'Service Appointments Cancellation',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2967,'Warranty Claim',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2969,'Warranty Claims Receipts',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2971,'Vehicle Service Receipts',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2976,'FeedBack From Customer',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2990, 'Jobcard Proforma Invoices', 2, 213, 'Auto Service', 'Auto Service', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2994, 'Jobcard Invoice Returns', 2, 213, 'Auto Service', 'Auto Service', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2992,'Jobcard Booking Cancellation',2,213,'Auto Service','Auto Service','',0,0," + Convert.ToInt32(FVersion.Version1) + ")";

            // Returned without a trailing line break.
            return _autoServicesMenu;
        }

        /// <summary>
        ///GALBEVIKModule.AUTOSHOWROOM
        /// </summary>
        public string GetAutoShowroomMenu()
        {
            // Also uses an explicit column list. Transactions group 212 has five sub-groups: 267
            // Auto CRM, 268 Inventory, 269 Purchase, 270 PDI and 271 Sales. Reports group 318 has
            // 418-423. The VALUES list is not in id order, which changes nothing because every row
            // belongs to this one statement.
            string _showroomMenu = "insert into dbo.Menu(MenuItemId,MenuItemName,MenuItemTypeId,MenuItemParentId,Module,SubModule,MenuItemCaption,MenuItemOrder,MenuItemHide,FVersion) values " + Environment.NewLine +
                " (212,'Auto Showroom',0,2,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (268, 'Inventory', 0, 212, 'Auto Showroom', 'Auto Showroom', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (267,'Auto CRM',0,212,'Auto Showroom','Auto Showroom','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (269,'Purchase',0,212,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (270,'PDI',0,212,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (271,'Sales',0,212,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (318,'Auto Showroom',0,3,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (418,'Inventory',0,318,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (419,'Purchase',0,318,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (420,'PDI',0,318,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (421,'Sales',0,318,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (422,'Stock Reports',0,318,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (423,'CRM Reports',0,318,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2902, 'Vehicle Opening Stock', 2, 268, 'Auto Showroom', 'Auto Showroom', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2910,'Vehicle Purchase Vouchers',2,269,'Auto Showroom','Auto Showroom','', 0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2904, 'Vehicle Stock Search Report', 3, 418, 'Auto Showroom', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2906,'Vehicle Purchase Orders',2,269,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2908,'Vehicle Receipts',2,269,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2909,'Vehicle Purchase Voucher Against Receipts',2,269,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2912,'Vehicle Purchase Orders Cancellation',2,269,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2914,'Vehicle Receipts Returns',2,269,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2916,'Vehicle Purchase Returns',2,269,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2920,'PDI Jobcard Bookings',2,270,'Auto Showroom','PDI','', 0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2921, 'PDI Spares Issues', 2, 270, 'Auto Showroom', 'PDI', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2922, 'PDI Spares Returns', 2, 270, 'Auto Showroom', 'PDI', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2923, 'Close PDI Jobcard', 2, 270, 'Auto Showroom', 'PDI', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2924, 'PDI Claim Sent', 2, 270, 'Auto Showroom', 'PDI', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2925, 'PDI Claim Received', 2, 270, 'Auto Showroom', 'PDI', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2945,'Vehicle Transfers',2,268,'Auto Showroom','Auto Showroom','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2946,'Vehicle Transfer To Branch',2,268,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2947,'Vehicle Received From Branch',2,268,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2929,'Vehicle Proforma',2,271,'Auto Showroom','Auto Showroom','', 0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2931,'Vehicle Bookings',2,271,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2933,'Vehicle Allotment',2,271,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2935,'Vehicle Sales Invoices',2,271,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2936,'Vehicle Gate Pass',2,271,'Auto Showroom','Sales','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2937,'Vehicle Bookings Cancellation',2,271,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2939,'Vehicle Allotment Returns',2,271,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2941,'Vehicle Sales Returns',2,271,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (6002,'Sales Enquiries',2,267,'Auto Showroom','Auto Showroom','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (6003, 'Open Sales Enquiries', 3, 267, 'Auto Showroom', 'Auto Showroom', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")";

            // Returned without a trailing line break.
            return _showroomMenu;
        }

        /// <summary>
        ///GALBEVIKModule.CYRAREL
        /// </summary>
        public string GetCYRARELMenu()
        {
            // Two of the rows belong to 'General' (1117 Salesman and 1685 Barcode Policy). 1117 is
            // inserted without a guard. 1685 is added below only if it is missing, because
            // GetERPMenu emits the same row.
            string _cyrarelMenu = " Insert into dbo.Menu Values " + Environment.NewLine +
                " (196, 'CYRAREL', 0, 2, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (201, 'TR Purchase', 0, 196, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (210, 'CYRAREL', 0, 1, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (197, 'Inventory', 0, 196, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (198, 'Purchase', 0, 196, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (199, 'Sales', 0, 196, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (310, 'CYRAREL', 0, 3, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (490, 'Inventory', 0, 310, 'CYRAREL', 'CYRAREL', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (491, 'Purchase', 0, 310, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (492, 'Sales', 0, 310, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (493, 'Stock Reports', 0, 310, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (494, 'MIS', 0, 310, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (496,'TR Purchase',0,310,'CYRAREL','CYRAREL','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1117,'Salesman',1,101,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8403,'CYRAREL Void Sales Report',3,492,'CYRAREL','CYRAREL','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8405,'Barcodes Masters',1,210,'CYRAREL','CYRAREL','Batch / Barcode',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8241,'Opening Stock',2,197,'CYRAREL','Inventory','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (8243, 'Shortages', 2, 197, 'CYRAREL', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8244,'Excess',2,197,'CYRAREL','Inventory','',0,0," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (8246, 'Stock Transfers', 2, 197, 'CYRAREL', 'Inventory', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8251, 'Stock Transfer To Branch', 2, 197, 'CYRAREL', 'Inventory', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8253, 'Stock Received From Branch', 2, 197, 'CYRAREL', 'Inventory', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8255, 'Stock Transfer To Bin', 2, 197, 'CYRAREL', 'Inventory', '', 0, 1," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8256, 'Stock Received From Bin', 2, 197, 'CYRAREL', 'Inventory', '', 0, 1," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8260, 'Stock Planning', 2, 197, 'CYRAREL', 'Inventory', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8261, 'Stock Audit Execution', 2, 197, 'CYRAREL', 'Inventory', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8262, 'Stock Audit', 2, 197, 'CYRAREL', 'Inventory', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8263, 'Simple Production', 2, 197, 'CYRAREL', 'Inventory', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8272,'Purchase Voucher Without Inventory',2,201,'CYRAREL','Purchase','',0,1," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8273,'Gate In Entry',2,201,'CYRAREL','Purchase','',0,1," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8275,'Transport Parcel Receipts',2,201,'CYRAREL','Purchase','',0,1," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8276,'TR MRN',2,201,'CYRAREL','Purchase','',0,1," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8286, 'Purchase Orders', 2, 198, 'CYRAREL', 'Purchase', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8288, 'Material Receipts', 2, 198, 'CYRAREL', 'Purchase', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8289, 'Purchase Vouchers Against Material Receipts', 2, 198, 'CYRAREL', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8290, 'Purchase Vouchers', 2, 198, 'CYRAREL', 'Purchase', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8292, 'Purchase Orders Cancellation', 2, 198, 'CYRAREL', 'Purchase', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8294, 'Material Returns', 2, 198, 'CYRAREL', 'Purchase', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8296, 'Purchase Returns', 2, 198, 'CYRAREL', 'Purchase', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8326, 'Sales Orders', 2, 199, 'CYRAREL', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8323, 'Proforma Sales', 2, 199, 'CYRAREL', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8328, 'Deliveries', 2, 199, 'CYRAREL', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8329, 'POS Against Deliveries', 2, 199, 'CYRAREL', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (8330, 'POS', 2, 199, 'CYRAREL', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8331, 'Deliveries Against POS', 2, 199, 'CYRAREL', 'Sales', '', 0, 1," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8332, 'Sales Orders Cancellation', 2, 199, 'CYRAREL', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8334, 'Delivery Returns', 2, 199, 'CYRAREL', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8335, 'SPOS', 2, 199, 'CYRAREL', 'Sales', '', 0, 1," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8336, 'POS Returns', 2, 199, 'CYRAREL', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8338, 'Card And UPI Settlements', 2, 199, 'CYRAREL', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8339, 'FUSIL POS', 2, 199, 'CYRAREL', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8400, 'CYRAREL Stock Search Report', 3, 490, 'CYRAREL', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " +
                " (8404, 'CYRAREL Detailed Barcode History Report', 3, 493, 'CYRAREL', 'Inventory', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + "), " +
                " (8406, 'CYRAREL Bin Wise Current Stock Balances Report', 3, 493, 'CYRAREL', 'Inventory', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + "), " +
                " (14368, 'CYRAREL Pending Holded Transactions Report', 3, 492, 'CYRAREL', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " +
                " (984, 'CYRAREL Setup', 0, 98, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9982, 'CYRAREL Rate Conversion', 98, 984, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9983, 'CYRAREL Settings', 98, 984, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9984, 'CYRAREL Adhoc Sales', 98, 984, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9985, 'Current Stock Regeneration', 98, 984, 'CYRAREL', 'CYRAREL', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9986, 'Adhoc Reposting',98,984,'CYRAREL','CYRAREL','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9987, 'Create Batch Or Barcode Master Data In Main Server',98,984,'CYRAREL','CYRAREL','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9988, 'Advance Adhoc Reposting',98,984,'CYRAREL','CYRAREL','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (14736, 'CYRAREL Barcode Rename', 3, 490, 'CYRAREL', 'Inventory', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (14737, 'CYRAREL Barcode Rates Updation', 3, 490, 'CYRAREL', 'Inventory', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (14738, 'CYRAREL Barcode Attributes Updation', 3, 490, 'CYRAREL', 'Inventory', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (14739, 'CYRAREL Barcode Disc Rate Updation', 3, 490, 'CYRAREL', 'Inventory', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (14740, 'CYRAREL Barcode WSP Updation', 3, 490, 'CYRAREL', 'Inventory', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (14741, 'CYRAREL Barcode OSP Updation', 3, 490, 'CYRAREL', 'Inventory', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9989,'Schemes',98,984,'CYRAREL','CYRAREL','',0,0," + Convert.ToInt32(FVersion.Version1) + ")";

            // All three copies of this statement must keep the same id, 1225, in both the check
            // and the row. If one copy changed only its row id, its check would no longer match
            // what the other copies insert.
            var _barcodesMenu = @"if not exists(select MenuItemId from dbo.Menu Where MenuItemId = 1225)" + Environment.NewLine +
                    @"Insert into dbo.Menu Values" + Environment.NewLine +
                    @" (1225,'BOM',1,103,'General','General','',0,0, " + Convert.ToInt32(FVersion.Version1) + ")";

            // Takes the 1685 text from the shared helper, so CYRAREL and ERP write the same row
            // and the same check.
            var _barcodePolicyMenu = GetBarcodePolicyMenu();

            // Two line breaks follow the last VALUES row, and one more separates the two guarded
            // statements. Each IF therefore starts on its own line after the closing parenthesis
            // before it, and each guards only its own INSERT.
            _cyrarelMenu += Environment.NewLine + Environment.NewLine + _barcodesMenu + Environment.NewLine + _barcodePolicyMenu;

            // The text ends with the Barcode Policy INSERT and no trailing line break.
            return _cyrarelMenu;
        }

        /// <summary>
        /// FIModule.CYRAREL_Production
        /// </summary>
        public string GetCYRARELProductionMenu()
        {
            // Attaches production under the CYRAREL roots 196 and 310, so it expects GetCYRARELMenu's rows
            // to be present. The last row's FVersion is written as a literal 1 and not taken from
            // the enum.
            string _cyrarelProdMenu = "Insert into dbo.Menu " + Environment.NewLine +
                " (MenuItemId,MenuItemName,MenuItemTypeId,MenuItemParentId,Module,SubModule,MenuItemCaption,MenuItemOrder,MenuItemHide,FVersion)  Values  " + Environment.NewLine +
                " (202, 'Production', 0, 196, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (497, 'Production', 0, 310, 'CYRAREL', 'CYRAREL', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8301, 'Production Planning', 2, 202, 'CYRAREL', 'Production', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8302, 'Production Indent', 2, 202, 'CYRAREL', 'Production', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8303, 'Issues To Production', 2, 202, 'CYRAREL', 'Production', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8304, 'Additional Issues And Damage Receipts For Production', 2, 202, 'CYRAREL', 'Production', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8305, 'Receipts From Production', 2, 202, 'CYRAREL', 'Production', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8306, 'Finished Good Receipts', 2, 202, 'CYRAREL', 'Production', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8307, 'Production Closing', 2, 202, 'CYRAREL', 'Production', '', 0, 0, 1)";

            // Returned without a trailing line break. It carries no guarded rows, so a rerun tries
            // every id again.
            return _cyrarelProdMenu;
        }

        /// <summary>
        /// FIModule.CYRAREL_Procurement
        /// </summary>
        public string GetCYRARELProcurementMenu()
        {
            // Like production, this hangs off the CYRAREL roots 196 and 310. The last row's FVersion
            // is also a literal 1.
            string _cyrarelProcMenu = "Insert into dbo.Menu " + Environment.NewLine +
                " (MenuItemId,MenuItemName,MenuItemTypeId,MenuItemParentId,Module,SubModule,MenuItemCaption,MenuItemOrder,MenuItemHide,FVersion)  Values  " + Environment.NewLine +
                " (203,'Procurement',0,196,'CYRAREL','CYRAREL','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (498,'Procurement',0,310,'CYRAREL','CYRAREL','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8311,'Purchase Indent',2,203,'CYRAREL','Procurement','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8312,'Purchase Indent Authorizations',2,203,'CYRAREL','Procurement','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8313,'Purchase Indent Auth Close',2,203,'CYRAREL','Procurement','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8314,'Purchase Indent Close',2,203,'CYRAREL','Procurement','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8315,'Purchase Enquiry',2,203,'CYRAREL','Procurement','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8316,'Purchase Enquiry Authorizations',2,203,'CYRAREL','Procurement','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8317,'Purchase Quotation',2,203,'CYRAREL','Procurement','',0,0, " + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8318,'Purchase Quotation Authorizations',2,203,'CYRAREL','Procurement','',0,0,1)";

            // Returned without a trailing line break. Like production, it has no existence checks.
            return _cyrarelProcMenu;
        }

        /// <summary>
        ///GALBEVIKModule.ERP
        /// </summary>
        public string GetERPMenu()
        {
            // Builds ERP: transactions root 650 and reports root 660, Inventory/Purchase/Sales
            // groups 651-653 and 661-663, Production groups 200 and 400, and setup group 988 under
            // Settings. In the Inventory group the order column runs from 1 to 10, with 8254 and
            // 8610 both at 10. Most other rows leave it at 0, but 8504 uses 6. 1226 goes under the
            // General Inventory masters group 103 with hide flag 1.
            string _erpMenu = "Insert into dbo.Menu " + Environment.NewLine +
                " (MenuItemId,MenuItemName,MenuItemTypeId,MenuItemParentId,Module,SubModule,MenuItemCaption,MenuItemOrder,MenuItemHide,FVersion)  Values  " + Environment.NewLine +
                " (650,'ERP',0,2,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (660,'ERP',0,3,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (664,'Stock Reports',0,660,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (665,'MIS',0,660,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (651,'Inventory',0,650,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (652,'Purchase',0,650,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (653,'Sales',0,650,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (661,'Inventory',0,660,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (662,'Purchase',0,660,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (663,'Sales',0,660,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8601,'Opening Stock',2,651,'ERP','Inventory','',1,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8602,'Shortages',2,651,'ERP','Inventory','',2,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8603,'Excess',2,651,'ERP','Inventory','',3,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8604,'Stock Transfers',2,651,'ERP','Inventory','',4,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8605,'Stock Transfer To Branch',2,651,'ERP','Inventory','',5,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8606,'Stock Received From Branch',2,651,'ERP','Inventory','',6,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8254,'Stock Production',2,651,'ERP','Inventory','',10,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8607,'Stock Planning',2,651,'ERP','Inventory','',7,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8608,'Stock Audit Execution',2,651,'ERP','Inventory','',8,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8609,'Stock Audit',2,651,'ERP','Inventory','',9,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8610,'Static Batch Updation',2,651,'ERP','Inventory','',10,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8611,'Purchase Orders',2,652,'ERP','Purchase','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8612,'Material Receipts',2,652,'ERP','Purchase','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8613,'Purchase Vouchers Against Material Receipts',2,652,'ERP','Purchase','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8614,'Purchase Voucher',2,652,'ERP','Purchase','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8615,'Purchase Orders Cancellation',2,652,'ERP','Purchase','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8616,'Material Returns',2,652,'ERP','Purchase','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8617,'Purchase Returns',2,652,'ERP','Purchase','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8621,'Proforma Sales',2,653,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8622,'Sales Orders',2,653,'ERP','Sales','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8623,'Delivery Note',2,653,'ERP','Sales','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8624,'POS Against Delivery Note',2,653,'ERP','Sales','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8625,'POS',2,653,'ERP','Sales','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8626,'Sales Orders Cancellation',2,653,'ERP','Sales','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8627,'Delivery Returns',2,653,'ERP','Sales','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8628,'POS Returns',2,653,'ERP','Sales','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8629,'POS Returns Against POS',2,653,'ERP','Sales','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8401,'Stock Production Serial No Updation Report',3,661,'ERP','Inventory','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8402,'ERP Stock Search Report',3,661,'ERP','Inventory','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (200,'Production',0,650,'ERP','Production','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (400,'Production',0,660,'ERP','Production','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8501,'Production Planning',2,200,'ERP','Production','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8502,'Production Indent',2,200,'ERP','Production','',0 ,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8503,'Issues To Production',2,200,'ERP','Production','',0 ,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8504,'Additional Issues And Damage Receipts For Production', 2, 200, 'ERP', 'Production', '', 6, 1," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8505,'Receipts From Production',2,200,'ERP','Production','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8506,'Finished Good Receipts', 2, 200, 'ERP', 'Production', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8507,'Production Closing',2,200,'ERP','Production','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (988,'ERP Setup',0,98,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8631,'ERP Rate Conversion',98,988,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8632,'ERP Exchange Days Setup',98,988,'ERP','ERP','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1226,'Production Stages',1,103,'ERP','ERP','',0,1," + Convert.ToInt32(FVersion.Version1) + ")";

            // GetCYRARELMenu inserts 1685 through the same guarded statement.
            var _barcodePolicyMenu = GetBarcodePolicyMenu();

            // The text matches the BOM statement used by FI Accounting and CYRAREL, so whichever
            // of the three runs first writes 1225.
            string _barcodesMenu = @"if not exists(select MenuItemId from dbo.Menu Where MenuItemId = 1225)" + Environment.NewLine +
                @"Insert into dbo.Menu Values" + Environment.NewLine +
                @" (1225,'BOM',1,103,'General','General','',0,0, " + Convert.ToInt32(FVersion.Version1) + ")";

            // Here the policy check comes before the BOM check, the reverse of GetCYRARELMenu.
            // Each IF guards a single INSERT on its own id, so this order does not change which
            // rows end up in the table.
            _erpMenu += Environment.NewLine + _barcodePolicyMenu + Environment.NewLine + _barcodesMenu;

            // The text ends with the BOM INSERT and no trailing line break.
            return _erpMenu;
        }

        /// <summary>
        /// Inserts 1685 Barcode Policy only if it is missing, so GetCYRARELMenu and GetERPMenu
        /// can both emit it.
        /// </summary>
        private static string GetBarcodePolicyMenu()
        {
            // A T-SQL IF without BEGIN/END governs only the one statement after it, here the
            // INSERT of 1685. Anything a caller appends after this text is not covered by the
            // check. The method is static and depends only on the FVersion enum, so every call
            // returns the same text.
            return @"if not exists(select MenuItemId from dbo.Menu Where MenuItemId = 1685)" + Environment.NewLine +
                @"Insert into dbo.Menu Values" + Environment.NewLine +
                @" (1685, 'Barcode Policy', 1, 99, 'General', 'General', '', 0, '0', " + Convert.ToInt32(FVersion.Version1) + ")";
        }

        /// <summary>
        ///GALBEVIKModule.FMCG
        /// </summary>
        public string GetFMCGMenu()
        {
            // Uses an explicit column list. 324 under Masters holds the Batches master (6185). 325
            // under Transactions holds the Inventory, Purchase and Sales groups 326-328. 331 under
            // Reports holds 332-335. 989 under Settings holds the schemes row 9971. Sales Orders
            // (6225) and their cancellation (6232) are written with hide flag 1.
            string _fmcgMenu = "Insert into dbo.Menu " + Environment.NewLine +
                " (MenuItemId,MenuItemName,MenuItemTypeId,MenuItemParentId,Module,SubModule,MenuItemCaption,MenuItemOrder,MenuItemHide,FVersion)  Values  " + Environment.NewLine +
                " (324,'FMCG',0,1,'FMCG','FMCG','',0,0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (325,'FMCG',0,2,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (326,'Inventory',0,325,'FMCG','FMCG','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (327,'Purchase',0,325,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (328,'Sales',0,325,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (331,'FMCG',0,3,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (332,'Inventory',0,331,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (333,'Purchase',0,331,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (334,'Sales',0,331,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (989,'FMCG Setup',0,98,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (9971,'FMCG Schemes',98,989,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (335,'Stock Reports',0,331,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6185,'Batches',1,324,'FMCG','FMCG','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6201,'Opening Stock',2,326,'FMCG','Inventory','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6202,'Shortages',2,326,'FMCG','Inventory','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6203,'Excess',2,326,'FMCG','Inventory','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6210,'Stock Audit',2,326,'FMCG','Inventory','',0,0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6216, 'Purchase Vouchers', 2, 327, 'FMCG', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6220, 'Purchase Returns', 2, 327, 'FMCG', 'Purchase', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6225, 'Sales Orders', 2, 328, 'FMCG', 'Sales', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6230, 'Sales Invoices', 2, 328, 'FMCG', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6232, 'Sales Orders Cancellation', 2, 328, 'FMCG', 'Sales', '', 0, 1, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6235, 'Sales Returns', 2, 328, 'FMCG', 'Sales', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (6204, 'Stock Transfers', 2, 326, 'FMCG', 'Inventory', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ")";

            // Returned without a trailing line break. No row in it is guarded.
            return _fmcgMenu;
        }

        /// <summary>
        /// Builds one positional INSERT for the 'FI Super Market' tree rooted at 195 under
        /// Transactions, with 238-240 as groups and 985 under Settings. 195 is also the id
        /// GetZRASmartInvoiceMenuDeviceMenu checks before writing its 'ZRA Smart Invoice' row. If
        /// this block has already run, that check finds 195 and does not insert its row.
        /// </summary>
        public string GetSMMenu()
        {
            // The two branch-transfer rows use FVersion.Version3 and the rest use Version1, except
            // 9851. That row, placed under 985 with module 'General', has its last value written
            // as 0.
            string _smMenu = " Insert into dbo.Menu Values " + Environment.NewLine +
                " (195, 'FI Super Market', 0, 2, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (238, 'Inventory', 0, 195, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (239, 'Purchase', 0, 195, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (240, 'Sales', 0, 195, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8353, 'Shortages', 2, 238, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8356, 'Stock Transfers', 2, 238, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8361, 'Stock Transfer To Branch', 2, 238, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8363, 'Stock Received From Branch', 2, 238, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " (8375, 'Purchase Vouchers', 2, 239, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8380, 'Purchase Returns', 2, 239, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8392, 'Sales Invoices', 2, 240, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (8399, 'Sales Returns', 2, 240, 'FI Super Market', 'FI Super Market', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (985, 'SM Setup', 0, 98, 'FI Super Market', 'FI Super Market', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9851, 'Print Barcodes', 2, 985, 'General', 'General', '', 0, 0, 0)";

            // Returned without a trailing line break.
            return _smMenu;
        }

        /// <summary>
        ///GALBEVIKModule.FI_Jewellery
        /// </summary>
        public string GetJWLMenu()
        {
            // 296 under Transactions carries all ten jewellery transaction rows directly, with no
            // sub-groups. 415 under Reports is created with no children in this block.
            string _jwlMenu = " Insert into dbo.Menu Values  " + Environment.NewLine +
                " (296, 'FI Jewellery', 0, 2, 'FI Jewellery', 'FI Jewellery', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (415, 'FI Jewellery', 0, 3, 'FI Jewellery', 'FI Jewellery', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9403, 'Jewellery Purchase Voucher', 2, 296, 'FI Jewellery', 'FI Jewellery', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9404, 'Jewellery Stock Transfer', 2, 296, 'FI Jewellery', 'FI Jewellery', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9405, 'Jewellery Sales Orders', 2, 296, 'FI Jewellery', 'FI Jewellery', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9407, 'Jewellery Sales Invoice', 2, 296, 'FI Jewellery', 'FI Jewellery', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9410, 'Jewellery Sales Returns', 2, 296, 'FI Jewellery', 'FI Jewellery', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9413, 'Jewellery Purchase Returns', 2, 296, 'FI Jewellery', 'FI Jewellery', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9414, 'Jewellery Old Gold Credit Voucher', 2, 296, 'FI Jewellery', 'FI Jewellery', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (9419, 'Assign Metal Type Wise Rates', 2, 296, 'FI Jewellery', 'FI Jewellery', '', 0, 0, " + Convert.ToInt32(FVersion.Version1) + ")";

            // Returned without a trailing line break.
            return _jwlMenu;
        }

        /// <summary>
        ///GALBEVIKModule.HSP
        /// </summary>
        public string GetHSPMenu()
        {
            // 109, 209 and 309 root the tree under Masters, Transactions and Reports. 209 and 309
            // each get In-Patients, Out-Patients, Pharmacy and Diagnostics groups (281-289 and
            // 381-389). The masters 18xx sit directly under 109, several with hide flag 1. The
            // transactions 28xx go under the 28x groups; only the 38x report groups are left empty
            // here.
            string _hspMenu = " INSERT INTO dbo.Menu Values   " + Environment.NewLine +
                " (109,'Hospital Management',0,1,'Hospital Management','Hospital Management','',0,0," + Convert.ToInt32(FVersion.Version1) + "),   " + Environment.NewLine +
                "  (209, 'Hospital Management', 0, 2, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (309, 'Hospital Management', 0, 3, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (281, 'In-Patients', 0, 209, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (285, 'Out-Patients', 0, 209, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (286, 'Pharmacy', 0, 209, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (289, 'Diagnostics', 0, 209, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (381, 'In-Patients', 0, 309, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (385, 'Out-Patients', 0, 309, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (386, 'Pharmacy', 0, 309, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (389, 'Diagnostics', 0, 309, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (1805, 'Patients', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1810, 'Doctors', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (1815, 'Disease', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (1818, 'Medicines', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 1," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "  (1820, 'Investigations', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1821, 'Charges', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1822, 'Services', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1823, 'Operations', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1825, 'Departments', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 1," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1827, 'Insurances', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 1," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1828, 'Specializations', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 1," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1830, 'Designations', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1840, 'Rooms', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1841, 'Room Types', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1843, 'Beds', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 1," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1845, 'Wards', 1, 109, 'Hospital Management', 'Hospital Management', '', 0, 1," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2801, 'Appointments Bookings', 2, 285, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2803, 'Appointments Bookings Cancellations', 2, 285, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2804, 'Doctor Consultation', 2, 285, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2805, 'Consultation', 2, 285, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2806, 'IN Patients', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2808, 'OP Other Services Receipts', 2, 285, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2810, 'Search', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2812, 'Investigations Requests', 2, 289, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2814, 'Investigations Requests Cancellations', 2, 289, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2816, 'Investigations Bills', 2, 289, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2817, 'Investigations Pending Bill Collection', 2, 289, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2818, 'Investigations Results', 2, 289, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2819, 'Medicines Opening Stock', 2, 286, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2821, 'Medicines Purchase Returns', 2, 286, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2822, 'Medicines Requests', 2, 286, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2824, 'Medicines Requests Cancellations', 2, 286, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2826, 'Medicines Sales', 2, 286, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2828, 'Medicines Sales Returns', 2, 286, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2829, 'Patient Reciepts Request', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2830, 'Patient Reciepts', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2831, 'Patient Reciepts Request Cancellations', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2832, 'Patient payments', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2834, 'Room Allocations', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2836, 'Room Transfers', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2839, 'Operation Bookings Request', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2840, 'Operation Bookings Request Cancellations', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2841, 'Operation Receipts', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "(2843, 'Doctor Visits Request', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "(2844, 'Doctor Visits  Request Cancellations', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                "(2845, 'Doctor Visits', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2848, 'Other Services Requests', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2850, 'Other Services Requests Cancellations', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2852, 'Other Services Receipts', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2855, 'Final Bill', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (2857, 'Discharge Summary', 2, 281, 'Hospital Management', 'Hospital Management', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + " )";

            // Returned as a single unguarded INSERT without a trailing line break.
            return _hspMenu;
        }

        /// <summary>
        /// FIEndToEndPackage.SmartInvoiceMenu
        /// </summary>
        public string GetZRAMenu()
        {
            // The two rows 9853 and 9854 sit directly under Settings (98) with type 98 and are
            // inserted without a check. Like every ZRA row in this struct they use
            // FVersion.Version5.
            return "  INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (9853, 'ESD Registration', 98, 98, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + "), " + Environment.NewLine +
                " (9854, 'VEFD Configuration', 98, 98, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ")";
        }


        /// <summary>
        /// GetZRADeviceMenu
        /// </summary>
        public string GetZRADeviceMenu()
        {
            // IF ... BEGIN ... END skips the insert when 9852 already exists. Its parent, 195, is
            // written by GetZRASmartInvoiceMenuDeviceMenu, which the dispatcher calls just before
            // this method.
            return " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  9852)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (9852, 'ZRA Device Initilization', 98, 195, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";
        }

        /// <summary>
        /// GetZRASmartInvoiceMenuDeviceMenu
        /// </summary>
        public string GetZRASmartInvoiceMenuDeviceMenu()
        {
            // Gathers eleven guarded statements, one row each, and AppendLine ends each one with a
            // line break. Because every row checks its own id, a rerun against a table that holds
            // some of them adds only the missing ones.
            var _sb = new StringBuilder();

            // 195 goes under 190, the FI Accounting Transactions group, and is the parent of the
            // type-98 rows 9855-9862 added below. If some row with id 195 already exists, this
            // insert is skipped and those later rows attach to that existing row.
            string _zracustomMenu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  195)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (195, 'ZRA Smart Invoice', 0, 190, 'FI Accounting', 'FI Accounting', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";

            // Appended first so 195 is in place before any statement that names it as parent.
            _sb.AppendLine(_zracustomMenu);

            // Adds 8091 to 193, the FI Accounting Purchase group, alongside the rows
            // GetFIAccountingMenu writes there. That method does not use this id.
            string _zraPageseventy9Menu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  8091)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (8091, 'Get Imports And Update Imports', 2, 193, 'FI Accounting', 'Purchase', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";

            // Each AppendLine ends the preceding END, so the next IF starts on a fresh line.
            _sb.AppendLine(_zraPageseventy9Menu);

            // 8098 also goes under 193. It lies past 8096 Purchase Returns, the highest purchase
            // id in GetFIAccountingMenu.
            string _zraPageEighty9Menu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  8098)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (8098, 'Get Purchases', 2, 193, 'FI Accounting', 'Purchase', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";

            // The order of these guarded statements does not matter among the purchase and sales
            // rows, because all of them name parents written earlier by GetFIAccountingMenu.
            _sb.AppendLine(_zraPageEighty9Menu);

            // 8141 goes under 194, the FI Accounting Sales group, with sub-module 'Sales'. It lies
            // past 8136, the highest sales id that GetFIAccountingMenu writes.
            string _zraPageoneFourtyOneMenu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  8141)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (8141, 'Debit Note After Sales Invoices', 2, 194, 'FI Accounting', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";

            // Appended right after the purchase rows, still before any row under 195 except the
            // group itself.
            _sb.AppendLine(_zraPageoneFourtyOneMenu);

            // 8142 joins 194 next to the other sales rows.
            string _zracustSalesInvoiceMenu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  8142)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (8142, 'Sales Invoices LPO', 2, 194, 'FI Accounting', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";

            // This appends the second of the three guarded sales rows.
            _sb.AppendLine(_zracustSalesInvoiceMenu);

            // 8143 is the third guarded sales row under 194.
            string _zracustomMenus = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  8143)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (8143, 'Sales Invoices Exports', 2, 194, 'FI Accounting', 'Sales', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";

            // This ends the rows that attach to FI Accounting's own groups.
            _sb.AppendLine(_zracustomMenus);

            // From this row on, each item has type 98 and module 'General' but names 195 as
            // parent, not 98. These settings-type rows therefore sit inside the ZRA group and not
            // under Settings.
            string _zracustomHardwareMenu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  9855)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (9855, 'Upload Exists Products', 98, 195, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";

            // Each of the remaining statements repeats the same check, insert and END pattern for
            // one id.
            _sb.AppendLine(_zracustomHardwareMenu);

            // 9856 is another type-98 child of 195.
            string _zraofflineMenu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  9856)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (9856, 'Upload Offline Transactions', 98, 195, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";

            // This appends the second of the six type-98 rows under 195.
            _sb.AppendLine(_zraofflineMenu);

            // 9857 follows the same pattern under 195.
            string _zrafiscalInvoice = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  9857)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (9857, 'ZRA Smart Invoice Log', 98, 195, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";
            // Appended after 9856, although the ids have no required order among themselves.
            _sb.AppendLine(_zrafiscalInvoice);

            // 9858 is another guarded child of 195.
            string _zracustomizesIMenu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  9858)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (9858, 'ZRA Transaction Response', 98, 195, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";
            // Appends the fourth type-98 row.
            _sb.AppendLine(_zracustomizesIMenu);

            // 9859 is guarded and placed under 195 like the others.
            string _zraCustomImportMenu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  9859)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (9859, 'ZRA Updated Imports Report', 98, 195, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";
            // Appends the fifth type-98 row.
            _sb.AppendLine(_zraCustomImportMenu);

            // 9862 is the last guarded row under 195.
            string _zramoduleMenu = " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  9862)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (9862, 'ZRA Upload Pending/Failed Transactions', 98, 195, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ") " + Environment.NewLine +
                " End ";
            // After this call the builder holds all eleven statements.
            _sb.AppendLine(_zramoduleMenu);

            // The text ends with a line break after the last END. The dispatcher's AppendLine then
            // adds one more, which T-SQL reads as whitespace.
            return _sb.ToString();
        }

        /// <summary>
        /// Returns GetMultiCurrencyMenu
        /// </summary>
        public string GetMultiCurrencyMenu()
        {
            // Four guarded BEGIN/END inserts under the General masters group 101: 1187, 1189, 1190
            // and 1198. Each checks its own id. For example, against a table that already has 1187
            // and 1189, only 1190 and 1198 are written. The first three rows use quoted numbers
            // such as '1' and the last uses bare numbers. All four use FVersion.Version3.
            return " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  1187)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values" + Environment.NewLine +
                " (1187, 'Currencies', '1', '101', 'General', 'General', '', '0', '0', " + Convert.ToInt32(FVersion.Version3) + ")" + Environment.NewLine +
                " End " + Environment.NewLine +
                " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  1189)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values" + Environment.NewLine +
                "(1189, 'Assign Exchange Rates', '1', '101', 'General', 'General', '', '0', '0', " + Convert.ToInt32(FVersion.Version3) + ")" + Environment.NewLine +
                " End " + Environment.NewLine +
                " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  1190)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values" + Environment.NewLine +
                "(1190, 'Assign Exchange Rates Report', '3', '101', 'General', 'General', '', '0', '0', " + Convert.ToInt32(FVersion.Version3) + ")" + Environment.NewLine +
                " End " + Environment.NewLine +
                " If not exists (Select MenuItemId From dbo.Menu where MenuItemId =  1198)" + Environment.NewLine +
                " Begin " + Environment.NewLine +
                " INSERT INTO dbo.Menu Values" + Environment.NewLine +
                "(1198, 'PayModes', 1, 101, 'General', 'General', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + ")" + Environment.NewLine +
                " End ";
        }

        /// <summary>
        ///FIEndToEndPackage.GeneralMenu
        /// </summary>
        public string GetGenerealMenu()
        {
            // Roots -1 File, 1 Masters, 2 Transactions, 3 Reports, 97, 98 Settings, 99 Tools and
            // 100 Help all have parent 0; 96 Exit has type -1 and parent -1. 101 and 103 are
            // groups under Masters, 391 under Reports, 982 and 983 under Settings, and 990 under
            // Tools. Ids are sometimes quoted and sometimes bare, but every row still has ten
            // values. 9952 names 341 as parent, and only GetFIAccountingMenu creates that id.
            string _generalMenu = "  INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " (-1,'File',0,0,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + "),   " + Environment.NewLine +
                " ('1', 'Masters', '0', '0', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " ('2', 'Transactions', '0', '0', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " ('3', 'Reports', '0', '0', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (96, 'Exit', -1, -1, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (97, 'FUSIL', 0, 0, 'FUSIL', 'FUSIL', '', 0, 0, " + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " ('98', 'Settings', '0', '0', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('99', 'Tools', '0', '0', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('100', 'Help', '0', '0', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " ('101', 'General', '0', '1', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('103', 'Inventory', '0', '1', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "),    " + Environment.NewLine +
                " ('391', 'Master Reports', '0', '3', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (982,'General Setup',0,98,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (8407,'Coupons',1,982,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1192,'Set Prices',1,982,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1676,'Pendings Reposting',1,982,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (983, 'Authorization', 0, 98, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + "),  " + Environment.NewLine +
                " ('990', 'Security', '0', '99', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "),   " + Environment.NewLine +
                " ('9801', 'Change Password', '98', '98', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('9802', 'Backup', '98', '98', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('9803', 'Preferences', '98', '98', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('9806', 'Branch Preferences', '98', '98', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('9804', 'User Shortcuts', '98', '98', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9805, 'User Startup Screen', 98, 98, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9811, 'Import Masters', 1, 982, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('9900', 'Company Info', '99', '99', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9903, 'Client Registration', 9, 990, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9906, 'Edited Vouchers', 99, 990, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('9907', 'Deleted Vouchers', '99', '990', 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9908, 'Saved Vouchers', 99, 990, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9909, 'Linked Transactions', 98, 98, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9910, 'DA Updation',98,98,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9911,'Voucher Bulk Delete',99,990,'General','General','',0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9912,'Edited Mst',99,990,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9913,'Cancelled Vouchers',99,990,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9914, 'User Report Creation',99,99,'General','General','',0,0," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (9915, 'Mobile Report Generation',97,97,'FUSIL','FUSIL','',0,0," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (9916, 'New Report Generation', 97, 97, 'FUSIL', 'FUSIL', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " ('9917', 'Email Configuration', '99', '99', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (9918, 'SMS Configuration', 99, 99, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (9919, 'Barcode Configuration', 98, 98, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9920, 'Infinity Creator', 97, 97, 'FUSIL', 'FUSIL', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ")," + Environment.NewLine +
                " (9922, 'Mst Infinity Creator', 97, 97, 'FUSIL', 'FUSIL', '', 0, 0," + Convert.ToInt32(FVersion.Version5) + ")," + Environment.NewLine +
                " (9923,'Release Updation',98,98,'General','General','',0,0," + Convert.ToInt32(FVersion.Version5) + ")," + Environment.NewLine +
                " (9930, 'Create Company Template', 99, 99, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('9938', 'Menu Configuration', '99', '99', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9942, 'Clear Log Data', 99, 990, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9944, 'Pending Authorizations', 98, 983, 'General', 'General', '', 2, 0," + Convert.ToInt32(FVersion.Version5) + ")," + Environment.NewLine +
                " (9945, 'Authorization Status Report', 3, 983, 'General', 'General', '', 3, 0," + Convert.ToInt32(FVersion.Version5) + ")," + Environment.NewLine +
                " (9946, 'User Defined Report', 9, 990, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9950, 'Restore The Deleted Voucher', 99, 990, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9951,'Delete Authorize And UnAuthorize Vouchers',3,983,'General','General','',3,0," + Convert.ToInt32(FVersion.Version5) + ")," + Environment.NewLine +
                " (9952,'Online Stock Search Report',3,341,'FI Accounting','FI Accounting','',20,0," + Convert.ToInt32(FVersion.Version5) + ")," + Environment.NewLine +
                " (9954, 'Voucher Renumbering', 99, 990, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9956, 'Dashboard Configuration', 99, 99, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (9957,'Backup Scheduler',99,99,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9959, 'Features',99,99,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9960, 'Synchronization', 98, 98, 'General', 'General', '', 0, '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9961, 'Sync Scheduler', 98, 98, 'General', 'General', '', 0, '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9970, 'SMS URI', 99, 99, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (9978,'Index Rebuild',99,990,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('9980', 'About Us', '100', '100', 'General', 'General', '', '0', '0', " + Convert.ToInt32(FVersion.Version1) + ")";


            // Only a positive integration type brings the offline-branch row into the script.
            // Whether it is actually inserted is then decided by the database check below.
            if (SetupSession._IntegrationType > 0)
            {
                // IF EXISTS is evaluated against dbo.LConfig when the script runs. 9958 is written
                // only if a row with LType 'Server' and LMode 'Offline' exists at that moment.
                // This piece uses literal \r\n breaks where the rest of the method uses
                // Environment.NewLine; T-SQL treats both as whitespace.
                string _offlineMenu = "if exists( select * from dbo.LConfig where LType = 'Server' and LMode ='Offline')\r\n" +
                    "Begin\r\n" +
                    "INSERT INTO dbo.Menu Values (9958, 'Set Offline Branch Status', 99, 99, 'General', 'General', '', 0, '0'," + Convert.ToInt32(FVersion.Version1) + ")\r\n" +
                    "End";


                // Joined with a line break so the IF starts after the closing parenthesis of the
                // last general row.
                _generalMenu += Environment.NewLine + _offlineMenu;
            }


            // string.Equals here is ordinal and case-sensitive, so "Online" matches but "online"
            // or "ONLINE" does not, and a null _LMode throws NullReferenceException. This test
            // runs in C# while the script is built, unlike the offline test above, which the
            // database makes while running it.
            if (SetupSession._LMode.Equals("Online"))
            {
                // Adds the account, branch, product and tax masters under 101 and 103, the user
                // rows 9901, 9902 and 9905 under Security (990), and 9943 under Authorization
                // (983) with order 1, ahead of 9944 and 9945 at 2 and 3. Without online mode none
                // of these rows exist. HSN (1138) is the only row here with a caption, 'HSN /
                // SAC'.
                string _generalOnlineMenu = "  INSERT INTO dbo.Menu Values " + Environment.NewLine +
                " ('1002', 'Chart of Accounts', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('1003', 'Customer Accounts', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('1004', 'Supplier Accounts', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('1005', 'Cash Accounts', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('1006', 'Bank Accounts', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('1007', 'Sales Accounts', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('1008', 'Purchase Accounts', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('1101', 'Branches', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " ('1102', 'Locations', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version3) + "),  " + Environment.NewLine +
                " ('1105', 'Voucher Types', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('1106', 'Executives', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('1108', 'Tax Rates', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "),   " + Environment.NewLine +
                " ('1119', 'Products', '1', '103', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " ('1121', 'Product Brands', '1', '103', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1136, 'Product Sizes', 1, 103, 'General', 'General', '', 0, '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (1137, 'Product Size Sets', 1, 103, 'General', 'General', '', 0, '1'," + Convert.ToInt32(FVersion.Version1) + "), " + Environment.NewLine +
                " (1138,'HSN',1,101,'General','General','HSN / SAC',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (1141, 'Racks', 1, 103, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "),    " + Environment.NewLine +
                " (1147, 'Storage Bins', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (1148, 'Financial Years', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (1171, 'Document Structures', 1, 101, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version3) + "), " + Environment.NewLine +
                " ('1181', 'Agents', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " ('1182', 'Transporters', '1', '101', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version3) + ")," + Environment.NewLine +
                " (1191, 'Tax Types', 1, 101, 'General', 'General', '', 0, '1'," + Convert.ToInt32(FVersion.Version1) + "),  " + Environment.NewLine +
                " (1196, 'Disc Structures', 1, 101, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + "),   " + Environment.NewLine +
                " ('9901', 'Users', '99', '990', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('9902', 'User Roles', '99', '990', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " ('9905', 'User Rights', '99', '990', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9925, 'Voucher Series Configuration', 99, 99, 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9926, 'Whatsapp Configuration',99,99,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9928, 'Pendings Notifications Configuration',99,99,'General','General','',0,0," + Convert.ToInt32(FVersion.Version1) + ")," + Environment.NewLine +
                " (9943, 'Authorization Configuration', 98, 983, 'General', 'General', '', 1, 0," + Convert.ToInt32(FVersion.Version5) + ")," + Environment.NewLine +
                " ('9921', 'Options', '99', '99', 'General', 'General', '', '0', '0'," + Convert.ToInt32(FVersion.Version1) + ")";


                // Appended as a separate INSERT, so the general text becomes the root INSERT, the
                // optional offline IF, and then this statement.
                _generalMenu += Environment.NewLine + _generalOnlineMenu;
            }
            // Returned without a trailing line break. The dispatcher adds it.
            return _generalMenu;
        }

        /// <summary>
        /// Builds the EFRIS transactions group 217 under 2 and its thirteen items, 9651 to 9670
        /// with gaps. Unlike the other builders, it writes the FVersion column as a literal 5 on
        /// every row instead of converting an FVersion member, and it labels all rows with module
        /// 'General'.
        /// </summary>
        public string GetEFRISMenu()
        {
            // One unguarded INSERT. The dispatcher reaches it only from the FI_Accounting case
            // when the integration type equals FIntegration.EFRIS, so it runs once for each
            // FI_Accounting entry in the list.
            return " Insert Into dbo.Menu values " + Environment.NewLine +
                " (217, 'EFRIS', 0, 2, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9651, 'Check Server Time', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9652, 'EFRIS LogIn', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9653, 'Get All Branches', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9655, 'Goods Upload Verification', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9656, 'Goods Services Inquiry', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9657, 'Stock Quantity By Goods Id', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9658, 'Goods Services Inquiry By Goods Code', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9659, 'Server And Client Current Stock Balances', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9661, 'Taxpayer Information By TIN', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9666, 'System Dictionary Update', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9668, 'Get All Exchange Rates', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9669, 'Query Excise Duty', 2, 217, 'General', 'General', '', 0, 0, 5), " + Environment.NewLine +
                " (9670, 'EFRIS Configuration', 2, 217, 'General', 'General', '', 0, 0, 5)";
        }
    }
}
