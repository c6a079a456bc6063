/*
 * Switches optional features of the application on and off by building T-SQL batches as strings,
 * running them through DataConnectionHelper and reporting the outcome in message boxes. The column
 * features (party balance, credit limit, credit limit validation, RefBillNo validation and TCS)
 * share one path. An Enable method asks _th whether the feature's column is already in
 * FusilColumnProperties. On "0" it builds the full script: component, function, column properties
 * and per-menu user-data-structure rows. On any other answer it builds only the per-menu part, and
 * the matching Disable method deletes those rows by name. Notification and authentication features
 * replace one row per menu in their own tables. Menu-based features test dbo.Menu for their ids
 * before inserting, and report features pass resource file lists to _sthelper. The struct holds no
 * state besides four helper fields, which its methods read but never assign.
 */
using CalroVio;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using WelneTor.AccSetup;
using WelneTor.FinanceSetup;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace WelneTor.Helpers
{
    /// <summary>
    /// Every public Enable method runs its own SQL and shows its own messages, so a caller only
    /// picks the feature and passes the menu item ids. Apart from FeaturesRemoveBasedOnToolColId
    /// and the prerequisite messages of CreditLimitValidationEnable, the string results are empty.
    /// </summary>
    public struct TransToolScript
    {
        /// <summary>
        /// Turns enum members into their description text; those texts become the component,
        /// function and column names that the scripts insert and later delete by.
        /// </summary>
        MstScript _helper;
        /// <summary>
        /// Installs and removes stored procedures and user reports listed in resource files; used
        /// by the report-related features.
        /// </summary>
        FISetupHelper _sthelper;
        /// <summary>
        /// Shows the information messages that follow each enable or disable.
        /// </summary>
        MSGHelper _msgh;
        /// <summary>
        /// Builds the Fusil table scripts and answers whether a column already exists in
        /// FusilColumnProperties; the Enable methods branch on that answer.
        /// </summary>
        TransToolTablesHelper _th;

        #region Party Balance
        /// <summary>
        /// Registers the party balance column for the given menus, or only assigns it if it is
        /// already registered. This is the one Enable method that catches exceptions; the others
        /// let them propagate.
        /// </summary>
        public string PartyBalanceEnable(List<int> menuItemIdsList)
        {
            try
            {
                // The answer is compared to "0" below; null or any other text, such as "1", is
                // treated as "already registered".
                string isAvailableInColumnProperties = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(TToolColIds.CreditLimit));

                // Worked case: the column is absent, so the check returns "0" and the full
                // insertion script runs in one batch, assignment to the menus included.
                if (isAvailableInColumnProperties != null && isAvailableInColumnProperties.Equals("0"))
                {
                    StringBuilder query = new StringBuilder();
                    query.AppendLine(PartyBalanceInsertion(menuItemIdsList));

                    // The success message needs a non-null empty string from GetResult; a
                    // non-empty return shows nothing and raises no error here.
                    string result = new DataConnectionHelper().GetResult(query.ToString());
                    if (result != null && string.IsNullOrEmpty(result))
                    {
                        _msgh.MessageBox(MessageType.Information, "Party Balance Enabled Successfully.");
                    }
                }
                else
                {

                    // The column already exists, so only the per-menu rows are rebuilt; component,
                    // function and column property rows are left as they are.
                    string assigningQuery = AssignPartyBalanceToMenu(menuItemIdsList);
                    // A null or empty menu list yields an empty script, so nothing runs and no
                    // message appears.
                    if (!string.IsNullOrEmpty(assigningQuery))
                    {
                        string result = new DataConnectionHelper().GetResult(assigningQuery);
                        if (result != null && string.IsNullOrEmpty(result))
                        {
                            _msgh.MessageBox(MessageType.Information, "Party Balance Assigned Successfully.");
                        }

                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception from building or running the script ends up here; the user sees
                // its message and the method still returns an empty string, the same as on
                // success.
                System.Windows.MessageBox.Show(ex.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// Removes every party balance row by name in one batch, across all menus, not just
        /// selected ones.
        /// </summary>
        public void PartyBalanceDisable()
        {
            // Each literal after the first begins with the quote that closes the previous name,
            // giving four DELETE statements in a single batch with no separators between them.
            string deleteScript = @"delete from dbo.FusilComponents Where ComponentName = '" + _helper.GetEnumDescription(FusilComponents.PartyBalComponent) +
                                         @"' delete from dbo.FusilFunctions Where FunctionName = '" + _helper.GetEnumDescription(TToolColIds.PartyBalanceFun) +
                                         @"' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.CreditLimit) +
                                         @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.CreditLimit) + @"'";
            // The return value is discarded, so the success message that follows appears whatever
            // the batch returned.
            new DataConnectionHelper().GetResult(deleteScript);
            _msgh.MessageBox(MessageType.Information, "Party Balance Disabled Successfully.");
        }

        /// <summary>
        /// Assembles component, function and column property scripts, then the menu assignments.
        /// The order lets the column property refer to a function and component that the same batch
        /// creates.
        /// </summary>
        private string PartyBalanceInsertion(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(FusilComponents.PartyBalComponent)));
            // The function definition is looked up by its description; when the lookup returns
            // null, the function row is left out and the rest of the script is still built.
            var st = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(TToolColIds.PartyBalanceFun));
            if (st != null)
            {
                // The found definition supplies the FunctionParameter and FunctionCode attribute
                // values for the new FusilFunctions row.
                query.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(TToolColIds.PartyBalanceFun), _helper.GetEnumDescription(TToolColIds.PartyBalanceFun), st.Attribute("FunctionParameter").Value, st.Attribute("FunctionCode").Value, _helper.GetEnumDescription(FusilComponents.PartyBalComponent)));
            }

            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(FusilComponents.PartyBalComponent)));
            // Declares the CreditLimit column as a Decimal computed by the party balance function
            // on LostFocus. The table and column names are empty, so it is not mapped to a table,
            // and 1 is passed after them, as with the other unmapped columns in this file.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.CreditLimit), "Decimal", "Function", Convert.ToInt32(TToolColIds.PartyBalanceFun), 0, "", "", "", 1, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.PartyBalComponent),
               _helper.GetEnumDescription(TToolColIds.CreditLimit),
                _helper.GetEnumDescription(TToolColIds.PartyBalanceFun)));
            // Shares AssignPartyBalanceToMenu with the already-registered branch, so both paths
            // write identical per-menu rows.
            query.AppendLine(AssignPartyBalanceToMenu(menuItemIdsList));
            return query.ToString();
        }

        /// <summary>
        /// Produces the removal script and then the insert script for each menu id in list order. A
        /// null or empty list returns an empty string.
        /// </summary>
        private string AssignPartyBalanceToMenu(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();

            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    // Removing before inserting lets the same menu be assigned again without a
                    // second row being added for this column.
                    query.AppendLine(RemoveAssigningScriptForPartyBalanceCols(menuItemIdsList[i]));
                    // Places the column on tab H1 with the caption "Party Bal" for this menu.
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.CreditLimit), "H1", 6, 0, "Party Bal", 0, 1, 0,
                     _helper.GetEnumDescription(TToolColIds.CreditLimit)));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Returns the removal script without running it, so callers can add it to their own batch.
        /// </summary>
        public string RemoveAssigningScriptForPartyBalanceCols(int menuItemId)
        {
            return _th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.CreditLimit),
                                                              menuItemId); ;
        }

        #endregion

        #region Credit Limit

        /// <summary>
        /// Same flow as PartyBalanceEnable, except that exceptions are not caught. The presence
        /// check here uses the credit limit function's description, not a column name.
        /// </summary>
        public string CreditLimitInsertionEnable(List<int> menuItemIdsList)
        {
            string isAvailableInColumnProperties = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(TToolColIds.CreditLimttFun));

            // "0" means not yet registered, so the full credit limit script runs; anything else,
            // null included, takes the assign-only branch.
            if (isAvailableInColumnProperties != null && isAvailableInColumnProperties.Equals("0"))
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine(CreditLimitInsertion(menuItemIdsList));
                string result = new DataConnectionHelper().GetResult(query.ToString());
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Information, "Credit Limit Enabled Successfully.");
                }
            }
            else
            {
                // Only the per-menu rows for the CreditAmount column are rebuilt here.
                string assigningQuery = AssginToScreenCreditLimit(menuItemIdsList);
                if (!string.IsNullOrEmpty(assigningQuery))
                {
                    string result = new DataConnectionHelper().GetResult(assigningQuery);
                    if (result != null && string.IsNullOrEmpty(result))
                    {
                        _msgh.MessageBox(MessageType.Information, "Credit Limit Assigned Successfully.");
                    }

                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes the credit limit component, function, column property and every menu's
        /// CreditAmount structure row in one batch, then reports success without checking the
        /// result.
        /// </summary>
        public void CreditLimitDisable()
        {
            string deleteScript = @"delete from dbo.FusilComponents Where ComponentName = '" + _helper.GetEnumDescription(FusilComponents.CreditLimitComponent) +
                                         @"' delete from dbo.FusilFunctions Where FunctionName = '" + _helper.GetEnumDescription(TToolColIds.CreditLimttFun) +
                                         @"' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.CreditAmount) +
                                         @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.CreditAmount) + @"'";
            new DataConnectionHelper().GetResult(deleteScript);
            _msgh.MessageBox(MessageType.Information, "Credit Limit Disabled Successfully.");
        }

        /// <summary>
        /// Builds the same shape of script as PartyBalanceInsertion. CreditAmount is computed by
        /// the credit limit function and belongs to the credit limit component.
        /// </summary>
        private string CreditLimitInsertion(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(FusilComponents.CreditLimitComponent)));
            var st = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(TToolColIds.CreditLimttFun));
            if (st != null)
            {
                query.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(TToolColIds.CreditLimttFun), _helper.GetEnumDescription(TToolColIds.CreditLimttFun), st.Attribute("FunctionParameter").Value, st.Attribute("FunctionCode").Value, _helper.GetEnumDescription(FusilComponents.CreditLimitComponent)));
            }

            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(FusilComponents.CreditLimitComponent)));
            // CreditAmount is a Decimal driven by the credit limit function on LostFocus, with no
            // table mapping.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.CreditAmount), "Decimal", "Function", Convert.ToInt32(TToolColIds.CreditLimttFun), 0, "", "", "", 1, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.CreditLimitComponent),
               _helper.GetEnumDescription(TToolColIds.CreditAmount),
                _helper.GetEnumDescription(TToolColIds.CreditLimttFun)));
            query.AppendLine(AssginToScreenCreditLimit(menuItemIdsList));
            return query.ToString();
        }

        /// <summary>
        /// Emits removal and then insertion for each menu id, placing CreditAmount on tab H1 with
        /// the caption "Credit Limit"; a null or empty list gives an empty string.
        /// </summary>
        private string AssginToScreenCreditLimit(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();

            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    query.AppendLine(RemoveAssigningScriptForCreditLimitCols(menuItemIdsList[i]));
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.CreditAmount), "H1", 6, 0, "Credit Limit", 0, 1, 0,
                     _helper.GetEnumDescription(TToolColIds.CreditAmount)));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Script-only helper; nothing is executed.
        /// </summary>
        public string RemoveAssigningScriptForCreditLimitCols(int menuItemId)
        {
            return _th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.CreditAmount),
                                                              menuItemId); ;
        }

        #endregion

        #region Credit Limit Validation

        /// <summary>
        /// Enables validation only after two prerequisites are met: the party balance column and
        /// the credit amount column must both be reported as "1". Failing either check returns its
        /// message text to the caller as well as showing it.
        /// </summary>
        public string CreditLimitValidationEnable(List<int> menuItemIdsList)
        {
            // The party balance feature registers the CreditLimit column, so it is the one checked
            // here.
            string isAvailablePartyBalance = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(TToolColIds.CreditLimit));
            // Only the exact text "1" passes; "0", null or any other value takes the party balance
            // message at the end.
            if (isAvailablePartyBalance != null && isAvailablePartyBalance.Equals("1"))
            {
                // Reached only after party balance is confirmed; the credit limit feature
                // registers CreditAmount.
                string isAvailableCreditLimit = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(TToolColIds.CreditAmount));
                if (isAvailableCreditLimit != null && isAvailableCreditLimit.Equals("1"))
                {
                    // Worked case: both prerequisites answer "1" and this check answers "0", so
                    // the full validation script runs; a third answer of "1" rebuilds only the
                    // menu rows.
                    string isAvailableValidation = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(TToolColIds.CreditLimitValidationFun));
                    if (isAvailableValidation != null && isAvailableValidation.Equals("0"))
                    {
                        StringBuilder query = new StringBuilder();
                        query.AppendLine(CreditLimitValidationInsertion(menuItemIdsList));
                        string result = new DataConnectionHelper().GetResult(query.ToString());
                        if (result != null && string.IsNullOrEmpty(result))
                        {
                            _msgh.MessageBox(MessageType.Information, "Credit Limit Validation Enabled Successfully.");
                        }
                    }
                    else
                    {
                        string assigningQuery = AssginToScreenCreditLimitValidation(menuItemIdsList);
                        if (!string.IsNullOrEmpty(assigningQuery))
                        {
                            string result = new DataConnectionHelper().GetResult(assigningQuery);
                            if (result != null && string.IsNullOrEmpty(result))
                            {
                                _msgh.MessageBox(MessageType.Information, "Credit Limit Validation Assigned Successfully.");
                            }

                        }
                    }
                }
                else
                {
                    // The returned text matches the message shown, so a caller can tell which
                    // prerequisite is missing.
                    string msz = "For Credit Limit Validation, Credit Limit is Required. Please Enable Credit Limit First.";
                    _msgh.MessageBox(MessageType.Information, msz);
                    return msz;
                }
            }
            else
            {
                // Checked before credit limit, so when both are missing only this message appears.
                string msz = "For Credit Limit Validation, Party Balance is Required. Please Enable Party Balance First.";
                _msgh.MessageBox(MessageType.Information, msz);
                return msz;
            }
            // Reached after either validation branch, whether or not the success message was
            // shown.
            return string.Empty;
        }

        /// <summary>
        /// Deletes the validation rows by name in one batch and reports success without checking
        /// the result.
        /// </summary>
        public void CreditLimitValidationDisable()
        {
            // The two component names here are written as literals, while the function and column
            // names come from enum descriptions.
            string deleteScript = @"delete from dbo.FusilComponents Where ComponentName = 'CreditLimitValFunctions'" +
                " delete from dbo.FusilFunctions Where FunctionName = '" + _helper.GetEnumDescription(TToolColIds.CreditLimitValidationFun) +
                @"' delete from dbo.FusilComponents Where ComponentName = 'CreditLimitValidations'" +
                @" delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.CreditLimitValidation) +
                @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.CreditLimitValidation) + @"'";
            new DataConnectionHelper().GetResult(deleteScript);
            _msgh.MessageBox(MessageType.Information, "Credit Limit Validation Disabled Successfully.");
        }

        /// <summary>
        /// Follows the same pattern as the other insertion builders. The validation column is a
        /// "WarningColumn" computed by the validation function and filed under the credit limit
        /// component.
        /// </summary>
        private string CreditLimitValidationInsertion(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(FusilComponents.CreditLimitComponent)));
            // A missing function definition drops only the FusilFunctions row; the column property
            // script is still added.
            var st = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(TToolColIds.CreditLimitValidationFun));
            if (st != null)
            {
                query.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(TToolColIds.CreditLimitValidationFun), _helper.GetEnumDescription(TToolColIds.CreditLimitValidationFun), st.Attribute("FunctionParameter").Value, st.Attribute("FunctionCode").Value, _helper.GetEnumDescription(FusilComponents.CreditLimitComponent)));
            }

            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(FusilComponents.CreditLimitComponent)));
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.CreditLimitValidation), "WarningColumn", "Function", Convert.ToInt32(TToolColIds.CreditLimitValidationFun), 0, "", "", "", 1, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.CreditLimitComponent),
               _helper.GetEnumDescription(TToolColIds.CreditLimitValidation),
                _helper.GetEnumDescription(TToolColIds.CreditLimitValidationFun)));
            query.AppendLine(AssginToScreenCreditLimitValidation(menuItemIdsList));
            return query.ToString();
        }

        /// <summary>
        /// For each menu id, the validation column is removed and then re-added on tab H1 with the
        /// caption "Credit Limit has been Exceeded.". Its three flags are 1,1,1, where the party
        /// balance and credit amount columns pass 0,1,0.
        /// </summary>
        private string AssginToScreenCreditLimitValidation(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();

            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    query.AppendLine(RemoveAssigningScriptForCreditLimitValidationCols(menuItemIdsList[i]));
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.CreditLimitValidation), "H1", 6, 0, "Credit Limit has been Exceeded.", 1, 1, 1,
                     _helper.GetEnumDescription(TToolColIds.CreditLimitValidation)));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Returns the script without executing it.
        /// </summary>
        public string RemoveAssigningScriptForCreditLimitValidationCols(int menuItemId)
        {
            return _th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.CreditLimitValidation),
                                                              menuItemId); ;
        }

        #endregion

        #region RefBillNo Validation
        /// <summary>
        /// Registers the RefBillNo validation column and assigns it to menus, or only reassigns it
        /// when the column is already present; exceptions are not caught.
        /// </summary>
        public string RefbillNoValidationEnable(List<int> menuItemIdsList)
        {
            string isAvailableValidation = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(TToolColIds.RefbillValidation));

            // Only "0" leads to the full script; any other answer, null included, rebuilds only
            // the menu rows.
            if (isAvailableValidation != null && isAvailableValidation.Equals("0"))
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine(RefBillNoValidationInsertion(menuItemIdsList));
                string result = new DataConnectionHelper().GetResult(query.ToString());
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Information, "RefBillNo Validation Enabled Successfully.");
                }
            }
            else
            {
                string assigningQuery = AssginToScreenRefBillNoValidation(menuItemIdsList);
                if (!string.IsNullOrEmpty(assigningQuery))
                {
                    string result = new DataConnectionHelper().GetResult(assigningQuery);
                    if (result != null && string.IsNullOrEmpty(result))
                    {
                        _msgh.MessageBox(MessageType.Information, "RefBillNo Validation Assigned Successfully.");
                    }

                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Adds one component script, the validation function when its definition is found, the
        /// column property and the menu assignments, in that order.
        /// </summary>
        private string RefBillNoValidationInsertion(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(FusilComponents.RefbillComponents)));
            var st = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(TToolColIds.RefBIllNOValidationFUn));
            if (st != null)
            {
                query.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(TToolColIds.RefBIllNOValidationFUn), _helper.GetEnumDescription(TToolColIds.RefBIllNOValidationFUn), st.Attribute("FunctionParameter").Value, st.Attribute("FunctionCode").Value, _helper.GetEnumDescription(FusilComponents.RefbillComponents)));
            }
            // The RefBillNo column is a "ValidationColumn" computed by the RefBillNo validation
            // function on LostFocus, with no table mapping.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.RefbillValidation), "ValidationColumn", "Function", Convert.ToInt32(TToolColIds.RefBIllNOValidationFUn), 0, "", "", "", 1, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.RefbillComponents),
               _helper.GetEnumDescription(TToolColIds.RefbillValidation),
                _helper.GetEnumDescription(TToolColIds.RefBIllNOValidationFUn)));
            query.AppendLine(AssginToScreenRefBillNoValidation(menuItemIdsList));
            return query.ToString();
        }

        /// <summary>
        /// Removes component, function, column property and all menu structure rows for RefBillNo
        /// validation in one batch.
        /// </summary>
        public void RefBillNoValidationDisable()
        {
            string deleteScript = @"delete from dbo.FusilComponents Where ComponentName = '" + _helper.GetEnumDescription(FusilComponents.RefbillComponents) +
                                         @"' delete from dbo.FusilFunctions Where FunctionName = '" + _helper.GetEnumDescription(TToolColIds.RefBIllNOValidationFUn) +
                                         @"' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.RefbillValidation) +
                                         @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.RefbillValidation) + @"'";
            new DataConnectionHelper().GetResult(deleteScript);
            _msgh.MessageBox(MessageType.Information, "RefBillNo Validation Disabled Successfully.");
        }

        /// <summary>
        /// Each menu gets the column removed and re-added on tab H1 with the caption "RefBillNo
        /// Already Exists.". A null or empty list gives an empty string.
        /// </summary>
        private string AssginToScreenRefBillNoValidation(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();

            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    query.AppendLine(RemoveAssigningScriptForRefBillNoValidationCols(menuItemIdsList[i]));
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.RefbillValidation), "H1", 6, 0, "RefBillNo Already Exists.", 1, 1, 1,
                     _helper.GetEnumDescription(TToolColIds.RefbillValidation)));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Script-only helper used inside the assignment loop and open to callers.
        /// </summary>
        public string RemoveAssigningScriptForRefBillNoValidationCols(int menuItemId)
        {
            return _th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.RefbillValidation),
                                                              menuItemId); ;
        }

        #endregion

        #region Pendings Notifications
        /// <summary>
        /// Writes one Notify_AssignPendings row per menu and, for non-cloud connections, enables
        /// Service Broker on the current database. Unlike the column features, this overwrites
        /// assignments without any presence check.
        /// </summary>
        public string PendingsNotificationsEnable(List<int> menuItemIdsList, bool isCloudConnString)
        {
            StringBuilder query = new StringBuilder();
            // With a null or empty list the batch is just a line break; the broker step then
            // depends on how GetResult answers that.
            query.AppendLine(AssignPendingsNotifications(menuItemIdsList));
            string result = new DataConnectionHelper().GetResult(query.ToString());
            // The broker step runs only when the table script returns an empty string.
            if (result != null && string.IsNullOrEmpty(result))
            {
                // With a cloud connection string the ALTER DATABASE step is skipped and only the
                // table rows change.
                if(isCloudConnString==false)
                {
                    // The database name comes from the logged-in session's connection string. For
                    // "Data Source=srv;Initial Catalog=Acc01" it is "Acc01", and the statement
                    // becomes ALTER DATABASE[Acc01] SET ENABLE_BROKER.
                    SqlConnectionStringBuilder builder =
                  new SqlConnectionStringBuilder(LoginUserSessionForDataLib._connectionString);
                    string dbname = builder.InitialCatalog;

                    // Switching to master first means the session issuing the ALTER is not itself
                    // using the target database. WITH ROLLBACK IMMEDIATE rolls back and
                    // disconnects other sessions on that database so the option can be applied.
                    string masterDependencyQuery = @" Use [master]
                    ALTER DATABASE[" + dbname + "] SET ENABLE_BROKER WITH ROLLBACK IMMEDIATE";

                    // SQL Server rejects ALTER DATABASE inside an explicit user transaction; this
                    // statement goes through GetResultWithoutRollBack, separately from the table
                    // batch.
                    new DataConnectionHelper().GetResultWithoutRollBack(masterDependencyQuery);
                }
                _msgh.MessageBox(MessageType.Information, "Pendings Notifications Enabled Successfully.");
            }
            return string.Empty;
        }

        /// <summary>
        /// Same shape as PendingsNotificationsEnable, but writes Notify_AssignMobApp and has no
        /// database-level step.
        /// </summary>
        public string MobAppNotificationsEnable(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(AssignMobAppNotifications(menuItemIdsList));
            string result = new DataConnectionHelper().GetResult(query.ToString());
            if (result != null && string.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.Information, "Mob App Notifications Enabled Successfully.");
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a delete and then an insert for each menu id with Generate set to 1.
        /// </summary>
        private string AssignMobAppNotifications(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    // The menu id is an int formatted into the text. Deleting first leaves one row
                    // per menu, so a duplicate id in the list (delete 5, insert 5, delete 5,
                    // insert 5) still ends with a single row.
                    query.AppendLine(string.Format("delete from dbo.Notify_AssignMobApp where MenuItemId = {0}", menuItemIdsList[i]));
                    query.AppendLine(string.Format("Insert Into dbo.Notify_AssignMobApp(MenuItemId,Generate) Values ({0},1)", menuItemIdsList[i]));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Builds a delete and then an insert for each menu id in Notify_AssignPendings; a null or
        /// empty list gives an empty string.
        /// </summary>
        private string AssignPendingsNotifications(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    // Delete-then-insert keeps exactly one row per menu id even when the method is
                    // called again for the same menus.
                    query.AppendLine(string.Format("delete from dbo.Notify_AssignPendings where MenuItemId = {0}", menuItemIdsList[i]));
                    query.AppendLine(string.Format("Insert Into dbo.Notify_AssignPendings(MenuItemId,Generate) Values ({0},1)", menuItemIdsList[i]));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Clears every pending-notification assignment and its configuration for all menus. Then,
        /// unless the connection is cloud, it turns Service Broker off.
        /// </summary>
        public void PendingsNotificationsDisable(bool isCloudconnString)
        {
            // Both tables are emptied completely. Notify_PendingsConfig is not written by the
            // enable path in this file.
            string deleteScript = @"delete from dbo.Notify_AssignPendings delete from dbo.Notify_PendingsConfig ";
            new DataConnectionHelper().GetResult(deleteScript);
            // Runs whether or not the deletes succeeded, because the delete result is not
            // inspected.
            if(isCloudconnString==false)
            {
                SqlConnectionStringBuilder builder =
               new SqlConnectionStringBuilder(LoginUserSessionForDataLib._connectionString);
                string dbname = builder.InitialCatalog;

                // Mirrors the enable statement with DISABLE_BROKER; T-SQL keywords are
                // case-insensitive, so the mixed case has no effect.
                string masterDependencyQuery = @" Use [master]
                    ALTER DATABASE[" + dbname + "] SET Disable_BROKER WITH ROLLBACK IMMEDIATE";

                new DataConnectionHelper().GetResultWithoutRollBack(masterDependencyQuery);
            }
             
            _msgh.MessageBox(MessageType.Information, "Pendings Notifications Disabled Successfully.");
        }

        /// <summary>
        /// Removes every mobile-app assignment, across all menus, in a single statement.
        /// </summary>
        public void MobAppNotificationsDisable()
        {
            string deleteScript = @"delete from dbo.Notify_AssignMobApp";
            new DataConnectionHelper().GetResult(deleteScript);
            _msgh.MessageBox(MessageType.Information, "Mob App Notifications Disabled Successfully.");
        }

        #endregion

        #region Edit & Delete Authentication
        /// <summary>
        /// Marks each listed menu as needing edit authentication by replacing its row in
        /// FEdit_Authentication.
        /// </summary>
        public string EditAuthenticationEnable(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(EditAuthenticationNotifications(menuItemIdsList));
            string result = new DataConnectionHelper().GetResult(query.ToString());
            if (result != null && string.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.Information, "Edit Authentication Enabled Successfully.");
            }
            return string.Empty;
        }

        /// <summary>
        /// Produces a delete and an insert per menu id, so repeated or duplicated ids end with one
        /// row each.
        /// </summary>
        private string EditAuthenticationNotifications(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    query.AppendLine(string.Format("delete from dbo.FEdit_Authentication where MenuItemId = {0}", menuItemIdsList[i]));
                    query.AppendLine(string.Format("Insert Into dbo.FEdit_Authentication(MenuItemId) Values ({0})", menuItemIdsList[i]));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Removes edit authentication for every menu, not only those passed to the enable call.
        /// </summary>
        public void EditAuthenticationDisable()
        {
            string deleteScript = @"delete from dbo.FEdit_Authentication ";
            new DataConnectionHelper().GetResult(deleteScript);
            _msgh.MessageBox(MessageType.Information, "Edit Authentication Disabled Successfully.");
        }

        /// <summary>
        /// Same pattern as EditAuthenticationEnable, applied to FDelete_Authentication.
        /// </summary>
        public string DeleteAuthenticationEnable(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(DeleteAuthenticationNotifications(menuItemIdsList));
            string result = new DataConnectionHelper().GetResult(query.ToString());
            if (result != null && string.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.Information, "Delete Authentication Enabled Successfully.");
            }
            return string.Empty;
        }

        /// <summary>
        /// Produces a delete and an insert per menu id; a null or empty list yields an empty
        /// script.
        /// </summary>
        private string DeleteAuthenticationNotifications(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    query.AppendLine(string.Format("delete from dbo.FDelete_Authentication where MenuItemId = {0}", menuItemIdsList[i]));
                    query.AppendLine(string.Format("Insert Into dbo.FDelete_Authentication(MenuItemId) Values ({0})", menuItemIdsList[i]));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Clears the delete-authentication table entirely.
        /// </summary>
        public void DeleteAuthenticationDisable()
        {
            string deleteScript = @"delete from dbo.FDelete_Authentication ";
            new DataConnectionHelper().GetResult(deleteScript);
            _msgh.MessageBox(MessageType.Information, "Delete Authentication Disabled Successfully.");
        }
        #endregion

        #region Features
        /// <summary>
        /// Installs the all-masters user reports first and their stored procedures second, then
        /// reports success. The calls return nothing, so no result is checked.
        /// </summary>
        public void EnableAllMastersReportsFeature()
        {
            AccInsertionProcess sp = new AccInsertionProcess();
            sp.AllMastersUserReportsInsertion();

            sp.AllMastersStoredProceduresInsertion();

            _msgh.MessageBox(MessageType.Information, "All Masters User Reports Enabled Successfully.");
        }

        /// <summary>
        /// Drops the procedures before deleting the reports, the reverse of the enable order.
        /// </summary>
        public void DisableAllMastersUSerReportsFeature()
        {
            DropAllMastersUserReportProcedures();

            DeleteAllMastersUserReports();
            _msgh.MessageBox(MessageType.Information, "All Masters User Reports Disabled Successfully.");
        }

        /// <summary>
        /// Takes the same procedure file list the installer uses and drops the procedures defined
        /// in those files.
        /// </summary>
        public void DropAllMastersUserReportProcedures()
        {
            List<string> dropListFi = new List<string>();
            AccInsertionProcess fl = new AccInsertionProcess();
            dropListFi = fl.AllMastersStoredProceduresFilesList();
            _sthelper.DropStoredProceduresFromFiles(dropListFi);
        }

        /// <summary>
        /// Takes the installer's report file list and deletes the user reports defined in those
        /// files.
        /// </summary>
        public void DeleteAllMastersUserReports()
        {
            List<string> deleteList = new List<string>();
            AccInsertionProcess af = new AccInsertionProcess();
            deleteList = af.AllMastersReportFileList();
            _sthelper.DeleteUserReportsFromFiles(deleteList);

        }

        /// <summary>
        /// Same two-step install as the all-masters feature, using the finance file lists.
        /// </summary>
        public void EnableProcessForFinanceReport()
        {
            FinanceInsertionProcess sp = new FinanceInsertionProcess();
            sp.FinanceUserReportsInsertion();

            sp.FinanceStoredProceduresInsertion();
            _msgh.MessageBox(MessageType.Information, "Finance Reports Enabled Successfully.");
        }

        /// <summary>
        /// Drops the finance procedures and then deletes the finance reports, in reverse of the
        /// enable order.
        /// </summary>
        public void DisableProcessForFinanceReport()
        {
            DropFinanceReportProcedures();

            DeleteFinanceReportsReports();

            _msgh.MessageBox(MessageType.Information, "Finance Reports Disabled Successfully.");
        }

        /// <summary>
        /// Uses the finance installer's own procedure list, so only procedures it installs are
        /// dropped.
        /// </summary>
        public void DropFinanceReportProcedures()
        {
            List<string> dropListFi = new List<string>();

            FinanceInsertionProcess fl = new FinanceInsertionProcess();
            dropListFi = fl.FinanceStoredProceduresFilesList();
            _sthelper.DropStoredProceduresFromFiles(dropListFi);
        }

        /// <summary>
        /// Uses the finance installer's report list for the deletion.
        /// </summary>
        public void DeleteFinanceReportsReports()
        {
            List<string> deleteList = new List<string>();
            FinanceInsertionProcess af = new FinanceInsertionProcess();
            deleteList = af.ReportFileList();
            _sthelper.DeleteUserReportsFromFiles(deleteList);

        }

        /// <summary>
        /// Overload that removes a single procedure by name and the user reports tied to one menu
        /// item id. It shows no message.
        /// </summary>
        public void DisableProcessForFinanceReport(string spName, string menuItemId)
        {
            _sthelper.DropProcedures(spName);
            _sthelper.DeleteUserReportsFromTableByMenuItemId(menuItemId);
        }

        /// <summary>
        /// Enables the loyalty card feature once; the check on dbo.Menu prevents a second insert of
        /// the same menu row.
        /// </summary>
        public void EnableLoyalityCardProcess()
        {
            // The query yields "1" if either menu id is present and "0" if neither is.
            string checkMenuExistsQuery = @"if exists(select * from dbo.Menu where MenuItemId IN(1675,1677)) select 1 else select 0";

            string result = new DataConnectionHelper().GetResultFromDBWithQuery(checkMenuExistsQuery);

            // Any answer other than "0", null included, takes the "already enabled" branch.
            if (result != null && result.Equals("0"))
            {
                EnableLoyalityCardFeature();
                _msgh.MessageBox(MessageType.Information, "Loyality Card Enabled Sucessfully.");
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Already Loyality Card Enabled.");
            }
        }

        /// <summary>
        /// Inserts the menu row and switches the option on in one batch, without checking the
        /// result.
        /// </summary>
        private void EnableLoyalityCardFeature()
        {
            StringBuilder query = new StringBuilder();
            // Only menu 1675 is inserted here, although the check and the disable also cover 1677.
            // The VALUES list has no column names, so its ten values must follow the table's
            // column order.
            string eInvMenu = @" insert into dbo.Menu values " + Environment.NewLine +
                        @" (1675, 'Loyality Points Definition', 2, 982, 'General', 'General', '', 0, 0, 0)";

            // An upsert: an existing option row is switched on, otherwise a new one is inserted
            // with Enable set to 1. Because DisableLoyalityCard only sets Enable to 0, enabling
            // again later takes the update branch.
            string options = @" if exists(select * From dbo.Options where OptionName = 'EnableLoyalityPoints') " + Environment.NewLine +
                             @" begin " + Environment.NewLine +
                             @" update dbo.options set Enable =1 where OptionName = 'EnableLoyalityPoints' " + Environment.NewLine +
                             @" end " + Environment.NewLine +
                             @" else " + Environment.NewLine +
                             @" begin " + Environment.NewLine +
                             @" insert into dbo.Options values (9921,1,'General','EnableLoyalityPoints',1) " + Environment.NewLine +
                             @" end";
            query.AppendLine(eInvMenu);
            query.AppendLine(options);

            new DataConnectionHelper().GetResult(query.ToString());
        }

        /// <summary>
        /// Deletes both menu ids and turns the option off rather than deleting it, in one batch;
        /// the message appears whatever the result.
        /// </summary>
        public void DisableLoyalityCard()
        {
            StringBuilder query = new StringBuilder();
            string deleteMenu = @"delete from dbo.Menu where MenuItemId In(1675,1677)";

            string UpdateOptions = @"update dbo.options set Enable =0 where OptionName = 'EnableLoyalityPoints'";

            query.AppendLine(deleteMenu);

            query.AppendLine(UpdateOptions);
            new DataConnectionHelper().GetResult(query.ToString());
            _msgh.MessageBox(MessageType.Information, "Loyality Card Disabled Successfully.");

        }

        /// <summary>
        /// Enables e-invoice once, gated on menu 211. The steps run in order: component, menus,
        /// stored procedures, reports and the extended view rows, each sent as its own call.
        /// </summary>
        public void EnableEWayBillFeature()
        {
            StringBuilder query = new StringBuilder();
            // Yields "1" when menu 211 exists; only menu 211 is tested, not the other eight
            // inserted with it.
            string checkMenuExistsQuery = @"if exists(select * from dbo.Menu where MenuItemId IN(211)) select 1 else select 0";

            string result = new DataConnectionHelper().GetResultFromDBWithQuery(checkMenuExistsQuery);

            // Only "0" runs the install; null or "1" shows the "already enabled" message.
            if (result != null && result.Equals("0"))
            {
                // Registers the e-invoice component that the extended view rows name later in this
                // sequence.
                ComponetInsertForEInvoice(_helper.GetEnumDescription(FusilComponents.EinvoiceComponent));
                FeatureEWayBillMenu();

                EInvStoredProceduresInsertion();
                EInvoiceUserReportsInsertion();

                FeatureEWayBillExtView();

                _msgh.MessageBox(MessageType.Information, "E-Invoice Enabled Successfully.");
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Already E-Invoice Enabled.");
            }
        }

        /// <summary>
        /// The VALUES list has no column names, so the table must accept exactly this one value in
        /// that position.
        /// </summary>
        private void ComponetInsertForEInvoice(string name)
        {
            string query = @"Insert into dbo.FusilComponents values('" + name + @"')";
            new DataConnectionHelper().GetResult(query);
        }

        /// <summary>
        /// Inserts nine menu rows in one statement, each ending with FVersion.V5 converted to an
        /// int and written as text.
        /// </summary>
        private void FeatureEWayBillMenu()
        {
            // The same nine ids (211, 317, 2181 to 2185, 9860, 9861) are deleted by
            // DisableEWayBillFeature. The last two rows give their ids and two fields as quoted
            // text where the other rows use numbers.
            string query = @" INSERT INTO dbo.Menu Values " + Environment.NewLine +
                            @" (211, 'E-Invoice', 0, 2, 'General', 'General', '', 0, 0, " + Convert.ToInt32(FVersion.V5).ToString() + "), " +
                            @" (317, 'E-Invoice', 0, 3, 'General', 'General', '', 0, 0, " + Convert.ToInt32(FVersion.V5).ToString() + "), " +
                            @" (2181, 'E-Invoice Cancellation', 3, 211, 'General', 'General', '', 0, 0, " + Convert.ToInt32(FVersion.V5).ToString() + "),"+
                            @" (2182, 'E-Way Bill Generation by IRN', 3, 211, 'General', 'General', '', 0, 0,  " + Convert.ToInt32(FVersion.V5).ToString() + "), " +
                            @" (2183, 'E-Way Bill Cancellation', 3, 211, 'General', 'General', '', 0, 0, " + Convert.ToInt32(FVersion.V5).ToString() + "), " +
                            @" (2184, 'E-Invoice Generation', 3, 211, 'General', 'General', '', 0, 0,  " + Convert.ToInt32(FVersion.V5).ToString() + ")," + Environment.NewLine +
                            @" (2185, 'E-Way Bill Generation Without IRN', 3, 211, 'General', 'General', '', 0, 0,  " + Convert.ToInt32(FVersion.V5).ToString() + ")," + Environment.NewLine +
                            @" ('9860', 'E-Way Bill Setup', '98', '98', 'General', 'General', '', 0, 0, " + Convert.ToInt32(FVersion.V5).ToString() + ")," + Environment.NewLine +
                            @" ('9861', 'EInvoice Setup', '98', '98', 'General', 'General', '', 0, 0," + Convert.ToInt32(FVersion.V5).ToString() + ")";

            new DataConnectionHelper().GetResult(query);
        }

        /// <summary>
        /// Links the e-invoice stored procedure to a fixed set of menus so their extended view
        /// shows e-invoice data.
        /// </summary>
        private void FeatureEWayBillExtView()
        {
            // One INSERT with 36 rows, each on tab H1 with an empty query,
            // FSP_EInvEwbDataAtExtView and the e-invoice component name. A single VALUES list in
            // SQL Server may hold at most 1000 rows.
            string query = @" Insert Into dbo.FusilTransExtViewData (MenuItemId,OtherTabId,TabName,Query,SPName,ComponentName) Values  " + Environment.NewLine +
                            @" (8014,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8022,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8023,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8024,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8025,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8096,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8128,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8129,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8130,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8136,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8137,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8203,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8251,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8255,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8296,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8328,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8329,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8330,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8336,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8337,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8605,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8617,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8623,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8624,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8625,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8628,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (8629,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (2933,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (2935,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (2961,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (6220,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (6226,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (6227,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (6230,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (6235,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'), (9386,0,'H1','','FSP_EInvEwbDataAtExtView','" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"')";


            new DataConnectionHelper().GetResult(query);
        }

        /// <summary>
        /// A WPF resource path inside the WelneTor assembly; the same list is used both to install
        /// and to drop the e-invoice procedures.
        /// </summary>
        private List<string> EInvStoredProceduresFilesList()
        {
            return new List<string>()
            {
                @"/WelneTor;component/AccSetup/Reports/EInvoice_Procedures.xml"
            };
        }

        /// <summary>
        /// Public so the procedures can be installed on their own, outside the full enable flow.
        /// </summary>
        public void EInvStoredProceduresInsertion()
        {
            List<string> storedprocedurefiles = EInvStoredProceduresFilesList();
            _sthelper.StoredProceduresInsertionFromFiles(storedprocedurefiles);
        }

        /// <summary>
        /// Installs the e-invoice user reports from the list returned by ReportFileList.
        /// </summary>
        public void EInvoiceUserReportsInsertion()
        {
            List<string> reportfiles = ReportFileList();
            _sthelper.UserReportsInsertionFromFiles(reportfiles);
        }

        /// <summary>
        /// Shared by install and removal, so both act on the same report definitions.
        /// </summary>
        private List<string> ReportFileList()
        {
            return new List<string>()
            {
                @"/WelneTor;component/AccSetup/Reports/EInvoice_Reports.xml"
            };
        }

        /// <summary>
        /// Registers the TCS functions and columns and assigns them to menus, or only reassigns
        /// them when the TCS function is already present in FusilColumnProperties. Exceptions are
        /// not caught.
        /// </summary>
        public string TCSFunctionEnableProcess(List<int> menuItemIdsList)
        {
            string isAvailableInColumnProperties = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(TToolColIds.TCSFun));

            // "0" runs the full script from TCSFunInsertion; other answers rebuild only the
            // per-menu TCS rows.
            if (isAvailableInColumnProperties != null && isAvailableInColumnProperties.Equals("0"))
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine(TCSFunInsertion(menuItemIdsList));

                string result = new DataConnectionHelper().GetResult(query.ToString());
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Information, "TCS Function Enabled Successfully.");
                }
            }
            else
            {
                // The menu part also writes inbound-column and custom financial posting rows, not
                // only user-data-structure rows.
                string assigningQuery = AssignTcsFunToMenu(menuItemIdsList);
                if (!string.IsNullOrEmpty(assigningQuery))
                {
                    string result = new DataConnectionHelper().GetResult(assigningQuery);
                    if (result != null && string.IsNullOrEmpty(result))
                    {
                        _msgh.MessageBox(MessageType.Information, "TCS Function Assigned Successfully.");
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the full TCS setup: one component, up to three functions, six column properties,
        /// and then the menu assignments.
        /// </summary>
        private string TCSFunInsertion(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();

            query.AppendLine(_th.GetFusilComponentScript(_helper.GetEnumDescription(FusilComponents.TCSFunctionComponent)));
            // Each of the three function lookups is independent; a missing definition skips only
            // that function's row.
            var st = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(TToolColIds.TCSFun));
            if (st != null)
            {
                query.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(TToolColIds.TCSFun), _helper.GetEnumDescription(TToolColIds.TCSFun), st.Attribute("FunctionParameter").Value, st.Attribute("FunctionCode").Value, _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent)));
            }

            // The TCS AV function is later registered as an inbound column for each menu.
            var save = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(TToolColIds.TCSAVFun));
            if (save != null)
            {
                query.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(TToolColIds.TCSAVFun), _helper.GetEnumDescription(TToolColIds.TCSAVFun), save.Attribute("FunctionParameter").Value, save.Attribute("FunctionCode").Value, _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent)));
            }

            // The amount function computes PartyPrvSales, whose column property is declared below.
            var tcsAmtFun = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(TToolColIds.TCSAmtFun));
            if (tcsAmtFun != null)
            {
                query.AppendLine(_th.GetFusilFunctionsScript(Convert.ToInt32(TToolColIds.TCSAmtFun), _helper.GetEnumDescription(TToolColIds.TCSAmtFun), tcsAmtFun.Attribute("FunctionParameter").Value, tcsAmtFun.Attribute("FunctionCode").Value, _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent)));
            }

            // TCSAmt is computed by the main TCS function and maps to FI_Trans_TCS.TCSAmt. The
            // 0 after the mapping separates it from TCSNetAmt, which is not mapped and passes 1.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.TCSAmt), "Decimal", "Function", Convert.ToInt32(TToolColIds.TCSFun), 0, "", "FI_Trans_TCS", "TCSAmt", 0, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent),
               _helper.GetEnumDescription(TToolColIds.TCSAmt),
                _helper.GetEnumDescription(TToolColIds.TCSFun)));

            // TCSAV is an ordinary ("Standared") Decimal stored in FI_Trans_TCS.TCSAV, with no
            // function and an empty function name.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.TCSAV), "Decimal", "Standared", 0, 0, "", "FI_Trans_TCS", "TCSAV", 0, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent),
               _helper.GetEnumDescription(TToolColIds.TCSAV),
                ""));

            // The net amount has no table mapping; on the menus it sits on tab H3 while the other
            // TCS columns use H1.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.TCSNetAmt), "Decimal", "Standared", 0, 0, "", "", "", 1, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent),
               _helper.GetEnumDescription(TToolColIds.TCSNetAmt),
                ""));

            // The rate is user-entered and stored in FI_Trans_TCS.TCSRate.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.TCSRate), "Decimal", "Standared", 0, 0, "", "FI_Trans_TCS", "TCSRate", 0, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent),
               _helper.GetEnumDescription(TToolColIds.TCSRate),
                ""));
            // A combo column whose fifth argument is MstTypeId.Ledger where the other columns pass
            // 0; the chosen id is stored in FI_Trans_TCS.TCSAccountId.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.TCSAccount), "Combo", "Standared", 0, Convert.ToInt32(MstTypeId.Ledger), "", "FI_Trans_TCS", "TCSAccountId", 0, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent),
               _helper.GetEnumDescription(TToolColIds.TCSAccount),
                ""));

            // PartyPrvSales is computed by the TCS amount function and stored in
            // FI_Trans_TCS.PartyPrvSales.
            query.AppendLine(_th.GetFusilColumnPropertiesScript(Convert.ToInt32(TToolColIds.PartyPrvSales), "Decimal", "Function", Convert.ToInt32(TToolColIds.TCSAmtFun), 0, "", "FI_Trans_TCS", "PartyPrvSales", 0, "LostFocus",
                _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent),
               _helper.GetEnumDescription(TToolColIds.PartyPrvSales),
                _helper.GetEnumDescription(TToolColIds.TCSAmtFun)));


            // The same assignment builder serves the already-registered branch, so both paths
            // write identical menu rows.
            query.AppendLine(AssignTcsFunToMenu(menuItemIdsList));

            return query.ToString();
        }

        /// <summary>
        /// For each menu this emits the removal script, six structure rows, two inbound-column rows
        /// and one custom financial posting. A null or empty list gives an empty string.
        /// </summary>
        private string AssignTcsFunToMenu(List<int> menuItemIdsList)
        {
            StringBuilder query = new StringBuilder();
            // The posting template is built once and the same text is passed for every menu.
            var financials = GetCustomFinancialScriptForTCS();
            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int i = 0; i < menuItemIdsList.Count; i++)
                {
                    // With menu id 0 this removal script is empty, but the inserts below are still
                    // emitted.
                    query.AppendLine(RemoveAssigningScriptForTcsFunCols(menuItemIdsList[i]));
                    // Account and rate pass 0 for the second flag, while AV, amount, party sales
                    // and net pass 1.
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.TCSAccount), "H1", 25, 0, "TCS Account", 0, 0, 0,
                      _helper.GetEnumDescription(TToolColIds.TCSAccount)));
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.TCSRate), "H1", 26, 0, "TCS Rate", 0, 0, 0,
                      _helper.GetEnumDescription(TToolColIds.TCSRate)));
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.TCSAV), "H1", 27, 0, "TCS AV", 0, 1, 0,
                      _helper.GetEnumDescription(TToolColIds.TCSAV)));
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.TCSAmt), "H1", 28, 0, "TCS Amt", 0, 1, 0,
                     _helper.GetEnumDescription(TToolColIds.TCSAmt)));

                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.PartyPrvSales), "H1", 28, 0, "Party Prv Sales", 0, 1, 0,
                    _helper.GetEnumDescription(TToolColIds.PartyPrvSales)));

                    // The net amount is the only TCS column on tab H3, and the only one whose
                    // first flag is 1.
                    query.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(TToolColIds.TCSNetAmt), "H3", 28, 0, "Net", 1, 1, 0,
                       _helper.GetEnumDescription(TToolColIds.TCSNetAmt)));

                    // Registers both TCS functions as inbound columns on tab H1; only the AV
                    // function gets a non-empty name, "TCSAVFunctions".
                    query.AppendLine(_th.GetFusilAssignInboundColumnsScript(menuItemIdsList[i], Convert.ToInt32(TToolColIds.TCSAVFun), "H1", Convert.ToInt32(TToolColIds.TCSAVFun), "TCSAVFunctions", _helper.GetEnumDescription(TToolColIds.TCSAVFun), _helper.GetEnumDescription(TToolColIds.TCSAVFun)));
                    query.AppendLine(_th.GetFusilAssignInboundColumnsScript(menuItemIdsList[i], Convert.ToInt32(TToolColIds.TCSFun), "H1", Convert.ToInt32(TToolColIds.TCSFun), "", _helper.GetEnumDescription(TToolColIds.TCSFun), _helper.GetEnumDescription(TToolColIds.TCSFun)));

                    // Attaches the posting template to the menu's H1 tab under "TCSAmtFunctions".
                    query.AppendLine(_th.GetFusilCustomFinancialPostingsScript(menuItemIdsList[i], 0, "H1", financials, "TCSAmtFunctions"));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Removes the six TCS structure columns and two inbound columns for one menu. For menu id
        /// 0 it returns an empty string.
        /// </summary>
        public string RemoveAssigningScriptForTcsFunCols(int menuItemId)
        {
            StringBuilder query = new StringBuilder();
            if (menuItemId != 0)
            {
                query.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.TCSAccount),
                                                                  menuItemId));
                query.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.TCSRate),
                                                                  menuItemId));
                query.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.TCSAmt),
                                                                  menuItemId));
                query.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.TCSAV),
                                                                  menuItemId));
                query.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.PartyPrvSales),
                                                                 menuItemId));
                query.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(TToolColIds.TCSNetAmt),
                                                                 menuItemId));
                // The inbound rows are removed by the TcsFunction and TcsAvFunction descriptions,
                // which are separate enum members from the TCSFun and TCSAVFun used when
                // assigning.
                query.AppendLine(_th.GetFusilAssignInboundColumnsDeleteScript(_helper.GetEnumDescription(TToolColIds.TcsFunction),
                                                                menuItemId));
                query.AppendLine(_th.GetFusilAssignInboundColumnsDeleteScript(_helper.GetEnumDescription(TToolColIds.TcsAvFunction),
                                                               menuItemId));
            }
            return query.ToString();
        }

        /// <summary>
        /// The posting template maps posting columns to transaction values. AccountId comes from
        /// AccountId, ContraAccountId from the TCSAccount column and Debit/Receivable from TCSAmt;
        /// Credit/Payable, Narration and RNo stay empty, and TabId is the literal "45".
        /// </summary>
        private string GetCustomFinancialScriptForTCS()
        {
            return @"
{    ""MainRoot"": {      ""Key"": """"    },    ""PendingsData"": [      {        ""ColumnName"": ""Date"",        ""Value"": ""Date"",        ""TabName"": """"      },      {        ""ColumnName"": ""BranchId"",        ""Value"": ""BranchId"",        ""TabName"": """"      },      {        ""ColumnName"": ""AccountId"",        ""Value"": ""AccountId"",        ""TabName"": """"      },      {        ""ColumnName"": ""ContraAccountId"",        ""Value"": ""TCSAccount"",        ""TabName"": """"      },      {        ""ColumnName"": ""Debit/Receivable"",        ""Value"": ""TCSAmt"",        ""TabName"": """"      },      {        ""ColumnName"": ""Credit/Payable"",        ""Value"": """",        ""TabName"": """"      },      {        ""ColumnName"": ""Narration"",        ""Value"": """",        ""TabName"": """"      },      {        ""ColumnName"": ""TabId"",        ""Value"": ""45"",        ""TabName"": """"      },      {        ""ColumnName"": ""RNo"",        ""Value"": """",        ""TabName"": """"      }    ]  }
";
        }

        /// <summary>
        /// Finds TCS postings by the Debit/Receivable object text inside GenerationData. It matches
        /// only while the stored text keeps exactly the spacing written in
        /// GetCustomFinancialScriptForTCS.
        /// </summary>
        private string DeleteCustomFinancialScriptForTCS()
        {
            string genData = @"{        ""ColumnName"": ""Debit/Receivable"",        ""Value"": ""TCSAmt"",        ""TabName"": """"      }";
            // The fragment contains no % or _, so LIKE treats it as plain text between the two
            // wildcards and matches it anywhere in GenerationData.
            return @" Delete dbo.FusilCustomFinancialPostings where GenerationData like '%" + genData + "%'";

        }

        /// <summary>
        /// Removes all TCS components, functions, column properties, inbound columns and structure
        /// rows across every menu, then the custom postings, and reports success without checking
        /// either result.
        /// </summary>
        public void TCSFunctionDisableProcess()
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(DeleteCustomFinancialScriptForTCS());

            // One batch of sixteen DELETE statements, each closing the previous name's quote at
            // its start.
            string deleteScript = @" delete from dbo.FusilComponents Where ComponentName = '" + _helper.GetEnumDescription(FusilComponents.TCSFunctionComponent) +
                                        @"' delete from dbo.FusilFunctions Where FunctionName = '" + _helper.GetEnumDescription(TToolColIds.TCSFun) +
                                        @"' delete from dbo.FusilFunctions Where FunctionName ='" + _helper.GetEnumDescription(TToolColIds.TCSAVFun) + @"' delete from dbo.FusilFunctions Where FunctionName = '" + _helper.GetEnumDescription(TToolColIds.TCSAmtFun) +
                                        @"' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSAccount) +
                                        @"' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSRate) +
                                        @"' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSAV) +
                               @"' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSAmt) +
                              @"' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.PartyPrvSales) +
                              @"' delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSNetAmt) +
                              @"' delete from dbo.FusilAssignInboundColumns where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TcsFunction) +
                              @"' delete from dbo.FusilAssignInboundColumns where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TcsAvFunction) +
                                        @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSAccount) +
                                        @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSRate) +
                                        @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSAV) +
                                         @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.PartyPrvSales) +
                                        @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSNetAmt) +
                                        @"' delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(TToolColIds.TCSAmt) + @"'";
            // The Fusil deletes run first, and the custom financial posting delete runs as a
            // second call.
            new DataConnectionHelper().GetResult(deleteScript);
            new DataConnectionHelper().GetResult(query.ToString());
            _msgh.MessageBox(MessageType.Information, "TCS Function Disabled Successfully.");
        }

        /// <summary>
        /// Deletes the nine menu rows that the enable step inserts, then the component, procedures,
        /// reports and extended view rows, each as its own call.
        /// </summary>
        public void DisableEWayBillFeature()
        {
            // Matches the nine ids inserted by FeatureEWayBillMenu exactly, so after this the
            // enable check on menu 211 answers "0" again.
            string deleteScript = @"delete from dbo.Menu where MenuItemId In(317,211,9860,9861,2181,2182,2183,2184,2185)";

            new DataConnectionHelper().GetResult(deleteScript);
            DeleteEInvComponent();
            DropEWayBillProcedures();
            DeleteEWayBillReports();
            DeleteEInvExtView();
            _msgh.MessageBox(MessageType.Information, "E-Invoice Disabled Successfully.");
        }

        /// <summary>
        /// Drops the procedures named in the same resource list used to install them.
        /// </summary>
        public void DropEWayBillProcedures()
        {
            List<string> dropListFi = new List<string>();

            dropListFi = EInvStoredProceduresFilesList();
            _sthelper.DropStoredProceduresFromFiles(dropListFi);
        }

        /// <summary>
        /// Deletes the user reports defined in the same e-invoice report list used to install them.
        /// </summary>
        public void DeleteEWayBillReports()
        {
            List<string> deleteList = new List<string>();
            deleteList = ReportFileList();
            _sthelper.DeleteUserReportsFromFiles(deleteList);
        }


        /// <summary>
        /// Removes every extended view row that uses the e-invoice procedure, including all 36
        /// inserted by FeatureEWayBillExtView.
        /// </summary>
        public void DeleteEInvExtView()
        {
            string query = @"delete from dbo.FusilTransExtViewData where SPName ='FSP_EInvEwbDataAtExtView'";
            new DataConnectionHelper().GetResult(query);
        }

        /// <summary>
        /// Deletes the component row by the same description that ComponetInsertForEInvoice
        /// inserted.
        /// </summary>
        public void DeleteEInvComponent()
        {
            string query = @"delete from dbo.FusilComponents where ComponentName ='" + _helper.GetEnumDescription(FusilComponents.EinvoiceComponent) + @"'";
            new DataConnectionHelper().GetResult(query);
        }

        /// <summary>
        /// Turns on multi-currency by updating CompanyDetails and, when none of the four currency
        /// menus exists, inserting them.
        /// </summary>
        public void MultiCurrencyEnableProcess()
        {
           // Runs before the menu check, so it also runs when the feature is reported as already
           // enabled.
           CompanyDetailsMenuUpdation();

            // Yields "1" if any of the four menu ids exists and "0" if none does.
            string check = @"if exists(select MenuItemId from dbo.Menu where MenuItemId IN(1187,1189,1190,1198)) select 1 else select 0";
            string result = new DataConnectionHelper().GetResultFromDBWithQuery(check);

            // Only "0" inserts the menus; null or "1" shows the "already enabled" message.
            if (result != null && result.Equals("0"))
            {
                GetMultiCurrencyMenu();
                _msgh.MessageBox(MessageType.Information, "MutliCurrency Enabled Successfully");
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Already MutliCurrency Enabled");
            }
        }

        private void GetMultiCurrencyMenu()
        {
            // Inserts the four menu rows in one statement, each ending with FVersion.V3 converted
            // to an int and written as text.
            string query = @"INSERT INTO dbo.Menu Values
            (1187, 'Currencies', '1', '101', 'General', 'General', '', '0', '0', " + Convert.ToInt32(FVersion.V3).ToString() + @"),
            (1189, 'Assign Exchange Rates', '1', '101', 'General', 'General', '', '0', '0', " + Convert.ToInt32(FVersion.V3).ToString() + @"),
            (1190, 'Assign Exchange Rates Report', '3', '101', 'General', 'General', '', '0', '0', " + Convert.ToInt32(FVersion.V3).ToString() + @"),
            (1198, 'PayModes', 1, 101, 'General', 'General', '', 0, 0, " + Convert.ToInt32(FVersion.V3).ToString() + ")";
            new DataConnectionHelper().GetResult(query);
        }

        /// <summary>
        /// Sets MenuItemId to 6 only when no CompanyDetails row has it yet.
        /// </summary>
        private void CompanyDetailsMenuUpdation()
        {
            // Yields "1" when at least one row already holds 6, in which case nothing is updated.
            string checkCurrency = @"if exists(select MenuItemId from dbo.CompanyDetails where MenuItemId = 6) select 1 else select 0";

            string currencyResult = new DataConnectionHelper().GetResultFromDBWithQuery(checkCurrency);
            if (currencyResult != null && currencyResult.Equals("0"))
            {
                // The update has no WHERE clause, so every CompanyDetails row becomes 6. For
                // example, rows holding 0 and 3 both change, but only when neither held 6 before
                // the check.
                string currencyQueury = "Update dbo.CompanyDetails set MenuItemId = 6 ";
                new DataConnectionHelper().GetResult(currencyQueury);
            }
        }

        /// <summary>
        /// Sets every CompanyDetails row to 0 and deletes the four currency menus in one batch; the
        /// message appears whatever the result.
        /// </summary>
        public void DisableMultiCurrency()
        {
            string deleteQuery = @"Update dbo.CompanyDetails set MenuItemId = 0 
                delete from dbo.Menu where MenuItemId In(1187,1189,1190,1198)";
            new DataConnectionHelper().GetResult(deleteQuery);
            _msgh.MessageBox(MessageType.Information, "MultiCurrency Disabled Successfully.");

        }

        /// <summary>
        /// Unlike the other feature methods, this returns GetResult's text directly and shows no
        /// message, so the caller decides how to treat the result.
        /// </summary>
        public string FeaturesRemoveBasedOnToolColId(int toolColId)
        {
            string query = DeleteScriptBasedOnToolColId(toolColId);
            return new DataConnectionHelper().GetResult(query);
            
        }

        /// <summary>
        /// Builds the removal script for one tool column id through the int overload, without
        /// executing it.
        /// </summary>
        public string DeleteScriptBasedOnToolColId(int toolColId)
        {
            return _th.GetFusilUserDataStructureDeleteScript(toolColId);
        }


        #endregion
    }
}
