/*
 * Provides the installer's home panel of actions. Each click handler either swaps a new view into
 * MainWindow's mainGrid or runs a setup task directly. Company creation and system info replace
 * mainGrid's children, while release update and authorization hand off to ReleaseUpdateLib and
 * AuthorizationHelper. The ZRA prerequisites handler downloads a Tomcat archive, extracts it
 * beside the executable, runs the bundled JRE installer and sets a machine-wide JRE_HOME. Other
 * helpers register, configure and start Tomcat as a Windows service or run its startup script, and
 * two buttons download static files.
 */
using System.Windows;
using System.Windows.Controls;
using ControlFactory;
using System;
using System.Reflection;
using System.ServiceProcess;
using System.Threading.Tasks;
using InfinitySetup.SystemInfo;

namespace InfinitySetup
{
/// <summary>
/// Interaction logic for ReleasesUC.xaml
/// </summary>
    public partial class ReleasesUC : UserControl
    {
        private MainWindow _mainWindow;
        private AuthorizationHelper ah;
        /// <summary>
        /// Only assigned here, so company creation and authorization both always receive false from
        /// this panel.
        /// </summary>
        bool isEncryption = false;
        public ReleasesUC(MainWindow mainWindow)
        {
            InitializeComponent();
            _mainWindow = mainWindow;
            // One AuthorizationHelper is created per panel and reused for every authorization
            // click.
            ah = new AuthorizationHelper(mainWindow);
            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string Release = string.Empty;

            Assembly assembly = this.GetType().Assembly;
            if (assembly != null)
            {
                object[] oDescriptionAttribute = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (oDescriptionAttribute.Length == 1)
                {
                    Release = ((AssemblyDescriptionAttribute)oDescriptionAttribute[0]).Description;
                }
            }

        }

