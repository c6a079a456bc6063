/*
 * Creates a client key for a chosen SQL instance and database. Saving validates both names, then
 * follows one of two paths depending on the app type selected. Each path reads existing client
 * keys through the ClientKeyCRUD procedure and derives the next key. It then fetches SQL
 * credentials for the instance and database, builds a connection string in the format that path
 * needs, and inserts an app config record. An empty insert reply counts as success: it shows the
 * new key and resets the form. A client keys report is shown inline and can also be opened in a
 * dialog.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using JalveRio.Models;
using SPN = CalroVio.Enums.SPName;
using System;
using System.Xml.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaZa.ControlFactory;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for CreateClientKeyUC.xaml
    /// </summary>
    public partial class CreateClientKeyUC : UserControl
    {
        /// <summary>
        /// Bound as the header's DataContext, this object is where every save path reads the names
        /// and app flags, and where ClearProcess writes its reset values.
        /// </summary>
        private ClientKeyData _data;
        private MSGHelper _msgh;

        /// <summary>
        /// Builds the client keys report with menu item id 0 and adds it to dgreport, so the list
        /// is visible as soon as the control loads.
        /// </summary>
        public CreateClientKeyUC()
        {
            InitializeComponent();
            _data = new ClientKeyData();
            wpheader.DataContext = _data;
            int menuItemId = 0;
            ClientKeysReportDesign report = new ClientKeysReportDesign();
            ClientKeysReport _reportControl = new ClientKeysReport(menuItemId, report.ReportDesign(), false);
            dgreport.Children.Add(_reportControl);
        }

        /// <summary>
        /// Checks InstanceName before DataBaseName and reports only the first one that is missing.
        /// A value made only of spaces passes, because only null or empty is rejected.
        /// </summary>
        private bool Validation()
        {
            if (!string.IsNullOrEmpty(_data.InstanceName))
            {
                if (!string.IsNullOrEmpty(_data.DataBaseName))
                {
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.OK, "Please enter DataBaseName.");
            }
            else
                _msgh.MessageBox(MessageType.OK, "Please enter InstanceName.");
            return false;
        }

        /// <summary>
        /// Acts as an async void event handler, so the click returns to WPF at the first await
        /// inside SaveProcess.
        /// </summary>
        private async void btnSave_Click(object sender, RoutedEventArgs e)
        {
            await SaveProcess();
        }
        /// <summary>
        /// If both NewLandevelOrdersApp and OldAndroidApps are set, the new app path wins. If
        /// neither is set, nothing is saved and no message is shown.
        /// </summary>
        private async Task SaveProcess()
        {
            if (Validation())
            {
                if (_data.NewLandevelOrdersApp)
                {
                    await NewLandevelOrdersAppInsertion();
                }
                else if (_data.OldAndroidApps)
                {
                    await OldAndroidAppInsertion();
                }
            }
        }
        /// <summary>
        /// Needs at least one of the four app flags. It reads all existing keys with
        /// GetALLClientKeyNo and stores an AppId in the config record along with the key.
        /// </summary>
        private async Task OldAndroidAppInsertion()
        {
            if (_data.Attendance || _data.LandevelInfinityReports || _data.Orders || _data.MPOS)
            {
                long appId = GetAppId();
                if (appId > 0)
                {
                    XElement xmlForSql = new XElement("Data");
                    string result = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPN.ClientKeyCRUD.ToString(), xmlForSql, TransType.GetALLClientKeyNo.ToString());
                    if (!string.IsNullOrEmpty(result))
                    {
                        int clientKey = 0;
                        XElement _element = XElement.Parse(result);
                        // Leaves clientKey as the last element's ClientKey plus one. For example,
                        // replies with 7 then 12 give 13. An unparsable last value makes TryParse
                        // write 0, which gives 1.
                        foreach (var item in _element.Elements())
                        {
                            int.TryParse(item.Attribute("ClientKey").Value, out clientKey);
                            clientKey = clientKey + 1;
                        }
                        // Zero here means the reply had no elements, and in that case the method
                        // stops without a message.
                        if (clientKey > 0)
                        {
                            string userId = string.Empty, password = string.Empty;
                            XElement xmlForSql2 = new XElement("CloudData",
                                    new XAttribute("InstanceName", _data.InstanceName),
                                    new XAttribute("DatabaseName", _data.DataBaseName));
                            string result2 = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPN.ClientKeyCRUD.ToString(), xmlForSql2, TransType.GetSqlCredentials.ToString());
                            if (!string.IsNullOrEmpty(result2))
                            {
                                XElement _element1 = XElement.Parse(result2);
                                if (_element1 != null)
                                {
                                    if (_element1.HasElements)
                                    {
                                        // If the reply holds several rows, the UserId and Password
                                        // from the last row are used.
                                        foreach (var item in _element1.Elements())
                                        {
                                            userId = item.Attribute("UserId").Value;
                                            password = item.Attribute("Password").Value;
                                        }
                                    }
                                }
                            }
                            // An empty reply and a reply with no rows both leave the credentials
                            // empty and lead to this message.
                            if (!string.IsNullOrEmpty(userId) && !string.IsNullOrEmpty(password))
                            {
                                // Builds a jTDS JDBC URL with the instance as host, a fixed port,
                                // the database as path, and user and password as
                                // semicolon-separated properties.
                                string configStr = "jdbc:jtds:sqlserver://" + _data.InstanceName + ":1433" + "/" + _data.DataBaseName + ";user=" + userId + ";password=" + password + ";";
                                XElement xmlForSql1 = new XElement("AppConfig");
                                // Wraps a single AppConfigData element in an AppConfig root, with
                                // empty Remarks and DeviceId and a Status of 0.
                                XElement xml2 = new XElement("AppConfigData",
                                    new XAttribute("AppId", appId),
                                    new XAttribute("ConfigStr", configStr),
                                    new XAttribute("Remarks", ""),
                                    new XAttribute("ClientKey", clientKey),
                                    new XAttribute("DeviceId", ""),
                                    new XAttribute("Status", 0));
                                xmlForSql1.Add(xml2);
                                string result1 = await new BelveLin.Helpers.DataConnHelper()
                                  .GetXMLResultFromClientAuthDB(CalroVio.Enums.SPName.ClientKeyCRUD.ToString(), xmlForSql1, CalroVio.Enums.TransType.InsertAppConfig.ToString());
                                // Only an empty reply is treated as success. A non-empty reply
                                // shows nothing and leaves the form as it was.
                                if (string.IsNullOrEmpty(result1))
                                {
                                    _msgh.MessageBox(MessageType.OK, "Client key generated successfully. Your Client Key is: " + clientKey.ToString());
                                    ClearProcess();
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.OK, "UserName and password not found.");
                            }
                        }
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.OK, "AppId not found.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.OK, "Please select Attendance/LandevelInfinityReports/Orders/MPOS.");
            }
        }
        /// <summary>
        /// When several flags are set, the first match in this order is used: Attendance,
        /// LandevelInfinityReports, Orders, MPOS.
        /// </summary>
        private int GetAppId()
        {
            if (_data.Attendance)
            {
                return 100006;
            }
            else if (_data.LandevelInfinityReports)
            {
                return 100014;
            }
            else if (_data.Orders)
            {
                return 100009;
            }
            else if (_data.MPOS)
            {
                return 100015;
            }
            else
                return 0;
        }
        /// <summary>
        /// Unlike the old app path, this one needs no app flag and no AppId. It asks for the
        /// highest key with GetMaxClientKeyNo instead of all keys.
        /// </summary>
        private async Task NewLandevelOrdersAppInsertion()
        {
            XElement xmlForSql = new XElement("Data");
            string result = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPN.ClientKeyCRUD.ToString(), xmlForSql, TransType.GetMaxClientKeyNo.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                int clientKey = 0;
                XElement _element = XElement.Parse(result);
                // The same loop as the old app path, so a single-row reply holding the maximum key
                // gives that maximum plus one.
                foreach (var item in _element.Elements())
                {
                    int.TryParse(item.Attribute("ClientKey").Value, out clientKey);
                    clientKey = clientKey + 1;
                }
                if (clientKey > 0)
                {
                    string userId = string.Empty, password = string.Empty;
                    XElement xmlForSql2 = new XElement("CloudData",
                            new XAttribute("InstanceName", _data.InstanceName),
                            new XAttribute("DatabaseName", _data.DataBaseName));
                    string result2 = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPN.ClientKeyCRUD.ToString(), xmlForSql2, TransType.GetSqlCredentials.ToString());
                    if (!string.IsNullOrEmpty(result2))
                    {
                        XElement _element1 = XElement.Parse(result2);
                        if (_element1 != null)
                        {
                            if (_element1.HasElements)
                            {
                                foreach (var item in _element1.Elements())
                                {
                                    userId = item.Attribute("UserId").Value;
                                    password = item.Attribute("Password").Value;
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(userId) && !string.IsNullOrEmpty(password))
                    {
                        // Builds a SqlClient-style connection string with the instance as Server
                        // and the database as Initial Catalog. TrustServerCertificate is set so
                        // the certificate chain is not validated.
                        string configStr = "Server=" + _data.InstanceName + ";Initial Catalog=" + _data.DataBaseName + ";Persist Security Info=true;User ID=" + userId + ";Password=" + password + ";TrustServerCertificate=True;";
                        XElement xmlForSql1 = new XElement("AppConfig");
                        // Carries only ClientKey, ConfigStr and Status, without the AppId, Remarks
                        // and DeviceId fields of the old app record.
                        XElement xml2 = new XElement("AppConfigData",
                            new XAttribute("ClientKey", clientKey),
                            new XAttribute("ConfigStr", configStr),
                            new XAttribute("Status", 0));
                        xmlForSql1.Add(xml2);
                        string result1 = await new BelveLin.Helpers.DataConnHelper()
                          .GetXMLResultFromClientAuthDB(CalroVio.Enums.SPName.ClientKeyCRUD.ToString(), xmlForSql1, CalroVio.Enums.TransType.InsertLandevelOrdersAppConfig.ToString());
                        if (string.IsNullOrEmpty(result1))
                        {
                            _msgh.MessageBox(MessageType.OK, "Client key generated successfully. Your Client Key is: " + clientKey.ToString());
                            ClearProcess();
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.OK, "UserName and password not found.");
                    }
                }
            }
        }
        /// <summary>
        /// Resets the form to its defaults: an empty database, a preset instance name, new app
        /// mode, and all four app flags cleared.
        /// </summary>
        private void ClearProcess()
        {
            _data.DataBaseName = string.Empty;
            _data.InstanceName = "clouddb.example";
            _data.NewLandevelOrdersApp = true;
            _data.OldAndroidApps = false;
            _data.Attendance = false;
            _data.LandevelInfinityReports = false;
            _data.MPOS = false;
            _data.Orders = false;
        }
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// The app name choices are shown only while the old Android apps option is checked, and
        /// hidden again by the Unchecked handler below.
        /// </summary>
        private void rbOldAndroidApps_Checked(object sender, RoutedEventArgs e)
        {
            spAppNames.Visibility = Visibility.Visible;
        }

        private void rbOldAndroidApps_Unchecked(object sender, RoutedEventArgs e)
        {
            spAppNames.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Builds a new report instance each time rather than reusing the inline one. ShowDialog
        /// blocks until the 600 by 600 window is closed.
        /// </summary>
        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            int menuItemId = 0;
            ClientKeysReportDesign report = new ClientKeysReportDesign();
            ClientKeysReport _reportControl = new ClientKeysReport(menuItemId, report.ReportDesign(), false);
            CustomWindow win = new CustomWindow(_reportControl, "","Close","Columns")
            {
                Width = 600,
                Height = 600
            };
            win.ShowDialog();
        }
    }
}
