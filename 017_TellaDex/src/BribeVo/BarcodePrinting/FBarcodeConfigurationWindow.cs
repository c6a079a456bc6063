/*
 * The caller's configuration objects are shown in a grid where ticking edits each item's Select
 * flag directly. The cwin window hosts this control with Ok and Cancel buttons, and the selection
 * is read from SelectedBarcodeConfigurationList after the window closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace BribeVo.BarcodePrinting
{
    /// <summary>
    /// Lets the user tick the barcode configurations to print with; after OK,
    /// SelectedBarcodeConfigurationList holds the ticked ones (empty on Cancel).
    /// </summary>
    public class FBarcodeConfigurationWindow : UserControl
    {
        public BarcodeCustomWindow cwin;

        public List<FBarcodeConfigurationData> SelectedBarcodeConfigurationList
        {
            // The result is built from the caller's own objects, so the Select flags stay set on
            // them even after Cancel.
            get { return cwin.OKClicked ? _configurationList.Where(x => x.Select).ToList() : new List<FBarcodeConfigurationData>(); }
        }

        private readonly List<FBarcodeConfigurationData> _configurationList;

        public FBarcodeConfigurationWindow(List<FBarcodeConfigurationData> configurationList, string title)
        {
            _configurationList = configurationList;
            DataGrid grid = new DataGrid();
            grid.AutoGenerateColumns = false;
            grid.CanUserAddRows = false;
            // PropertyChanged writes each tick to Select at once instead of waiting for the cell
            // edit to be committed.
            grid.Columns.Add(new DataGridCheckBoxColumn { Header = "Select", Binding = new Binding("Select") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged } });
            grid.Columns.Add(new DataGridTextColumn { Header = "Name", Binding = new Binding("Name"), IsReadOnly = true });
            grid.Columns.Add(new DataGridTextColumn { Header = "Panel", Binding = new Binding("Panel"), IsReadOnly = true });
            grid.Columns.Add(new DataGridTextColumn { Header = "Printer", Binding = new Binding("Printer"), IsReadOnly = true });
            // The grid binds the same list object, not a copy.
            grid.ItemsSource = configurationList;
            Content = grid;

            // cwin receives this control as its content and gets a fixed 500 by 350 size.
            cwin = new BarcodeCustomWindow(this, "Ok", "Cancel", title);
            cwin.Width = 500;
            cwin.Height = 350;
        }
    }
}
