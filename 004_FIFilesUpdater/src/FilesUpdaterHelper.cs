/*
 * Copies a set of files from the folder recorded in the registry into the application's own
 * folder, then removes the setup.exe and MSI left in the application folder.
 * UpdateDllFromLocalPath reads that folder from the fipath registry value and hands it to
 * ReplaceFilesFromInstalledFolder, which reports progress through the BackgroundWorker it is
 * given. The copied set is every DLL at the top level of that folder plus four fixed file names.
 * Two public methods read version strings: one from the registry Uninstall entries, the other from
 * the MSI package in the application folder.
 */
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;

namespace FI_FilesUpdater
{
    public class FilesUpdaterHelper
    {
        /// <summary>
        /// bw must have WorkerReportsProgress set, because ReportProgress throws otherwise. The
        /// setup.exe and MSI deletions run only when the registry path was found, and failures to
        /// delete are ignored.
        /// </summary>
        public void UpdateDllFromLocalPath(BackgroundWorker bw)
        {
            string installedFilePath = LocateEXEPath();
            if (!string.IsNullOrEmpty(installedFilePath))
            {
                ReplaceFilesFromInstalledFolder(AppDomain.CurrentDomain.BaseDirectory, installedFilePath, bw);
                //delete setup file and msi file
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "setup.exe"))
                {
                    try
                    {
                        File.Delete(AppDomain.CurrentDomain.BaseDirectory + "setup.exe");
                    }
                    catch { }
                }
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "FUSILINFINITYSETUP.msi"))
                {
                    try
                    {
                        File.Delete(AppDomain.CurrentDomain.BaseDirectory + "FUSILINFINITYSETUP.msi");
                    }
                    catch { }
                }
            }
            else
            {
                MessageBox.Show("Installed file path not found.");
            }
        }
        /// <summary>
        /// In this parameter order, destinationPath is the application folder and sourceFilePath is
        /// the registry folder. The five-second wait happens before any copy. Paths are built by
        /// plain concatenation, so both folders must end with a separator. Progress moves through
        /// 25, 75 and 95, and the method returns true only when the loop finishes without an
        /// exception.
        /// </summary>
        private bool ReplaceFilesFromInstalledFolder(string destinationPath, string sourceFilePath, BackgroundWorker bw)
        {
            bool status = false;
            string file_Name = string.Empty;
            Thread.Sleep(5000);
            try
            {
                bw.ReportProgress(25);

                // DllNamesList returns bare file names, so each name can be joined to either
                // folder.
                List<string> files = DllNamesList(sourceFilePath);
                files.Add("InfinitySetup.exe");
                files.Add("FUSILINFINITY.exe");
                files.Add("GarriRex.exe");
                files.Add("InfinitySetup.exe.config");
                if (files != null && files.Count > 0)
                {
                    for (int i = 0; i < files.Count; i++)
                    {
                        // Names not present in the source folder are skipped, so a missing fixed
                        // file is not treated as an error.
                        if (File.Exists(sourceFilePath + @"" + files[i]))
                        {
                            file_Name = files[i];
                            // Both branches copy with overwrite. When a target exists, a delete is
                            // tried first and its failure is ignored.
                            if (File.Exists(destinationPath + @"" + files[i]))
                            {
                                try
                                {
                                    File.Delete(destinationPath + @"" + files[i]);
                                }
                                catch { }
                                File.Copy(@"" + sourceFilePath + @"" + files[i], @"" + destinationPath + @"" + files[i], true);
                            }
                            else
                            {
                                File.Copy(@"" + sourceFilePath + @"" + files[i], @"" + destinationPath + @"" + files[i], true);
                            }
                        }
                    }

                    status = true;
                    bw.ReportProgress(75);

                    MessageBox.Show("Files replaced successfully.");


                    bw.ReportProgress(95);
                }
                else
                {
                    MessageBox.Show("No files found to replace. Please contact landevel");
                }
            }
            catch (Exception ex1)
            {
                // file_Name is set before the delete and copy of each found file, so the message
                // names the file being handled when the error occurred.
                MessageBox.Show("Error filename " + file_Name + " " + ex1.ToString());
            }
            return status;
        }
        /// <summary>
        /// Lists the names of *.dll files directly in filePath, not in subfolders. Any error, such
        /// as a missing folder, yields an empty or partial list rather than an exception.
        /// </summary>
        private List<string> DllNamesList(string filePath)
        {
            List<string> dllNames = new List<string>();
            try
            {
                DirectoryInfo source = new DirectoryInfo(filePath);

                FileInfo[] fileArray = source.GetFiles("*.dll");
                foreach (FileInfo fileitem in fileArray)
                {
                    dllNames.Add(fileitem.Name);
                }

            }
            catch (Exception ex)
            {
                //do nothing
            }
            return dllNames;
        }
        /// <summary>
        /// Reads the fipath value under the HKLM subkey and returns it as a string, or null when
        /// the value is absent.
        /// </summary>
        private string LocateEXEPath()
        {
            const string subkey = "Software\\\\Wow6432Node";

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subkey))
            {
                object propertyValue = key.GetValue("fipath");
                if (propertyValue != null)
                {
                    return propertyValue.ToString();
                }
            }
            return null;
        }
        /// <summary>
        /// Scans each subkey of the machine-wide Uninstall key for a DisplayName equal to the fixed
        /// setup name. object.Equals on a string makes this an exact, case-sensitive match, and the
        /// method returns that entry's DisplayVersion. An error on one subkey, such as a missing
        /// DisplayVersion, is swallowed and the scan continues. Returns an empty string when
        /// nothing matches.
        /// </summary>
        public string GetInstalledExeVersionNumber()
        {
            string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(uninstallKey))
            {
                foreach (string skName in rk.GetSubKeyNames())
                {
                    using (RegistryKey sk = rk.OpenSubKey(skName))
                    {
                        try
                        {
                            object propertyValue = sk.GetValue("DisplayName");
                            if (propertyValue != null)
                            {
                                if (propertyValue.Equals("FUSILINFINITYSETUP"))
                                {
                                    string DisplayVersion = sk.GetValue("DisplayVersion").ToString();
                                    sk.Close();
                                    return DisplayVersion;
                                }
                            }
                        }
                        catch (Exception ex2)
                        {
                            // do nothing
                        }
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Opens the MSI in the application folder read-only and returns the ProductVersion value
        /// from its Property table. The using block closes the database before the value is
        /// returned.
        /// </summary>
        public string GetVersionOfMSIfile()
        {
            string productVer;
            using (Database db = new Database(AppDomain.CurrentDomain.BaseDirectory + "FUSILINFINITYSETUP.msi", DatabaseOpenMode.ReadOnly))
            {
                int revisionNumber = db.SummaryInfo.RevisionNumber;
                string author = db.SummaryInfo.Author;
                string summary = db.SummaryInfo.Title;
                string subject = db.SummaryInfo.Subject;
                string productCode = (string)db.ExecuteScalar("SELECT `Value` FROM `Property` WHERE `Property` = 'ProductCode'");
                productVer = (string)db.ExecuteScalar("SELECT `Value` FROM `Property` WHERE `Property` = 'ProductVersion'");
                string upgradeCode = (string)db.ExecuteScalar("SELECT `Value` FROM  `Property` WHERE `Property` = 'UpgradeCode'");
            }
            return productVer;
        }


    }
}