        #region '    Evvents     '
        private void btnCreateNewCompany_Click(object sender, RoutedEventArgs e)
        {
            try{
                // The setup view replaces this panel entirely. If building it fails, ex.ToString()
                // shows the full exception text, including the stack trace.
                CreateDBSetupUC _createDb = new CreateDBSetupUC(_mainWindow, isEncryption);
                _mainWindow.mainGrid.Children.Clear();
                _mainWindow.mainGrid.Children.Add(_createDb);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnUpdateRelease_Click(object sender, RoutedEventArgs e)
        {
            // A new RelUpdationHelp is created on each click. This handler has no try/catch, so
            // any exception from UpdateRelease leaves the handler.
            ReleaseUpdateLib.Helpers.RelUpdationHelp relUpdationHelp = new ReleaseUpdateLib.Helpers.RelUpdationHelp();
            relUpdationHelp.UpdateRelease();
        }

        private void btnAuthorization_Click(object sender, RoutedEventArgs e)
        {
            ah.AuthWindow(isEncryption);
        }

        private void btnSystemInfo_Click(object sender, RoutedEventArgs e)
        {
            // A new SystemInfoUC with new AuthorizedData is built each time, so a previously
            // generated code is not kept.
            SystemInfoUC systemInfo = new SystemInfoUC(_mainWindow);
            _mainWindow.mainGrid.Children.Clear();
            _mainWindow.mainGrid.Children.Add(systemInfo);

        }

        private void BtnZRAPreReq_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both Yes/No prompts must return true before anything is downloaded. Answering No
                // to either one ends the handler without a message.
                if (new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "Are you sure want to install ZRA prerequisites?", "Yes", "No") == true)
                {
                    if (new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "Are you sure login by run as administrator then clik on Yes? \n\n If you login directly, Please do re-login by run as administrator.\n If you login directly all prerequisites not install correctly.", "Yes", "No") == true)
                    {
                        // BaseDirectory is the download target. It ends with a directory
                        // separator, which is why file names are appended to it by plain
                        // concatenation below.
                        if (new DownloadLandevelStaticFilesFromFTP().DownloadapachetomcatZipFolder(AppDomain.CurrentDomain.BaseDirectory))
                        {
                            string Zipfilepath = AppDomain.CurrentDomain.BaseDirectory + "apache-tomcat-9.0.89.zip";
                            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "apache-tomcat-9.0.89"))
                                return;

                            string destinationDirectory = AppDomain.CurrentDomain.BaseDirectory;
                            using (Ionic.Zip.ZipFile zipFile = Ionic.Zip.ZipFile.Read(Zipfilepath))
                            {
                                // OverwriteSilently replaces files left by an earlier run. The
                                // archive is deleted once extraction succeeds.
                                zipFile.ExtractAll(destinationDirectory, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                            }
                            System.IO.File.Delete(Zipfilepath);
                            // The JRE installer is expected inside the extracted Tomcat folder. If
                            // it is missing, the install step is skipped, but JRE_HOME is still
                            // set below.
                            string JreinstallerName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "apache-tomcat-9.0.89", "jre-8u471-windows-x64.exe");
                            if (System.IO.File.Exists(JreinstallerName) == true)
                            {
                                var startInfo = new System.Diagnostics.ProcessStartInfo();
                                startInfo.FileName = JreinstallerName;
                                // Launching through the shell lets an installer that needs
                                // elevation start. WaitForExit then blocks the UI thread until the
                                // installer finishes.
                                startInfo.UseShellExecute = true;

                                using (var jreProcess = System.Diagnostics.Process.Start(startInfo))
                                {
                                    jreProcess.WaitForExit();
                                }
                            }

                            // Update JRE_HOME environment variable
                            string javaHome = "C:\\Program Files\\Java\\jre1.8.0_471";
                            // Writing a Machine-scope variable needs administrator rights, which
                            // is why the second prompt asks for an elevated login. A failure shows
                            // its own message box from SetEnvironmentVariable and does not stop
                            // the success message. The path is fixed, so it must match where that
                            // JRE version installs.
                            SetEnvironmentVariable("JRE_HOME", javaHome);
                            // A blocking half-second pause comes before the success message.
                            System.Threading.Tasks.Task.Delay(500).Wait();

                            new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "Prerequisites Installed Sucessfully.");

                        }
                        else
                        {
                            new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "Prerequisites File Downloading failed. Please check your internet connection");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from download, extraction or process start ends up here as a
                // single message.
                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "An error occurred: " + ex.Message);

            }
        }

        /// <summary>
        /// Runs Tomcat's service.bat from its bin folder, first with uninstall and then with
        /// install, so running it again replaces an existing service registration.
        /// </summary>
        private void InstallTomcatServiceBat()
        {
         
                string serviceBatDirectory = AppDomain.CurrentDomain.BaseDirectory + "apache-tomcat-9.0.89\\bin";
                string serviceBatUninstallScriptName = "service.bat uninstall";
                string serviceBatInstallScriptName = "service.bat install";
            try
            {
                using (var uninstallProcess = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    WorkingDirectory = serviceBatDirectory,
                    FileName = "cmd.exe",
                    Arguments = $"/C {serviceBatUninstallScriptName}",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                }))
                {
                    uninstallProcess.WaitForExit();
                    // The captured output and error text are not inspected. A failing uninstall,
                    // for example when no service exists yet, therefore still goes on to the
                    // install step.
                    string output = uninstallProcess.StandardOutput.ReadToEnd();
                    string error = uninstallProcess.StandardError.ReadToEnd();
                }
                using (var installProcess = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    WorkingDirectory = serviceBatDirectory ,
                    FileName = "cmd.exe",
                    Arguments = $"/C {serviceBatInstallScriptName}",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                }))
                {
                    installProcess.WaitForExit();
                    string output = installProcess.StandardOutput.ReadToEnd();
                    string error = installProcess.StandardError.ReadToEnd();
                }
                
            }
            catch (Exception ex)
            {
                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "An error occurred: " + ex.Message);
            }
        }

        /// <summary>
        /// Machine scope writes a persistent value that new processes will see. The environment of
        /// the running process is not changed. Errors such as missing rights are shown rather than
        /// thrown.
        /// </summary>
        private void SetEnvironmentVariable(string variableName, string variableValue)
        {
            try
            {
                Environment.SetEnvironmentVariable(variableName, variableValue, EnvironmentVariableTarget.Machine);
            }
            catch (Exception ex)
            {
                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "An error occurred: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the Tomcat9 service to start automatically through sc, then starts the service if
        /// it is not already running.
        /// </summary>
        private static void ChangeServiceStartupType()
        {
            try
            {
                string serviceName = "Tomcat9";
                string startupType = "auto"; // Automatic startup

                // sc needs the space after "start=", giving a command such as sc config Tomcat9
                // start= auto.
                string scCommand = $"sc config {serviceName} start= {startupType}";

                using (System.Diagnostics.Process process = new System.Diagnostics.Process())
                {
                    process.StartInfo.FileName = "cmd.exe";
                    process.StartInfo.Arguments = "/c " + scCommand;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardError = true;
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.Start();
                    string output = process.StandardOutput.ReadToEnd();
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();

                    // A non-zero exit code shows the captured error text, and the method still
                    // goes on to try starting the service.
                    if (process.ExitCode != 0)
                    {
                        new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "Error changing service startup type:\n" + error);
                    }
                }

                // Start the Tomcat service
                ServiceController service = new ServiceController(serviceName);
                // Reading Status throws when no service by this name is installed, and the outer
                // catch reports it.
                if (service.Status != ServiceControllerStatus.Running)
                {
                    try
                    {
                        service.Start();
                        // WaitForStatus is given no timeout, so this call blocks until the service
                        // reports Running.
                        service.WaitForStatus(ServiceControllerStatus.Running);
                    }
                    catch (Exception ex)
                    {
                        new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "An error occurred: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Question, "An error occurred: " + ex.Message);
            }
        }
        /// <summary>
        /// Runs startup.bat through a hidden cmd window, with the working directory set to the
        /// Tomcat folder so relative paths in the script resolve there. The quotes keep a base
        /// directory containing spaces intact. The method returns right after starting the process,
        /// without waiting for it.
        /// </summary>
        public void StartTomcatForZRA()
        {
            string tomcatPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "apache-tomcat-9.0.89");
            string startUpBatPath = System.IO.Path.Combine(tomcatPath, "bin", "startup.bat");
            var startInfo = new System.Diagnostics.ProcessStartInfo
            {
                FileName = "cmd.exe",
                Arguments = $"/c \"{startUpBatPath}\"",
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                WorkingDirectory = tomcatPath
            };
            var process = new System.Diagnostics.Process { StartInfo = startInfo };
            process.Start();
        }

        private void BtnDownloadFusilStaticFiles_Click(object sender, RoutedEventArgs e)
        {
            try
            {

               // The boolean result from DownloadFiles picks which message to show. An exception
               // ends the handler with no message at all.
               if(new DownloadLandevelStaticFilesFromFTP().DownloadFiles(AppDomain.CurrentDomain.BaseDirectory))
                {
                    MessageBox.Show("Fusil files downloaded successfully.");
                }
                else
                {
                    MessageBox.Show("Fusil files download failed.");
                }


            }
            catch (Exception ex)
            {

            }
        }

        private void Btnwhatsapp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Follows the same pattern for the WhatsApp folder: true or false picks the
                // message, and an exception is dropped without a message.
                if (new DownloadLandevelStaticFilesFromFTP().CreateLandevelWhatsappFolder(AppDomain.CurrentDomain.BaseDirectory))
                {
                    MessageBox.Show("Whatsapp File downloaded successfully.");
                }
                else
                {
                    MessageBox.Show("Whatsapp File download failed.");
                }

            }
            catch (Exception ex)
            {

            }
        }

        #endregion

    }
}
