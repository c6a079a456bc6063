/*
 * Setup-time helpers built on the library's SetupHelper base class. One method checks that four
 * application assemblies in the base directory share major and minor version with each other and
 * with the setup data. Another runs a query and concatenates the first column of each row, and a
 * third rewrites the connection string in the first of three candidate config files that exists.
 * Two script builders produce T-SQL batches that replace client authorization rows and update
 * CompanyDetails and LConfig from a client XML element. The query runner and config updater report
 * failures in an error message box instead of throwing.
 */
using CalroVio;
using ReleaseUpdateLib;
using ReleaseUpdateLib.Models;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace InfinitySetup
{
    public class SetupHelper : ReleaseUpdateLib.Models.SetupHelper
    {
        public SetupHelper()
        {
        }

        /// <summary>
        /// Returns true only when all four files exist, each assembly has the same major and minor
        /// version as the one from SymeVex.dll, and that major and minor, as decimal strings, equal
        /// _data.CurrentVersion and _data.CurrentMinorVersion. Build and revision are ignored.
        /// Example: with Major 2 and Minor 3 everywhere, CurrentVersion "2" and CurrentMinorVersion
        /// "3" pass, but "03" fails because the comparison is on strings.
        /// </summary>
        public bool ValidateApplicationDllsVersion(SetUpData _data)
        {
            // Each path is built by plain concatenation, which relies on BaseDirectory ending with
            // a directory separator.
            var applicationBasePath = AppDomain.CurrentDomain.BaseDirectory;
            Assembly daLayerAssembly = null;
            Assembly dataLayerAssembly = null;
            Assembly enumregionAssembly = null;
            Assembly toolsAssembly = null;
            if(File.Exists(applicationBasePath + "BelveLin.dll"))
            {
                // LoadFile loads the assembly into the current domain only to read its version; a
                // file that exists but is not a valid assembly throws, and nothing in this method
                // catches it.
                daLayerAssembly = Assembly.LoadFile(applicationBasePath + "BelveLin.dll");
            }
            if (File.Exists(applicationBasePath + "FI_DataLib.dll"))
            {
                dataLayerAssembly = Assembly.LoadFile(applicationBasePath + "FI_DataLib.dll");
            }
            if (File.Exists(applicationBasePath + "CalroVio.dll"))
            {
                enumregionAssembly = Assembly.LoadFile(applicationBasePath + "CalroVio.dll");
            }
            if (File.Exists(applicationBasePath + "SymeVex.dll"))
            {
                toolsAssembly = Assembly.LoadFile(applicationBasePath + "SymeVex.dll");
            }
            // A missing file leaves its variable null, and the check falls through to false.
            if (toolsAssembly != null && daLayerAssembly != null && dataLayerAssembly != null && enumregionAssembly != null)
            {
                var daLayerVersion = daLayerAssembly.GetName().Version;
                var dataLayerVersion = dataLayerAssembly.GetName().Version;
                var enumVersion = enumregionAssembly.GetName().Version;
                var toolsVersion= toolsAssembly.GetName().Version;
                if (toolsVersion != null && daLayerVersion != null && dataLayerVersion != null && enumVersion != null)
                {
                    if(toolsVersion.Major.Equals(daLayerVersion.Major))
                    {
                        if(toolsVersion.Minor.Equals(daLayerVersion.Minor))
                        {
                            if (toolsVersion.Major.Equals(dataLayerVersion.Major))
                            {
                                if (toolsVersion.Minor.Equals(dataLayerVersion.Minor))
                                {
                                    if (toolsVersion.Major.Equals(enumVersion.Major))
                                    {
                                        if (toolsVersion.Minor.Equals(enumVersion.Minor))
                                        {
                                            if(toolsVersion.Major.ToString().Equals(_data.CurrentVersion))
                                            {
                                                if (toolsVersion.Minor.ToString().Equals(_data.CurrentMinorVersion))
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs script on a new connection and appends column 0 of every row of the first result
        /// set with no separator, so rows A and B give AB; a DBNull value adds an empty string. A
        /// null or empty connection string returns an empty string without connecting. An exception
        /// shows an error message box and returns whatever was read before it, so an empty string
        /// can mean failure or no rows.
        /// </summary>
        public string GetResult(string connectionString,string script)
        {
            var result = string.Empty;
            if (!string.IsNullOrEmpty(connectionString))
            {
                try
                {
                    var con = new SqlConnection(connectionString);
                    con.Open();
                    // The using block disposes the connection even when the command or reader
                    // throws; the exception then reaches the catch below.
                    using (con)
                    {
                        var command = new SqlCommand(script, con);
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                result += reader[0]?.ToString();
                            }
                        }
                    }
                    con.Close();
                }
                catch (Exception ex)
                {
                    new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
                }
            }
            return result;
        }
        /// <summary>
        /// Tries the three config file names in this fixed order and updates only the first that
        /// exists, even if later ones also exist. When none exists an error message box is shown
        /// and nothing is written.
        /// </summary>
        public async Task ReplaceDataConnectionInConfigFile(string connectionStr)
        {
            var path = AppDomain.CurrentDomain.BaseDirectory + "Landevel.exe.config";
            if (File.Exists(path)) 
            {
                await UpdateConnectionStringConfigFile(path, connectionStr);
            }
            else
            {
                path = AppDomain.CurrentDomain.BaseDirectory + "FUSILINFINITY.exe.config";
                if (File.Exists(path))
                {
                    await UpdateConnectionStringConfigFile(path, connectionStr);
                }
                else
                {
                    path = AppDomain.CurrentDomain.BaseDirectory + "Gallanor.exe.config";
                    if (File.Exists(path))
                    {
                        await UpdateConnectionStringConfigFile(path, connectionStr);
                    }
                    else
                    {
                        new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Error, "'Config' file not found.");
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the connectionString attribute of the first child of each top-level
        /// connectionStrings element, after converting the value with GetCloudConnectionString on a
        /// new base-class instance. The name test uses the full XName string, so a namespaced
        /// connectionStrings element would not match. The file is saved even when nothing matched.
        /// A load error, a conversion error or a first child with no connectionString attribute
        /// shows a message box and leaves the file unsaved.
        /// </summary>
        private async Task UpdateConnectionStringConfigFile(string path, string connectionStr)
        {
            try
            {
                var conXEle = XElement.Load(path);
                foreach (var ele in conXEle.Elements())
                {
                    if (ele.Name.ToString().Equals("connectionStrings"))
                    {
                        foreach (var connectionXElement in ele.Elements())
                        {
                            // The converted value is stored back in connectionStr, so a second
                            // connectionStrings element would have the already converted string
                            // converted again.
                            connectionStr = await new ReleaseUpdateLib.Models.SetupHelper().GetCloudConnectionString(connectionStr);
                            connectionXElement.Attribute("connectionString").Value = connectionStr;
                            // Stops after the first child, so later entries in the section keep
                            // their old values.
                            break;
                        }
                    }

                }
                conXEle.Save(path);
            }
            catch (Exception ex)
            {
                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Returns one T-SQL batch and executes nothing. The XML is embedded as a string literal
        /// with single quotes doubled, and a null element gives an empty literal. The batch deletes
        /// every row of dbo.SecurityAuthorization, inserts one row per /Client/ClientData node with
        /// version added as FVersion, then updates CompanyDetails and LConfig. Neither UPDATE has a
        /// WHERE clause, so every row is set. Each SET uses a scalar subquery, so more than one
        /// ClientData node makes SQL Server raise an error, and none sets the columns to NULL.
        /// </summary>
        public string ScriptToInsertClientDetailsInClientSystem(XElement xele, int version)
        {
            // The INSERT has no column list, so the selected columns must match the table's column
            // order. Some mappings do not follow names: LModule takes @MstId, LDate takes @AMCDate
            // and LKey takes @GraceDays. FVersion is written as a quoted string of the integer
            // version.
            string script = " Declare @input as XML " + System.Environment.NewLine +
                  " Set @input='" + xele?.ToString().Replace("'", "''") + "'" + System.Environment.NewLine +
                  " Begin " + System.Environment.NewLine +
                  " Declare @xmlCount int  " + System.Environment.NewLine +
                  " exec sp_xml_preparedocument @xmlCount output, @input  " + System.Environment.NewLine +
                   " Delete from dbo.SecurityAuthorization" + System.Environment.NewLine +
                  " Insert Into dbo.SecurityAuthorization  " + System.Environment.NewLine +
                  " Select   " + System.Environment.NewLine +
                  " C.value('@MachineId','nvarchar(250)') as MachineId,    " + System.Environment.NewLine +
                  " C.value('@AuthorizedKey','nvarchar(250)') as AuthorizedKey,    " + System.Environment.NewLine +
                    " C.value('@AuthorizedDate','datetime') as AuthorizedDate,    " + System.Environment.NewLine +
                  " C.value('@AuthorizedTime','nvarchar(250)') as AuthorizedTime,  " + System.Environment.NewLine +
                  " C.value('@ReleaseNo','nvarchar(50)') as ReleaseNo,  " + System.Environment.NewLine +
                   " C.value('@Status','int') as Status,      " + System.Environment.NewLine +
                  " C.value('@Module','int') as Module,    " + System.Environment.NewLine +
                  " C.value('@LANUsers','int') as LANUsers,    " + System.Environment.NewLine +
                  " C.value('@OnlineUsers','int') as OnlineUsers,    " + System.Environment.NewLine +
                  " C.value('@MobileUsers','int') as MobileUsers,   " + System.Environment.NewLine +
                   "'" + version + "' as FVersion" + System.Environment.NewLine +
                  " From @input.nodes('/Client/ClientData') T(C)  " + System.Environment.NewLine +
                  " Update CompanyDetails  " + System.Environment.NewLine +
                  " Set CompanyName=(Select C.value('@CompanyName','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " ContactPerson=(Select C.value('@ContactPerson','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " MobileNo=(Select C.value('@MobileNo','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " Email=(Select C.value('@Email','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C))  " + System.Environment.NewLine +
                  " Update LConfig  " + System.Environment.NewLine +
                  " Set LModule=(Select C.value('@MstId','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " LDate=(Select C.value('@AMCDate','DateTime') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " LKey=(Select C.value('@GraceDays','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)) " + System.Environment.NewLine +
                  " End ";

            return script;
        }


        /// <summary>
        /// Builds the same batch as ScriptToInsertClientDetailsInClientSystem, except that it
        /// deletes from and inserts into dbo.ECRSecurityAuthorization and selects no FVersion
        /// column, so that table's column list must end at MobileUsers. The CompanyDetails and
        /// LConfig updates are unchanged and keep the same limit of at most one ClientData node.
        /// </summary>
        public string ScriptToInsertClientDetailsInClientSystemWithEncryption(XElement xele)
        {
            string script = " Declare @input as XML " + System.Environment.NewLine +
                  " Set @input='" + xele?.ToString().Replace("'", "''") + "'" + System.Environment.NewLine +
                  " Begin " + System.Environment.NewLine +
                  " Declare @xmlCount int  " + System.Environment.NewLine +
                  " exec sp_xml_preparedocument @xmlCount output, @input  " + System.Environment.NewLine +
                   " Delete from dbo.ECRSecurityAuthorization" + System.Environment.NewLine +
                  " Insert Into dbo.ECRSecurityAuthorization  " + System.Environment.NewLine +
                  " Select   " + System.Environment.NewLine +
                  " C.value('@MachineId','nvarchar(250)') as MachineId,    " + System.Environment.NewLine +
                  " C.value('@AuthorizedKey','nvarchar(250)') as AuthorizedKey,    " + System.Environment.NewLine +
                    " C.value('@AuthorizedDate','datetime') as AuthorizedDate,    " + System.Environment.NewLine +
                  " C.value('@AuthorizedTime','nvarchar(250)') as AuthorizedTime,  " + System.Environment.NewLine +
                  " C.value('@ReleaseNo','nvarchar(50)') as ReleaseNo,  " + System.Environment.NewLine +
                   " C.value('@Status','int') as Status,      " + System.Environment.NewLine +
                  " C.value('@Module','int') as Module,    " + System.Environment.NewLine +
                  " C.value('@LANUsers','int') as LANUsers,    " + System.Environment.NewLine +
                  " C.value('@OnlineUsers','int') as OnlineUsers,    " + System.Environment.NewLine +
                  " C.value('@MobileUsers','int') as MobileUsers      " + System.Environment.NewLine +
                  " From @input.nodes('/Client/ClientData') T(C)  " + System.Environment.NewLine +
                  " Update CompanyDetails  " + System.Environment.NewLine +
                  " Set CompanyName=(Select C.value('@CompanyName','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " ContactPerson=(Select C.value('@ContactPerson','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " MobileNo=(Select C.value('@MobileNo','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " Email=(Select C.value('@Email','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C))  " + System.Environment.NewLine +
                  " Update LConfig  " + System.Environment.NewLine +
                  " Set LModule=(Select C.value('@MstId','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " LDate=(Select C.value('@AMCDate','DateTime') From @input.nodes('/Client/ClientData') T(C)), " + System.Environment.NewLine +
                  " LKey=(Select C.value('@GraceDays','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)) " + System.Environment.NewLine +
                  " End ";

            return script;
        }

    }
}
