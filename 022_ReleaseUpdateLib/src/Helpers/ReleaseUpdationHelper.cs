/*
 * Upgrades a SQL Server database from its stored release to the assembly's major version number by
 * building SQL text for each version step. ReleasesUpdationProcess first needs non-empty
 * script-file text and a working connection, then compares the stored version with the assembly's.
 * An older stored version goes through confirmation, an FVersion check and a backup before the
 * combined script runs, and a second backup follows success. An equal version with a changed
 * sub-release runs a shorter sub-release script instead. The constructor captures the sub-release
 * numbers, the module list and the release date, and builds the script helpers that every method
 * shares.
 */
using FI_MessageLib.Default;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CalroVio.Enums;
using ReleaseUpdateLib.Models;
using ReleaseUpdateLib.SetupDataLibProject;
using ReleaseUpdateLib.Views;
using System.Threading.Tasks;
using System.Text;
using System.Xml.Linq;

namespace ReleaseUpdateLib.Helpers
{
    public class ReleaseUpdationHelper
    {
        /// <summary>
        /// Sub-release recorded for the database. The same-release path starts its changes at this
        /// value plus one.
        /// </summary>
        int _oldSubReleaseNo = 0;
        /// <summary>
        /// Sub-release of the build being installed. It is written into the app-version and
        /// release-info scripts.
        /// </summary>
        int _currentSubRelNo = 0;
        /// <summary>
        /// Licence mode set by GetLModeValidation. It keeps its value between calls, so a missing
        /// attribute leaves the earlier value in place.
        /// </summary>
        string lMode = string.Empty;
        /// <summary>
        /// Shared runner used for the connection check, for the single-call script execution and
        /// for the LConfig read.
        /// </summary>
        GetResult _dch = new GetResult();
        OthersHelper _oth = new OthersHelper();
        List<string> _moduleList = new List<string>();
        /// <summary>
        /// ts is built with the constructor's sub-release range, so every method uses that same
        /// range.
        /// </summary>
        TablesScriptHelper ts;
        TableValuesUpdationScriptProcess tvs;
        MenuValuesUpdationHelper mvs;
        /// <summary>
        /// _curDateyyyymmdd stays null when no date parses. _fVersion is 0 until
        /// ReleasesUpdationProcess sets it or FVersionValidation picks one.
        /// </summary>
        string _curDateyyyymmdd = null; int _fVersion = 0;
        /// <summary>
        /// The list is a reference type, so later changes to the caller's list are seen here.
        /// </summary>
        public ReleaseUpdationHelper(int oldSubReleaseNo, int currentSubRelNo, List<string> modulesList)
        {
            _oldSubReleaseNo = oldSubReleaseNo;
            _currentSubRelNo = currentSubRelNo;
            _moduleList = modulesList;
            ts = new TablesScriptHelper(oldSubReleaseNo, currentSubRelNo);
            tvs = new TableValuesUpdationScriptProcess();
            mvs = new MenuValuesUpdationHelper();
            // Runs last, so the release date is set before any update method uses it.
            GetCurrentDetails();
        }
        /// <summary>
        /// Gets the current release date from the setup session or the assembly description
        /// </summary>
        private void GetCurrentDetails()
        {
            // Any exception is swallowed and leaves the date null.
            try
            {
                // Setup installs take the date from the session. Other runs parse the assembly
                // description.
                if (FISetupSession.InstallationFromSetup)
                {
                    if (!string.IsNullOrEmpty(FISetupSession.ReleaseDate))
                    {
                        DateTime dt = DateTime.Now;
                        // TryParse uses the current culture. Text that fails to parse leaves the
                        // date null, and the history rows then get null.
                        if (DateTime.TryParse(FISetupSession.ReleaseDate, out dt))
                        {
                            _curDateyyyymmdd = dt.ToString("yyyy-MM-dd");
                        }
                    }
                }
                else
                {
                    var assembly = this.GetType().Assembly;
                    if (assembly != null)
                    {
                        var aDesAttributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
                        // Exactly one description attribute is required, or the date stays null.
                        if (aDesAttributes.Length == 1)
                        {
                            string relDate = ((System.Reflection.AssemblyDescriptionAttribute)aDesAttributes[0]).Description;
                            if (!string.IsNullOrEmpty(relDate))
                            {
                                DateTime dt = DateTime.Now;
                                if (DateTime.TryParse(relDate, out dt))
                                {
                                    _curDateyyyymmdd = dt.ToString("yyyy-MM-dd");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Releases the updation process.
        /// </summary>
        /// <param name="fversion">The FVersion.</param>
        public async Task<bool> ReleasesUpdationProcess(int fversion, int oldVersionNo, int oldMinorRelNo)
        {
            // Stored for FVersionValidation, where 0 makes it ask the user for a version.
            _fVersion = fversion;
            bool isRelUpdated = false;
            // This text is needed both as a precondition and as the source of functions,
            // procedures and triggers later. Empty text stops everything with a message.
            string script = new FileHelper().GetLandevelDataSqlFileScript();
            if (!string.IsNullOrEmpty(script))
            {
                if (_dch.CheckConnection())
                {
                    if (oldVersionNo > 0)
                    {
                        // The assembly's major number is the target release. Its minor number is
                        // passed on as the new sub-release shown in the full upgrade's messages.
                        System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                        int currentVersionNo = version.Major;
                        // Example: stored 2245 with major 2250 takes the full upgrade, and stored
                        // 2250 with major 2250 checks sub-releases. A stored version above the
                        // major matches no branch and returns false silently.
                        if (oldVersionNo < currentVersionNo)
                        {
                            isRelUpdated = await FIReleaseUpdation(currentVersionNo, oldVersionNo, oldMinorRelNo, script, version.Minor);
                        }
                        else if (oldVersionNo == currentVersionNo)
                        {
                            // Needs a major above 2201, a positive current sub-release and a
                            // stored sub-release that differs. This path is synchronous and leaves
                            // the returned value false.
                            if (currentVersionNo > 2201 && _currentSubRelNo > 0 && _oldSubReleaseNo != _currentSubRelNo)
                            {
                                ReleaseUpdationProcessForSameRelease(currentVersionNo, oldVersionNo, script);
                            }
                            else if (!FISetupSession.InstallationFromSetup)
                            {
                                new MessageHelper().MessageBox(MessageType.Information, "Already Release Updated.");
                            }
                        }
                    }
                    else
                    {
                        new MessageHelper().MessageBox(MessageType.Information, "Pleae check the VersionNo.");
                    }
                }
                else
                {
                    new MessageHelper().MessageBox(MessageType.Information, "Pleae check databasename or servername.");
                }
            }
            else
            {
                new MessageHelper().MessageBox(MessageType.Information, "'LandevelData.sql' File not found.");
            }
            // True only when the full upgrade's combined script ran successfully.
            return isRelUpdated;
        }
        /// <summary>
        /// Releases the updation process for same release.
        /// </summary>
        private void ReleaseUpdationProcessForSameRelease(int currentVersionNo, int oldVersionNo, string script)
        {
            // The second argument lands in the popup's oldVersionNo parameter, which the popup
            // never reads.
            if (ReleaseUpdateMsgPopupForSameRel(currentVersionNo, _oldSubReleaseNo, _currentSubRelNo))
            {
                StringBuilder sb = new StringBuilder();
                // Covers the sub-releases after the stored one up to the current one. Example:
                // stored 2 and current 5 pass 3 and 5.
                sb.AppendLine(new SubReleaseUpdationSPChanges().GetSubVersionScriptBySubRelNo(oldVersionNo, _oldSubReleaseNo + 1, _currentSubRelNo, _moduleList));
                sb.AppendLine("GO");
                // Functions, procedures and triggers are read from the file text and added after
                // the sub-release changes, then the module menu updates follow. GO lines keep each
                // piece a separate batch in the text.
                sb.AppendLine(_oth.GetFunctionsScript(script));
                sb.AppendLine("GO");
                sb.AppendLine(_oth.GetSPScript(script));
                sb.AppendLine("GO");
                sb.AppendLine(_oth.GetTriggersScript(script));
                sb.AppendLine("GO");
                sb.AppendLine(_oth.UpdationOfMenuTable(_moduleList));
                sb.AppendLine("GO");
                // Version and release-info rows come last, after the schema changes in the same
                // text. The history row here uses the current sub-release, while the full upgrade
                // passes 0.
                sb.AppendLine(ts.GetAppVersionScriptBySubRelNo(currentVersionNo, _currentSubRelNo));
                sb.AppendLine("GO");
                sb.AppendLine(ts.GetReleaseInfoMinorRelNoScriptBySubRelNo(currentVersionNo, _currentSubRelNo));
                sb.AppendLine("GO");
                sb.AppendLine(ts.GetReleaseInfoHistoryQuery(currentVersionNo, _currentSubRelNo, _curDateyyyymmdd));
                sb.AppendLine("GO");
                sb.AppendLine(ts.GetOfflineReleaseCompatabilityQuery(currentVersionNo));
                sb.AppendLine("GO");
                // The whole text goes to a fresh runner in one call, and only a true result shows
                // the success summary.
                if (new GetResult().ExecuteQuery(sb.ToString()))
                {
                    MessageBox.Show("Current Release No: '" + Convert.ToString(oldVersionNo) + "' \nNew Release No: '" + Convert.ToString(currentVersionNo) + "'\nCurrent Sub Release No: '" + Convert.ToString(_oldSubReleaseNo) + "' \nNew Sub Release No: '" + Convert.ToString(_currentSubRelNo) + "'\nRelease Updated Successfully.");
                }
                else
                {
                    MessageBox.Show("Release updation failed.");
                }
            }
        }
        /// <summary>
        /// To Show release Update Message Popup for same release - for release process
        /// </summary>
        private bool ReleaseUpdateMsgPopupForSameRel(int currentVersionNo, int oldVersionNo, int newSubRelNo)
        {
            // Only one release number is shown because both sides share it. The bool from the
            // OK/Cancel prompt decides whether the update runs.
            string strMessage = "Server Name: '" + FISetupSession.ServerName + "'\nDatabase Name: '" + FISetupSession.DataBaseName + "' \nCurrent Release No: '" + Convert.ToString(currentVersionNo) + "' \nCurrent Sub Release No: '" + Convert.ToString(_oldSubReleaseNo) + "' \nNew Sub Release No: '" + Convert.ToString(newSubRelNo) + "'\nUpdating Release...";
            return new MessageHelper().MessageBox(MessageType.Information, strMessage, "OK", "Cancel");
        }
        /// <summary>
        /// To Show release Update Message Popup
        /// </summary>
        /// <returns>bool val</returns>
        private bool ReleaseUpdateMsgPopup(int currentVersionNo, int oldVersionNo, int newSubRelNo)
        {
            // Interactive runs use a custom dialog, while setup runs ask a Yes/No message instead.
            if (!FISetupSession.InstallationFromSetup)
            {
                UpdateWindowUC uc = new UpdateWindowUC();
                uc.lblserver.Text = "'" + FISetupSession.ServerName + "'";
                uc.lbldatabase.Text = "'" + FISetupSession.DataBaseName + "'";
                uc.lblcurrentrelease.Text = "'" + Convert.ToString(oldVersionNo) + "'";
                uc.lblnewrelease.Text = "'" + Convert.ToString(currentVersionNo) + "'";
                CustomWindow cw = new CustomWindow(uc, "Ok", "Cancel", "Release Updation");
                // The sub-release labels are hidden by default in the control and are made visible
                // only here.
                uc.lblcurrsubrelno.Visibility = Visibility.Visible;
                uc.lblcurrentSubrelease.Visibility = Visibility.Visible;
                uc.lblnewSubrelease.Visibility = Visibility.Visible;
                uc.lblnewsubrelno.Visibility = Visibility.Visible;
                uc.lblnewSubrelease.Text = newSubRelNo.ToString();
                uc.lblcurrentSubrelease.Text = _oldSubReleaseNo.ToString();
                cw.Height = 250;
                cw.Width = 350;
                // ShowDialog blocks until the window closes, and OKClicked then becomes the
                // answer.
                cw.ShowDialog();
                return cw.OKClicked;
            }
            else
            {
                string strMessage = "Server Name: '" + FISetupSession.ServerName + "'\nDatabase Name: '" + FISetupSession.DataBaseName + "' \nCurrent Release No: '" + Convert.ToString(oldVersionNo) + "' \nNew Release No: '" + Convert.ToString(currentVersionNo) + "'\nCurrent Sub Release No: '" + Convert.ToString(_oldSubReleaseNo) + "' \nNew Sub Release No: '" + Convert.ToString(newSubRelNo) + "'\nAre you sure want to update release?";
                return new MessageHelper().MessageBox(MessageType.Information, strMessage, "Yes", "No");
            }
        }
        /// <summary>
        /// To get Sql File and Update to database, version wise table will create and insert values to tables and will create all
        /// procedures,Functions and triggers
        /// </summary>
        private async Task<bool> FIReleaseUpdation(int currentVersionNo, int oldVersionNo, int oldMinorRelNo, string script, int newSubRelNo)
        {
            bool isRelUpdated = false;
            // Order matters here: confirmation, then FVersion, then the first backup. Any failure
            // stops before the script is built.
            if (ReleaseUpdateMsgPopup(currentVersionNo, oldVersionNo, newSubRelNo))
            {
                if (FVersionValidation())
                {
                    // Called with true before the update and with false after a successful one. A
                    // failed first backup shows a message and returns false.
                    if (await _oth.DataBaseBackUpProcess(true, currentVersionNo, 0, oldVersionNo, oldMinorRelNo))
                    {
                        int oldVersionNoForLocal = oldVersionNo;
                        // A stored 457 is treated as 2200, so the build starts at 2201. Any other
                        // stored version starts at itself plus one, so stored 2245 starts at 2246.
                        if (oldVersionNoForLocal == 457)
                        {
                            oldVersionNoForLocal = 2200;
                        }
                        oldVersionNoForLocal++;
                        isRelUpdated = UpdatingReleaseWithRollBack(oldVersionNoForLocal, script, currentVersionNo, oldMinorRelNo);
                        if (isRelUpdated)
                        {
                            // The second backup runs only after success, and its result is
                            // ignored.
                            await _oth.DataBaseBackUpProcess(false, currentVersionNo, 0, oldVersionNo, oldMinorRelNo);
                            string strMessage = "Server Name: '" + FISetupSession.ServerName + "'\nDatabase Name: '" + FISetupSession.DataBaseName + "' \nCurrent Release No: '" + Convert.ToString(oldVersionNo) + "' \nNew Release No: '" + Convert.ToString(currentVersionNo) + "'\nCurrent Sub Release No: '" + Convert.ToString(_oldSubReleaseNo) + "' \nNew Sub Release No: '" + Convert.ToString(newSubRelNo) + "'\nRelease Updated Successfully.";
                            new MessageHelper().MessageBox(MessageType.Information, strMessage);
                        }
                        else
                        {
                            new MessageHelper().MessageBox(MessageType.Information, "Release Updation Failed.");
                        }
                    }
                    else
                    {
                        new MessageHelper().MessageBox(MessageType.Information, "Before Release Updation BackUp is not generated properly, Please Contact landevel.");
                    } 
                }
                else { new MessageHelper().MessageBox(MessageType.Information, "Please Update FVersion."); }
            }
            return isRelUpdated;
        }

        /// <summary>
        /// Updating Release with rollBack
        /// </summary>
        /// <param name="oldVersionNoForLocal"></param>
        /// <param name="script"></param>
        /// <param name="currentVersionNo"></param>
        private bool UpdatingReleaseWithRollBack(int oldVersionNoForLocal, string script, int currentVersionNo, int oldMinorRelNo)
        {
            StringBuilder sb = new StringBuilder();
            ModuleWiseProceduresHelper alterPro = new ModuleWiseProceduresHelper();
            string query = string.Empty;
            // Starting versions up to 2246 get this first. That covers stored 2245 or lower and
            // also stored 457, which starts at 2201. The script sets or inserts the
            // DisableNewSyncProcess option with Enable = 1.
            if (oldVersionNoForLocal <= 2246)
            {
                query = @"GO
if exists(select OptionName from dbo.Options where OptionName ='DisableNewSyncProcess')
begin
update dbo.Options set Enable = 1 where OptionName='DisableNewSyncProcess'
end
else
begin
Insert into dbo.Options (MenuItemId, Module, OptionName, Enable) values
(9921,'General','DisableNewSyncProcess',1)
end
GO";
                sb.AppendLine(query);
            }
            // Finishes the stored release's remaining sub-releases, from minor plus one up to 20.
            // Example: stored 2245 with minor 3 asks for version 2245, sub-releases 4 to 20.
            // Stored 457 asks for 2200 here.
            sb.AppendLine(new SubReleaseUpdationSPChanges().GetSubVersionScriptBySubRelNo(oldVersionNoForLocal - 1, oldMinorRelNo + 1, 20, _moduleList));
            // Each version adds its tables, sub-releases 0 to 20, type groups, table values, menu
            // or credential values, and constraints, in that order.
            for (int version = oldVersionNoForLocal; version <= currentVersionNo; version++)
            {
                sb.AppendLine(ts.GetTablesScript(version, string.Empty));
                sb.AppendLine("GO");
                sb.AppendLine(new SubReleaseUpdationSPChanges().GetSubVersionScriptBySubRelNo(version, 0, 20, _moduleList));
                sb.AppendLine("GO");
                string tableValueScript = string.Empty;
                tableValueScript = ts.GetMstTypesTypeGroupsScript(version, tableValueScript, FISetupSession._ConnectionString);
                sb.AppendLine(tableValueScript);
                sb.AppendLine("GO");
                tableValueScript = string.Empty;
                tableValueScript = tvs.GetTableValuesUpdationScript(version, tableValueScript, oldVersionNoForLocal);
                sb.AppendLine(tableValueScript);
                sb.AppendLine("GO");

                // The online check runs against the connection string on every pass. Online
                // databases get menu values and the others get credential values.
                if (ts.CheckingDatabaseOnlineOrOffline(FISetupSession._ConnectionString))
                {
                    string menuTableValueScript = string.Empty;
                    menuTableValueScript = mvs.GetMenuTableValuesUpdationScript(version, menuTableValueScript, oldVersionNoForLocal);
                    sb.AppendLine(menuTableValueScript);
                    sb.AppendLine("GO");
                }
                else
                {
                    string menuTableValueScript = string.Empty;
                    menuTableValueScript = mvs.GetCredentialsTableValuesUpdationScript(version, menuTableValueScript, oldVersionNoForLocal);
                    sb.AppendLine(menuTableValueScript);
                    sb.AppendLine("GO");
                }
                string constraintsScript = string.Empty;
                constraintsScript = mvs.GetTableConstraintsUpdationScript(version, constraintsScript);
                sb.AppendLine(constraintsScript);
                sb.AppendLine("GO");
                // Reaching 457 jumps to 2200, and the loop increment then continues at 2201.
                // Versions 458 to 2200 are never generated.
                if (version == 457)
                {
                    version = 2200;
                }
            }
            // Module-wise table changes come only after every version's scripts, and they use the
            // same 457 jump.
            for (int version = oldVersionNoForLocal; version <= currentVersionNo; version++)
            {
                sb.AppendLine("GO");
                sb.AppendLine(alterPro.ModuleWiseTablesUpdation(version, _moduleList));
                sb.AppendLine("GO");
                if (version == 457)
                {
                    version = 2200;
                }
            }
            sb.AppendLine("GO");
            // Procedures for the modules are altered or created before the file's functions,
            // procedures and triggers are applied.
            sb.AppendLine(alterPro.AlterOrCreateAllProcedures(_moduleList));
            sb.AppendLine("GO");
            sb.AppendLine(_oth.GetFunctionsScript(script));
            sb.AppendLine("GO");
            sb.AppendLine(_oth.GetSPScript(script));
            sb.AppendLine("GO");
            sb.AppendLine(_oth.GetTriggersScript(script));
            sb.AppendLine("GO");
            sb.AppendLine(_oth.UpdationOfMenuTable(_moduleList));
            sb.AppendLine("GO");
            // Runs its queries now, while the text is still being built. Any LMode update
            // therefore happens before the combined script executes, and the returned value is
            // ignored.
            GetLModeValidation();
            sb.AppendLine(ts.GetAppVersionScriptBySubRelNo(currentVersionNo, _currentSubRelNo));
            // The main-views version script is added only when the start version is below 2208.
            if (oldVersionNoForLocal < 2208)
            {
                sb.AppendLine(ts.GetMainViewsAppVersionScriptBySubRelNo(currentVersionNo, _currentSubRelNo));
            }
            sb.AppendLine("GO");
            sb.AppendLine(ts.GetReleaseInfoMinorRelNoScriptBySubRelNo(currentVersionNo, _currentSubRelNo));
            sb.AppendLine("GO");
            sb.AppendLine(mvs.UpdateVersionNosInReleaseInfoTable(currentVersionNo, _curDateyyyymmdd, _currentSubRelNo));
            sb.AppendLine("GO");
            // The history row is written with sub-release 0 on this path.
            sb.AppendLine(ts.GetReleaseInfoHistoryQuery(currentVersionNo, 0, _curDateyyyymmdd));
            sb.AppendLine("GO");
            sb.AppendLine("GO");
            // The whole upgrade text runs in one call. Reports for the modules are created or
            // updated only after a true result.
            bool bresult = _dch.ExecuteQuery(sb.ToString());
            if (bresult)
            {
                new ModuleWiseReportsUpdationHelper().CreateOrUpdatesAllReports(_moduleList);
            }
            return bresult;
        }
        /// <summary>
        /// Release Updation For Same Release
        /// </summary>
        /// <param name="currentVersionNo">The current version no.</param>
        /// <param name="oldVersionNo">The old version no.</param>
        /// <param name="oldMinorRelNo"> </param>
        /// <param name="script">The script.</param>
        /// <param name="newSubRelNo"> </param>
        private async Task<bool> FIReleaseUpdationForSameRelease(int currentVersionNo, int oldVersionNo, int oldMinorRelNo, string script, int newSubRelNo)
        {
            // Unlike the full upgrade, each stage here runs as its own command.
            ModuleWiseProceduresHelper alterPro = new ModuleWiseProceduresHelper();
            bool isUpdated = false;
            // Versions of 2201 or lower skip the dialog and return false.
            if (currentVersionNo > 2201)
            {
                string result = string.Empty;
                UpdateWindowUC uc = new UpdateWindowUC();
                uc.lblserver.Text = "'" + FISetupSession.ServerName + "'";
                uc.lbldatabase.Text = "'" + FISetupSession.DataBaseName + "'";
                uc.lblcurrentrelease.Text = "'" + Convert.ToString(oldVersionNo) + "'";
                uc.lblnewrelease.Text = "'" + Convert.ToString(currentVersionNo) + "'";
                CustomWindow cw = new CustomWindow(uc, "Ok", "Cancel", "Release Updation");
                uc.lblcurrsubrelno.Visibility = Visibility.Visible;
                uc.lblcurrentSubrelease.Visibility = Visibility.Visible;
                uc.lblnewSubrelease.Visibility = Visibility.Visible;
                uc.lblnewsubrelno.Visibility = Visibility.Visible;
                uc.lblnewSubrelease.Text = newSubRelNo.ToString();
                uc.lblcurrentSubrelease.Text = _oldSubReleaseNo.ToString();
                cw.Height = 290;
                cw.Width = 350;
                cw.ShowDialog();
                if (cw.OKClicked)
                {
                    if (FVersionValidation())
                    {
                        if (await _oth.DataBaseBackUpProcess(true, currentVersionNo, 0, oldVersionNo, oldMinorRelNo))
                        {
                            int oldVersionNoForLocal = oldVersionNo;
                            string tablesScript = string.Empty;
                            // This loop starts at the stored version itself, not plus one. The
                            // returned text replaces the running variable and is passed back in on
                            // the next pass.
                            for (int version = oldVersionNoForLocal; version <= currentVersionNo; version++)
                            {
                                tablesScript = ts.GetTablesScript(version, tablesScript);
                                if (version == 457)
                                {
                                    version = 2200;
                                }
                            }
                            // Only this table result gates the later stages. The type-group
                            // command's result is not checked.
                            bool tResult = _dch.CommandExecution(tablesScript);
                            string mstScript = string.Empty;
                            for (int version = oldVersionNoForLocal; version <= currentVersionNo; version++)
                            {
                                mstScript = ts.GetMstTypesTypeGroupsScript(version, mstScript, FISetupSession._ConnectionString);
                            }
                            _dch.CommandExecution(mstScript);
                            if (tResult)
                            {
                                //===========Adding and updating process will be done by using functions==============
                                bool isfunUpdated = _oth.GetFunctionsListAndUpdateToDataBase(script);
                                bool isSPUpdated = _oth.GetStoredProceduresListAndUpdateToDataBase(script);
                                _oth.GetTriggersListAndUpdateToDataBase(script);
                                _dch.CommandExecution(_oth.UpdationOfMenuTable(_moduleList));
                                // Value updates need both functions and procedures to succeed. The
                                // trigger result is not checked.
                                if (isfunUpdated & isSPUpdated)
                                {
                                    string tableValuesScript = string.Empty;
                                    //code to update dbo.Common table and TableMaster table and TableColumns table==========Three
                                    for (int version = oldVersionNoForLocal; version <= currentVersionNo; version++)
                                    {
                                        tableValuesScript = tvs.GetTableValuesUpdationScript(version, tableValuesScript, oldVersionNoForLocal);
                                        if (version == 457)
                                        {
                                            version = 2200;
                                        }
                                    }
                                    _dch.CommandExecution(tableValuesScript);
                                    //=============================Inserting values to menu table======================================
                                    if (ts.CheckingDatabaseOnlineOrOffline(FISetupSession._ConnectionString))
                                    {
                                        string scriptForMenuTable = string.Empty;
                                        for (int version = oldVersionNoForLocal; version <= currentVersionNo; version++)
                                        {
                                            scriptForMenuTable = mvs.GetMenuTableValuesUpdationScript(version, scriptForMenuTable, oldVersionNoForLocal);
                                            if (version == 457)
                                            {
                                                version = 2200;
                                            }
                                        }
                                        _dch.CommandExecution(scriptForMenuTable);
                                    }
                                    else
                                    {
                                        string scriptForMenuTable = string.Empty;
                                        //for credentialsDB2
                                        for (int version = oldVersionNoForLocal; version <= currentVersionNo; version++)
                                        {
                                            scriptForMenuTable = mvs.GetCredentialsTableValuesUpdationScript(version, scriptForMenuTable, oldVersionNoForLocal);
                                            if (version == 457)
                                            {
                                                version = 2200;
                                            }
                                        }
                                        _dch.CommandExecution(scriptForMenuTable);
                                    }
                                    string scriptForDependencyTable = string.Empty;
                                    for (int version = oldVersionNoForLocal; version <= currentVersionNo; version++)
                                    {
                                        scriptForDependencyTable = mvs.GetTableConstraintsUpdationScript(version, scriptForDependencyTable);
                                        if (version == 457)
                                        {
                                            version = 2200;
                                        }
                                    }
                                    // Any constraint error text is kept in result and shown after
                                    // the success message.
                                    _dch.CommandExecutionAndReturnResult(scriptForDependencyTable, out result);
                                    for (int version = oldVersionNoForLocal; version <= currentVersionNo; version++)
                                    {
                                        alterPro.ModuleWiseTablesUpdation(version, _moduleList);
                                    }
                                    GetLModeValidation();
                                    //Updating version nos in ReleaseInfo Table
                                    mvs.UpdateVersionNosInReleaseInfoTable(currentVersionNo, _curDateyyyymmdd, _currentSubRelNo);
                                }
                                //End Backup
                                await _oth.DataBaseBackUpProcess(false, currentVersionNo, 0, oldVersionNo, oldMinorRelNo);
                                // Reached whenever the table stage succeeded, even if function or
                                // procedure updates returned false.
                                new MessageHelper().MessageBox(MessageType.Information, "Release Updated '" + oldVersionNo.ToString() + "." + _oldSubReleaseNo.ToString() + "' to '" + currentVersionNo.ToString() + "." + _currentSubRelNo.ToString() + "' Successfully.");
                                isUpdated = true;
                                if (!string.IsNullOrEmpty(result))
                                {
                                    new MessageHelper().MessageBox(MessageType.Information, result + " Please update constraints manually.");
                                }
                            }
                            else
                            {
                                new MessageHelper().MessageBox(MessageType.Information, "'Table Changes are not effected");
                            }
                        }
                        else
                        {
                            new MessageHelper().MessageBox(MessageType.Information, "Before Release Updation BackUp is not generated properly, Please Contact landevel.");
                        } 
                    }
                    else { new MessageHelper().MessageBox(MessageType.Information, "Please Update FVersion."); }
                }
            }
            return isUpdated;
        }
        /// <summary>
        /// Fs the version validation.
        /// </summary>
        /// <returns></returns>
        private bool FVersionValidation()
        {
            // 0 means no FVersion is known, so a version window is created. Any other value passes
            // at once.
            if (_fVersion == 0)
            {
                FVersionUpdateWinUC uc = new FVersionUpdateWinUC();
                // The answer is read from the control's window right after the control is created.
                if (uc.cww.OKClicked)
                {
                    // OK is accepted only with a selection, so an item is selected here.
                    var item = (uc.comboVersion.SelectedItem as EnumData);
                    // The chosen Id is written to every SecurityAuthorization row, because the
                    // update has no WHERE clause.
                    _fVersion = item.Id;
                    string query = "update dbo.SecurityAuthorization set FVersion = " + _fVersion.ToString();
                    // If the update fails, false is returned but _fVersion keeps the chosen Id, so
                    // a later call passes.
                    if (new GetResult().CommandExecution(query))
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        public bool GetLModeValidation()
        {
            // FOR XML RAW turns the first LConfig row by EntityId into a single LicenceInfoData
            // element with one attribute per column. A NULL LMode column is left out of the
            // attributes.
            string query = "Select top(1) * From dbo.LConfig Order by EntityId " + Environment.NewLine +
" FOR XML RAW('LicenceInfoData') ,ROOT('LicenceInfo') ";
            string result = _dch.GetDBResult(FISetupSession._ConnectionString, query);
            // An empty result means no row, so the user is asked to add one.
            if (!string.IsNullOrEmpty(result))
            {
                XElement licInfo = XElement.Parse(result);
                // top(1) makes this loop run at most once.
                foreach (var item in licInfo.Elements())
                {
                    if (item.Attribute("LMode") != null)
                    {
                        lMode = item.Attribute("LMode").Value;
                    }
                    // A Yes answer picks Online and a No picks Offline.
                    if (string.IsNullOrEmpty(lMode))
                    {
                        if (new MessageHelper().MessageBox(MessageType.Information, "This database LMode is empty. Do you want to set database Mode 'Online' then click yes (or) 'Offline' then click no.", "Yes", "No"))
                        {
                            lMode = "Online";
                        }
                        else
                        {
                            lMode = "Offline";
                        }
                        // The chosen mode is written to every LConfig row through a new runner
                        // called without a connection string.
                        new GetResult().GetDBResult("Update dbo.LConfig Set LMode='" + lMode + "'");
                    }
                }
            }
            else
            {
                new MessageHelper().MessageBox(MessageType.Information, "Please insert one row in LConfig Table");
            }
            // Returns false on every path, and the caller in this class ignores the value.
            return false;
        }
    }
}
