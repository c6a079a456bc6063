/*
 * A grid lets the user tick print formats to print, edit copy counts and pick a printer from those
 * installed. The control is hosted in a CustomWindow built by its constructor. The grid binds
 * two-way to the caller's ObservableCollection, so edits change those PrintOptionsData items in
 * place, and the first item starts ticked. On OK, ticked items are flagged SelectForPrinter and
 * published through SelectedDesignNameList and SelectedDesignList. If none are ticked, a message
 * asks for a selection and both lists keep their previous values.
 */
using FI_MessageLib.Default;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using CalroVio.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing.Printing;
using System.Windows.Data;

namespace FI_PrintHelpLib.Helpers
{
    public class PrintOptionsWindow : UserControl
    {
        public CustomWindow cwin;
        private ObservableCollection<PrintOptionsData> _PrintDesignNameDataSource;
        /// <summary>
        /// Starts empty; SelectedDesignList stays null until OK is pressed with at least one item
        /// ticked.
        /// </summary>
        public List<string> SelectedDesignNameList { get; set; }
        public List<PrintOptionsData> SelectedDesignList { get; set; }
        PrintOptionsData _data;
        /// <summary>
        /// Public, so the printer choices can be changed after construction.
        /// </summary>
        public DataGridComboBoxColumn defaultPrinterCol;
        DataGrid dg;
        public PrintOptionsWindow(ObservableCollection<PrintOptionsData> printOptionsDataSource)
        {
            _PrintDesignNameDataSource = printOptionsDataSource;
            SelectedDesignNameList = new List<string>();
            _data = new PrintOptionsData();
            dg = new DataGrid();
            dg.Background = LoginUserSessionForDataLib._LayoutBackground;
            dg.RowHeight = 25;
            dg.AutoGenerateColumns = false;
            dg.CanUserAddRows = false;
            dg.CanUserDeleteRows = false;
            dg.CanUserReorderColumns = false;
            dg.CanUserResizeColumns = false;
            dg.CanUserResizeRows = false;
            dg.CanUserSortColumns = false;
            dg.SelectionUnit = DataGridSelectionUnit.Cell;
            DataGridCheckBoxColumn dgCheckbox = new DataGridCheckBoxColumn();
            dgCheckbox.Header = "Select";
            dgCheckbox.Width = 80;
            Binding bindForPrint = new Binding("Select");
            bindForPrint.Mode = BindingMode.TwoWay;
            bindForPrint.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            dgCheckbox.Binding = bindForPrint;
            DataGridTextColumn dgPrintFormatcol = new DataGridTextColumn();
            dgPrintFormatcol.Header = "Print Format";
            dgPrintFormatcol.Width = 200;
            // Read-only despite the TwoWay binding, so format names cannot be edited in the grid.
            dgPrintFormatcol.IsReadOnly = true;
            Binding bindingForPrintFormat = new Binding("PrintFormatName");
            bindingForPrintFormat.Mode = BindingMode.TwoWay;
            bindingForPrintFormat.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            dgPrintFormatcol.Binding = bindingForPrintFormat;
            DataGridTextColumn dgNoOfCopiescol = new DataGridTextColumn();
            dgNoOfCopiescol.Header = "No Of Copies";
            dgNoOfCopiescol.Width = 80;
            dgNoOfCopiescol.IsReadOnly = false;
            Binding bindingForNoOfCopies = new Binding("NoOfCopies");
            bindingForNoOfCopies.Mode = BindingMode.TwoWay;
            bindingForNoOfCopies.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            dgNoOfCopiescol.Binding = bindingForNoOfCopies;
            defaultPrinterCol = new DataGridComboBoxColumn();
            defaultPrinterCol.Header = "Default Printer";
            defaultPrinterCol.Width = 200;
            defaultPrinterCol.IsReadOnly = false;
            Binding bindingForDefultPrinter = new Binding("DefaultPrinter");
            bindingForDefultPrinter.Mode = BindingMode.TwoWay;
            bindingForDefultPrinter.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // SelectedItemBinding writes the chosen printer name string into each row's
            // DefaultPrinter.
            defaultPrinterCol.SelectedItemBinding = bindingForDefultPrinter; ;
            // Filled once at construction; printers installed later do not appear until a new
            // window is built.
            defaultPrinterCol.ItemsSource = GetAvailablePrintersList();

            dg.Columns.Add(dgCheckbox);
            dg.Columns.Add(dgPrintFormatcol);
            dg.Columns.Add(dgNoOfCopiescol);
            dg.Columns.Add(defaultPrinterCol);
            dg.DataContext = printOptionsDataSource;
            // The break ticks only the first item; an empty collection leaves nothing ticked.
            foreach (var item in printOptionsDataSource)
            {
                item.Select = true;
                break;
            }
            dg.ItemsSource = printOptionsDataSource;
            Grid xamlControl = new Grid();
            xamlControl.Margin = new Thickness(5.0);
            xamlControl.Background = new SolidColorBrush(Colors.AliceBlue);
            xamlControl.Children.Add(dg);
            this.Content = xamlControl;
            // The window wraps this control, and its OK event feeds the selection lists.
            cwin = new CustomWindow(this, "Ok", "Cancel", "Print Options");
            cwin.Width = 630;
            cwin.Height = 300;
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }

