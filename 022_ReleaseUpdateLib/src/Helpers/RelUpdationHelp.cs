/*
 * Starts the release update only after its checks pass. The setup helper's database-name lookup is
 * awaited first. The saved connection string must then open a SQL Server connection, and the
 * lookup must have returned true. Last, a build marked as testing must not point at a connection
 * string that carries SQL credentials. The company attribute read through reflection decides
 * whether a build counts as testing. When a check fails, the user sees a message box or nothing at
 * all, and no exception escapes.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows;

namespace ReleaseUpdateLib.Helpers
{
    public class RelUpdationHelp
    {
        public RelUpdationHelp() { }
        /// <summary>
        /// Being async void, this returns nothing to await, so the caller continues as soon as the
        /// first await yields.
        /// </summary>
        public async void UpdateRelease()
        {
            // The update window object is built before any check runs, even when a later check
            // stops the update.
            var relUpdation = new Views.ReleaseUpdationProcess(true);
            // The lookup runs before the connection test, so it is attempted even when the
            // connection cannot open.
            var IsDataBaseConneted = await new Models.SetupHelper().GetDataBaseName();
            if (CheckConnection())
            {
                if (IsDataBaseConneted)
                {
                    if (CheckTestingReleaseNotUpdateInCloud())
                    {
                        // Initialization must come before the button process, and that process is
                        // awaited so this method ends only after it.
                        relUpdation.RelUpdationInitializations();
                        await relUpdation.ReleaseUpdationButtonClickProcess();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first culture attribute's value, or an empty string when there is no
        /// attribute or no assembly.
        /// </summary>
        string GetAssemblyCulture()
        {
            var assembly = Assembly.GetExecutingAssembly();
            if (assembly != null)
            {
                object[] aCulAttributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCultureAttribute), false);
                if (aCulAttributes != null && aCulAttributes.Length > 0)
                {
                    return ((System.Reflection.AssemblyCultureAttribute)aCulAttributes[0]).Culture;
                }
            }
            return string.Empty;
        }
        string GetAssemblyCompnay()
        {
            // An empty result means no company attribute, which the testing check treats as a
            // non-testing build.
            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
            if (attributes.Length > 0)
            {
                return ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
            }
            return string.Empty;
        }
        /// <summary>
        /// A non-empty company attribute marks a testing build; such builds are blocked when the
        /// connection string holds a user ID or a password.
        /// </summary>
        bool CheckTestingReleaseNotUpdateInCloud()
        {
            // Both values must be non-empty to reach the credential test. An empty connection
            // string or company passes as true.
            if (!string.IsNullOrEmpty(SetupDataLibProject.FISetupSession._ConnectionString) && !string.IsNullOrEmpty(GetAssemblyCompnay()))
            {
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(SetupDataLibProject.FISetupSession._ConnectionString);
                var isUserIdEmpty = string.IsNullOrEmpty(sb.UserID);
                var isPasswordEmpty = string.IsNullOrEmpty(sb.Password);
                // Either credential alone blocks the update: a user ID without a password still
                // returns false. Only a connection string with neither, such as one using
                // integrated security, passes.
                if (!isUserIdEmpty || !isPasswordEmpty)
                {
                    MessageBox.Show("Testing Release cannot updated in Cloud Databases.");
                    return false;
                }
            }
            return true;
        }
        bool CheckConnection()
        {
            // A null or empty connection string returns false without trying to connect.
            if (SetupDataLibProject.FISetupSession._ConnectionString != null && !string.IsNullOrEmpty(SetupDataLibProject.FISetupSession._ConnectionString))
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(SetupDataLibProject.FISetupSession._ConnectionString))
                    {
                        // Opening the connection proves the login works, and the using block
                        // disposes it right after true is returned.
                        conn.Open();
                        return true;
                    }
                }
                catch (Exception err)
                {
                    // The match is case-insensitive on the exception's full text, which includes
                    // inner exceptions. Any other failure returns false without a message.
                    if (err.ToString().ToLower().Contains("Login failed for user 'NT AUTHORITY".ToLower()))
                    {
                        MessageBox.Show("Login failed for user 'NT AUTHORITY\\SYSTEM'. \n Please change the Settings of Data Source. \n Security -> Logins -> 'NT AUTHORITY\\SYSTEM' -> Right Click(Properties) -> Server Roles -> Check Options 'public' and 'sysadmin'.");
                    }
                    return false;
                }
            }
            return false;
        }
    }
}
