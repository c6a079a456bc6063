using FI_MessageLib.Default;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SyveNix.Inventory
{
    /// <summary>
    /// Shown when a barcode search finds more than one product: the products, one row each with
    /// the attributes of its element, in a window at once; OK (or a double click) takes the
    /// selected row's element as xEle. menuItemId is the barcode master's menu item.
    /// </summary>
    public class DuplicateSMBarcodePopUpUC : UserControl
    {
        public CustomWindow _cwin;
        public XElement xEle = new XElement("Data");

        public DuplicateSMBarcodePopUpUC(List<XElement> productsList, int menuItemId)
        {
            DataTable rows = new DataTable();
            foreach (string name in productsList.SelectMany(x => x.Attributes()).Select(x => x.Name.LocalName).Distinct())
                rows.Columns.Add(name);
            foreach (XElement product in productsList)
            {
                DataRow row = rows.NewRow();
                foreach (XAttribute attribute in product.Attributes())
                    row[attribute.Name.LocalName] = attribute.Value;
                rows.Rows.Add(row);
            }
            DataGrid grid = new DataGrid { ItemsSource = rows.DefaultView, IsReadOnly = true, SelectionMode = DataGridSelectionMode.Single, SelectedIndex = 0 };
            Content = grid;

            _cwin = new CustomWindow(this, "Ok", "Cancel", "Select Product") { Width = 700, Height = 400 };
            grid.MouseDoubleClick += (s, e) => { _cwin.OKClicked = true; _cwin.Close(); };
            _cwin.ShowDialog();
            if (_cwin.OKClicked && grid.SelectedIndex >= 0)
                xEle = productsList[grid.SelectedIndex];
        }
    }
}
