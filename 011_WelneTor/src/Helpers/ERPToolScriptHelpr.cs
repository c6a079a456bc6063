/*
 * Builds and runs SQL scripts that switch optional ERP features on and off: a product balance
 * quantity column, negative stock validation columns, gift voucher menu entries, ERP user reports
 * and pending reports. Private builders only return script text gathered in a StringBuilder. The
 * public enable methods first read the current state with an existence check, then compose a
 * script, run it through a new DataConnectionHelper, and show an information message. Assigning
 * columns to menu items always deletes that item's rows before inserting them, so repeating an
 * assignment replaces rows instead of duplicating them. Negative stock validation can be enabled
 * only after the balance quantity column exists.
 */
using Enums = CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using WelneTor.ERPSetup;

using CalroVio;

namespace WelneTor.Helpers
{
    /// <summary>
    /// Holds no data of its own besides the four helper references below, and no method changes
    /// them. Each public method is a self-contained enable or disable action. SQL is executed
    /// through a fresh DataConnectionHelper created inside each call, not through these fields.
    /// </summary>
    public struct ERPToolScriptHelpr
    {
        /// <summary>
        /// Supplies the enum descriptions that become component, function and column names in every
        /// script, so names in the enable and disable scripts match only while those descriptions
        /// stay the same.
        /// </summary>
        MstScript _helper;
        /// <summary>
        /// Every outcome reported to the user goes through this helper as an information message.
        /// </summary>
        FI_MessageLib.Helper.MSGHelper _msgh;
        TransToolTablesHelper _th;
        FISetupHelper _sthelper;

        //Product Balance Qty for ERP Front Line


        #region Product Balance Qty Enable

        private string ERPBalanceQtyFunInsertion()
        {
            // Builds the linking script: the component row always comes first, then the function
            // row only when a function definition is found for the function's enum description.
            StringBuilder _strBldr = new StringBuilder();

            _strBldr.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(Enums.LandevelComponents.ERPBalQtyFunComponents)));

