/*
 * Supplies WPF controls for data-entry grids. They include combo-box and check-box columns that
 * carry configuration numbers, right-aligned numeric text columns with keyboard handling, a
 * read-only shaded column, a grid that keeps returning to edit mode, a text box capped at 100 and
 * a horizontal wrap panel. The columns are meant to sit inside `EntryDataGrid`. Its handlers call
 * `BeginEdit` when it gains keyboard focus, loads a row or changes its selected cells. Because of
 * this, a cell's editing element, such as the numeric `TextBox` or the editable combo box, is
 * usually the one receiving keys. Font settings for the grid come from the session values in
 * `LoginUserSessionForDataLib`.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    #region Entry DataGrid
    /// <summary>
    /// Grid column that edits through an editable combo box. Besides its items, it carries
    /// configuration numbers and string IDs that are stored here and not read anywhere in this
    /// file.
    /// </summary>
    public class EntryDataGridComboBoxColumn : DataGridComboBoxColumn
    {
        #region Property
        private int rNoPosition;
        public bool IsConfigurable { get; set; } = true;
        public int RNoPosition
        {
            get
            {
                return rNoPosition;
            }
            set 
            {
                rNoPosition = value;
            }
        }
        public int ConfigTypeId { get; set; } = 0;
        public int TypeId { get; set; } = 0;
        public int ComboTypeId { get; set; } = 0;
        public string GroupId { get; set; } = string.Empty;
        public string TypeIds { get; set; } = string.Empty;
        #endregion..Property

        #region Constructor
        /// <summary>
        /// In edit mode the combo box accepts typed text and opens its drop-down at once, so
        /// choices are visible when a cell starts editing. The width starts at 100 and the user can
        /// size it between 100 and 300.
        /// </summary>
        public EntryDataGridComboBoxColumn()
        {
            Style TextBoxStyle = new Style(typeof(ComboBox));
            TextBoxStyle.Setters.Add(new Setter(ComboBox.IsEditableProperty, true));
            TextBoxStyle.Setters.Add(new Setter(ComboBox.IsDropDownOpenProperty, true));
            EditingElementStyle = TextBoxStyle;
            this.MinWidth = 100;
            base.Width =100;
            this.MaxWidth = 300;
        } 
        #endregion
    }
    /// <summary>
    /// Left- and top-aligned text block with a fixed height of 20 and a small left padding.
    /// </summary>
    public class ReportFilterTextBlock : TextBlock
    {
        #region Constructor
        public ReportFilterTextBlock()
        {
            Padding = new Thickness(4, 2, 0, 1);
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.VerticalAlignment = VerticalAlignment.Top;
            this.Height = 20;
        } 
        #endregion
    }
    /// <summary>
    /// Check-box column that only adds settable `ConfigTypeId`, `IsConfigurable` (default true) and
    /// `RNoPosition` values to the standard WPF column.
    /// </summary>
    public class EntryDataGridCheckBoxColumn : DataGridCheckBoxColumn
    {
        #region Property
        private int configTypeId;
        private int rNoPosition;
        private bool isConfigable = true;
        public int ConfigTypeId
        {
            get
            {
                return configTypeId;
            }
            set
            {
                configTypeId = value;
            }
        }
        public bool IsConfigurable
        {
            get
            {
                return isConfigable;
            }
            set
            {
                isConfigable = value;
            }
        }

        public int RNoPosition
        {
            get
            {
                return rNoPosition;
            }
            set
            {
                rNoPosition = value;
            }
        }
        #endregion

        #region Constructor
        public EntryDataGridCheckBoxColumn() : base() { }
        #endregion
    }
    public class EntryDataGridFormulaColumn : EntryDataGridDecimalColumn
    {
        #region Constructor
        public EntryDataGridFormulaColumn()
        {            
            base.ColumnType = "Amount";
        }
        #endregion
    }
    /// <summary>
    /// Numeric column: the display text is right-aligned with a small right padding, and the editor
    /// admits only digits and handles keys specially.
    /// </summary>
    public class EntryDataGridDecimalColumn : EntryDataGridTextColumn
    {
        #region Constructor
        public EntryDataGridDecimalColumn()
        {
            Setter alignRight = new Setter();
            alignRight.Property = TextBlock.TextAlignmentProperty;
            alignRight.Value = TextAlignment.Right;

            Setter applyMargin = new Setter();
            applyMargin.Property = TextBlock.PaddingProperty;
            applyMargin.Value = new Thickness(0, 2, 2, 0);

            Style style = new Style(typeof(TextBlock));
            style.Setters.Add(alignRight);
            style.Setters.Add(applyMargin);
            ElementStyle = style;
        }
        #endregion

        #region Method
        /// <summary>
        /// Takes the editor the base column builds, which must be a `TextBox` or the cast fails. It
        /// aligns that editor to match the display style and attaches the digit filter and key
        /// handler. Each new editing element gets its own handlers.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            TextBox editor = (TextBox)base.GenerateEditingElement(cell, dataItem);
            editor.TextAlignment = TextAlignment.Right;
            editor.VerticalContentAlignment = VerticalAlignment.Stretch;
            editor.VerticalAlignment = VerticalAlignment.Stretch;
            editor.Padding = new Thickness(0, 2, 0, 0);
            editor.PreviewTextInput += textBox_PreviewTextInput;
            editor.KeyDown += textBox_KeyDown;
            return editor;
        }
        /// <summary>
        /// Keeps a numeric cell editable as text such as "0.00". The decimal point itself is never
        /// inserted, because the text-input filter rejects it. Pressing '.' instead moves the caret
        /// just past the existing point. For example, in "12.50" the caret goes to index 3.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox _txtTextBox = (TextBox)sender;
            if (_txtTextBox != null)
            {
                // An empty editor is refilled with "0.00" and fully selected, and the key is not
                // examined further.
                if (string.IsNullOrEmpty(_txtTextBox.Text))
                {
                    _txtTextBox.Text = "0.00";
                    _txtTextBox.SelectAll();
                    return;
                }
                // `Convert.ToDecimal` throws a `FormatException` if the text is not a decimal
                // number. The Left and Right arrow keys are excluded, so the caret can still move
                // inside a zero value.
                if (Convert.ToDecimal(_txtTextBox.Text) == 0 && e.Key != Key.Left && e.Key != Key.Right)
                {
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        // Assigning a different value first means the following "0.00" is a real
                        // change of `Text`, even when the box already held "0.00".
                        _txtTextBox.Text = "0.01";
                        _txtTextBox.Text = "0.00";
                        if (_txtTextBox.Text.Contains("."))
                        {
                            int _index = _txtTextBox.Text.IndexOf('.');
                            _txtTextBox.SelectionStart = _index + 1;
                        }
                    }
                    else if (_txtTextBox.SelectionStart < _txtTextBox.Text.IndexOf('.'))
                    {
                        _txtTextBox.Text = "0.01";
                        _txtTextBox.Text = "0.00";
                        _txtTextBox.SelectAll();
                        return;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(_txtTextBox.Text) && Convert.ToDecimal(_txtTextBox.Text) != 0)
                    {
                        if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9
                            || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
                        {
                            // For a non-zero value, a digit typed while the selection includes
                            // ".00" first resets the text to "0.00" and selects it all.
                            if (!string.IsNullOrEmpty(_txtTextBox.SelectedText) && _txtTextBox.SelectedText.Contains(".00"))
                            {
                                _txtTextBox.Text = "0.01";
                                _txtTextBox.Text = "0.00";
                                _txtTextBox.SelectAll();
                                _txtTextBox.Text = _txtTextBox.Text;
                            }
                        }
                        if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                        {
                            if (_txtTextBox.Text.Contains("."))
                            {
                                int _index = _txtTextBox.Text.IndexOf('.');
                                _txtTextBox.SelectionStart = _index + 1;
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rejects any text composition containing a non-digit character, so the text box takes
        /// only 0–9 as typed input.
        /// </summary>
        private void textBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }        
        #endregion
    }
    /// <summary>
    /// Data grid that is fully controlled by code: the user cannot add, sort, resize or delete rows
    /// or columns. Selection works per cell or per row header.
    /// </summary>
    public class EntryDataGrid : DataGrid
    {
        #region Constructor
        public EntryDataGrid()
        {
            SnapsToDevicePixels = true;
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserSortColumns = false;//make datagrid column un sortable
            CanUserResizeRows = false;
            CanUserResizeColumns = false;
            CanUserDeleteRows = false;
            Background = new SolidColorBrush(Colors.Azure);
            Focusable = true;
            // Requests keyboard focus as soon as the grid is built. The `GotKeyboardFocus` handler
            // is attached only at the end of the constructor, so this first focus does not trigger
            // `BeginEdit`.
            Focus();
            SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;

            RowHeaderWidth = 45;
            RowHeight = 25;
            Padding = new Thickness(0, 0, 0, 0);

            // Font family, weight and size come from the logged-in session. An empty family keeps
            // the inherited font.
            string gridTextFont = LoginUserSessionForDataLib._appFontType, gridTextStyle = LoginUserSessionForDataLib._appFontStyle;
            int gridTextSize = LoginUserSessionForDataLib._appFontSize;

            if (!string.IsNullOrEmpty(gridTextFont))
            {
                this.FontFamily = new FontFamily(gridTextFont);
            }
            // Only "Bold", "UltraBold" and "Regular" are recognised. Any other style, including
            // null, falls back to `Normal`.
            if (gridTextStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
            else if (gridTextStyle == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (gridTextStyle == "Regular")
            {
                this.FontWeight = FontWeights.Regular;
            }
            else
            {
                this.FontWeight = FontWeights.Normal;
            }

            // Only sizes 13 and 14 are kept. Any other value, for example 16 or 0, becomes 12.
            if (gridTextSize == 13)
            {
                this.FontSize = gridTextSize;
            }
            else if(gridTextSize == 14)
            {
                this.FontSize = gridTextSize;
            }
            else
            {
                this.FontSize = 12;
            }
            
            // All three handlers call `BeginEdit`, so focusing the grid, loading a row or moving
            // the selection puts the current cell straight into edit mode.
            SelectedCellsChanged += EntryDataGrid_SelectedCellsChanged;
            LoadingRow += EntryDataGrid_LoadingRow;
            this.GotKeyboardFocus += EntryDataGrid_GotKeyboardFocus;
        }
        #endregion

        #region Event
        private void EntryDataGrid_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {            
            BeginEdit();
        }       
        #endregion


        private void EntryDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete && SelectionUnit== DataGridSelectionUnit.FullRow)
            {
                var source = ItemsSource as System.Collections.IList;

                var cell = CurrentCell;
                if (source.Count > 1)
                {
                    MessageBoxResult ans = MessageBox.Show("Are you sure, want to delete the Row?", "Message", MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (ans == MessageBoxResult.OK)
                    {
                        source.Remove(this.SelectedItem);

                        TellaDex.Helpers.DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(this, source.Count);
                        SelectionUnit = DataGridSelectionUnit.Cell;
                        MessageBox.Show("Row deleted successfully","Message");
                    }
                    else
                    {
                        e.Handled = true;
                    }
                    
                    
                    
                }
            }

        }
        #region Event
        private void EntryDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            BeginEdit();
        }
        private void EntryDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            BeginEdit();
        }        
        #endregion
    }
    /// <summary>
    /// Text column that cannot be edited. It is drawn on a vertical gradient, light gray at the top
    /// and bottom and alice blue at the middle, with black text.
    /// </summary>
    public class EntryDataGridReadOnlyTextColumn : EntryDataGridTextColumn
    {
        #region Property
        private LinearGradientBrush myBrush = new LinearGradientBrush();
        #endregion..Property

        #region Constructor
        public EntryDataGridReadOnlyTextColumn()
        {
            // `StartPoint` (0,0) and `EndPoint` (0,1) make the gradient run from top to bottom of
            // each cell. The stop offsets 0, 0.5 and 1 place the colours at the top, middle and
            // bottom.
            myBrush.StartPoint = new Point(0, 0);
            myBrush.EndPoint = new Point(0, 1);
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1));
            myBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));

            this.IsReadOnly = true;
            
            Setter background = new Setter();
            background.Property = TextBlock.BackgroundProperty;
            background.Value = myBrush;

            Setter foreground = new Setter();
            foreground.Property = TextBlock.ForegroundProperty;
            foreground.Value = Brushes.Black;

            Setter margin = new Setter();
            margin.Property = TextBlock.PaddingProperty;
            margin.Value = new Thickness(2, 2, 0, 1);
            this.ElementStyle = new Style(typeof(TextBlock));

            Style style = new Style(typeof(TextBlock));
            style.Setters.Add(background);
            style.Setters.Add(margin);
            style.Setters.Add(foreground);
            ElementStyle = style;

            ConfigTypeId = 3;

        }
        #endregion
    }
    /// <summary>
    /// Decimal text box limited to percentages. After each key is released, a value above 100 is
    /// replaced by "0.00".
    /// </summary>
    public class PercentageTextBox : DecimalTextBox
    {

        public PercentageTextBox()
        {
            this.PreviewKeyUp += PercentageTextBox_PreviewKeyUp;
        }

        private void PercentageTextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            TextBox _txtPercent = (TextBox)sender;
            Boolean validateNumber = _txtPercent.Text.All(char.IsNumber);

            // The limit is strict: 100 stays as it is, while 100.5 or 150 resets to "0.00". Text
            // that is not a number makes `Convert.ToDecimal` throw.
            if (!string.IsNullOrEmpty(_txtPercent.Text) && Convert.ToDecimal(_txtPercent.Text) > 100)
            {
                _txtPercent.Text = "0.00";
            }
        }
    }
    /// <summary>
    /// Wrap panel that always lays its children out left to right and never takes focus itself, so
    /// tabbing passes to its children.
    /// </summary>
    public class HorizontalWrapPanel : WrapPanel
    {
        #region Constructor
        public HorizontalWrapPanel()
        {
            this.Orientation = Orientation.Horizontal;
            this.Focusable = false;
        } 
        #endregion
    }
    /// <summary>
    /// Decimal column whose only addition is setting the inherited `ColumnType` to "Amount".
    /// </summary>
    public class EntryDataGridAmountColumn : EntryDataGridDecimalColumn
    {
        #region Constructor
        public EntryDataGridAmountColumn()
        {
            base.ColumnType = "Amount";
        }
        #endregion
    }
    #endregion
}
