/*
 * Records user login, logout and session checks in the database, and loads per-user option flags.
 * The XML log methods act only while NOTIFY._isSession is set. Each wraps the machine name, the
 * MAC address from GetMACAddress and user data in a UserLog element, then passes it to the
 * GetUserLogInfo stored procedure through DataConnHelper. The transaction type selects the action,
 * and failures are swallowed. UserLoginDetailsData and InsertionforLandevelFavorites instead build
 * SQL text with PrepareQueryHelper and run it through GetDataBaseResultHelper. PrepareOptions
 * fetches option rows and hands them to SetOptionValue, which sets each LoginUserOptions property
 * by reflection.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using NOTIFY = FI_SessionLib.Constants.LoginUserSession;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.IO;
using System.Xml.Linq;
using System.Windows;
using FI_SessionLib.Constants;
using System.Reflection;
using System.Data;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Handles all the logging messages between Desktop app and Database
    /// </summary>
    public struct LogHelper
    {
        /// <summary>
        /// To get the directory path where the desktop application is present
        /// </summary>
        /// <returns>Base Directory Path</returns>
        public string GetBaseDirectoryPath()
        {
            // BaseDirectory normally ends with a directory separator, and
            // GetFilePathWithoutFileName counts on that when it appends a folder name.
            return AppDomain.CurrentDomain.BaseDirectory;
        }
        /// <summary>
        /// Gets the LoginData path inside the desktop application directory
        /// </summary>
        /// <returns>File Path</returns>
        public string GetFilePathWithoutFileName()
        {
            // This is plain concatenation: a base of D:\Tool\ gives D:\Tool\LoginData, with no
            // trailing separator added.
            return GetBaseDirectoryPath() + "LoginData";
        }
        /// <summary>
        /// To write user log when User Logs in
        /// </summary>
        /// <param name="userLogId">Status to log</param>
        public void WriteUserLog(int userLogId)
        {
            try
            {
                // Nothing is sent when no session is active. Any exception below, from the adapter
                // lookup or the database call, is caught and ignored, so a logging failure never
                // reaches the caller.
                if (NOTIFY._isSession)
                {
                    XElement xmlData = new XElement("UserLog");

                    // The login record carries UserId, the status code passed in and the login
                    // shift id, giving <UserLog><UserLogData SystemName MACAddress UserId Status
                    // ShiftId/></UserLog>.
                    XElement xmlElement = new XElement("UserLogData",
                          new XAttribute("SystemName", Environment.MachineName),
                          new XAttribute("MACAddress", GetMACAddress()),
                          new XAttribute("UserId", LoginUserSessionForDataLib._userId),
                          new XAttribute("Status", userLogId),
                          new XAttribute("ShiftId", NOTIFY._loginShiftIdGeneral)
                    );

                    xmlData.Add(xmlElement);

                    // TransType.Insert selects the insert action of the stored procedure; the
                    // returned string is not used.
                    new DataConnHelper().GetResultFromDataBase(SPName.GetUserLogInfo.ToString(), xmlData, TransType.Insert.ToString());
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// To Write User Log when User Logout
        /// </summary>
        /// <param name="userName">login UserName</param>
        public void WriteUserLog(string userName)
        {
            try
            {
                if (NOTIFY._isSession)
                {
                    XElement xmlData = new XElement("UserLog");

                    // The logout record identifies the user by name instead of by id, and carries
                    // no status or shift.
                    XElement xmlElement = new XElement("UserLogData",
                          new XAttribute("SystemName", Environment.MachineName),
                          new XAttribute("MACAddress", GetMACAddress()),
                          new XAttribute("UserName", userName)
                    );

                    xmlData.Add(xmlElement);

                    // LogOutData selects the logout action of the same stored procedure that the
                    // login overload calls.
                    new DataConnHelper().GetResultFromDataBase(SPName.GetUserLogInfo.ToString(), xmlData, TransType.LogOutData.ToString());
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// To Get Mac Address for the specific system
        /// </summary>
        /// <returns>Mac Address</returns>
        public string GetMACAddress()
        {
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            String sMacAddress = string.Empty;
            foreach (NetworkInterface adapter in nics)
            {
                // sMacAddress is empty on the first pass, so the loop always takes the first
                // adapter the system lists and breaks. PhysicalAddress.ToString gives hex digits
                // without separators. With no adapters, the empty string is returned.
                if (sMacAddress == String.Empty)
                {
                    sMacAddress = adapter.GetPhysicalAddress().ToString();
                    break;
                }
            }
            return sMacAddress;
        }
        /// <summary>
        /// Logout Check in UserLog table based on ID
        /// </summary>
        public void CheckUserLogout(int userLogId)
        {
            try
            {
                if (NOTIFY._isSession)
                {
                    XElement xmlData = new XElement("UserLog");

                    XElement xmlElement = new XElement("UserLogData",
                          new XAttribute("SystemName", Environment.MachineName),
                          new XAttribute("MACAddress", GetMACAddress()),
                          new XAttribute("UserId", LoginUserSessionForDataLib._userId));

                    xmlData.Add(xmlElement);

                    // Two StatusData elements are sent for the CheckStatus query: the given status
                    // and the next one. For example, userLogId 3 sends statuses 3 and 4.
                    XElement xmlElement2 = new XElement("StatusData",
                          new XAttribute("Status", userLogId)
                     );

                    xmlData.Add(xmlElement2);

                    // Only the local copy changes, because the int is passed by value; the
                    // caller's variable keeps its value.
                    userLogId = userLogId + 1;

                    XElement xmlElement3 = new XElement("StatusData",
                          new XAttribute("Status", userLogId)
                     );
                    xmlData.Add(xmlElement3);

                    string result = new DataConnHelper().GetResultFromDataBase(SPName.GetUserLogInfo.ToString(), xmlData, TransType.CheckStatus.ToString());
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Only a result of exactly "1" shows the prompt; null, empty or any other
                        // value returns without one.
                        if (result == "1")
                        {
                            if ((MessageBox.Show("Your session is active do you want to login?", "Error",
                                                                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes))
                            {
                                // Answering Yes shuts down the WPF application, and answering No
                                // carries on. Application.Current is null when no WPF application
                                // object exists, so the check avoids a NullReferenceException.
                                if (Application.Current != null)
                                {
                                    Application.Current.Shutdown();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        public string UserLoginDetailsData(string status)
        {
            string result = string.Empty;
            // Nothing is written for a user id of 0 or below, and the method then returns an empty
            // string.
            if (LoginUserSessionForDataLib._userId > 0)
            {
                // This is an exact, case-sensitive match on "Logged Out"; any other status takes
                // the else branch.
                if (status.Equals("Logged Out"))
                {
                    StringBuilder query = new StringBuilder();
                    // Removes this user's row for this machine. Single quotes in the system code
                    // are doubled so they stay inside the SQL literal, and a null code becomes ''.
                    query.AppendLine("delete from dbo.UserLoginDetails  where UserId = " + LoginUserSessionForDataLib._userId.ToString() + " and MachineId='" + (LoginUserSessionForDataLib._SysCode ?? string.Empty).Replace("'", "''") + "'");
                    var dicFieldNameValue = new Dictionary<string, object>();
                    PrepareQueryHelper prepareQuery = new PrepareQueryHelper();
                    DateTime shiftEndTime = DateTime.Now;
                    string ShiftEndDate = shiftEndTime.ToString("yyyy-MM-dd");
                    // Date and time are stored as separate strings in 24-hour form, so 2:05:09 PM
                    // becomes "14:05:09".
                    string ShiftEndLogoutTime = string.Format("{0:HH:mm:ss}", shiftEndTime);
                    string sysCode = LoginUserSessionForDataLib._SysCode;
                    dicFieldNameValue.Add("UserId", LoginUserSessionForDataLib._userId);
                    dicFieldNameValue.Add("Machineid", prepareQuery.GetStringValueForPosting(sysCode));
                    dicFieldNameValue.Add("Status", prepareQuery.GetStringValueForPosting(status));
                    dicFieldNameValue.Add("LoginDate", prepareQuery.GetStringValueForPosting(ShiftEndDate));
                    dicFieldNameValue.Add("LoginTime", prepareQuery.GetStringValueForPosting(ShiftEndLogoutTime));
                    // The delete and the history insert go as one batch, delete first. The batch
                    // result is discarded, so this branch falls through to return an empty string.
                    query.AppendLine(prepareQuery.PrepareInsertQuery(FTables.UserLoginHistory.ToString(), dicFieldNameValue));
                    new GetDataBaseResultHelper().ExecuteQueryFromDB(query.ToString());
                }
                else
                {
                    var dicFieldNameValue = new Dictionary<string, object>();
                    PrepareQueryHelper prepareQuery = new PrepareQueryHelper();
                    DateTime shiftEndTime = DateTime.Now;
                    string ShiftEndDate = shiftEndTime.ToString("yyyy-MM-dd");
                    string ShiftEndLogoutTime = string.Format("{0:HH:mm:ss}", shiftEndTime);
                    string sysCode = LoginUserSessionForDataLib._SysCode;
                    dicFieldNameValue.Add("UserId", LoginUserSessionForDataLib._userId);
                    dicFieldNameValue.Add("Machineid", prepareQuery.GetStringValueForPosting(sysCode));
                    dicFieldNameValue.Add("Status", prepareQuery.GetStringValueForPosting(status));
                    dicFieldNameValue.Add("LoginDate", prepareQuery.GetStringValueForPosting(ShiftEndDate));
                    dicFieldNameValue.Add("LoginTime", prepareQuery.GetStringValueForPosting(ShiftEndLogoutTime));
                    StringBuilder query = new StringBuilder();
                    // One dictionary feeds both inserts, so UserLoginDetails and UserLoginHistory
                    // get identical values; the batch result is returned to the caller.
                    query.AppendLine(prepareQuery.PrepareInsertQuery(FTables.UserLoginDetails.ToString(), dicFieldNameValue));
                    query.AppendLine(prepareQuery.PrepareInsertQuery(FTables.UserLoginHistory.ToString(), dicFieldNameValue));
                    return new GetDataBaseResultHelper().ExecuteQueryFromDB(query.ToString());
                }
            }
            return string.Empty;
        }

        public string InsertionforLandevelFavorites(int menuitemId)
        {
            var dicFieldNameValue = new Dictionary<string, object>();
            PrepareQueryHelper prepareQuery = new PrepareQueryHelper();
            DateTime shiftEndTime = DateTime.Now;
            string ShiftEndDate = shiftEndTime.ToString("yyyy-MM-dd");
            string ShiftEndLogoutTime = string.Format("{0:HH:mm:ss}", shiftEndTime);
            string sysCode = LoginUserSessionForDataLib._SysCode;

            // MenuItemId and UserId are added as raw numbers, while the date, time and machine id
            // go through GetStringValueForPosting.
            dicFieldNameValue.Add("MenuItemId", menuitemId);
            dicFieldNameValue.Add("UserId", LoginUserSessionForDataLib._userId);
            dicFieldNameValue.Add("Date", prepareQuery.GetStringValueForPosting(ShiftEndDate));
            dicFieldNameValue.Add("Time", prepareQuery.GetStringValueForPosting(ShiftEndLogoutTime));
            dicFieldNameValue.Add("MachineId", prepareQuery.GetStringValueForPosting(sysCode));

            string insertQuery = new PrepareQueryHelper().PrepareInsertQuery(FTables.LandevelFavourites.ToString(), dicFieldNameValue);
            StringBuilder query = new StringBuilder();
            // Rows dated more than 15 days before the database server's current time are removed
            // before the insert, in the same batch. GETDATE reads the server clock, while the
            // inserted Date comes from the client's DateTime.Now.
            query.AppendLine("DELETE FROM LandevelFavourites \r\nWHERE Date < DATEADD(DAY, -15, GETDATE());");
            query.AppendLine(insertQuery);
            return new GetDataBaseResultHelper().ExecuteQueryFromDB(query.ToString());
           
        }

        public void PrepareOptions()
        {
            DataConnHelper conn = new DataConnHelper();
            string GET_OPTION_NAMES = SPName.GetXmlScript.ToString();
            XElement xmlData = new XElement("Trans");
            // An empty Trans element with TransType LoginOptions asks GetXmlScript for the option
            // rows. A null table leaves every option property unchanged.
            DataTable dt = conn.GetDataTableFromDataBase(GET_OPTION_NAMES, xmlData, TransType.LoginOptions.ToString());
            if (dt != null)
            {
                SetOptions(dt);
            }
        }

        public void SetOptions(DataTable dt)
        {
            SetOptionValue(dt);
        }

        public void SetOptionValue(DataTable dt)
        {
            // A null table or a missing OptionName column makes the lookup throw. The outer catch
            // then skips all remaining assignments without reporting anything.
            try
            {
                Type _loginUserOptions = typeof(LoginUserOptions);
                PropertyInfo[] loginUserOptionProperties = _loginUserOptions.GetProperties();

                if (loginUserOptionProperties != null)
                {
                    foreach (PropertyInfo info in loginUserOptionProperties)
                    {
                        // The match is ordinal and case-sensitive against the property name, and
                        // the whole table is rescanned for each property. A row with OptionName
                        // "X" turns on property X, and duplicate rows have the same effect as one.
                        List<DataRow> rows = dt.AsEnumerable().Where(x => x["OptionName"].ToString().Equals(info.Name)).ToList();
                        if (rows != null && rows.Count > 0)
                        {
                            try
                            {
                                // The Type object is passed as the target, which reflection
                                // ignores for static properties. If setting the value throws, that
                                // property is skipped and the loop continues.
                                _loginUserOptions.GetProperty(info.Name).SetValue(_loginUserOptions, true);
                            }
                            catch (Exception ex)
                            {
                                continue;
                            }

                        }
                        else
                        {
                            try
                            {
                                // Options with no matching row are set to false, so flags turned
                                // on by an earlier call are cleared.
                                _loginUserOptions.GetProperty(info.Name).SetValue(_loginUserOptions, false);
                            }
                            catch (Exception ex) { }


                        }
                    }
                }

            }
            catch
            {

            }
        }
    }
}