        /// <summary>
        /// Gives the grid keyboard focus as soon as the window loads.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            if (dg != null)
            {
                dg.Focus();
            }
        }

        /// <summary>
        /// Builds both lists from the current ticks. They are assigned only when at least one item
        /// is ticked; otherwise the message box appears and earlier values remain.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            List<string> retList = GetSelectedDesignNameList();
            List<PrintOptionsData> srcDesignList = GetSelectedDesignList();
            if (retList.Count > 0)
            {
                SelectedDesignNameList = retList;
                SelectedDesignList = srcDesignList;

            }
            else
            {
                MessageBox.Show("Please select Design Name.", MessageType.Info.ToString());
            }
        }

        /// <summary>
        /// Copies the names in the order PrinterSettings.InstalledPrinters returns them; no
        /// printers gives an empty list.
        /// </summary>
        public List<string> GetAvailablePrintersList()
        {
            List<string> availablePrintersList = new List<string>();
            foreach (String printer in PrinterSettings.InstalledPrinters)
            {
                availablePrintersList.Add(printer);
            }

            return availablePrintersList;
        }

        private void PrintOptionsWindow_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Same selection logic as the CustomWindow OK handler.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {

            List<string> retList = GetSelectedDesignNameList();
            List<PrintOptionsData> srcDesignList = GetSelectedDesignList();
            if (retList.Count > 0)
            {
                SelectedDesignNameList = retList;
                SelectedDesignList = srcDesignList;
            }
            else
            {
                MessageBox.Show("Please select Design Name.", MessageType.Info.ToString());
            }
        }
        /// <summary>
        /// Also sets SelectForPrinter on each ticked item but never clears it on unticked ones.
        /// Example: A ticked and B not gives ["A"], with A.SelectForPrinter true and B unchanged.
        /// </summary>
        private List<string> GetSelectedDesignNameList()
        {
            List<string> selectedXMLNames = new List<string>();
            foreach (PrintOptionsData item in _PrintDesignNameDataSource)
            {
                if (item.Select)
                {
                    item.SelectForPrinter = true;
                    selectedXMLNames.Add(item.PrintFormatName);
                }
            }
            return selectedXMLNames;
        }

        /// <summary>
        /// Same filter as the name list, but returns the source item references themselves, so
        /// later edits to them show in the grid.
        /// </summary>
        private List<PrintOptionsData> GetSelectedDesignList()
        {
            List<PrintOptionsData> selectedDesigns = new List<PrintOptionsData>();
            foreach (PrintOptionsData item in _PrintDesignNameDataSource)
            {
                if (item.Select)
                {
                    item.SelectForPrinter = true;
                    selectedDesigns.Add(item);
                }
            }
            return selectedDesigns;
        }

    }
}
