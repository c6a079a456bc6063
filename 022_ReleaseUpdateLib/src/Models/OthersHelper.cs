/*
 * Applies the T-SQL functions, stored procedures and triggers found in a release script to the
 * target database, or gathers them into one script. It also builds a database backup command, a
 * script that rebuilds the menu table while keeping old captions, and module-name lists taken from
 * enum descriptions. Script text is split into batches at lines holding only GO. Each batch that
 * contains a CREATE keyword is mapped to the object name parsed from its header. Existing names
 * are read through FISetupSession._ConnectionString and decide whether a batch runs as CREATE or
 * is rewritten to ALTER. Errors in the apply methods are shown in a message box and turned into
 * false or an empty string.
 */
using Enums = CalroVio.Enums;
using CalroVio.Enums;
using CalroVio.Helpers;
using ReleaseUpdateLib.SetupDataLibProject;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;

namespace ReleaseUpdateLib.Models
{
    public class OthersHelper
    {
        /// <summary>
        /// One executor is created in the constructor and reused for every GetDBResult call of the
        /// function, procedure and trigger apply methods. The backup path creates its own GetResult
        /// instead.
        /// </summary>
        private GetResult _dch;
        public OthersHelper()
        {
            _dch = new GetResult();
        }

        /// <summary>
        /// Turns each GALBEVIKModule value into an EnumData whose Id is its integer value and whose
        /// Name is its description, then lets ModuleList pick the entry for reqModuleId. An id that
        /// matches no value yields an empty list.
        /// </summary>
        public List<string> GetFIModuleList(int reqModuleId)
        {
            List<string> userModules = new List<string>();

            List<EnumData> modulesList = new List<EnumData>();
            foreach (var item in Enum.GetValues(typeof(GALBEVIKModule)))
            {
                var v = Convert.ToInt32(item);
                var enumData = new EnumData();
                // The boxed value is cast to Enum so the static helper can read its Description
                // attribute, falling back to the member name.
                enumData.Name = GetEnumDescription((Enum)item);
                enumData.Id = v;
                modulesList.Add(enumData);
            }

            return ModuleList(modulesList, reqModuleId);
        }

