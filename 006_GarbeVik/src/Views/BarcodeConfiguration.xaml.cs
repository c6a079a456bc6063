/*
 * Loads the barcode templates into a grid, decoding each stored hex PRNFile back to text. It saves
 * them by emptying dbo.BarcodeConfiguration and inserting the named rows from XML. Before saving,
 * a row whose FilePath names an existing file has its template text and file name replaced from
 * that file. Every saved row carries the MenuItemId this screen was opened with.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using RalsaZa.ToolModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// The barcode label templates (PRN files) the barcode printing offers: name, quantity mode
    /// ("Four" pads the quantity to four digits) and the template, kept in PRNFile as the hex text
    /// of its UTF-8 bytes, the form BarcodePrintHelper decodes. A row given a new file path takes
    /// that file's text on saving.
    /// </summary>
    public partial class BarcodeConfiguration : UserControl
    {
        readonly ObservableCollection<BarcodeConfigurationData> _rows = new ObservableCollection<BarcodeConfigurationData>();
        readonly int _menuItemId;

        public BarcodeConfiguration(LandevelMenuItemData userMenuItemData)
        {
            InitializeComponent();
            _menuItemId = userMenuItemData.MenuItemId;
            colQtyMode.ItemsSource = new List<string> { string.Empty, "Four" };
            // The release scripts create the table without the PRNFile column that the printing reads.
            GetDataBaseResultHelper db = new GetDataBaseResultHelper();
            db.ExecuteQueryFromDB("If Col_Length('dbo.BarcodeConfiguration', 'PRNFile') Is Null Alter Table dbo.BarcodeConfiguration Add PRNFile nvarchar(max) Not Null Default('')");
            DataTable dt = db.GetDataTableByQuery("select Name, QtyMode, PRN, PRNFile from dbo.BarcodeConfiguration order by EntityId");
            foreach (DataRow row in dt?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
            {
                string hex = row["PRNFile"].ToString();
                // Two hex digits make one byte: "4142" gives the bytes 0x41 and 0x42, which decode
                // to "AB". An empty column gives an empty template, and an odd trailing digit is
                // ignored.
                byte[] bytes = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
                _rows.Add(new BarcodeConfigurationData
                {
                    Name = row["Name"].ToString(),
                    QtyMode = row["QtyMode"].ToString(),
                    FileName = row["PRN"].ToString(),
                    PRN = Encoding.UTF8.GetString(bytes)
                });
            }
            dgConfigurations.ItemsSource = _rows;
        }

        /// <summary>
        /// Replaces the templates with the named rows.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // FilePath is an object. Anything that is not a string becomes null, which File.Exists
            // rejects, so only rows with a real path reread a file.
            foreach (BarcodeConfigurationData row in _rows.Where(x => File.Exists(x.FilePath as string)))
            {
                row.PRN = File.ReadAllText((string)row.FilePath);
                row.FileName = Path.GetFileName((string)row.FilePath);
                // Cleared so a later save keeps the text now held in PRN instead of reading the
                // file again.
                row.FilePath = null;
            }
            // Rows with a blank name are dropped. Each template goes back as uppercase hex of its
            // UTF-8 bytes, so "AB" is stored as "4142", the form the constructor decodes.
            XElement input = new XElement("BarcodeConfiguration",
                _rows.Where(x => !string.IsNullOrWhiteSpace(x.Name))
                     .Select(x => new XElement("Row",
                         new XAttribute("Name", x.Name),
                         new XAttribute("QtyMode", x.QtyMode ?? string.Empty),
                         new XAttribute("PRN", x.FileName ?? string.Empty),
                         new XAttribute("PRNFile", string.Concat(Encoding.UTF8.GetBytes(x.PRN ?? string.Empty).Select(b => b.ToString("X2")))))));
            input.SetAttributeValue("MenuItemId", _menuItemId);
            // The delete has no filter, so the table is emptied whatever MenuItemId its rows
            // carry. Each inserted row takes the single MenuItemId from the root attribute.
            string query = "Delete From dbo.BarcodeConfiguration" + Environment.NewLine +
                           "Insert Into dbo.BarcodeConfiguration (MenuItemId, Name, QtyMode, PRN, PRNFile)" + Environment.NewLine +
                           "Select @input.value('(/BarcodeConfiguration/@MenuItemId)[1]', 'int'), T.C.value('@Name', 'nvarchar(250)'), T.C.value('@QtyMode', 'nvarchar(250)'), T.C.value('@PRN', 'nvarchar(max)'), T.C.value('@PRNFile', 'nvarchar(max)')" +
                           " From @input.nodes('/BarcodeConfiguration/Row') T(C)";
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
            // An empty result means success; any other text is shown as the error.
            new MSGHelper().MessageBox(string.IsNullOrEmpty(result) ? MessageType.Success : MessageType.Error, string.IsNullOrEmpty(result) ? "Barcode configuration saved." : result);
        }
    }
}
