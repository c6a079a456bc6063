/*
 * Builds and runs SQL that switches optional CYRAREL features on and off: a product balance
 * quantity column, negative stock validation columns that depend on it, gift voucher menus and
 * views, user report files, pending reports and rows of dbo.Features. Most enable methods first
 * query whether a marker row already exists, and skip the work or only refresh assignments when it
 * does. The two column features either insert the full set of component, function, column and
 * per-menu-item rows in one batch, or only redo the per-menu-item rows. Scripts come from _th and
 * _helper, run through a new DataConnectionHelper at each call, and results are reported through
 * _msgh.
 */
using Enums = CalroVio.Enums;
using CalroVio;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using WelneTor.CYRARELSetup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelneTor.Helpers
{
    public struct CYRARELToolScriptHelpr
    {
        /// <summary>
        /// Turns enum members into their description strings, which serve as the component, column
        /// and function names; insert and delete paths both use these names, so they match the same
        /// rows.
        /// </summary>
        MstScript _helper;
        MSGHelper _msgh;
        /// <summary>
        /// Produces the SQL text for components, functions, column properties and user data rows,
        /// and answers the existence checks that choose between full insertion and reassignment.
        /// </summary>
        TransToolTablesHelper _th;
        FISetupHelper _sthelper;
        #region Product Balance Qty
        /// <summary>
        /// Produces the component row for the balance quantity feature and, when a definition is
        /// found, its function row; the text is returned unexecuted for CYRARELProductBalQtyEnable
        /// to batch.
        /// </summary>
        string CYRARELBalanceQtyFunInsertion()
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents)));
            // The function row is added only when a definition for CYRARELBlncQtyFn is found.
            // Otherwise only the component script is produced.
            var xEle = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyFn));
            if (xEle != null)
            {
                // The parameter and code of the function are copied from the FunctionParameter and
                // FunctionCode attributes of the element that was found, so both attributes must
                // be present on it.
                query.AppendLine(_th.GetFusilFunctionsScript(System.Convert.ToInt32(Enums.TToolColIds.CYRARELBlncQtyFn), _helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyFn)
                    , xEle.Attribute("FunctionParameter").Value, xEle.Attribute("FunctionCode").Value, _helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents)));
            }
            return query.ToString();
        }
        string CYRARELBalanceQtyColInsertion(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            // Declares the balance column as a Decimal of type Function bound to the
            // CYRARELBlncQtyFn id, and then appends the per-menu-item assignment rows in the same
            // script.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(System.Convert.ToInt32(Enums.TToolColIds.CYRARELBlncQtyCol), "Decimal", "Function", System.Convert.ToInt32(Enums.TToolColIds.CYRARELBlncQtyFn), 0, "", "", "", 1,
                "None", _helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents), _helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyCol),
                _helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyFn)));
            query.AppendLine(AssignCYRARELProductBalanceQty(menuItemIdsList));
            return query.ToString();
        }
        /// <summary>
        /// Returns an empty string on the insert and reassign paths, and returns the warning text
        /// only when nothing was given to assign, so callers can tell that case apart by a
        /// non-empty result.
        /// </summary>
        public string CYRARELProductBalQtyEnable(List<int> menuItemIdsList)
        {
            string _checkResult = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyCol));
            // The code treats "0" as "column not yet defined" and builds everything; any other
            // answer, including null, falls to the reassign-only branch.
            if (_checkResult != null && _checkResult.Equals("0"))
            {
                StringBuilder query = new StringBuilder();
                // The function script comes before the column script because the column row is
                // declared as type "Function" and refers to the CYRARELBlncQtyFn id.
                query.AppendLine(CYRARELBalanceQtyFunInsertion());
                query.AppendLine(CYRARELBalanceQtyColInsertion(menuItemIdsList));
                // Function, column and assignment scripts run as one batch, so a single GetResult
                // call makes the whole feature appear at once.
                var resultStr = new DataConnectionHelper().GetResult(query.ToString());
                // Success is taken to be an empty, non-null result; a null result shows no message
                // here.
                if (resultStr != null && string.IsNullOrEmpty(resultStr))
                {
                    _msgh.MessageBox(Enums.MessageType.Warning, "Product Balance Qty Enabled Successfully.");
                }
            }
            else
            {
                // AssignCYRARELProductBalanceQty returns an empty script only when menuItemIdsList
                // is null or empty, so that case leads to the "already assigned" text below.
                string _qry = AssignCYRARELProductBalanceQty(menuItemIdsList);
                if (!string.IsNullOrEmpty(_qry))
                {
                    new DataConnectionHelper().GetResult(_qry);
                    _msgh.MessageBox(Enums.MessageType.Warning, "Product Balance Qty Assigned Successfully.");
                }
                else
                {
                    string _desc = "Product Balance Qty already assigned. \n If you want to assign to another screen Please Select Transaction.";
                    _msgh.MessageBox(Enums.MessageType.Warning, _desc);
                    return _desc;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Removes component, function, column property and user data rows by their description
        /// names in a single four-statement batch, so it undoes both full insertion and any later
        /// reassignments.
        /// </summary>
        public void CYRARELProductBalQtyDisable()
        {
            string _query = "delete from dbo.FusilComponents Where ComponentName = '" + _helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents) +
                "' delete from dbo.FusilFunctions Where FunctionName = '" + _helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyFn) +
                "' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyCol) +
                "' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyCol) + "'";
            var resultStr = new DataConnectionHelper().GetResult(_query);
            if (resultStr != null && string.IsNullOrEmpty(resultStr))
            {
                _msgh.MessageBox(Enums.MessageType.Warning, "Product Balance Qty Disabled Successfully.");
            }
        }
        /// <summary>
        /// For each menu item a delete is emitted before the insert, which makes reassignment
        /// repeatable; for ids [5, 7] the script is delete 5, insert 5, delete 7, insert 7. A null
        /// or empty list yields an empty string.
        /// </summary>
        string AssignCYRARELProductBalanceQty(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    //delete from FusilUserDataStructure Before Assigning
                    query.AppendLine(RemoveAssigningScriptForCYRARELProductBalanceQty(menuItemIdsList[i]));
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, System.Convert.ToInt32(Enums.TToolColIds.CYRARELBlncQtyCol)
                        , "B1", 4, 0, "Bal Qty", 0, 1, 0, _helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyCol)));
                }
            }
            return query.ToString();
        }
        /// <summary>
        /// Public so that a caller can build the removal script for a single menu item without
        /// reinserting anything.
        /// </summary>
        public string RemoveAssigningScriptForCYRARELProductBalanceQty(int menuItemId)
        {
            return _th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyCol), menuItemId);
        }
        #endregion
        #region Enable or Disable Negative Stock
        /// <summary>
        /// Negative stock needs the balance column, so "1" from the first check is required; any
        /// other answer returns the warning text instead.
        /// </summary>
        public string CYRARELNegativeStockEnable(List<int> menuItemIdsList)
        {
            string _checkResult = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELBlncQtyCol));
            if (_checkResult != null && _checkResult.Equals("1"))
            {
                string _checkResult2 = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegNegBlncQtyCol));
                // "0" for the first negative stock column means the full set is built; otherwise
                // only the per-menu-item rows are rewritten, and an empty list does nothing and
                // shows no message.
                if (_checkResult2 != null && _checkResult2.Equals("0"))
                {
                    StringBuilder query = new StringBuilder();
                    query.AppendLine(CYRARELNegStockReqColsInsertion(menuItemIdsList));
                    var resultStr = new DataConnectionHelper().GetResult(query.ToString());
                    // Unlike the balance quantity path, a null result also counts as success here.
                    if (string.IsNullOrEmpty(resultStr))
                    {
                        _msgh.MessageBox(Enums.MessageType.Warning, "Negative Stock Validation Enabled Successfully.");
                    }
                }
                else
                {
                    string _qry = AssignCYRARELNegStockCols(menuItemIdsList);
                    if (!string.IsNullOrEmpty(_qry))
                    {
                        var resultStr = new DataConnectionHelper().GetResult(_qry);
                        if (string.IsNullOrEmpty(resultStr))
                            _msgh.MessageBox(Enums.MessageType.Warning, "Negative Stock Validation Assigned Successfully.");
                    }
                }
            }
            else
            {
                string _desc = "For negative stock validation, Product Balance Qty is Required. Please Enable Product Balance Qty First.";
                _msgh.MessageBox(Enums.MessageType.Warning, _desc);
                return _desc;
            }
            return string.Empty;
        }
        public void CYRARELNegativeStockDisable()
        {
            // Rows are matched by numeric ids rather than by names: all five ids in FusilToolMst,
            // the three column ids in column properties and user data, and the two function ids in
            // FusilFunctions. The shared component row is left in place.
            string _query = "delete from dbo.FusilToolMst Where Id In( " + Convert.ToInt32(Enums.TToolColIds.CYRARELNegNegBlncQtyCol).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.CYRARELNegNegBlncQtyFn).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyFn1).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol1).ToString() + ")" +
                "delete from dbo.FusilColumnProperties where ColumnId IN( " + Convert.ToInt32(Enums.TToolColIds.CYRARELNegNegBlncQtyCol).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol1).ToString() + ")" +
                "delete from dbo.FusilFunctions Where FunctionId IN (" + Convert.ToInt32(Enums.TToolColIds.CYRARELNegNegBlncQtyFn).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyFn1).ToString() + ")" +
                "delete from dbo.FusilUserDataStructure Where ColumnId IN ( " + Convert.ToInt32(Enums.TToolColIds.CYRARELNegNegBlncQtyCol).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol).ToString() +
                "," + Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol1).ToString() + ")";
            new DataConnectionHelper().GetResult(_query);

            // The message appears whatever GetResult returned.
            _msgh.MessageBox(Enums.MessageType.Warning, "Negative Stock Validation Disabled Successfully.");
        }
        /// <summary>
        /// Builds the negative stock rows under the same component name as the balance quantity
        /// feature. Each function row is added before the Function column that refers to its id,
        /// then an extended view row follows, and the menu item assignments come last.
        /// </summary>
        string CYRARELNegStockReqColsInsertion(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents)));
            // This column is a plain Decimal marked "Standared" with no function id, unlike the
            // two columns added below.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegNegBlncQtyCol), "Decimal", "Standared", 0, 0, "", "", "", 1,
                "RowAdd", _helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents), _helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegNegBlncQtyCol), ""));
            var xEle = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegNegBlncQtyFn));
            if (xEle != null)
            {
                query.AppendLine(_th.GetFusilFunctionsScript(System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegNegBlncQtyFn), _helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegNegBlncQtyFn)
                    , xEle.Attribute("FunctionParameter").Value, xEle.Attribute("FunctionCode").Value, _helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents)));
            }
            // The second function is inserted with an empty name. Its column is still linked to it
            // by the CYRARELNegBlncQtyFn1 id.
            var xEle2 = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegBlncQtyFn1));
            if (xEle2 != null)
            {
                query.AppendLine(_th.GetFusilFunctionsScript(System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyFn1), ""
                    , xEle2.Attribute("FunctionParameter").Value, xEle2.Attribute("FunctionCode").Value, _helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents)));
            }
            query.AppendLine(_th.GetFusilColumnPropertiesScript(System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol), "Decimal", "Function", System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegNegBlncQtyFn), 0, "", "", "", 1,
                "RowAdd", _helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents), _helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegBlncQtyCol), _helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegNegBlncQtyFn)));
            // The validation column fires on "LostFocus" and is bound to CYRARELNegBlncQtyFn1, the
            // function inserted above with an empty name.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol1), "ValidationColumn", "Function", System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyFn1), 0, "", "", "", 1,
                "LostFocus", _helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents), _helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegBlncQtyCol1), _helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegBlncQtyFn1)));
            // The select text is stored as data, so the @@#TransId@@# token stays in the row
            // exactly as written.
            query.AppendLine(@"Insert into dbo.FusilTransExtViewData Values(8330,0,'B1','select p.Qty as RGFEBalQty from dbo.FProducts p join dbo.FHeader h on h.TransId=p.TransId where p.TransId = @@#TransId@@#','','" + _helper.GetEnumDescription(Enums.LandevelComponents.CYRARELBalQtyFunComponents) + "')");
            query.AppendLine(AssignCYRARELNegStockCols(menuItemIdsList));
            return query.ToString();
        }
        /// <summary>
        /// Writes three user data rows per menu item after deleting the same three column names for
        /// that item; for two menu items the script holds two delete groups and six inserts.
        /// </summary>
        string AssignCYRARELNegStockCols(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    //delete from FusilUserDataStructure Before Assigning
                    query.AppendLine(RemoveAssigningScriptForCYRARELNegStockCols(menuItemIdsList[i]));
                    // Three rows are written per menu item.
                    // RemoveAssigningScriptForCYRARELNegStockCols deletes the same three by column
                    // name first, so reassignment does not duplicate them.
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegNegBlncQtyCol)
                        , "B1", 4, 0, "E Bal Qty", 1, 1, 0, _helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegNegBlncQtyCol)));

                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol)
                       , "B1", 4, 0, "T Bal", 1, 1, 0, _helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegBlncQtyCol)));

                    // Only this third row passes 1 instead of 0 as its last numeric argument.
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, System.Convert.ToInt32(Enums.TToolColIds.CYRARELNegBlncQtyCol1)
                       , "B1", 4, 0, "Negative Stock", 1, 1, 1, _helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegBlncQtyCol1)));
                }
            }
            return query.ToString();
        }
        /// <summary>
        /// Public counterpart of the assignment step that clears all three negative stock columns
        /// for one menu item.
        /// </summary>
        public string RemoveAssigningScriptForCYRARELNegStockCols(int menuItemId)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegNegBlncQtyCol), menuItemId));
            query.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegBlncQtyCol), menuItemId));
            query.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegBlncQtyCol1), menuItemId));
            return query.ToString();
        }
        #endregion
        #region gift voucher Enable

        /// <summary>
        /// The feature counts as enabled when any one of the three menu ids exists, so a partial
        /// earlier insert still reports "Already Gift Voucher Enabled".
        /// </summary>
        public void EnableGiftVoucherProcess()
        {
            string query = "if exists(select * from dbo.Menu where MenuItemId IN(1199,2230,3198)) select 1 else select 0";
            string resultStr = new DataConnectionHelper().GetResultFromDBWithQuery(query);
            if (resultStr != null && resultStr.Equals("0"))
            {
                // The component row is inserted first, then the menu rows, then the extended view
                // rows; none of the three results is checked before the success message.
                GiftVoucherComponent();
                EnableGiftVoucherFeature();
                FeatureGiftVoucherExtView();
                _msgh.MessageBox(Enums.MessageType.Warning, "Gift Voucher Enabled Sucessfully.");
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.Warning, "Already Gift Voucher Enabled.");
            }
        }

        void EnableGiftVoucherFeature()
        {
            // No column list is given, so each value tuple has to follow the column order of
            // dbo.Menu.
            string query = " insert into dbo.Menu values " + System.Environment.NewLine +
                " (1199, 'Gift Vouchers', 1, 984, 'CYRAREL', 'CYRAREL', '', 0, 0, 0), (2230, 'Gift Voucher Issue', 2, 984, 'CYRAREL', 'CYRAREL', '', 0, 0, 0)" +
                ",(3198, 'Gift Vouchers Issue Report', 3, 984, 'CYRAREL', 'CYRAREL', '', 0, 0, 0)";
            new DataConnectionHelper().GetResult(query);
        }
        void FeatureGiftVoucherExtView()
        {
            // All four rows share the same stored procedure name, which is the value
            // DeleteEInvExtView later filters on to remove them.
            string query = @"  Insert into dbo.FusilTransExtViewData Values 
 (8329, 49, 'B1', '', 'FSP_CYRAREL_GVFillAtExtView','CYRARELGiftVoucherData'),
 (8330, 49, 'B1', '', 'FSP_CYRAREL_GVFillAtExtView','CYRARELGiftVoucherData'),
 (8335, 49, 'B1', '', 'FSP_CYRAREL_GVFillAtExtView','CYRARELGiftVoucherData'),
 (8339, 49, 'B1', '', 'FSP_CYRAREL_GVFillAtExtView','CYRARELGiftVoucherData')";
            new DataConnectionHelper().GetResult(query);
        }

        void GiftVoucherComponent()
        {
            string query = "Insert into dbo.FusilComponents values ('" + _helper.GetEnumDescription(Enums.LandevelComponents.RGFGVComponents) + "')";
            new DataConnectionHelper().GetResult(query);
        }

        #endregion
        #region gift Voucher Disable
        /// <summary>
        /// Reverses EnableGiftVoucherProcess by deleting the same three menu ids, the component row
        /// with the same description name, and the extended view rows by stored procedure name; the
        /// message is shown without any result check.
        /// </summary>
        public void DisableGiftVoucher()
        {
            string query = "delete from dbo.Menu where MenuItemId In(1199,2230,3198)";
            new DataConnectionHelper().GetResult(query);

            DeleteComponetForGiftVoucher();
            DeleteEInvExtView();
            _msgh.MessageBox(Enums.MessageType.Warning, "Gift Voucher Disabled Successfully.");
        }
        #endregion
        public void DeleteEInvExtView()
        {
            string query = "delete from dbo.FusilTransExtViewData where SPName ='FSP_CYRAREL_GVFillAtExtView'";
            new DataConnectionHelper().GetResult(query);
        }
        
        public void DeleteComponetForGiftVoucher()
        {
            string query = "delete from dbo.FusilComponents where ComponentName ='" + _helper.GetEnumDescription(Enums.LandevelComponents.RGFGVComponents) + "'";
            new DataConnectionHelper().GetResult(query);
        }
        #region CYRAREL User Reports
        /// <summary>
        /// Report definitions are inserted before the stored procedures, and the message follows
        /// whatever these calls do.
        /// </summary>
        public void CYRARELUserReportsEnableProcess()
        {
            CYRARELInsertionProcess obj = new CYRARELInsertionProcess();
            obj.CYRARELUserReportsInsertion();
            obj.CYRARELStoredProceduresInsertion();
            _msgh.MessageBox(Enums.MessageType.Warning, "CYRAREL User Reports Enabled Successfully.");
        }
        /// <summary>
        /// Disabling works in the opposite order: procedures are dropped first, then the report
        /// entries are deleted.
        /// </summary>
        public void CYRARELDisableUserReport()
        {
            DropCYRARELReportProcedures();
            DeleteCYRARELReportsReports();
            _msgh.MessageBox(Enums.MessageType.Warning, "CYRAREL User Reports Disabled Successfully.");
        }
        public void DropCYRARELReportProcedures()
        {
            CYRARELInsertionProcess rgfobj = new CYRARELInsertionProcess();
            // The list of procedure files comes from CYRARELInsertionProcess, and _sthelper drops
            // the procedures named in them.
            List<string> _pathLocs = rgfobj.CYRARELReportStoredProceduresFilesList();
            _sthelper.DropStoredProceduresFromFiles(_pathLocs);
        }
        public void DeleteCYRARELReportsReports()
        {
            CYRARELInsertionProcess rgfobj = new CYRARELInsertionProcess();
            List<string> _fileLocations = rgfobj.ReportFileList();
            _sthelper.DeleteUserReportsFromFiles(_fileLocations);
        }
        #endregion
        #region CYRAREL Gen Addr and IBT View Reports Pendings
        /// <summary>
        /// Runs the pending script and procedure insertions only when the FusilToolMst check for
        /// RGFIBTAddScriptView returns "0"; any other answer leaves the method silently with no
        /// message.
        /// </summary>
        public void CYRARELGenPendingsReportsEnable()
        {
            string _checkResult = _th.CheckColumnInFusilToolMst(System.Convert.ToInt32(Enums.TToolColIds.RGFIBTAddScriptView));
            if (_checkResult != null && _checkResult.Equals("0"))
            {
                CYRARELInsertionProcess rgfobj = new CYRARELInsertionProcess();
                rgfobj.CYRARELPendingsScriptInsertion();
                rgfobj.CYRARELProceduresInsertion();
                _msgh.MessageBox(Enums.MessageType.Warning, "CYRAREL Pending Reports are Enabled Sucessfully");
            }
        }
        #endregion
        #region Cyrarel Features
        /// <summary>
        /// CheckFeatureEnable returning true means no matching row exists; the query then updates a
        /// matching row if it finds one, or inserts a new row with Enable set to 1 under the given
        /// module.
        /// </summary>
        public void CYRARELFeatureEnable(string featureName,string msgContent,string module)
        {
            if(CheckFeatureEnable(featureName))
            {
                // Feature is matched with LIKE, so % or _ in featureName act as SQL Server
                // wildcards; EscapeSql doubles only quotes.
                string query = @"if exists(select Feature From dbo.Features where Feature like ('" + EscapeSql(featureName) + @"'))
Begin
Update dbo.Features set Enable = 1 where Feature like ('" + EscapeSql(featureName) + @"')
end
else 
begin
Insert into dbo.Features(Module,Feature,Enable)
Values('"+EscapeSql(module)+ @"','" + EscapeSql(featureName) + @"','1')
end";
                var resultStr = new DataConnectionHelper().GetResult(query);
                if (resultStr != null && string.IsNullOrEmpty(resultStr))
                {
                    MstListHelper _mt = new MstListHelper();
                    // After a successful change the admin sync task for the Enable Feature menu
                    // item is updated, in both enable and disable.
                    _mt.UpdateSyncAdminTasks(Convert.ToInt32(Enums.MenuItemId.Admin_Enable_Feature));
                    // A null or empty msgContent lets callers enable a feature without any message
                    // box.
                    if (!string.IsNullOrEmpty(msgContent))
                    {
                        _msgh.MessageBox(Enums.MessageType.Warning, msgContent + " Enabled Successfully.");
                    }

                }
                   
            }
            else
            {
                if (!string.IsNullOrEmpty(msgContent))
                {
                    _msgh.MessageBox(Enums.MessageType.Warning, msgContent + " Already Enabled.");
                }

            }
        }


        /// <summary>
        /// Deletes every Features row the LIKE pattern matches, without a prior existence check, so
        /// disabling an absent feature still reports success when the result is empty.
        /// </summary>
        public void CYRARELFeatureDisable(string featureName, string msgContent)
        {
                string query = "delete from dbo.Features where Feature like ('" + EscapeSql(featureName) + "')";
                var resultStr = new DataConnectionHelper().GetResult(query);
                if (resultStr != null && string.IsNullOrEmpty(resultStr))
                {
                    MstListHelper _mt = new MstListHelper();
                    _mt.UpdateSyncAdminTasks(Convert.ToInt32(Enums.MenuItemId.Admin_Enable_Feature));
                    if (!string.IsNullOrEmpty(msgContent))
                    {
                        _msgh.MessageBox(Enums.MessageType.Warning, msgContent + " Disabled Successfully.");
                    }
                }

        }

        /// <summary>
        /// Returns true when no Features row matches the name, and false when one does.
        /// CYRARELFeatureEnable reads true as "not yet enabled", and false makes it show the "Already
        /// Enabled" message.
        /// </summary>
        bool CheckFeatureEnable(string featureName)
        {
            string query = @"if exists(select Feature From dbo.Features where Feature like ('" + EscapeSql(featureName) + @"'))
Begin
select 1
end
else 
begin
select 0
end";
            var resultStr = new DataConnectionHelper().GetResultFromDBWithQuery(query);
            // Only the exact string "1" counts as present; null or any other result returns true,
            // and the enable path then goes ahead.
            if (resultStr != null && resultStr == "1")
            {
                return false;
            }else
            {
                return true;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal; for example
        /// Bal'Qty becomes Bal''Qty. A null input is returned as null.
        /// </summary>
        static string EscapeSql(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
        #endregion
    }
}
