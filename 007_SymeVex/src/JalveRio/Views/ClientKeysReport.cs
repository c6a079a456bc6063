/*
 * Fills a grid of client keys from a list returned by a stored procedure call to the client
 * authentication database, not from a SQL query in the design. The constructor starts the
 * asynchronous load without awaiting it, and any exception raised during the load is shown as an
 * error message. Each returned element's ConfigStr connection string is parsed by one of two
 * regular expressions into server and database names. Its ClientKey and AppId attributes supply
 * the key and an app display name. ClientKeysReportDesign defines the columns that these rows
 * fill.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using GarbeVik;
using GarbeVik.Models;
using CalroVio.Enums;
using FI_MessageLib.Default;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace JalveRio.Views
{
    public class ClientKeysReport : DynamicUserReports
    {
        private LandevelUserReportData _reportData;
        private CustomContextMenu _contextMenu;
       
        public ClientKeysReport(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            // Not awaited: the constructor returns at the first await inside the load, before any
            // rows exist.
            GetClientKeyData();
        }

        /// <summary>
        /// Catches every exception from the load, including XML parse errors and missing
        /// attributes, and shows its message rather than letting it escape an async void method.
        /// </summary>
        async void GetClientKeyData()
        {
            try
            {
                await GetClientKeysList();
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        private async Task GetClientKeysList()
        {
            // An empty CloudData element is sent as the request payload, with GetClientsAppList as
            // the transaction type.
            XElement ele = new XElement("CloudData");
            string resultEle = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.spCloudData.ToString(), ele, TransType.GetClientsAppList.ToString());
            // A null or empty result leaves the grid unchanged, and so does a root element with no
            // child elements.
            if (!string.IsNullOrEmpty(resultEle))
            {
                XElement root = XElement.Parse(resultEle);
                if (root != null && root.HasElements)
                {
                    // SetBodyDataSource is reached only after the loop finishes, so an exception
                    // on any element skips it.
                    DataTable databodySource = _design.GetBodyDataSource();
                    foreach (XElement ele1 in root.Elements())
                    {
                        // Attribute(...).Value throws NullReferenceException when an element lacks
                        // the attribute; the catch in GetClientKeyData reports it.
                        string connectionString = ele1.Attribute("ConfigStr").Value;
                        // Matches "Server=host1;Initial Catalog=Sales;" and gives host1 and Sales;
                        // Server must be followed directly by Initial Catalog, and each value must
                        // end in a semicolon.
                        string patternWIndows = @"Server=([^;]+);Initial Catalog=([^;]+);";
                        // Matches text like "//host2:1433/Inv;" and gives host2 and Inv; a numeric
                        // port is required, and the database name runs to the next semicolon or
                        // the end of the string.
                        string patternSqlServer = @"//([^:/]+):\d+/([^;]+)";

                        // The second pattern is tried only when this one fails, and a string that
                        // matches neither adds no row.
                        Match matchWindows = Regex.Match(connectionString, patternWIndows);
                        if (matchWindows.Success)
                        {
                            string serverName = matchWindows.Groups[1].Value;
                            string databaseName = matchWindows.Groups[2].Value;
                            DataRow dr = databodySource.NewRow();
                            dr["DatabaseName"] = databaseName;
                            dr["ServerName"] = serverName;
                            dr["ClientKey"] = ele1.Attribute("ClientKey").Value;
                            dr["AppName"] = GetAppName(ele1.Attribute("AppId").Value);
                            databodySource.Rows.Add(dr);
                        }
                        else
                        {
                            Match matchSqlServer = Regex.Match(connectionString, patternSqlServer);
                            if(matchSqlServer.Success)
                            {
                                string serverName = matchSqlServer.Groups[1].Value;
                                string databaseName = matchSqlServer.Groups[2].Value;
                                DataRow dr = databodySource.NewRow();
                                dr["DatabaseName"] = databaseName;
                                dr["ServerName"] = serverName;
                                dr["ClientKey"] = ele1.Attribute("ClientKey").Value;
                                dr["AppName"] = GetAppName(ele1.Attribute("AppId").Value);
                                databodySource.Rows.Add(dr);
                            }
                        }
                    }
                    _design.SetBodyDataSource(databodySource);
                }
            }
        }

        /// <summary>
        /// Known AppId strings map to fixed display names; any other id gives an empty App Name.
        /// </summary>
        private string GetAppName(string appId)
        {
            switch(appId)
            {
                case "100006":
                    return "Attendance App";
                case "100014":
                    return "Landevel Infinity Reports App";
                case "100009":
                    return "Orders App";
                case "100015":
                    return "MPOS App";
                case "0":
                    return "New Landevel Orders/Reports App";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns a fresh design with the default columns and no Query, because the rows come from
        /// GetClientKeysList.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            ClientKeysReportDesign _stockReportDesign = new ClientKeysReportDesign();
            return _stockReportDesign.ReportDesign();
        }
    }

    public struct ClientKeysReportDesign
    {

        public LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData reportData = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList()
            };

            return reportData;
        }

    

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();

            return reportOptionsList;
        }

        /// <summary>
        /// Positions follow insertion order: ClientKey 0, DatabaseName 1, AppName 2, AppId 3
        /// (hidden), ServerName 4. GetClientKeysList writes DatabaseName, ServerName, ClientKey and
        /// AppName into rows by these names.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();

            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "ClientKey",
                Caption = "Key",
                Width = 100,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "DatabaseName",
                Caption = "DataBase Name",
                Width = 250,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "AppName",
                Caption = "App Name",
                Width = 250,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "AppId",
                Caption = "App Id",
                Width = 100,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                IsHidden = true
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "ServerName",
                Caption = "Server Name",
                Width = 200,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });

            return reportColumnsList;
        }
    }
}
