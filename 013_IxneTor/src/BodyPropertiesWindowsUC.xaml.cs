/*
 * Backs a body print-properties dialog for a printable data grid, shown inside a
 * PrintingCustomWindow with Ok and Cancel buttons. The constructor copies the grid's current
 * settings into a fresh PrintableBodyPropertiesData, then builds three checkbox lists: subtotal
 * values, key columns and page-total columns. Ticking a restored setting fires the same Checked
 * handlers a user click would, so the working lists and strings are rebuilt from the saved text.
 * Each checkbox handler writes its selection back to _data (Key, PageTotalValues) or to txtValues
 * as it changes. Ok passes only when no column is both a key and a value; OkClicked then tells the
 * caller to read _data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace IxneTor
{
    /// <summary>
    /// Interaction logic for BodyPropertiesWindowsUC.xaml
    /// </summary>
    public partial class BodyPropertiesWindowsUC : UserControl
    {
        /// <summary>
        /// Becomes true only when Ok passes validation and the window closes; Cancel or closing the
        /// window leaves it false.
        /// </summary>
        public bool OkClicked { get; private set; }

        /// <summary>
        /// Working copy of the grid's settings, edited by the dialog and used as the DataContext of
        /// wpFonts; the caller reads it after OkClicked.
        /// </summary>
        public PrintableBodyPropertiesData _data;
        /// <summary>
        /// Reassigned for every column in GetNumericValuesList, so after construction it holds the
        /// last Values checkbox created.
        /// </summary>
        public CheckBox chbx;
        /// <summary>
        /// Host window that shows this control; the page-totals handlers resize it.
        /// </summary>
        public PrintingCustomWindow cwin;

        /// <summary>
        /// Key columns in the order they were ticked; cb_Checked appends, cb_Unchecked removes the
        /// first match, and the joined text becomes _data.Key.
        /// </summary>
        List<string> listofSelectedKeys = new List<string>();
        /// <summary>
        /// Page-total columns in tick order, joined with commas into _data.PageTotalValues by the
        /// page-total handlers.
        /// </summary>
        List<string> listofSelectedPageTotals = new List<string>();
        List<string> _allColumnsList = new List<string>();
        /// <summary>
        /// Key checkboxes, one per column, kept so chbxGroupWiseSubTotals_Click can untick them
        /// all.
        /// </summary>
        List<CheckBox> keycblist;
        /// <summary>
        /// numericColList feeds only the page-total list; allColumnsList feeds both the key list
        /// and the Values list.
        /// </summary>
        public BodyPropertiesWindowsUC(List<string> numericColList, List<string> allColumnsList, PrintableDataGrid pdg)
        {
            InitializeComponent();

            _data = new PrintableBodyPropertiesData();

            // Passing this control puts it inside the custom window; the window starts at 750
            // wide, the width the page-totals panels collapse back to.
            cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Body Properties", true);

            cwin.Height = 665;
            cwin.Width = 750;
            cwin.btnOk.Click += new RoutedEventHandler(btnOk_Click);

            wpFonts.DataContext = _data;
            _allColumnsList = allColumnsList;

            // The value list must exist before SetSubTotals runs, because SetSubTotals ticks the
            // saved values by matching ListBoxItem tags.
            GetNumericValuesList(_allColumnsList);

            CommonPrintPropertiesLists _obj = new CommonPrintPropertiesLists();

            comboFontSize.ItemsSource = _obj.GetFontSizeList();
            comboFontType.ItemsSource = _obj.GetFontTypeList();
            comboFontStyle.ItemsSource = _obj.GetFontStyleList();
            comboSubtotalsFontSize.ItemsSource = _obj.GetFontSizeList();
            comboSubtotalsFontType.ItemsSource = _obj.GetFontTypeList();
            comboSubtotalsFontStyle.ItemsSource = _obj.GetFontStyleList();
            comboPagetotalsFontSize.ItemsSource = _obj.GetFontSizeList();
            comboPagetotalsFontType.ItemsSource = _obj.GetFontTypeList();
            comboPagetotalsFontStyle.ItemsSource = _obj.GetFontStyleList();

            // Each property is copied one by one from the grid's settings; a property missing from
            // this block keeps the PrintableBodyPropertiesData default.
            _data.BodyName = pdg._propertiesData.BodyName;
            _data.FontSize = pdg._propertiesData.FontSize;
            _data.FontType = pdg._propertiesData.FontType;
            _data.FontStyle = pdg._propertiesData.FontStyle;
            _data.RequiredBandColumns = pdg._propertiesData.RequiredBandColumns;
            _data.RowMargin = pdg._propertiesData.RowMargin;
            _data.PrintOnLastPage = pdg._propertiesData.PrintOnLastPage;
            _data.PrintPageTotals = pdg._propertiesData.PrintPageTotals;
            _data.BroughtForward = pdg._propertiesData.BroughtForward;
            _data.BroughtForwardText = pdg._propertiesData.BroughtForwardText;
            _data.CarriedOver = pdg._propertiesData.CarriedOver;
            _data.PageTotalValues = pdg._propertiesData.PageTotalValues;
            _data.PageTotalsFontSize = pdg._propertiesData.PageTotalsFontSize;
            _data.PageTotalsFontType = pdg._propertiesData.PageTotalsFontType;
            _data.PageTotalsFontStyle = pdg._propertiesData.PageTotalsFontStyle;
            _data.Height = pdg._propertiesData.Height;
            _data.ColumnHeaderHeight = pdg._propertiesData.ColumnHeaderHeight;
            _data.Position = pdg._propertiesData.Position;
            _data.RowHeight = pdg._propertiesData.RowHeight;
            _data.GroupSimilarProducts = pdg._propertiesData.GroupSimilarProducts;
            _data.RequiredGroupTitles = pdg._propertiesData.RequiredGroupTitles;
            _data.DoNotPrintBodyHeader = pdg._propertiesData.DoNotPrintBodyHeader;
            _data.ProductTypeWisePrinting = pdg._propertiesData.ProductTypeWisePrinting;
            _data.DoNotPrintHeaderBorderLines = pdg._propertiesData.DoNotPrintHeaderBorderLines;
            _data.DoNotPrintBodyBorderLines = pdg._propertiesData.DoNotPrintBodyBorderLines;
            _data.PrintBorderLinesForEveryRow = pdg._propertiesData.PrintBorderLinesForEveryRow;
            _data.GroupWiseSubTotals = pdg._propertiesData.GroupWiseSubTotals;
            _data.SubTotal = pdg._propertiesData.SubTotal;
            _data.MultiplePrinters = pdg._propertiesData.MultiplePrinters;
            _data.PrintOnlySubTotals = pdg._propertiesData.PrintOnlySubTotals;

            _data.ProductVariantWisePrinting = pdg._propertiesData.ProductVariantWisePrinting;

            // SetSubTotals also copies Key, so it must run before SetComboKeyItemsSource, which
            // splits _data.Key to decide which key boxes start ticked.
            _data = SetSubTotals(_data, pdg);

            GotFocusForTextFields();

            SetComboKeyItemsSource();

            // PageTotalValues was copied above and is read here; ticking saved columns rewrites it
            // through pageTotalscb_Checked.
            SetComboPageTotalValuesItemSource(numericColList);


        }

        /// <summary>
        /// Makes each numeric text box select its whole content on focus, so typing replaces the
        /// old value instead of adding to it.
        /// </summary>
        private void GotFocusForTextFields()
        {
            txtHeight.GotFocus += new RoutedEventHandler(txtHeight_GotFocus);
            txtTop.GotFocus += new RoutedEventHandler(txtTop_GotFocus);
            txtLeft.GotFocus += new RoutedEventHandler(txtLeft_GotFocus);
            txtColumnHeaderHeight.GotFocus += new RoutedEventHandler(txtColumnHeaderHeight_GotFocus);
            txtRowHeight.GotFocus += new RoutedEventHandler(txtRowHeight_GotFocus);
        }

        void txtRowHeight_GotFocus(object sender, RoutedEventArgs e)
        {
            txtRowHeight.SelectAll();
        }

        void txtColumnHeaderHeight_GotFocus(object sender, RoutedEventArgs e)
        {
            txtColumnHeaderHeight.SelectAll();
        }

        void txtLeft_GotFocus(object sender, RoutedEventArgs e)
        {
            txtLeft.SelectAll();
        }

        void txtTop_GotFocus(object sender, RoutedEventArgs e)
        {
            txtTop.SelectAll();
        }

        void txtHeight_GotFocus(object sender, RoutedEventArgs e)
        {
            txtHeight.SelectAll();
        }

        /// <summary>
        /// Builds one key checkbox per column and ticks those named in the comma-separated
        /// _data.Key. The Checked handler is attached before IsChecked is set, so each restored
        /// tick runs cb_Checked and rebuilds listofSelectedKeys and _data.Key in column order.
        /// Example: Key "Qty,Name" with columns [Name, Qty, Rate] ticks Name, then Qty, leaving Key
        /// "Name,Qty".
        /// </summary>
        private void SetComboKeyItemsSource()
        {
            var keys = _data.Key.Split(',');
            keycblist = new List<CheckBox>();
            foreach (var g in _allColumnsList)
            {
                CheckBox item = new CheckBox();
                item.Checked += new RoutedEventHandler(cb_Checked);
                item.Unchecked += new RoutedEventHandler(cb_Unchecked);
                item.Content = g;

                if (keys != null && keys.Count() > 0)
                {
                    // Exact, case-sensitive match on the whole name, so " Qty" with a leading
                    // space after a comma would not tick Qty.
                    List<string> matched = keys.Where(x => x.Equals(g)).ToList();
                    if (matched != null && matched.Count > 0)
                    {
                        item.IsChecked = true;
                    }
                }

                keycblist.Add(item);
            }
           comboKey.ItemsSource = keycblist;
        }
        
        /// <summary>
        /// Highlights the hovered box: blue background only when ticked, yellow text either way;
        /// cb_MouseLeave resets both colours.
        /// </summary>
        void cb_MouseEnter(object sender, MouseEventArgs e)
        {
            CheckBox _cb = sender as CheckBox;
            if (_cb.IsChecked == true)
            {
                _cb.Background = Brushes.LightSkyBlue;
            }
            _cb.Foreground = Brushes.Yellow;
        }

        void cb_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as CheckBox).Background = Brushes.White;
            (sender as CheckBox).Foreground = Brushes.Black;
        }


        /// <summary>
        /// Removes the column from listofSelectedKeys and republishes the joined list to _data.Key
        /// and the combo text.
        /// </summary>
        void cb_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;

            if (checkBox.IsChecked == false)
            {
                checkBox.Background = Brushes.White;
            }

            if (checkBox != null)
            {
                string content = checkBox.Content.ToString();
                // List.Remove drops only the first equal entry and does nothing if the name is
                // absent.
                listofSelectedKeys.Remove(content);

                string keysString = SelectedKeysAddtoList();
                _data.Key = keysString;
                comboKey.Text = keysString;
            }
        }

        /// <summary>
        /// Appends the ticked column to listofSelectedKeys, then republishes the joined list so
        /// _data.Key and the combo text always match the list.
        /// </summary>
        void cb_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                if (checkBox.IsChecked == true)
                {
                    checkBox.Background = Brushes.LightSkyBlue;
                }
            }

            if (checkBox != null)
            {
                string content = checkBox.Content.ToString();

                listofSelectedKeys.Add(content);

                string keysString = SelectedKeysAddtoList();
                _data.Key = keysString;
                comboKey.Text = keysString;
            }
        }

        /// <summary>
        /// Joins listofSelectedKeys with commas in list order; an empty list gives an empty string.
        /// Example: ["Name", "Qty"] gives "Name,Qty".
        /// </summary>
        public string SelectedKeysAddtoList()
        {
            string result = string.Empty;
            if (listofSelectedKeys.Count > 0)
            {
                int i = 0;
                foreach (var g in listofSelectedKeys)
                {
                    i++;
                    if(i == 1)
                    {
                        result = g;
                    }
                    else
                    {
                        result = result + "," + g;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same join as SelectedKeysAddtoList, over the page-total selection: ["Amt", "Tax"] gives
        /// "Amt,Tax".
        /// </summary>
        public string SelectedPageTotalsAddtoList()
        {
            string result = string.Empty;
            if (listofSelectedPageTotals.Count > 0)
            {
                int i = 0;
                foreach (var g in listofSelectedPageTotals)
                {
                    i++;
                    if (i == 1)
                    {
                        result = g;
                    }
                    else
                    {
                        result = result + "," + g;
                    }
                }
            }
            return result;
        }

        private void comboKey_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Builds the page-total checkboxes from the numeric columns and ticks those named in the
        /// comma-separated PageTotalValues. As with the keys, handlers are attached first, so
        /// restored ticks run pageTotalscb_Checked and rebuild PageTotalValues in column order.
        /// </summary>
        private void SetComboPageTotalValuesItemSource(List<string> numericColList)
        {
            var pageTotalValues = _data.PageTotalValues.Split(',');

            List<CheckBox> pageTotalCBList = new List<CheckBox>();

            foreach (var g in numericColList)
            {
                CheckBox item = new CheckBox();

                item.Checked += new RoutedEventHandler(pageTotalscb_Checked);
                item.Unchecked += new RoutedEventHandler(pageTotalscb_Unchecked);
                item.MouseLeave += new MouseEventHandler(pageTotalscb_MouseLeave);
                item.MouseEnter += new MouseEventHandler(pageTotalscb_MouseEnter);
                item.Content = g;

                if (pageTotalValues != null && pageTotalValues.Count() > 0)
                {
                    List<string> matched = pageTotalValues.Where(x => x.Equals(g)).ToList();
                    if (matched != null && matched.Count > 0)
                    {
                        item.IsChecked = true;
                    }
                }

                pageTotalCBList.Add(item);

            }
            comboPageTotalValues.ItemsSource = pageTotalCBList;
        }

        void pageTotalscb_MouseEnter(object sender, MouseEventArgs e)
        {
            CheckBox _cb = sender as CheckBox;
            if (_cb.IsChecked == true)
            {
                _cb.Background = Brushes.LightSkyBlue;
            }
            _cb.Foreground = Brushes.Yellow;
        }

        void pageTotalscb_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as CheckBox).Background = Brushes.White;
            (sender as CheckBox).Foreground = Brushes.Black;
        }

        /// <summary>
        /// Removes the column from the page-total selection and writes the rejoined list to
        /// _data.PageTotalValues and the combo text.
        /// </summary>
        void pageTotalscb_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;

            if (checkBox.IsChecked == false)
            {
                checkBox.Background = Brushes.White;
            }

            if (checkBox != null)
            {
                string content = checkBox.Content.ToString();
                listofSelectedPageTotals.Remove(content);

                string pagetotalsString = SelectedPageTotalsAddtoList();
                _data.PageTotalValues = pagetotalsString;
                comboPageTotalValues.Text = pagetotalsString;
            }
        }

        /// <summary>
        /// Adds the column to the page-total selection and writes the rejoined list to
        /// _data.PageTotalValues and the combo text.
        /// </summary>
        void pageTotalscb_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;

            if (checkBox != null)
            {
                if (checkBox.IsChecked == true)
                {
                    checkBox.Background = Brushes.LightSkyBlue;
                }
            }

            if (checkBox != null)
            {
                string content = checkBox.Content.ToString();

                listofSelectedPageTotals.Add(content);

                string pagetotalsString = SelectedPageTotalsAddtoList();
                _data.PageTotalValues = pagetotalsString;
                comboPageTotalValues.Text = pagetotalsString;
            }
        }

        /// <summary>
        /// Copies the subtotal settings, then ticks the Values checkbox for each saved entry.
        /// Values holds '#'-separated entries wrapped in parentheses; blank pieces, such as those
        /// from an empty string, are skipped.
        /// </summary>
        private PrintableBodyPropertiesData SetSubTotals(PrintableBodyPropertiesData _data, PrintableDataGrid pdg)
        {
            _data.Key = pdg._propertiesData.Key;
            _data.Values = pdg._propertiesData.Values;
            _data.SubTotalsFontSize = pdg._propertiesData.SubTotalsFontSize;
            _data.SubTotalsFontType = pdg._propertiesData.SubTotalsFontType;
            _data.SubTotalsFontStyle = pdg._propertiesData.SubTotalsFontStyle;

            foreach (var g in _data.Values.Split('#'))
            {
                if (!string.IsNullOrEmpty(g))
                {
                    // Strips the first and last character: "(Qty)" of length 5 becomes "Qty)",
                    // then Remove(3, 1) leaves "Qty".
                    string v = g.Remove(0, 1).Remove(g.Length - 2, 1);

                    // Ticking the box fires chbx_Checked, which appends "(Qty)" to txtValues
                    // unless it is already there.
                    foreach (ListBoxItem item in valuesList.Items)
                    {
                        if (Equals(item.Tag, v))
                        {
                            (item.Content as CheckBox).IsChecked = true;
                        }
                    }
                }
            }
            return _data;
        }

        /// <summary>
        /// Adds one checkbox per column to the Values list. Item and checkbox both take the column
        /// as their Tag, which is how the value handlers and SetSubTotals find them. A Tag accepts
        /// any text, so a column with spaces or symbols is allowed.
        /// </summary>
        private void GetNumericValuesList(List<string> numericColList)
        {
            foreach (var g in numericColList)
            {
                ListBoxItem item = new ListBoxItem();

                chbx = new CheckBox();
                chbx.Checked += new RoutedEventHandler(chbx_Checked);
                chbx.Unchecked += new RoutedEventHandler(chbx_Unchecked);
                chbx.Tag = g;
                chbx.Content = g;
                item.Content = chbx;
                item.Tag = g;
                valuesList.Items.Add(item);
            }
        }

        /// <summary>
        /// Appends "(column)" to txtValues for the ticked box, using '#' as a separator after the
        /// first entry. Example: empty text gives "(Qty)"; ticking Rate then gives "(Qty)#(Rate)".
        /// The Contains test keeps the same column from being added twice.
        /// </summary>
        void chbx_Checked(object sender, RoutedEventArgs e)
        {
            var cb = sender as CheckBox;

            foreach (ListBoxItem item in valuesList.Items)
            {
                if (Equals(cb.Tag, item.Tag) && !txtValues.Text.Contains("(" + cb.Tag + ")"))
                {
                    if (string.IsNullOrEmpty(txtValues.Text))
                    {
                        txtValues.Text += "(" + cb.Tag + ")";
                    }
                    else
                    {
                        txtValues.Text += "#" + "(" + cb.Tag + ")";
                    }

                }
            }
        }

        /// <summary>
        /// Removes the unticked column's entry from txtValues, handling three positions. When
        /// another entry follows it, "(X)#" is removed; when it is last, "#(X)" is removed;
        /// otherwise it is the only entry and "(X)" is removed. Example: "(Qty)#(Rate)" with Rate
        /// unticked has no "(Rate)#", ends with "#(Rate)", and becomes "(Qty)".
        /// </summary>
        void chbx_Unchecked(object sender, RoutedEventArgs e)
        {
            var cb = sender as CheckBox;
            foreach (ListBoxItem item in valuesList.Items)
            {
                if (Equals(cb.Tag, item.Tag))
                {
                    if (txtValues.Text.Contains("(" + cb.Tag + ")" + "#"))
                    {
                        txtValues.Text = txtValues.Text.Replace("(" + cb.Tag + ")" + "#", string.Empty);
                    }
                    else if (txtValues.Text.EndsWith("#" + "(" + cb.Tag + ")"))
                    {
                        txtValues.Text = txtValues.Text.Replace("#" + "(" + cb.Tag + ")", string.Empty);
                    }
                    else
                    {
                        txtValues.Text = txtValues.Text.Replace("(" + cb.Tag + ")", string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Ok leaves the window open when a column is both a key and a value; the error message has
        /// already been shown.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (MessageForDuplicateKeysValues())
            {
                OkClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Returns true when Key or Values is empty, since no overlap is possible. Otherwise it
        /// returns false after listing, in key order, every key column that is also a value.
        /// Example: Key "Name,Qty" and Values "(Qty)#(Rate)" give values [Qty, Rate], overlap
        /// [Qty], and the message "Column(s) (Qty) should not be given in key and values".
        /// </summary>
        private bool MessageForDuplicateKeysValues()
        {
            bool result = false;
            if (_data != null && !string.IsNullOrEmpty(_data.Key) && !string.IsNullOrEmpty(_data.Values))
            {
                string errorString = string.Empty;
                List<string> keysList = new List<string>();
                // This local list hides the valuesList ListBox for the rest of the method.
                List<string> valuesList = new List<string>();
                foreach (var g in _data.Key.Split(','))
                {
                    keysList.Add(g);
                }
                foreach (var g in _data.Values.Split('#'))
                {
                    // Same bracket-stripping as SetSubTotals: "(Rate)" becomes "Rate".
                    string v = g.Remove(0, 1).Remove(g.Length - 2, 1);
                    valuesList.Add(v);
                }

                if (keysList != null && keysList.Count > 0 && valuesList != null && valuesList.Count > 0)
                {
                    var samevalues = keysList.Where(y => valuesList.Any(z => z == y)).ToList();
                    if (samevalues != null && samevalues.Count > 0)
                    {
                        // Puts commas between overlapping names but not after the last: [Qty,
                        // Rate] gives "Qty,Rate".
                        int i = 0;
                        foreach (var g in samevalues)
                        {
                            i++;
                            if (i < samevalues.Count)
                            {
                                errorString = errorString + g + ",";
                            }
                            else
                            {
                                errorString = errorString + g;
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(errorString))
                {
                    MessageBox.Show("Column(s) (" + errorString + ") should not be given in key and values");
                    result = false;
                    return result;
                }
                else
                {
                    result = true;
                    return result;
                }
            }
            else
            {
                result = true;
                return result;
            }
        }

        private void valuesList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// When GroupWiseSubTotals reads 1, plain subtotals are switched off and every key box is
        /// unticked. Each untick runs cb_Unchecked, which rewrites Key, so Key and the combo text
        /// are cleared again afterwards. Together with chbxSubTotals_Checked, this keeps group-wise
        /// and plain subtotals from both being on.
        /// </summary>
        private void chbxGroupWiseSubTotals_Click(object sender, RoutedEventArgs e)
        {
            if (_data.GroupWiseSubTotals == 1)
            {
                _data.SubTotal = 0;
                foreach (CheckBox cb in keycblist)
                {
                    cb.IsChecked = false;
                    comboKey.Text = string.Empty;
                    _data.Key = string.Empty;
                }
            }
        }

        /// <summary>
        /// Turning plain subtotals on clears group-wise subtotals and makes the
        /// print-only-subtotals option available.
        /// </summary>
        private void chbxSubTotals_Checked(object sender, RoutedEventArgs e)
        {
            _data.GroupWiseSubTotals = 0;
            chbxPrintOnlySubTotals.IsEnabled = true;
        }

        /// <summary>
        /// Print-only subtotals depends on subtotals, so it is cleared and disabled when they are
        /// turned off.
        /// </summary>
        private void chbxSubTotals_Unchecked(object sender, RoutedEventArgs e)
        {
            _data.PrintOnlySubTotals = 0;
            chbxPrintOnlySubTotals.IsEnabled = false;
        }

        private void chbxRequiredGroupTitles_Click(object sender, RoutedEventArgs e)
        {
        }

        private void chbxGroupSimilarProducts_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Widens the host window to 1050 so the page-total panels below fit. cwin is assigned only
        /// after InitializeComponent, so the check stops a handler that fires before then from
        /// failing.
        /// </summary>
        private void chbxPrintPageTotals_Checked(object sender, RoutedEventArgs e)
        {
            if(cwin != null)
            {
                cwin.Height = 665;
                cwin.Width = 1050;
            }

            spBroughtForward.Visibility = Visibility.Visible;
            spBroughtForwardText.Visibility = Visibility.Visible;
            spCarriedOver.Visibility = Visibility.Visible;
            spPageTotalValues.Visibility = Visibility.Visible;
            spPageTotalsFontSize.Visibility = Visibility.Visible;
            spPageTotalsFontType.Visibility = Visibility.Visible;
            spPageTotalsFontStyle.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Restores the 750-wide size set in the constructor and hides the page-total panels again.
        /// </summary>
        private void chbxPrintPageTotals_Unchecked(object sender, RoutedEventArgs e)
        {
            if (cwin != null)
            {
                cwin.Height = 665;
                cwin.Width = 750;
            }

            spBroughtForward.Visibility = Visibility.Collapsed;
            spBroughtForwardText.Visibility = Visibility.Collapsed;
            spCarriedOver.Visibility = Visibility.Collapsed;
            spPageTotalValues.Visibility = Visibility.Collapsed;
            spPageTotalsFontSize.Visibility = Visibility.Collapsed;
            spPageTotalsFontType.Visibility = Visibility.Collapsed;
            spPageTotalsFontStyle.Visibility = Visibility.Collapsed;
        }

        private void comboSubtotalsFontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Multiple printers is offered only while product-type-wise printing is on.
        /// </summary>
        private void chbxProductTypeWisePrinting_Checked(object sender, RoutedEventArgs e)
        {
            chbxMultiplePrinters.IsEnabled = true;
        }

        /// <summary>
        /// Clears MultiplePrinters as well as disabling its box, so the setting cannot stay on
        /// while product-type-wise printing is off.
        /// </summary>
        private void chbxProductTypeWisePrinting_Unchecked(object sender, RoutedEventArgs e)
        {
            _data.MultiplePrinters = 0;
            chbxMultiplePrinters.IsEnabled = false;
        }
    }
}
