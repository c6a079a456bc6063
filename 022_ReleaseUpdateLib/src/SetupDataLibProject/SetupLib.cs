/*
 * Shared setup state, plus the database and message helpers that the release updater calls.
 * FISetupSession holds static values that the caller sets, chiefly the connection string and the
 * named script parameters that ExecuteQuery binds. GetResult opens a fresh SqlConnection from that
 * state on each call. Its methods either run a reader that joins the first column of every row
 * into one string, or run a non-query. Failures are shown in a message box and come back as an
 * empty string or false rather than being thrown. MessageHelper shows a custom dialog or a plain
 * Windows message box, depending on FISetupSession.InstallationFromSetup.
 */
using CalroVio.Enums;
using FI_DataLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using System.Windows;
using System.IO;
using System.Windows.Controls;

namespace ReleaseUpdateLib.SetupDataLibProject
{
    public static class FISetupSession
    {
        /// <summary>
        /// Every GetResult method reads this, except the GetDBResult overload that takes its own
        /// connection string. When it is null or empty, those methods run nothing and return an
        /// empty string or false.
        /// </summary>
        public static string _ConnectionString;
        public static string _lKey;
        public static string ServerName;
        public static string DataBaseName;
        public static int approval;
        public static int mode;
        /// <summary>
        /// When true, MessageHelper shows plain System.Windows message boxes instead of
        /// CustomMessageBox dialogs owned by the application's main window.
        /// </summary>
        public static bool InstallationFromSetup = false;
        public static string InstallationPath = string.Empty;
        public static string ReleaseDate = string.Empty;
        public static string MultiCompanyDataBaseName = string.Empty;

        /// <summary>
        /// The values of the release scripts, by the parameter name (@...) that stands for each in
        /// the script text; GetResult.ExecuteQuery binds to each batch the ones it names. The setup
        /// helpers' scripts keep theirs in the same dictionary (SetupSession._scriptParameters).
        /// </summary>
        public static Dictionary<string, object> ScriptParameters = WelneTor.CommonSetup.SetupSession._scriptParameters;