        /// <summary>
        /// Looks up the public field named by the value's ToString and returns the first
        /// DescriptionAttribute text, or the ToString text when there is none. A combined or
        /// undefined value renders as a list of names or a number, which matches no field, so that
        /// text is returned as is.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            // Get the Description attribute value for the enum value
            System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi != null)
            {
                System.ComponentModel.DescriptionAttribute[] attributes =
                    (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(
                    typeof(System.ComponentModel.DescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Description;
                }
            }
            return value.ToString();
        }
        /// <summary>
        /// Uses only the first entry whose Id equals moduleId and splits its Name on '+' into
        /// trimmed module names, skipping duplicates. For example, "A + B + A" gives ["A", "B"].
        /// When a part equals the HHT description, the CoreAdvanced description is added right
        /// after it unless it is already present.
        /// </summary>
        List<string> ModuleList(List<EnumData> modulesList, int moduleId)
        {
            List<string> moduleList = new List<string>();

            var modList = modulesList.Where(x => x.Id.Equals(moduleId)).ToList();

            if (modList != null && modList.Count() > 0)
            {
                string[] arrModList = modList[0].Name.Split('+');

                if (arrModList != null && arrModList.Count() > 0)
                {
                    for (int i = 0; i < arrModList.Count(); i++)
                    {
                        if (!moduleList.Contains(arrModList[i].Trim()))
                        {
                            moduleList.Add(arrModList[i].Trim());
                        }
                        // The comparison is an exact, case-sensitive string match against the
                        // description returned by EnumsDescHelper.
                        if (arrModList[i].Trim().Equals(new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.HHT)))
                        {

                            var moduleName = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.CoreAdvanced);
                            if (!moduleList.Contains(moduleName))
                            {
                                moduleList.Add(moduleName);
                            }
                        }
                    }
                }
            }
            return moduleList;
        }

        /// <summary>
        /// Returns true without taking a backup when approval is Running or the entry mode is
        /// Delete or ViewOny. Otherwise the result is whatever CommandExecution reports for the
        /// generated BACKUP script. The value flag picks a before-update or after-update file name.
        /// </summary>
        public async Task<bool> DataBaseBackUpProcess(bool value, int relNo, int minorRelNo, int oldRelNo, int oldMinorRelNo)
        {

            if (FISetupSession.approval != (int)Enums.EnumApprovalStatus.Running && FISetupSession.mode != (int)Enums.EtryMode.Delete && FISetupSession.mode != (int)Enums.EtryMode.ViewOny)
            {

                // SqlConnectionStringBuilder exposes absent keys as empty strings, so a connection
                // string without credentials reaches the cloud check below.
                SqlConnectionStringBuilder reqString = new SqlConnectionStringBuilder(FISetupSession._ConnectionString);
                var Userid = reqString.UserID;
                var Password = reqString.Password;

                // The cloud check runs only when both user id and password are empty. If either
                // one is set, the backup always runs.
                if (string.IsNullOrEmpty(Userid) && string.IsNullOrEmpty(Password))
                {
                    // A connection string that SetupHelper reports as cloud skips the backup and
                    // counts as success.
                    if (await new SetupHelper().GetCloudConnectionStringIsCloud(FISetupSession._ConnectionString) == true)
                    {
                        return true;
                    }
                    else
                    {
                        var fileName = GetFileName(value, relNo, minorRelNo, oldRelNo, oldMinorRelNo);
                        var script = ScriptProcess(fileName);
                        return new GetResult().CommandExecution(script);
                    }
                }
                else
                {
                    var fileName = GetFileName(value, relNo, minorRelNo, oldRelNo, oldMinorRelNo);
                    var script = ScriptProcess(fileName);

                    return new GetResult().CommandExecution(script);
                }
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// When value is true, the old release comes first and the name reads "BeforeUpdtTo" the
        /// new one; when false, the new release comes first with "AfterUpdtFrom". For example,
        /// value true, relNo 5, minorRelNo 2, oldRelNo 4 and oldMinorRelNo 1 at 9:05:07 gives
        /// "BkUpWithRel4MinorRel1BeforeUpdtToRel5MinorRel2On&lt;dd-MM-yyyy&gt;(9.5.7).bak". Hour,
        /// minute and second are not zero-padded.
        /// </summary>
        string GetFileName(bool value, int relNo, int minorRelNo, int oldRelNo, int oldMinorRelNo)
        {
            if (value == true)
            {
                return "BkUpWithRel" + oldRelNo + "MinorRel" + oldMinorRelNo + "BeforeUpdtToRel" + relNo + "MinorRel" +
                minorRelNo + "On" + DateTime.Now.Date.ToString("dd-MM-yyyy") + "(" + DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second + ").bak";

            }
            else
            {
                return "BkUpWithRel" + relNo + "MinorRel" + minorRelNo + "AfterUpdtFromRel" + oldRelNo + "MinorRel" + oldMinorRelNo +
                "On" + DateTime.Now.Date.ToString("dd-MM-yyyy") + "(" + DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second + ").bak";

            }

        }

        /// <summary>
        /// The generated T-SQL reads the current database name with DB_NAME() and builds the target
        /// as directory + database name + file name, with no separator added between them. It then
        /// runs BACKUP DATABASE WITH INIT, which overwrites backup sets already in that file.
        /// Single quotes in the directory and file name are doubled so each value stays inside its
        /// T-SQL string literal, and null becomes empty.
        /// </summary>
        string ScriptProcess(string fileName)
        {
            return " Declare @dbName as nvarchar(250) " + System.Environment.NewLine +
                " Select @dbName = (Select DB_NAME())" + System.Environment.NewLine +
                " Declare @backupAddress as nvarchar(MAX)" + System.Environment.NewLine +
                " Set @backupAddress= '" + (GetBaseDirectoryPath() ?? string.Empty).Replace("'", "''") + "'" +
                "+@dbName+'" + (fileName ?? string.Empty).Replace("'", "''") + "'" + System.Environment.NewLine +
                " backup database @dbName to disk = @backupAddress with init";
        }
        /// <summary>
        /// The directory prefix used in the backup path comes from FileHelper.GetFileLocation.
        /// </summary>
        string GetBaseDirectoryPath()
        {
            return new FileHelper().GetFileLocation();
        }
        /// <summary>
        /// For each "create function" batch, runs it unchanged when its parsed name is not among
        /// the existing function names. Otherwise it runs the batch rewritten to ALTER. The first
        /// exception shows a message and returns false, and batches executed before it stay
        /// applied.
        /// </summary>
        public bool GetFunctionsListAndUpdateToDataBase(string dataBaseScript)
        {
            var isComplete = false;
            try
            {
                var functionFile = "Create function";
                var currentReleaseRespective = GetCureentReleaseDataBaseFunctionsList(dataBaseScript, functionFile);

                var oldFunctionNamesList = GetOldFunctionNamesList().OrderBy(x => x).ToList();

                var currentFile = string.Empty;
                foreach (var pair in currentReleaseRespective)
                {
                    // Name matching here is exact and case-sensitive, unlike the stored procedure
                    // path.
                    var ListOf = oldFunctionNamesList.Where(x => x.Equals(pair.Value)).ToList();

                    if (ListOf != null && ListOf.Count == 0)
                    {
                        _dch.GetDBResult(pair.Key);
                    }
                    else
                    {
                        // The rewrite drops the first 15 characters, the length of "Create
                        // function", from the trimmed batch, so the batch must start with that
                        // keyword. For example, "CREATE FUNCTION [dbo].[F](@a int) ..." becomes
                        // "Alter Function  [dbo].[F](@a int) ...".
                        var sourceScript = pair.Key.Trim().Remove(0, functionFile.Length);
                        var updateScript = "Alter Function " + sourceScript;
                        _dch.GetDBResult(updateScript);
                    }
                }
                isComplete = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Functions " + ex.Message);
                return false;
            }
            return isComplete;
        }

        /// <summary>
        /// Emits, for every function batch, a drop-if-exists block, GO, the original CREATE batch
        /// and another GO, whether or not the function already exists. Any exception shows a
        /// message and yields an empty string.
        /// </summary>
        public string GetFunctionsScript(string dataBaseScript)
        {
            StringBuilder finalScript = new StringBuilder();
            try
            {
                var functionFile = "Create function";
                var currentReleaseRespective = GetCureentReleaseDataBaseFunctionsList(dataBaseScript, functionFile);

                var oldFunctionNamesList = GetOldFunctionNamesList().OrderBy(x => x).ToList();

                var currentFile = string.Empty;
                foreach (var pair in currentReleaseRespective)
                {
                    // The existence check and the DROP use the bare parsed name without schema.
                    // The GO that follows keeps CREATE FUNCTION as the first statement of its own
                    // batch, which SQL Server requires.
                    finalScript.AppendLine($@" if exists(SELECT ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION'
                                                    and ROUTINE_NAME ='{pair.Value}')
                                                        begin
                                                          Drop Function {pair.Value}
                                                          END");
                    finalScript.AppendLine("GO");
                    finalScript.AppendLine(pair.Key);
                    finalScript.AppendLine("GO");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Functions " + ex.Message);
                return string.Empty;
            }
            return finalScript.ToString();
        }
        /// <summary>
        /// Returns an empty list when the connection string is null or empty. Otherwise it reads
        /// every function name from INFORMATION_SCHEMA.ROUTINES without schema, with a command
        /// timeout of 0, which lets the query wait without limit.
        /// </summary>
        List<string> GetOldFunctionNamesList()
        {
            var functionNamesList = new List<string>();
            if (!string.IsNullOrEmpty(FISetupSession._ConnectionString))
            {
                string commandString = "SELECT ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION'";
                using (SqlConnection connection = new SqlConnection(FISetupSession._ConnectionString))
                {
                    connection.Open();
                    using (connection)
                    {
                        var msg = string.Empty;
                        SqlCommand command = new SqlCommand(commandString, connection);
                        command.CommandTimeout = 0;
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                functionNamesList.Add(reader[0].ToString());
                            }
                        }
                    }
                    connection.Close();
                }
            }
            return functionNamesList;
        }
        /// <summary>
        /// The regex splits at lines consisting only of GO in any case, with optional surrounding
        /// whitespace; Multiline makes ^ and $ anchor at line breaks. Every batch containing
        /// "create function" anywhere, case-insensitively, is kept with its untrimmed text as key
        /// and its parsed name as value. Two identical batches make Dictionary.Add throw, which the
        /// caller's catch reports.
        /// </summary>
        Dictionary<string, string> GetCureentReleaseDataBaseFunctionsList(string script, string function)
        {
            var dic = new Dictionary<string, string>();
            string[] statements = Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            foreach (string statement in statements)
            {
                if (statement.Trim() != "" && statement.Trim().ToLower().Contains(function.ToLower()))
                {
                    var functionName = GetFunctionName(statement);
                    dic.Add(statement, functionName);
                }
            }
            return dic;
        }
        string GetFunctionName(string commandString)
        {
            var functionString = "CREATE Function";
            string[] StriingName = commandString.Trim().Split('(');
            if (StriingName.Count() > 0)
            {
                var HeaderString = StriingName[0].Remove(0, functionString.Length).Trim();
                var dboString = "[dbo].[";
                var functionName = HeaderString.Remove(0, dboString.Length).Trim();
                var objName = Regex.Replace(functionName, "[^a-zA-Z0-9% ._]", string.Empty);
                return objName.ToString().Trim();
            }

            return string.Empty;
        }
        /// <summary>
        /// Works like the function path with the "CREATE Procedure" keyword, 16 characters long.
        /// Names are compared after trimming and lowercasing. A failure in one batch shows that
        /// batch's text with the error and returns false, leaving earlier batches applied. A
        /// failure while reading existing names lands in the outer catch.
        /// </summary>
        public bool GetStoredProceduresListAndUpdateToDataBase(string dataBaseScript)
        {
            var isComplete = false;
            try
            {
                var functionFile = string.Empty;
                var storedFunctionFile = "CREATE Procedure";
                var currentReleaseRespective = GetCureentReleaseDataBaseObjectsList(dataBaseScript, storedFunctionFile);
                var oldStoredFunctionsList = GetOldStoredProcedureNamesListNew().OrderBy(x => x).ToList();

                var currentFile = string.Empty;
                for (int i = 0; i < currentReleaseRespective.Count; i++)
                {
                    var keypair = currentReleaseRespective.ElementAt(i);
                    // The pair is read before the try so the handler can show which batch failed.
                    try
                    {
                        var ListOf = oldStoredFunctionsList.Where(x => x.ToLower().Trim().Equals(keypair.Value.ToLower().Trim())).ToList();
                        if (ListOf != null && ListOf.Count == 0)
                        {
                            ///not in Old database
                            _dch.GetDBResult(keypair.Key);
                        }
                        else
                        {
                            // For example, "CREATE PROCEDURE [dbo].[uspGet] @id int AS ..." loses
                            // its first 16 characters and becomes "Alter Procedure  [dbo].[uspGet]
                            // @id int AS ...".
                            var sourceScript = keypair.Key.Trim().Remove(0, storedFunctionFile.Length);
                            var updateScript = "Alter Procedure " + sourceScript;
                            _dch.GetDBResult(updateScript);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"{keypair.Key} Stored Procedures " + ex.Message);
                        return false;
                    }

                }

                isComplete = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Stored Procedures " + ex.Message);
                return false;
            }

            return isComplete;
        }

        /// <summary>
        /// Builds the same CREATE-or-ALTER choice as the apply method but appends each statement
        /// and GO to text instead of running it. Exceptions in a batch or overall are swallowed, so
        /// a failing batch is left out and the partial script is returned.
        /// </summary>
        public string GetSPScript(string dataBaseScript)
        {
            StringBuilder finalScript = new StringBuilder();
            try
            {
                var functionFile = string.Empty;
                var storedFunctionFile = "CREATE Procedure";
                var currentReleaseRespective = GetCureentReleaseDataBaseObjectsList(dataBaseScript, storedFunctionFile);
                var oldStoredFunctionsList = GetOldStoredProcedureNamesListNew().OrderBy(x => x).ToList();

                var currentFile = string.Empty;
                for (int i = 0; i < currentReleaseRespective.Count; i++)
                {
                    var keypair = currentReleaseRespective.ElementAt(i);
                    try
                    {
                        var ListOf = oldStoredFunctionsList.Where(x => x.ToLower().Trim().Equals(keypair.Value.ToLower().Trim())).ToList();
                        if (ListOf != null && ListOf.Count == 0)
                        {
                            ///not in Old database
                            finalScript.AppendLine(keypair.Key);
                            finalScript.AppendLine("GO");
                        }
                        else
                        {
                            var sourceScript = keypair.Key.Trim().Remove(0, storedFunctionFile.Length);
                            var updateScript = "Alter Procedure " + sourceScript;
                            finalScript.AppendLine(updateScript);
                            finalScript.AppendLine("GO");
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                }

            }
            catch (Exception ex)
            {
            }

            return finalScript.ToString();
        }

        /// <summary>
        /// Splits batches as the function parser does, but tests the untrimmed lowercased text for
        /// the keyword and trims the parsed name. Any exception, such as a duplicate batch or a
        /// header too short to parse, shows a message and returns the pairs collected so far.
        /// </summary>
        Dictionary<string, string> GetCureentReleaseDataBaseObjectsList(string script, string function)
        {
            var dic = new Dictionary<string, string>();
            try
            {
                string[] statements = Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                foreach (string statement in statements)
                {
                    if (statement.Trim() != "" && statement.ToLower().Contains(function.ToLower()))
                    {
                        var procedureName = GetSPName(statement).Trim();
                        dic.Add(statement, procedureName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("GetCureentReleaseDataBaseObjectsList Method " + ex.Message);
            }
            return dic;
        }


        /// <summary>
        /// Reads stored procedure names without schema. It uses the default SqlCommand timeout of
        /// 30 seconds and does not check for an empty connection string, so a connection failure
        /// surfaces to the caller's catch.
        /// </summary>
        List<string> GetOldStoredProcedureNamesListNew()
        {
            var storedProceduresList = new List<string>();
            string commandString = "SELECT ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'PROCEDURE'";
            using (SqlConnection connection = new SqlConnection(FISetupSession._ConnectionString))
            {
                connection.Open();
                using (connection)
                {
                    var msg = string.Empty;
                    SqlCommand command = new SqlCommand(commandString, connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            storedProceduresList.Add(reader[0].ToString());
                        }
                    }
                }
                connection.Close();
            }
            return storedProceduresList;
        }

        string GetSPName(string commandString)
        {
            var storedFunctionFile = "CREATE Procedure";
            string[] StriingName = commandString.Trim().Split('@');
            if (StriingName.Count() > 0)
            {
                var HeaderString = StriingName[0].Remove(0, storedFunctionFile.Length).Trim();
                var dboString = "[dbo].[";
                var nameParts = HeaderString.Remove(0, dboString.Length).Trim().Split(']');
                if (nameParts.Count() > 0)
                {
                    return nameParts[0];
                }
            }

            return string.Empty;
        }


        // triggers
        List<string> GetOldTriggerNamesList()
        {
            // Returns an empty list for a null or empty connection string; otherwise it returns
            // the trigger names from sys.triggers.
            var triggerNamesList = new List<string>();
            if (!string.IsNullOrEmpty(FISetupSession._ConnectionString))
            {
                // sys.triggers holds names without schema, matching the bracket-free names
                // GetObjectName produces.
                string commandString = "SELECT name FROM sys.triggers";
                using (SqlConnection connection = new SqlConnection(FISetupSession._ConnectionString))
                {
                    connection.Open();
                    using (connection)
                    {
                        var msg = string.Empty;
                        SqlCommand command = new SqlCommand(commandString, connection);

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                triggerNamesList.Add(reader[0].ToString());
                            }
                        }
                    }
                    connection.Close();
                }
            }
            return triggerNamesList;
        }
        /// <summary>
        /// Works like the function path with the "Create Trigger" keyword, 14 characters long, and
        /// exact case-sensitive name matching. For example, "CREATE TRIGGER [dbo].[trgAudit] ON
        /// ..." for an existing trgAudit runs as "Alter Trigger  [dbo].[trgAudit] ON ...". The
        /// first exception shows a message and returns false.
        /// </summary>
        public bool GetTriggersListAndUpdateToDataBase(string dataBaseScript)
        {
            var isComplete = false;
            try
            {
                var functionFile = "Create Trigger";
                var currentReleaseRespective = GetCureentReleaseDataBaseTriggersList(dataBaseScript, functionFile);

                var oldTriggerNamesList = GetOldTriggerNamesList().OrderBy(x => x).ToList();

                var currentFile = string.Empty;
                foreach (var pair in currentReleaseRespective)
                {
                    var ListOf = oldTriggerNamesList.Where(x => x.Equals(pair.Value)).ToList();

                    if (ListOf != null && ListOf.Count == 0)
                    {
                        _dch.GetDBResult(pair.Key);
                    }
                    else
                    {
                        var sourceScript = pair.Key.Trim().Remove(0, functionFile.Length);
                        var updateScript = "Alter Trigger " + sourceScript;
                        _dch.GetDBResult(updateScript);
                    }
                }
                isComplete = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Triggers" + ex.Message);
                return false;
            }
            return isComplete;
        }

        /// <summary>
        /// Unlike the function script, this one uses the existing names to choose CREATE or ALTER
        /// text, each followed by GO. Any exception shows a message and returns an empty string.
        /// </summary>
        public string GetTriggersScript(string dataBaseScript)
        {
            StringBuilder finalScript = new StringBuilder();
            try
            {
                var functionFile = "Create Trigger";
                var currentReleaseRespective = GetCureentReleaseDataBaseTriggersList(dataBaseScript, functionFile);

                var oldTriggerNamesList = GetOldTriggerNamesList().OrderBy(x => x).ToList();

                var currentFile = string.Empty;
                foreach (var pair in currentReleaseRespective)
                {
                    var ListOf = oldTriggerNamesList.Where(x => x.Equals(pair.Value)).ToList();

                    if (ListOf != null && ListOf.Count == 0)
                    {
                        finalScript.AppendLine(pair.Key);
                        finalScript.AppendLine("GO");
                    }
                    else
                    {
                        var sourceScript = pair.Key.Trim().Remove(0, functionFile.Length);
                        var updateScript = "Alter Trigger " + sourceScript;

                        finalScript.AppendLine(updateScript);
                        finalScript.AppendLine("GO");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Triggers" + ex.Message);
                return string.Empty;
            }
            return finalScript.ToString();
        }
        /// <summary>
        /// Batches containing "create trigger" in any case are kept, each with its name taken
        /// through the regex in GetObjectName.
        /// </summary>
        Dictionary<string, string> GetCureentReleaseDataBaseTriggersList(string script, string function)
        {
            var dic = new Dictionary<string, string>();
            string[] statements = Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            foreach (string statement in statements)
            {
                if (statement.Trim() != "" && statement.Trim().ToLower().Contains(function.ToLower()))
                {

                    var triggerName = GetObjectName(statement, function);
                    dic.Add(statement, triggerName);
                }
            }
            return dic;
        }
        /// <summary>
        /// The lookbehind requires create, alter or drop, whitespace, an object kind word, exactly
        /// one whitespace character, then "[dbo]."; the match is the bracketed name after that,
        /// with brackets removed. For example, "CREATE TRIGGER [dbo].[trgAudit] ON t" gives
        /// "trgAudit". No match returns an empty string, and the loop returns on its first success.
        /// </summary>
        string GetObjectName(string commandString, string function)
        {
            var output = String.Empty;
            var pattern = new Regex(@"(?<=\b(create|alter|drop)\s+(procedure|proc|table|trigger|view|function)\b\s\[dbo\].)\[.*?\]", RegexOptions.IgnoreCase);
            var match = pattern.Match(commandString);
            while (match.Success)
            {
                output = match.Value.Trim().Replace("[", "");
                output = output.Trim().Replace("]", "");
                return output;
            }
            return output;
        }

        /// <summary>
        /// Returns script text only; the caller runs it. The script copies dbo.Menu into #temp with
        /// row numbers ordered by EntityId and empties dbo.Menu. It then appends the module menu
        /// script from MenuScript and the restore steps below. The copy must come before the
        /// delete, and the restore must follow the menu script so the old captions and hide flags
        /// overwrite the rebuilt rows.
        /// </summary>
        public string UpdationOfMenuTable(List<string> moduleList)
        {
            string relquery = "select *,ROW_NUMBER() over(order by EntityId) as RNo into #temp from dbo.Menu " +
                System.Environment.NewLine +
                " Delete from dbo.Menu ";

            string queryString = relquery + System.Environment.NewLine +
                new WelneTor.Helpers.MenuScript().GetModuleWiseMenuScript();

            // The loop walks RNo from 1 to the row count. For each old MenuItemId it copies the
            // caption and hide flag back onto the rebuilt row with that id, if the rebuilt menu
            // contains it. The scalar subqueries need MenuItemId to be unique in #temp.
            string finalScript = " Declare @burowNo int Set @burowNo = 1 " + System.Environment.NewLine +
                  "  Declare @bucount int Set @bucount = (select Count(RNo) from dbo.#temp ) " + System.Environment.NewLine +
                  "  While (@burowNo <= @bucount) " + System.Environment.NewLine +
                  "  Begin " + System.Environment.NewLine +
                  "             declare @buMstId int set @buMstId = (select MenuItemId from dbo.#temp where RNo =@burowNo) " + System.Environment.NewLine +
                  "  update dbo.Menu set MenuItemCaption = (select MenuItemCaption from dbo.#temp where MenuItemId  =@buMstId ) " + System.Environment.NewLine +
                  "  , MenuItemHide = (select MenuItemHide from dbo.#temp where  MenuItemId  =@buMstId) " + System.Environment.NewLine +
                  "  where MenuItemId = @buMstId " + System.Environment.NewLine +
                  "  set @burowNo = @burowNo + 1; " + System.Environment.NewLine +
                  "  end " + System.Environment.NewLine +

                  "  select* into #temp1 from dbo.#temp where MenuItemId not in (select MenuItemId from dbo.Menu) " + System.Environment.NewLine +
                  "  insert into dbo.Menu " + System.Environment.NewLine +
                  "  select MenuItemId,MenuItemName,MenuItemTypeId,MenuItemParentId,Module,SubModule,MenuItemCaption,MenuItemOrder,MenuItemHide,1 from #temp1 " + System.Environment.NewLine +


                " Update dbo.Menu Set MenuItemParentId = t1.MenuItemParentId " + System.Environment.NewLine +
                " From dbo.LandevelMoveMenu as t1 Where dbo.Menu.MenuItemId = t1.MenuItemId " + System.Environment.NewLine +

                " drop table #temp,#temp1";


            // The final order is copy-and-delete, the module menu script, then the restore steps.
            queryString = queryString + System.Environment.NewLine + finalScript;
            return queryString;
        }


    }
}
