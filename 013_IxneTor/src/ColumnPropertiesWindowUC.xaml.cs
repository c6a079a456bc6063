/*
 * Edits the print properties of one grid column inside an Ok/Cancel PrintingCustomWindow. The
 * three-argument constructor binds the full property panel to the column's _columnPropertiesData,
 * fills the combo boxes and builds one check box per body column for the band-column choice. The
 * one-argument constructor shows only the formula panels. The check-box handlers keep
 * listofSelectedKeys in step and rewrite _Data.BandColumn as a comma-joined string on every
 * change. The FI column button opens a second dialog and copies its values back only after Ok and
 * validation.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace IxneTor
{
    /// <summary>
    /// Interaction logic for ColumnPropertiesWindowUC.xaml
    /// </summary>
    public partial class ColumnPropertiesWindowUC : UserControl
    {
        /// <summary>
        /// The column's properties object that the panels are bound to, so edits made in the dialog
        /// are written here.
        /// </summary>
        public PrintableBodyColumnPropertiesData _Data;
        public PrintingCustomWindow cwin;
        /// <summary>
        /// Names offered as band-column check boxes; it stays empty when the constructor receives
        /// null, so no check boxes are built.
        /// </summary>
        List<string> bodyColumns = new List<string>();
        List<CheckBox> keycblist;
        /// <summary>
        /// Band-column names in the order they were checked; SelectedKeysAddtoList joins them into
        /// _Data.BandColumn.
        /// </summary>
        List<string> listofSelectedKeys = new List<string>();
        public ColumnPropertiesWindowUC(PrintableDataGridTextColumn column, List<string> bodyColumnsList, string printMode)
        {
            this.InitializeComponent();
            // This must be set before AssignComboBoxItemsSources runs, because that call builds
            // the band-column check boxes from bodyColumns.
            if (bodyColumnsList != null)
            {
                this.bodyColumns = bodyColumnsList;
            }
            // Copies the grid column's current width (DataGridLength.Value) into the data, so the
            // width field starts from the width that is displayed.
            column._columnPropertiesData.Width = column.Width.Value;
            this._Data = column._columnPropertiesData;
            // For formula columns the name label reads "Formula", the stored name moves into the
            // help tooltip, and the formulas-name panel is shown.
            if (this._Data.IsFormula)
            {
                this.lblName.Text = "Formula";
                this.lblHelp.ToolTip = this._Data.Name;
                this.lblHelp.Visibility = System.Windows.Visibility.Visible;
                this.spFormulasName.Visibility = System.Windows.Visibility.Visible;
            }
            this.spColumns.DataContext = this._Data;
            AssignComboBoxItemsSources();
            this.cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Column Properties");
            this.cwin.Height = 550;
            this.cwin.Width = 350;
        }

        /// <summary>
        /// Builds a check box for each body column and pre-checks those named in the
        /// comma-separated BandColumn. The handlers are attached before IsChecked is set, so each
        /// pre-check raises cb_Checked, which adds the key to listofSelectedKeys and rewrites
        /// BandColumn. Example: BandColumn "B,Z" with bodyColumns [A, B] checks only B, and
        /// BandColumn becomes "B".
        /// </summary>
        private void SetComboBandColumnItemsSource()
        {
            string[] stringList = this._Data.BandColumn.Split(Convert.ToChar(","));
            keycblist = new List<CheckBox>();

            foreach (string key in bodyColumns)
            {
                CheckBox cb = new CheckBox();
                cb.Checked += new RoutedEventHandler(cb_Checked);
                cb.Unchecked += new RoutedEventHandler(cb_Unchecked);
                cb.Content = key;
                if (stringList != null && stringList.Count() > 0)
                {
                    // Exact, case-sensitive match against each split part. An empty BandColumn
                    // splits into one empty string, which matches only an empty body column name.
                    List<string> validate = stringList.Where(x => x.Equals(key)).ToList();
                    if (validate != null && validate.Count > 0)
                    {
                        cb.IsChecked = true;
                    }
                }
                keycblist.Add(cb);
            }
            this.comboBandColumn.ItemsSource = keycblist;
        }

        /// <summary>
        /// Restores the white background, removes the name from the selection, and rewrites
        /// BandColumn and the combo text from the names that remain.
        /// </summary>
        private void cb_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox s = sender as CheckBox;
            if (s.IsChecked == false)
            {
                s.Background = Brushes.White;
            }

            if (s != null)
            {
                string content = s.Content.ToString();
                listofSelectedKeys.Remove(content);
                string listValues = SelectedKeysAddtoList();
                this._Data.BandColumn = listValues;
                this.comboBandColumn.Text = listValues;
            }
        }

        /// <summary>
        /// Highlights the box and appends its name, so names appear in BandColumn in the order they
        /// were checked; pre-checked names come first, in body-column order.
        /// </summary>
        private void cb_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox s = sender as CheckBox;
            if (s != null && s.IsChecked == true)
            {
                s.Background = Brushes.LightSkyBlue;
            }

            if (s != null)
            {
                string content = s.Content.ToString();
                listofSelectedKeys.Add(content);
                string listValues = SelectedKeysAddtoList();
                this._Data.BandColumn = listValues;
                this.comboBandColumn.Text = listValues;
            }
        }

        /// <summary>
        /// List of Selected Key Columns
        /// </summary>
        /// <returns>list as string</returns>
        public string SelectedKeysAddtoList()
        {
            string result = string.Empty;
            // Joins the keys with commas and no spaces: [A, B, C] gives "A,B,C", a single key
            // gives just that key, and an empty list gives string.Empty.
            if (listofSelectedKeys.Count > 0)
            {
                int cnt = 0;
                foreach (var obg in listofSelectedKeys)
                {
                    cnt++;
                    if (cnt == 1)
                    {
                        result = obg;
                    }
                    else
                    {
                        result = result + "," + obg;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the header combo boxes and the column-rows combo boxes from
        /// CommonPrintPropertiesLists. Building the band-column check boxes comes last; that step
        /// reads _Data.BandColumn, so _Data must already be assigned.
        /// </summary>
        private void AssignComboBoxItemsSources()
        {
            CommonPrintPropertiesLists commonLists = new CommonPrintPropertiesLists();
            this.comboFontSize.ItemsSource = commonLists.GetFontSizeList();
            this.comboFontType.ItemsSource = commonLists.GetFontTypeList();
            this.comboFontStyle.ItemsSource = commonLists.GetFontStyleList();
            this.comboForeground.ItemsSource = commonLists.GetColorsList();
            this.comboColumnAlignment.ItemsSource = commonLists.GetAlignmentList();
            this.comboAlignment.ItemsSource = commonLists.GetAlignmentList();
            this.comboDecimalPlaces.ItemsSource = commonLists.GetDecimalPlacesList();
            this.comboColumnFormat.ItemsSource = commonLists.GetColumnFormatsList();
            this.comboColumnType.ItemsSource = commonLists.GetColumnTypeList();

            this.comboColumnRowsFontSize.ItemsSource = commonLists.GetFontSizeList();
            this.comboColumnRowsFontType.ItemsSource = commonLists.GetFontTypeList();
            this.comboColumnRowsFontStyle.ItemsSource = commonLists.GetFontStyleList();
            this.comboColumnRowsForeground.ItemsSource = commonLists.GetColorsList();

            SetComboBandColumnItemsSource();
        }


        /// <summary>
        /// Formula-only view. It binds the same data but never calls AssignComboBoxItemsSources, so
        /// no combo lists or band-column check boxes are built. Every property panel is collapsed
        /// except spFormulaName and spFormula, and the FI column button is hidden.
        /// </summary>
        public ColumnPropertiesWindowUC(PrintableDataGridTextColumn column)
        {
            this.InitializeComponent();
            column._columnPropertiesData.Width = column.Width.Value;
            this._Data = column._columnPropertiesData;
            this.spColumns.DataContext = this._Data;
            this.spName.Visibility             = System.Windows.Visibility.Collapsed;
            this.spCaption.Visibility          = System.Windows.Visibility.Collapsed;
            this.spColumnAlignment.Visibility  = System.Windows.Visibility.Collapsed;
            this.spColumnFormat.Visibility     = System.Windows.Visibility.Collapsed;
            this.spAlignment.Visibility        = System.Windows.Visibility.Collapsed;
            this.spColumnRowsFontSize.Visibility       = System.Windows.Visibility.Collapsed;
            this.spColumnRowsFontStyle.Visibility      = System.Windows.Visibility.Collapsed;
            this.spColumnRowsFontType.Visibility       = System.Windows.Visibility.Collapsed;
            this.spColumnRowsForeground.Visibility     = System.Windows.Visibility.Collapsed;
            this.spColumnType.Visibility       = System.Windows.Visibility.Collapsed;
            this.spColumnWidth.Visibility      = System.Windows.Visibility.Collapsed;
            this.spDecimalPlaces.Visibility    = System.Windows.Visibility.Collapsed;
            this.spFontSize.Visibility         = System.Windows.Visibility.Collapsed;
            this.spFontStyle.Visibility        = System.Windows.Visibility.Collapsed;
            this.spFontType.Visibility         = System.Windows.Visibility.Collapsed;
            this.spForeground.Visibility       = System.Windows.Visibility.Collapsed;
            this.spHide.Visibility             = System.Windows.Visibility.Collapsed;
            this.spPrintPageTotals.Visibility  = System.Windows.Visibility.Collapsed;
            this.spWordWrap.Visibility         = System.Windows.Visibility.Collapsed;
            this.spPrefix.Visibility           = System.Windows.Visibility.Collapsed;
            this.spSuffix.Visibility           = System.Windows.Visibility.Collapsed;
            this.spBandColumn.Visibility           = System.Windows.Visibility.Collapsed;
            this.spFormulaName.Visibility   = System.Windows.Visibility.Visible;
            this.spFormulaName.Margin = new Thickness(20,25,10,10);
            this.spFormula.Visibility = System.Windows.Visibility.Visible;
            this.spFormula.Margin = new Thickness(20, 10, 10, 10);
            this.spULWithBold.Visibility = System.Windows.Visibility.Collapsed;
            this.spMultiLinePrint.Visibility = System.Windows.Visibility.Collapsed;
            this.btnFIColumn.Visibility = System.Windows.Visibility.Collapsed;
            this.cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Formula");
            this.cwin.Height = 200;
            this.cwin.Width  = 350;
        }

        /// <summary>
        /// Checking makes the dependent-binding text box editable and focuses it, filling it from
        /// any stored DepBinding.
        /// </summary>
        private void chbxULWithBold_Checked(object sender, RoutedEventArgs e)
        {
            txtDepBinding.IsReadOnly = false;
            txtDepBinding.Focus();
            if (!string.IsNullOrEmpty(this._Data.DepBinding))
            {
                txtDepBinding.Text = this._Data.DepBinding;
            }
        }

        /// <summary>
        /// Unchecking locks the text box and clears DepBinding, so a later re-check finds nothing
        /// stored to restore.
        /// </summary>
        private void chbxULWithBold_Unchecked(object sender, RoutedEventArgs e)
        {
            txtDepBinding.IsReadOnly = true;
            this._Data.DepBinding = string.Empty;
        }

        private void btnFIColumn_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is prefilled from _fiColumnPropertiesData; when no Data value is stored,
            // Data falls back to BodyName.
            AddFIColumnsWindow AddFIColumnsWindow = new AddFIColumnsWindow(new List<string>() { this._Data._fiColumnPropertiesData.Data });
            if (!string.IsNullOrEmpty(this._Data._fiColumnPropertiesData.Data))
            {
                AddFIColumnsWindow._fiColumnData.Data = this._Data._fiColumnPropertiesData.Data;
            }
            else
            {
                AddFIColumnsWindow._fiColumnData.Data = this._Data.BodyName;
            }
            AddFIColumnsWindow._fiColumnData.Member = this._Data._fiColumnPropertiesData.Member;
            AddFIColumnsWindow._fiColumnData.Query = this._Data._fiColumnPropertiesData.Query;
            AddFIColumnsWindow._fiColumnData.Title = this._Data._fiColumnPropertiesData.Title;
            AddFIColumnsWindow.cwin.ShowDialog();
            // Values are copied back only when Ok was clicked and AddFIColumnValidation passes.
            // Cancel or a failed check leaves the stored FI column settings unchanged.
            if (AddFIColumnsWindow.cwin.OKClicked)
            {
                bool isValid = new BodyPropertiesHelper().AddFIColumnValidation(AddFIColumnsWindow);
                if (isValid)
                {
                    this._Data._fiColumnPropertiesData.Data = AddFIColumnsWindow._fiColumnData.Data;
                    this._Data._fiColumnPropertiesData.Member = AddFIColumnsWindow._fiColumnData.Member;
                    this._Data._fiColumnPropertiesData.Query = AddFIColumnsWindow._fiColumnData.Query;
                    this._Data._fiColumnPropertiesData.Title = AddFIColumnsWindow._fiColumnData.Title;
                }
            }
        }
    }
}
