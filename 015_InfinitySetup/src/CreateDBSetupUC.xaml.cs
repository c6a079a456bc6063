/*
 * The server and database names are validated, and the code connects to master with Windows
 * authentication to create the database only if it is absent. The setup session is then pointed at
 * that database and the connection string is written to the configuration file. Any exception is
 * shown as an error message. Because the session fields are set before the config write, a failed
 * write leaves the session already pointing at the new database.
 */
using CalroVio.Enums;
using ReleaseUpdateLib.SetupDataLibProject;
using System;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

namespace InfinitySetup
{
    /// <summary>
    /// Create New Company: creates the company database on the server (Windows authentication)
    /// when it is not there yet, opens the setup session on it and writes it into the ERP program's
    /// configuration.
    /// </summary>
    public partial class CreateDBSetupUC : UserControl
    {
        private readonly MainWindow _mainWindow;
        private readonly bool _isEncryption;

        public CreateDBSetupUC(MainWindow mainWindow, bool isEncryption)
        {
            InitializeComponent();
            _mainWindow = mainWindow;
            _isEncryption = isEncryption;
        }

        private async void btnCreate_Click(object sender, RoutedEventArgs e)
        {
            var messageHelper = new MessageHelper();
            string server = txtServerName.Text.Trim();
            string database = txtDataBaseName.Text.Trim();
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(database))
            {
                messageHelper.MessageBox(MessageType.Validation, "Please enter the server and the company database.");
                return;
            }
            try
            {
                // The connection goes to master because the target database may not exist yet.
                var master = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = "master", IntegratedSecurity = true };
                using (var cn = new SqlConnection(master.ConnectionString))
                using (var cmd = new SqlCommand("if db_id(@name) is null exec(N'create database ' + quotename(@name))", cn))
                {
                    // The name travels as a parameter and quotename brackets it inside the dynamic
                    // exec, because CREATE DATABASE cannot take a parameter directly. An existing
                    // database is reused without error.
                    cmd.Parameters.AddWithValue("@name", database);
                    cn.Open();
                    cmd.ExecuteNonQuery();
                }
                // This copies the server and integrated security from the master string; only the
                // catalog changes.
                var company = new SqlConnectionStringBuilder(master.ConnectionString) { InitialCatalog = database };
                FISetupSession._ConnectionString = company.ConnectionString;
                FISetupSession.ServerName = server;
                FISetupSession.DataBaseName = database;
                // The call is awaited inside the try, so its exceptions reach the catch of this
                // async void handler.
                await new SetupHelper().ReplaceDataConnectionInConfigFile(company.ConnectionString);
                messageHelper.MessageBox(MessageType.Success, "Company database '" + database + "' is ready.");
            }
            catch (Exception ex)
            {
                messageHelper.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Home discards this control and shows a fresh ReleasesUC.
        /// </summary>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            _mainWindow.mainGrid.Children.Clear();
            _mainWindow.mainGrid.Children.Add(new ReleasesUC(_mainWindow));
        }
    }
}
