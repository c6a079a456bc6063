/*
 * Runs the file update on a BackgroundWorker as soon as the window is created and shows its
 * progress in the window's progress bar. When the work ends, it closes the window and starts the
 * main executable from the application folder. DoWork calls FilesUpdaterHelper, ProgressChanged
 * updates the bar, and RunWorkerCompleted closes the window and launches the executable.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace FI_FilesUpdater
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private BackgroundWorker bw;
        private int countProgressBar;
        public MainWindow()
        {
            InitializeComponent();
            InitializeBackgroundWorker();
            // The worker starts after InitializeComponent, so progressBar exists before the first
            // progress event arrives.
            bw.RunWorkerAsync();
        }
        private void InitializeBackgroundWorker()
        {
            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(Bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(Bw_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw_RunWorkerCompleted);
            bw.WorkerReportsProgress = true;
        }
        private int CountProgressBar
        {
            get
            {
                return countProgressBar;
            }
            // The check uses the current value, not the new one: once the count reaches 100, any
            // assignment resets it to 0, so 100 followed by setting 5 gives 0.
            set
            {
                if (countProgressBar < 100)
                {
                    countProgressBar = value;
                }
                else
                {
                    countProgressBar = 0;
                }
            }
        }
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            InitializeProcess();
        }
        private void InitializeProcess()
        {
            CountProgressBar = 5;
            bw.ReportProgress(CountProgressBar);

            FilesUpdaterHelper fui = new FilesUpdaterHelper();
            fui.UpdateDllFromLocalPath(bw);

        }
        /// <summary>
        /// BackgroundWorker raises this event on the UI thread, so the control can be set directly.
        /// </summary>
        private void Bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// This runs even when DoWork threw; the error is carried in e and is not examined here.
        /// </summary>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Close();
            //call exe for login
            string exePath = AppDomain.CurrentDomain.BaseDirectory + "FUSILINFINITY.exe";
            if (File.Exists(exePath))
            {
                Process.Start(exePath);
            }
        }

    }
}
