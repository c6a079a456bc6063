/*
 * Reads two version strings for FUSILINFINITYSETUP: the one recorded for the installed product
 * under the machine-wide Uninstall registry entries, and the ProductVersion stored in the MSI
 * beside the running program. RelUpdaterSession keeps mutable static fields shared by the whole
 * process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Data.Common;
using System.Data;
using Microsoft.Win32;
using Microsoft.Deployment.WindowsInstaller;

namespace GarriRex
{
    public class ReleaseUpdaterHelper
    {

        /// <summary>
        /// To get the Current version of the FUSIL INFINITY setup.exe file under registry[from Add-Remove program List of Window apllication]
        /// </summary>
        /// <returns></returns>
        public string GetInstalledExeVersionNumber()
        {
            string displayName;
            string uninstallRoot = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(uninstallRoot))
            {
                foreach (var item in key.GetSubKeyNames()) // you don't need uninstallRoot here thanks to our root key already containing this 'path'
                {
                    using (RegistryKey subkey = key.OpenSubKey(item)) // subkey from for example GUID
                    {
                        try
                        {
                            // Using as string yields null for non-string values, which the null
                            // check then skips; the name match is exact and case-sensitive.
                            displayName = subkey.GetValue("DisplayName") as string;
                            if (displayName != null && displayName.Equals("FUSILINFINITYSETUP"))
                            {
                                // If DisplayVersion is absent, ToString throws and the catch moves
                                // on to the next subkey.
                                string versionText = subkey.GetValue("DisplayVersion").ToString();
                                subkey.Close();
                                return versionText;
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure reading one subkey is ignored so the search continues.
                            continue;

                        }
                    }

                }
                // An empty string means no entry had that DisplayName.
                return string.Empty;
            }
        }

        public string GetVersionOfMSIfile()
        {
            // The MSI is found relative to the application base directory, not the working
            // directory.
            using (Database db = new Database(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FUSILINFINITYSETUP.msi"), DatabaseOpenMode.ReadOnly))
            {
                // ExecuteScalar gives the first column of the first matching row.
                return (string)db.ExecuteScalar("SELECT `Value` FROM `Property` WHERE `Property` = 'ProductVersion'");
            }
        }
    }

    public static class RelUpdaterSession
    {
        /// <summary>
        /// Defaults are empty strings, an empty list and zeros until something assigns them.
        /// </summary>
        public static string ModuleName = string.Empty;
        public static string Lmode = string.Empty;
        public static List<string> ReplaceLibsList = new List<string>();
        public static int MainRelNo = 0;
        public static int SubRelNo = 0;
        public static int ClientSubRelNo = 0;
        public static int ClientRelNo = 0;
    }
}