            // The element returned here must carry both FunctionParameter and FunctionCode
            // attributes, because their Value is read directly below.
            var _erpBalQtyFind = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyFunction));

            // When the lookup yields null, the function row is skipped and only the component line
            // is returned.
            if (_erpBalQtyFind != null)
            {
                _strBldr.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(Enums.TToolColIds.ERPBalanceQtyFunction),
                    _helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyFunction),
                    _erpBalQtyFind.Attribute("FunctionParameter").Value,
                    _erpBalQtyFind.Attribute("FunctionCode").Value,
                    _helper.GetEnumDescription(Enums.LandevelComponents.ERPBalQtyFunComponents)));
            }

            return _strBldr.ToString();
        }

        private string ERPBalanceQtyColInsertion(List<int> menuItemIdsList)
        {
            StringBuilder _strBldr = new StringBuilder();
            // Declares a Decimal column of kind "Function", linked by id to ERPBalanceQtyFunction.
            // The ids are the integer values of the enums, and the names are their descriptions.
            // This row is appended before the per-menu rows so the column exists earlier in the
            // same batch.
            _strBldr.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(Enums.TToolColIds.ERPBalanceQtyLabel), "Decimal", "Function",
                Convert.ToInt32(Enums.TToolColIds.ERPBalanceQtyFunction), 0, "", "", "", 1, "None", _helper.GetEnumDescription(Enums.LandevelComponents.ERPBalQtyFunComponents),
                _helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyLabel), _helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyFunction)));

            /// Product Balance Qty  Assigning in UserData
            _strBldr.AppendLine(AssignERPProductBalanceQty(menuItemIdsList));

            return _strBldr.ToString();
        }

        /// <summary>
        /// Returns an empty string in every case except the "already assigned" case, where the
        /// message text is returned so the caller can react to it.
        /// </summary>
        public string ERPProductBalQtyEnable(List<int> menuItemIdsList)
        {
            // Only the exact result "0" triggers the full insertion. A null result or anything
            // else, such as "1", falls to the reassignment branch.
            string _resultString = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyLabel));

            if (_resultString != null && _resultString.Equals("0"))
            {
                StringBuilder _strBldr = new StringBuilder();

                //For Linking Script
                _strBldr.AppendLine(ERPBalanceQtyFunInsertion());

                ///For Column Insertion
                _strBldr.AppendLine(ERPBalanceQtyColInsertion(menuItemIdsList));

                // The component, function, column and assignment lines run as one batch. An empty
                // result counts as success, and any non-empty result shows no message.
                string _colinsertResult = new DataConnectionHelper().GetResult(_strBldr.ToString());

                if (_colinsertResult != null && string.IsNullOrEmpty(_colinsertResult))
                {
                    _msgh.MessageBox(Enums.MessageType.Information, "Product Balance Qty Enabled Successfully.");
                }
            }
            else
            {
                // Only the per-menu delete-and-insert rows are rebuilt here. A null or empty menu
                // list gives an empty script, which leads to the "already assigned" message.
                var _linkScript = AssignERPProductBalanceQty(menuItemIdsList);

                if (!string.IsNullOrEmpty(_linkScript))
                {
                    // The result is not inspected, so the success message appears whatever the
                    // batch returns.
                    var _result = new DataConnectionHelper().GetResult(_linkScript);


                    _msgh.MessageBox(Enums.MessageType.Information, "Product Balance Qty Assigned Successfully.");
                }
                else
                {
                    string _message = "Product Balance Qty already assigned. \n If you want to assign to another screen Please Select Transaction.";

                    _msgh.MessageBox(Enums.MessageType.Information, _message);

                    return _message;
                }
            }

            return string.Empty;
        }

        #endregion

        #region Product Balance Qty Disable
        public void ERPProductBalQtyDisable()
        {
            // Four deletes in one batch remove the component, function, column properties and user
            // data rows. Each is matched by name from the same enum descriptions the enable path
            // used. Each closing quote plus a space separates one statement from the next.
            var _query = " delete from dbo.FusilComponents Where ComponentName = '" + _helper.GetEnumDescription(Enums.LandevelComponents.ERPBalQtyFunComponents) +
                "' delete from dbo.FusilFunctions Where FunctionName = '" + _helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyFunction) +
                "' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyLabel) +
                "' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyLabel) +
                "'";

            var _result = new DataConnectionHelper().GetResult(_query);

            // The message appears only when the batch returns an empty string.
            if (_result != null && string.IsNullOrEmpty(_result))
            {
                _msgh.MessageBox(Enums.MessageType.Information, "Product Balance Qty Disabled Successfully.");
            }
        }
        #endregion

        /// <summary>
        /// For each menu item, the delete script comes first and the insert second. For example,
        /// [5, 7] gives delete 5, insert 5, delete 7, insert 7. A null or empty list returns an
        /// empty string.
        /// </summary>
        private string AssignERPProductBalanceQty(List<int> menuItemIdsList)
        {
            StringBuilder _strBldr = new StringBuilder();

            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    _strBldr.AppendLine(RemoveAssigningScriptForERPProductBalanceQty(menuItemIdsList[i]));

                    //Assigning Product Balance Qty
                    _strBldr.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(Enums.TToolColIds.ERPBalanceQtyLabel), "B1", 4,
                        0, "Bal Qty", 0, 1, 0, _helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyLabel)));
                }
            }

            return _strBldr.ToString();
        }

        /// <summary>
        /// Public so a caller can clear the assignment for a single menu item. Rows are matched by
        /// the column's enum description together with the menu item id.
        /// </summary>
        public string RemoveAssigningScriptForERPProductBalanceQty(int menuItemId)
        {
            return _th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(Enums.TToolColIds.ERPBalanceQtyLabel),
                menuItemId);
        }

        //Negative Stock Validation for ERP Sales Invoice

        #region Enable Negative Stock
        public string ERPNegativeStockEnable(List<int> menuItemIdsList)
        {
            // The prerequisite is checked in FusilToolMst by the balance quantity label id and
            // must be exactly "1". Any other value returns the warning message below.
            var _resultBalQty = _th.CheckColumnInFusilToolMst(Convert.ToInt32(Enums.TToolColIds.ERPBalanceQtyLabel));

            if (_resultBalQty != null && _resultBalQty.Equals("1"))
            {
                // A "0" here means the negative stock columns are absent, so everything is
                // inserted. Any other value only reassigns the columns to the given menu items.
                var _result = _th.CheckColumnInFusilToolMst(Convert.ToInt32(Enums.TToolColIds.ERPEBalanceQty));

                if (_result != null && _result.Equals("0"))
                {
                    StringBuilder _strBldr = new StringBuilder();

                    /// For Column Insertion
                    _strBldr.AppendLine(ERPNegStockReqColsInsertion(menuItemIdsList));

                    // A null or empty result counts as success, which is looser than the check in
                    // the balance quantity path.
                    string _colinsertResult = new DataConnectionHelper().GetResult(_strBldr.ToString());

                    if (string.IsNullOrEmpty(_colinsertResult))
                    {
                        _msgh.MessageBox(Enums.MessageType.Information, "Negative Stock Validation Enabled Successfully.");
                    }
                }
                else
                {
                    // Unlike the balance quantity path, an empty reassignment script shows no
                    // message, and the method returns an empty string.
                    var _linkResult = AssignERPNegStockCols(menuItemIdsList);

                    if (!string.IsNullOrEmpty(_linkResult))
                    {
                        var _finalResult = new DataConnectionHelper().GetResult(_linkResult);

                        if (string.IsNullOrEmpty(_finalResult))
                        {
                            _msgh.MessageBox(Enums.MessageType.Information, "Negative Stock Validation Assigned Successfully.");
                        }
                    }
                }
            }
            else
            {
                // This is the only path that returns a non-empty string; every other path returns
                // string.Empty.
                string _message = "For negative stock validation, Product Balance Qty is Required. Please Enable Product Balance Qty First.";
                _msgh.MessageBox(Enums.MessageType.Information, _message);

                return _message;
            }

            return string.Empty;
        }
        #endregion

        #region Disable Negative Stock
        public void ERPNegativeStockDisable()
        {
            // Deletes by integer id across four tables: five ids in FusilToolMst, three column ids
            // in FusilColumnProperties, two function ids in FusilFunctions and three column ids in
            // FusilUserDataStructure. All of them run as one batch.
            var _query = "delete from dbo.FusilToolMst Where Id In( " + Convert.ToInt32(Enums.TToolColIds.ERPEBalanceQty).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.ERPTBalFunctions).ToString() + "," + Convert.ToInt32(Enums.TToolColIds.ERPTBalances).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.ERPNegativeStockValFunctions).ToString() + "," + Convert.ToInt32(Enums.TToolColIds.ERPNegativeStocks).ToString() + ")" +
                "delete from dbo.FusilColumnProperties where ColumnId IN( " + Convert.ToInt32(Enums.TToolColIds.ERPEBalanceQty).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.ERPTBalances).ToString() + "," + Convert.ToInt32(Enums.TToolColIds.ERPNegativeStocks).ToString() +
                ")" +
                "delete from dbo.FusilFunctions Where FunctionId IN (" + Convert.ToInt32(Enums.TToolColIds.ERPTBalFunctions).ToString() + "," +
                Convert.ToInt32(Enums.TToolColIds.ERPNegativeStockValFunctions).ToString() + ")" +
                "delete from dbo.FusilUserDataStructure Where ColumnId IN ( " + Convert.ToInt32(Enums.TToolColIds.ERPEBalanceQty).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.ERPTBalances).ToString() + "," + Convert.ToInt32(Enums.TToolColIds.ERPNegativeStocks).ToString() +
                ")";

            var _result = new DataConnectionHelper().GetResult(_query);

            // Shown regardless of the batch result, which is never read.
            _msgh.MessageBox(Enums.MessageType.Information, "Negative Stock Validation Disabled Successfully.");
        }
        #endregion

        #region Insertion Process for FI_Tool
        /// <summary>
        /// Order matters because later rows refer to earlier ones. First comes the ERPBalanceQty
        /// component and its plain "Standared" column, with function id 0 and an empty function
        /// name. Next come the TBal function and the validation component and function, each added
        /// only if found. Then come the TBalances column linked to TBalFunctions and the
        /// NegativeStocks ValidationColumn linked to the validation function. The view data row and
        /// the assignments follow.
        /// </summary>
        private string ERPNegStockReqColsInsertion(List<int> menuItemIdsList)
        {
            StringBuilder _strBldr = new StringBuilder();

            // Component names in this method are literal strings rather than enum descriptions.
            // The disable path never deletes these components by name.
            _strBldr.AppendLine(_th.GetFusilComponentScript("ERPBalanceQty"));
            // This column passes "RowAdd" as its trigger, while the NegativeStocks column below
            // passes "LostFocus".
            _strBldr.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(Enums.TToolColIds.ERPEBalanceQty), "Decimal", "Standared",
                0, 0, "", "", "", 1, "RowAdd", "ERPBalanceQty", _helper.GetEnumDescription(Enums.TToolColIds.ERPEBalanceQty), ""));


            // As with the balance function, the found element must have both FunctionParameter and
            // FunctionCode attributes. A null result skips only that function row.
            var _erpTBalFind = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(Enums.TToolColIds.ERPTBalFunctions));

            if (_erpTBalFind != null)
            {
                _strBldr.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(Enums.TToolColIds.ERPTBalFunctions),
                    _helper.GetEnumDescription(Enums.TToolColIds.ERPTBalFunctions), _erpTBalFind.Attribute("FunctionParameter").Value, _erpTBalFind.Attribute("FunctionCode").Value,
                    "ERPTBalFunctions"));
            }

            _strBldr.AppendLine(_th.GetFusilComponentScript("ERPNegativeStockValFunctions"));

            var _erpNegValFind = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(Enums.TToolColIds.ERPNegativeStockValFunctions));

            if (_erpNegValFind != null)
            {
                _strBldr.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(Enums.TToolColIds.ERPNegativeStockValFunctions),
                    _helper.GetEnumDescription(Enums.TToolColIds.ERPNegativeStockValFunctions), _erpNegValFind.Attribute("FunctionParameter").Value, _erpNegValFind.Attribute("FunctionCode").Value,
                    "ERPNegativeStockValFunctions"));
            }

            _strBldr.AppendLine(_th.GetFusilComponentScript("ERPTBalances"));
            _strBldr.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(Enums.TToolColIds.ERPTBalances), "Decimal", "Function",
                Convert.ToInt32(Enums.TToolColIds.ERPTBalFunctions), 0, "", "", "", 1, "RowAdd", "ERPTBalances", _helper.GetEnumDescription(Enums.TToolColIds.ERPTBalances),
                _helper.GetEnumDescription(Enums.TToolColIds.ERPTBalFunctions)));

            _strBldr.AppendLine(_th.GetFusilComponentScript("ERPNegativeStocks"));
            _strBldr.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(Enums.TToolColIds.ERPNegativeStocks), "ValidationColumn", "Function",
                Convert.ToInt32(Enums.TToolColIds.ERPNegativeStockValFunctions), 0, "", "", "", 1, "LostFocus", "ERPNegativeStocks",
                _helper.GetEnumDescription(Enums.TToolColIds.ERPNegativeStocks), _helper.GetEnumDescription(Enums.TToolColIds.ERPNegativeStockValFunctions)));

            // Stores the query text as data rather than running it, so the transaction id is not
            // bound here. The @@#TransId@@# token stays in the stored text exactly as written.
            _strBldr.AppendLine("Insert into dbo.FusilTransExtViewData Values(8330,0,'B1','" +
                "select p.Qty as ERPEBalQty from dbo.FProducts p join dbo.FHeader h on h.TransId=p.TransId where p.TransId = @@#TransId@@#','','ERPBalanceQty')");

            // The assignment rows come last, so each menu item is linked only after all three
            // columns have been declared in the same batch.
            _strBldr.AppendLine(AssignERPNegStockCols(menuItemIdsList));
            return _strBldr.ToString();
        }
        #endregion

        #region AssignNegStock
        /// <summary>
        /// For each menu item, the three deletes run first and then three inserts for "E Bal Qty",
        /// "T Bal" and "Negative Stock". The inserts differ only in column id, caption and the
        /// final numeric argument, which is 1 just for the negative stock row. A null or empty list
        /// returns an empty string.
        /// </summary>
        private string AssignERPNegStockCols(List<int> menuItemIdsList)
        {
            StringBuilder _strBldr = new StringBuilder();

            //ERPEBalQty
            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    _strBldr.AppendLine(RemoveAssigningScriptForERPNegStockCols(menuItemIdsList[i]));

                    _strBldr.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(Enums.TToolColIds.ERPEBalanceQty),
                    "B1", 4, 0, "E Bal Qty", 1, 1, 0, _helper.GetEnumDescription(Enums.TToolColIds.ERPEBalanceQty)));

                    //ERPBal
                    _strBldr.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(Enums.TToolColIds.ERPTBalances),
                        "B1", 4, 0, "T Bal", 1, 1, 0, _helper.GetEnumDescription(Enums.TToolColIds.ERPTBalances)));

                    //ERPNegativeStock
                    _strBldr.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(Enums.TToolColIds.ERPNegativeStocks),
                        "B1", 4, 0, "Negative Stock", 1, 1, 1, _helper.GetEnumDescription(Enums.TToolColIds.ERPNegativeStocks)));
                }
            }

            return _strBldr.ToString();
        }

        /// <summary>
        /// Public for single-item removal. It emits three deletes keyed by column enum description
        /// and menu item id, in the same column order as the inserts.
        /// </summary>
        public string RemoveAssigningScriptForERPNegStockCols(int menuItemId)
        {
            StringBuilder _strBldr = new StringBuilder();
            //ERPEBalQty
            _strBldr.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(Enums.TToolColIds.ERPEBalanceQty),
            menuItemId));

            //ERPBal
            _strBldr.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(Enums.TToolColIds.ERPTBalances),
                menuItemId));

            //ERPNegativeStock
            _strBldr.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(Enums.TToolColIds.ERPNegativeStocks),
                menuItemId));

            return _strBldr.ToString();
        }

        #endregion

        //Gift Voucher Enable Process
        //Enable Gift Voucher Features
        public void EnableGiftVoucherProcess()
        {
            // The check succeeds if any of the three menu ids exists. Only the result "0" enables
            // the feature. Null or any other value shows the "already enabled" message.
            var _query = @"if exists(select * from dbo.Menu where MenuItemId IN(1199,2230,3198)) select 1 else select 0";

            var _giftVouChk = new DataConnectionHelper().GetResultFromDBWithQuery(_query);

            if (_giftVouChk != null && _giftVouChk.Equals("0"))
            {
                // The insert's outcome is not returned, so the success message follows the call
                // unconditionally.
                EnableGiftVoucherFeature();
                _msgh.MessageBox(Enums.MessageType.Information, "Gift Voucher Enabled Sucessfully.");
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.Information, "Already Gift Voucher Enabled.");
            }
        }

        void EnableGiftVoucherFeature()
        {
            // One multi-row insert adds the three menu entries with the ids used by the existence
            // check and by DisableGiftVoucher. Their result is discarded.
            var _menuScript = @" insert into dbo.Menu values " + System.Environment.NewLine +
                " (1199, 'Gift Vouchers', 1, 988, 'ERP', 'ERP', '', 0, 0, 0), (2230, 'Gift Voucher Issue', 2, 988, 'ERP', 'ERP', '', 0, 0, 0)," +
                "(3198, 'Gift Vouchers Issue Report', 3, 988, 'ERP', 'ERP', '', 0, 0, 0)";

            var _result = new DataConnectionHelper().GetResult(_menuScript);
        }

        //Disable Gift Voucher Features
        public void DisableGiftVoucher()
        {
            // Removes the same three menu ids the enable step inserts. The message is shown
            // without checking the result.
            var _menuScript = @"delete from dbo.Menu where MenuItemId In(1199,2230,3198)";

            var _result = new DataConnectionHelper().GetResult(_menuScript);

            _msgh.MessageBox(Enums.MessageType.Information, "Gift Voucher Disabled Successfully.");
        }

        //Enable ERP User Reports
        public void ERPUserReportsEnableProcess()
        {
            // Inserts the report entries first and the stored procedures second, then reports
            // success without checking either step.
            ERPInsertionProcess _erp = new ERPInsertionProcess();

            _erp.ERPUserReportsInsertion();
            _erp.ERPStoredProceduresInsertion();

            _msgh.MessageBox(Enums.MessageType.Information, "ERP User Reports Enabled Successfully.");
        }

        //Disable ERP User Reports
        public void ERPDisableUserReport()
        {
            // Drops the report procedures before deleting the report entries. Each step takes its
            // list of names from ERPInsertionProcess.
            DropERPReportProcedures();
            DeleteERPReportsReports();

            _msgh.MessageBox(Enums.MessageType.Information, "ERP User Reports Disabled Successfully.");
        }

        //Drop ERP Report Procedures
        public void DropERPReportProcedures()
        {
            //Stored Procedure List
            ERPInsertionProcess _erp = new ERPInsertionProcess();
            // The file list from ERPInsertionProcess decides which procedures are dropped, so only
            // procedures named in those files are affected.
            List<string> _spFileList = _erp.ERPReportStoredProceduresFilesList();
            _sthelper.DropStoredProceduresFromFiles(_spFileList);
        }

        //Delete ERP Report Names from UserReports
        public void DeleteERPReportsReports()
        {
            //ERP User Reports List
            ERPInsertionProcess _erp = new ERPInsertionProcess();
            // Report entries are deleted according to the report file list, independent of the
            // procedure files used above.
            List<string> _reportFiles = _erp.ReportFileList();
            _sthelper.DeleteUserReportsFromFiles(_reportFiles);
        }

        // Pending Reporting Enable Process
        public void ERPGenPendingsReportsEnable()
        {
            // The pending reports are enabled only when this check returns exactly "0". Otherwise
            // nothing runs and no message is shown.
            var _columnId = _th.CheckColumnInFusilToolMst(Convert.ToInt32(Enums.TToolColIds.ERPPendingSOVNo));

            if (_columnId != null && _columnId.Equals("0"))
            {
                ERPInsertionProcess _erp = new ERPInsertionProcess();

                // The pending scripts are inserted before the procedures. The success message is
                // shown without checking either step's result.
                _erp.ERPPendingsScriptInsertion();
                _erp.ERPProceduresInsertion();

                _msgh.MessageBox(Enums.MessageType.Information, "ERP Pending Reports are Enabled Sucessfully");
            }
        }
     }
}