        /// <summary>
        /// Keeps the value for the scripts and gives back the name that stands for it in their text.
        /// </summary>
        public static string ScriptParameter(string name, object value)
        {
            // A null value is stored as DBNull.Value, because ADO.NET sends SQL NULL only for
            // DBNull. A second call with the same name replaces the earlier value. For example,
            // ScriptParameter("@Path", null) stores DBNull under "@Path" and returns "@Path" for
            // splicing into the script text.
            ScriptParameters[name] = value ?? DBNull.Value;
            return name;
        }
    }
    public class GetResult
    {
        /// <summary>
        /// Returns true only when a connection built from the session string opens. An empty string
        /// and every exception, whatever its message, give false, so the message test does not
        /// change the result.
        /// </summary>
        public bool CheckConnection()
        {
            if (!string.IsNullOrEmpty(FISetupSession._ConnectionString))
            {
                try
                {
                    SqlConnection sqlConn = new SqlConnection(FISetupSession._ConnectionString);
                    sqlConn.Open();
                    return true;
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Cannot open database"))
                    {
                        return false;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Joins the first column of every row, in order and with no separator, so rows "ab" and
        /// "cd" give "abcd". This rebuilds FOR XML output, which SQL Server hands back split over
        /// several rows. On any error the exception text is shown and whatever was gathered so far
        /// is returned, which may be empty or partial.
        /// </summary>
        public string GetDBResult(string connectionString, string script)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(connectionString))
            {
                try
                {
                    SqlConnection sqlConn = new SqlConnection(connectionString);
                    sqlConn.Open();
                    using (sqlConn)
                    {
                        SqlCommand cmd = new SqlCommand(script, sqlConn);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                result += reader[0]?.ToString();
                            }
                        }
                    }
                    sqlConn.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            return result;
        }
        /// <summary>
        /// Same as the overload above, but it runs against FISetupSession._ConnectionString.
        /// </summary>
        public string GetDBResult(string script)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(FISetupSession._ConnectionString))
            {
                try
                {
                    SqlConnection sqlConn = new SqlConnection(FISetupSession._ConnectionString);
                    sqlConn.Open();
                    using (sqlConn)
                    {
                        SqlCommand cmd = new SqlCommand(script, sqlConn);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                result += reader[0]?.ToString();
                            }
                        }
                    }
                    sqlConn.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            return result;
        }
        /// <summary>
        /// Runs the script as one batch with no command timeout (0 means wait without limit). With
        /// a connection string set, an empty script returns true without touching the database. A
        /// missing connection string or a failed command gives false; a failed command also shows
        /// its error.
        /// </summary>
        public bool CommandExecution(string script)
        {
            bool isSuccess = false;
            if (!string.IsNullOrEmpty(FISetupSession._ConnectionString))
            {
                if (!string.IsNullOrEmpty(script))
                {
                    try
                    {
                        SqlConnection cn = new SqlConnection(FISetupSession._ConnectionString);
                        cn.Open();
                        using (cn)
                        {
                            SqlCommand cmd = new SqlCommand(script, cn);
                            cmd.CommandTimeout = 0;
                            cmd.ExecuteNonQuery();
                        }
                        cn.Close();
                        isSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("CommandExecution Method" + ex.Message);
                    }
                }
                else
                {
                    return true;
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// Runs a multi-batch script inside one transaction. The commit happens only after every
        /// non-blank batch succeeds. The first failure logs that batch, shows the error, rolls back
        /// every earlier batch and leads to false.
        /// </summary>
        public bool ExecuteQuery(string script)
        {
            try
            {
                if (!string.IsNullOrEmpty(FISetupSession._ConnectionString))
                {
                    if (!string.IsNullOrEmpty(script))
                    {
                        SqlTransaction tr = null;
                        using (SqlConnection cn = new SqlConnection(FISetupSession._ConnectionString))
                        {
                            cn.Open();
                            tr = cn.BeginTransaction();
                            // Splits on lines that hold only GO, in any letter case, because GO is
                            // a client-side separator that SqlCommand does not accept. For
                            // example, "CREATE TABLE T(a int)\nGO\nSELECT 1" becomes two batches.
                            IEnumerable<string> commandStrings = Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

                            int intLineNumber = 0;
                            string query = string.Empty;
                            try
                            {
                                foreach (string commandString in commandStrings)
                                {
                                    intLineNumber++;
                                    if (commandString.Trim() != "")
                                    {
                                        // Kept outside the using block so that the catch below can
                                        // log the batch that failed.
                                        query = commandString;
                                        using (var command = new SqlCommand(commandString, cn))
                                        {
                                            command.Transaction = tr;
                                            command.CommandTimeout = 0;
                                            // Binds only the stored parameters whose name appears
                                            // in this batch and is not followed by a word
                                            // character, @, # or $. So "@Id" is bound where the
                                            // text has "@Id)" but not where it only has "@IdList".
                                            // A batch that names no parameter runs as plain text.
                                            foreach (KeyValuePair<string, object> parameter in FISetupSession.ScriptParameters.Where(x => Regex.IsMatch(commandString, Regex.Escape(x.Key) + @"(?![\w@#$])")))
                                            {
                                                command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                            }
                                            command.ExecuteNonQuery();
                                        }
                                    }
                                }

                                // *** Success.
                                tr.Commit();
                                cn.Close();

                                return true;
                            }
                            catch (Exception ex)
                            {
                                WriteServiceLog(query, ex.Message);
                                MessageBox.Show("ExecuteQuery Method" + ex.Message);
                                tr.Rollback();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when opening the connection or beginning the transaction throws, or when
                // the rollback itself throws; the caller then gets false.
                MessageBox.Show("ExecuteQuery Method" + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Appends an entry to LOG\DB_Error&lt;dd-MM-yyyy&gt;.Log.txt under the application's base
        /// directory, creating the folder when it is missing, so each day gets its own file. Any
        /// failure while logging is swallowed, so logging never throws into the caller's error
        /// handling.
        /// </summary>
        public static void WriteServiceLog(string value, string message)
        {
            StreamWriter sw = null;
            try
            {
                string sPath = AppDomain.CurrentDomain.BaseDirectory + "LOG";
                string sLogFormat = sPath + "\\DB_Error" + DateTime.Now.Date.ToString("dd-MM-yyyy") + ".Log.txt";
                DirectoryInfo di = new DirectoryInfo(sPath);
                if (!di.Exists)
                    di.Create();

                sw = new StreamWriter(sLogFormat, true);
                // Each entry starts after a blank line and holds the time, the user id from
                // LoginUserSessionForDataLib, the failing query and the error message, each on its
                // own line.
                sw.WriteLine(System.Environment.NewLine + DateTime.Now.ToString() + System.Environment.NewLine + "User Id : " + LoginUserSessionForDataLib._userId.ToString() + System.Environment.NewLine + "Query : " + value +
                              System.Environment.NewLine + "Error Msg : " + message);
                sw.Flush();
                sw.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Joins the first column of every row like GetDBResult, but with no command timeout and
        /// with success reported separately. strresult is set to empty first so it is assigned on
        /// every path; it holds the joined text only when reading finished. An empty script returns
        /// true with strresult empty. A missing connection string or an error gives false.
        /// </summary>
        public bool CommandExecutionAndReturnResult(string script, out string strresult)
        {
            string result = string.Empty;
            strresult = result;
            bool isSuccess = false;
            if (!string.IsNullOrEmpty(FISetupSession._ConnectionString))
            {
                if (!string.IsNullOrEmpty(script))
                {
                    try
                    {
                        SqlConnection cn = new SqlConnection(FISetupSession._ConnectionString);
                        cn.Open();
                        using (cn)
                        {
                            SqlCommand cmd = new SqlCommand(script, cn);
                            cmd.CommandTimeout = 0;

                            // CloseConnection closes the connection as soon as the reader is
                            // disposed.
                            using (var reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (reader.Read())
                                {
                                    result += reader[0]?.ToString();
                                }
                            }
                        }
                        strresult = result;

                        cn.Close();
                        isSuccess = true;

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("CommandExecutionAndReturnResult" + ex.Message);
                    }
                }
                else
                {
                    return true;
                }
            }
            return isSuccess;
        }

        public GetResult() { }
    }
    /// <summary>
    /// Each overload shows the custom dialog modally over the main window. When the run comes from
    /// setup, only the standard Windows box is used.
    /// </summary>
    public class MessageHelper
    {
        public void MessageBox(MessageType msgType, string content)
        {
            if (!FISetupSession.InstallationFromSetup)
            {
                CustomMessageBox msgboxInstance = new CustomMessageBox(msgType, content);
                msgboxInstance.Owner = Application.Current.MainWindow;
                msgboxInstance.ShowDialog();
            }
            else
            {
                // In setup mode the message type gives no caption or icon; only the text is shown.
                System.Windows.MessageBox.Show(content);
            }
        }

        /// <summary>
        /// Returns whether OK was clicked in the custom dialog. In setup mode the box offers Yes
        /// and No instead, captioned with the message type's name, and Yes counts as OK.
        /// </summary>
        public bool MessageBox(MessageType msgType, string content, bool OKnCancel)
        {
            if (!FISetupSession.InstallationFromSetup)
            {
                CustomMessageBox msgboxInstance = new CustomMessageBox(msgType, content, OKnCancel);
                msgboxInstance.Owner = Application.Current.MainWindow;
                msgboxInstance.ShowDialog();
                return msgboxInstance.OKClicked;
            }
            else
            {
                if (System.Windows.MessageBox.Show(content, msgType.ToString(), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// The custom button titles apply only to the custom dialog. In setup mode they are
        /// dropped, and the same Yes/No box as in the overload above decides the result.
        /// </summary>
        public bool MessageBox(MessageType msgType, string content, string okTitle, string closeTitle)
        {
            if (!FISetupSession.InstallationFromSetup)
            {
                CustomMessageBox msgboxInstance = new CustomMessageBox(msgType, content, okTitle, closeTitle);
                msgboxInstance.Owner = Application.Current.MainWindow;
                msgboxInstance.ShowDialog();
                return msgboxInstance.OKClicked;
            }
            else
            {
                if (System.Windows.MessageBox.Show(content, msgType.ToString(), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

    }
}
