/*
 * Supplies a WPF DataGrid text column that aligns, pads and pre-fills its display and edit
 * elements by BndMemDataTypeId. It also carries layout and configuration properties for the
 * surrounding grid. The two Generate overrides pass the base TextBlock or TextBox to the public
 * ApplyRowContent methods, which style the element by data type; the edit path also attaches the
 * PreviewTextInput, KeyDown and Loaded handlers. Those handlers read BndMemDataTypeId when they
 * fire. PreviewTextInput rejects non-digit characters, KeyDown steers the caret around the decimal
 * point and resets zero values, and the Loaded handlers fill empty numeric cells with a zero
 * formatted to the session's amount decimal places.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio.Enums;
using DataTypeEnum = CalroVio.Enums.DataType;

namespace TeltaZa.ControlFactory
{
	/// <summary>
	/// Number, Quntity, Amount and Rate ids get right alignment and zero placeholders, while Text
	/// and 0 get left alignment. Any other id leaves the base elements without data-type styling,
	/// though the editor still receives the handlers.
	/// </summary>
	public class EntryDataGridMultiTextColumn: DataGridTextColumn, INotifyPropertyChanged
	{
		private int columnTypeId = 0;
		private string columnType = string.Empty;
		private string dataType = string.Empty;
		private bool isConfigable = true;
		private int rNoPosition;
		private string designName = string.Empty;
		private double designWidth = 100;
		/// <summary>
		/// Backing value for BndMemDataTypeId; every styling branch treats 0 the same as Text.
		/// </summary>
		private int bndMemDataTypeId = 0;
		private double textBoxWidth=75;
		private string buttonContent = "C";

		private bool popupOpen = false;

		private int configTypeId = 0;

		private string bindingMember = string.Empty;
		private int typeId = 0;
		private Object tag = null;

        /// <summary>
        /// Starts with an empty handler, so raising the event works before anything subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public EntryDataGridMultiTextColumn()
			: base()
		{ 
			// Keeps user resizing of the column between 50 and 500 device-independent pixels.
			this.MinWidth = 50;
			this.MaxWidth = 500;

			// No object initializer or setter can have run yet, so the field still holds 0 here
			// and the Text padding style is the one applied at construction.
			if (this.BndMemDataTypeId == (int)DataTypeEnum.Text || this.BndMemDataTypeId == 0)
			{
				Setter setter = new Setter();
				setter.Property = TextBlock.PaddingProperty;
				setter.Value = new Thickness(4, 2, 0, 1);

				Style style = new Style(typeof(TextBlock));
				style.Setters.Add(setter);

				this.ElementStyle = style;
			}
			else if (this.BndMemDataTypeId == (int)DataTypeEnum.Number)
			{
				// Right alignment plus a 2-pixel right pad keeps digits lined up on the cell's
				// right edge.
				Setter setter = new Setter();
				setter.Property = TextBlock.TextAlignmentProperty;
				setter.Value = TextAlignment.Right;

				Setter padding = new Setter();
				padding.Property = TextBlock.PaddingProperty;
				padding.Value = new Thickness(0, 2, 2, 0);

				Style style = new Style(typeof(TextBlock));
				style.Setters.Add(setter);
				style.Setters.Add(padding);

				this.ElementStyle = style;
			}
			else if (this.BndMemDataTypeId == (int)DataTypeEnum.Quntity || this.BndMemDataTypeId == (int)DataTypeEnum.Amount ||
			         this.BndMemDataTypeId == (int)DataTypeEnum.Rate)
			{
				Setter setter = new Setter();
				setter.Property = TextBlock.TextAlignmentProperty;
				setter.Value = TextAlignment.Right;

				Setter padding = new Setter();
				padding.Property = TextBlock.PaddingProperty;
				padding.Value = new Thickness(0, 2, 2, 0);

				Style style = new Style(typeof(TextBlock));
				style.Setters.Add(setter);
				style.Setters.Add(padding);

				this.ElementStyle = style;
			}
        }


        /// <summary>
        /// The work is done in the public method, which returns the typed TextBox.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
		    return ApplyRowContentForGenerateEditingElement(cell, dataItem);
		}

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            return ApplyRowContentForGenerateElement(cell, dataItem);
        }

        /// <summary>
        /// Takes the TextBox built by the base column, which carries the column's Binding when one
        /// is set, and restyles it by BndMemDataTypeId.
        /// </summary>
        public TextBox ApplyRowContentForGenerateEditingElement(DataGridCell cell, object dataItem)
        {
            TextBox txtBox = (TextBox)base.GenerateEditingElement(cell, dataItem);

            if (this.BndMemDataTypeId == (int)DataTypeEnum.Text || this.BndMemDataTypeId == 0)
            {
                txtBox.Padding = new Thickness(2, 2, 1, 0);
                txtBox.TextAlignment = TextAlignment.Left;
				txtBox.VerticalContentAlignment = VerticalAlignment.Stretch;
                txtBox.VerticalAlignment = VerticalAlignment.Stretch;
            }
            else if (this.BndMemDataTypeId == (int)DataTypeEnum.Number)
            {
                // The placeholder is written only when Text has no binding, so a bound value is
                // never overwritten by it.
                if (BindingOperations.GetBindingExpression(txtBox, TextBox.TextProperty) == null)
                    txtBox.Text = "0";
                txtBox.TextAlignment = TextAlignment.Right;
				txtBox.VerticalContentAlignment = VerticalAlignment.Stretch;
				txtBox.VerticalAlignment = VerticalAlignment.Stretch;
                txtBox.Padding = new Thickness(0, 2, 0, 0);
            }
            else if (this.BndMemDataTypeId == (int)DataTypeEnum.Quntity || this.BndMemDataTypeId == (int)DataTypeEnum.Amount ||
                     this.BndMemDataTypeId == (int)DataTypeEnum.Rate)
            {
                if (BindingOperations.GetBindingExpression(txtBox, TextBox.TextProperty) == null)
                    txtBox.Text = "0.00";
                txtBox.TextAlignment = TextAlignment.Right;
				txtBox.VerticalContentAlignment = VerticalAlignment.Stretch;
				txtBox.VerticalAlignment = VerticalAlignment.Stretch;
                txtBox.Padding = new Thickness(0, 2, 0, 0);
            }
            // Handlers are attached to each newly generated TextBox and check BndMemDataTypeId at
            // the time they fire, not at the time they are attached.
            txtBox.PreviewTextInput += textBox_PreviewTextInput;
            txtBox.KeyDown += textBox_KeyDown;
            txtBox.Loaded += textBox_Loaded;

            return txtBox;
        }

        public TextBlock ApplyRowContentForGenerateElement(DataGridCell cell, object dataItem)
        {
            // Mirrors the editing path for the read-only TextBlock, using the same per-type
            // alignment and zero placeholders.
            TextBlock txtBlock = (TextBlock)base.GenerateElement(cell, dataItem);
            if (this.BndMemDataTypeId == (int)DataTypeEnum.Text || this.BndMemDataTypeId == 0)
            {
                txtBlock.Padding = new Thickness(2, 2, 1, 0);
                txtBlock.TextAlignment = TextAlignment.Left;
                txtBlock.VerticalAlignment = VerticalAlignment.Stretch;
            }
            else if (this.BndMemDataTypeId == (int)DataTypeEnum.Number)
            {
                if (BindingOperations.GetBindingExpression(txtBlock, TextBlock.TextProperty) == null)
                    txtBlock.Text = "0";
                txtBlock.TextAlignment = TextAlignment.Right;
                txtBlock.VerticalAlignment = VerticalAlignment.Stretch;
                txtBlock.Padding = new Thickness(0, 2, 0, 0);
            }
            else if (this.BndMemDataTypeId == (int)DataTypeEnum.Quntity || this.BndMemDataTypeId == (int)DataTypeEnum.Amount ||
                     this.BndMemDataTypeId == (int)DataTypeEnum.Rate)
            {
                if (BindingOperations.GetBindingExpression(txtBlock, TextBlock.TextProperty) == null)
                    txtBlock.Text = "0.00";
                txtBlock.TextAlignment = TextAlignment.Right;
                txtBlock.VerticalAlignment = VerticalAlignment.Stretch;
                txtBlock.Padding = new Thickness(0, 2, 0, 0);
            }
            // A TextBlock takes no typed input, so only Loaded is hooked.
            txtBlock.Loaded += textBlock_Loaded;

            return txtBlock;
        }

        /// <summary>
        /// Fills a display cell that is still empty once it is loaded. For example, a Number cell
        /// shows 0, and an Amount cell shows 0.000 when _amountDecimalPlaces is 3.
        /// </summary>
        private void textBlock_Loaded(object sender, RoutedEventArgs e)
        {
            TextBlock txtBlock = (TextBlock)sender;
            if (txtBlock == null) return;

            if (string.IsNullOrEmpty(txtBlock.Text))
            {
                if (this.BndMemDataTypeId == (int)DataTypeEnum.Number)
                {
                    txtBlock.Text = "0";
                }
                else if (this.BndMemDataTypeId == (int)DataTypeEnum.Quntity ||
                         this.BndMemDataTypeId == (int)DataTypeEnum.Amount ||
                         this.BndMemDataTypeId == (int)DataTypeEnum.Rate)
                {
                    // The literal is parsed back so it can be re-rendered with the N specifier,
                    // which applies group separators and the session's decimal places.
                    txtBlock.Text = "0.00";
                    decimal myAmount;
                    if (decimal.TryParse(txtBlock.Text, out myAmount))
                    {
                        txtBlock.Text =
                            myAmount.ToString("N" + LoginUserSessionForDataLib._amountDecimalPlaces);

                    }
                }
            }
        }

        /// <summary>
        /// Performs the same fill as textBlock_Loaded for the editor, then selects all so the first
        /// typed digit replaces the zero.
        /// </summary>
        private void textBox_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            if (txtBox == null) return;
            
            if (string.IsNullOrEmpty(txtBox.Text))
            {
                if (this.BndMemDataTypeId == (int) DataTypeEnum.Number)
                {
                    txtBox.Text = "0";
                    txtBox.SelectAll();
                }
                else if (this.BndMemDataTypeId == (int)DataTypeEnum.Quntity ||
                    this.BndMemDataTypeId == (int)DataTypeEnum.Amount ||
                    this.BndMemDataTypeId == (int)DataTypeEnum.Rate)
                {
                    txtBox.Text = "0.00";
                    decimal myAmount;
                    if (decimal.TryParse(txtBox.Text, out myAmount))
                    {
                        txtBox.Text =
                            myAmount.ToString("N" + LoginUserSessionForDataLib._amountDecimalPlaces);
                        txtBox.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the typed character reaches PreviewTextInput. For Number columns, the numpad
        /// decimal key only moves the caret one place right, and the character it produces is then
        /// dropped as a non-digit.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.BndMemDataTypeId == (int)DataTypeEnum.Number)
            {
                if (e.Key == Key.Decimal)
                {
                    (sender as TextBox).SelectionStart = (sender as TextBox).SelectionStart + 1; ;
                    return;
                }
            }
            else if (this.BndMemDataTypeId == (int)DataTypeEnum.Quntity ||
                     this.BndMemDataTypeId == (int)DataTypeEnum.Amount ||
                     this.BndMemDataTypeId == (int)DataTypeEnum.Rate)
            {
                TextBox txtBox = (TextBox)sender;
                if (txtBox == null) return;

                // An emptied box is refilled with 0.00 and selected, so typing starts over a zero
                // value.
                if (string.IsNullOrEmpty(txtBox.Text))
                {
                    txtBox.Text = "0.00";
                    txtBox.SelectAll();
                    return;
                }

                // Text that is not a number takes neither branch below. Left and
                // Right are excluded so the caret can move through a zero value without resetting
                // it.
                decimal currentValue;
                bool isNumber = decimal.TryParse(txtBox.Text, out currentValue);
                if (isNumber && currentValue == 0 &&
                    e.Key != Key.Left && e.Key != Key.Right)
                {
                    // Pressing the decimal point on a zero value resets the text to 0.00 and puts
                    // the caret just after the point, so the next digits fill the fraction. For
                    // example, 0 becomes 0.00 with the caret at index 2.
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        // Writing 0.01 first makes the following assignment a real change even
                        // when the box already reads 0.00.
                        txtBox.Text = "0.01";
                        txtBox.Text = "0.00";
                        if (txtBox.Text.Contains("."))
                        {
                            var find_index = txtBox.Text.IndexOf('.');
                            txtBox.SelectionStart = find_index + 1;
                        }
                    }
                    else
                    {
                        // Any other key pressed left of the point selects the whole 0.00, so a
                        // typed digit replaces it: with the caret at 0, typing 5 gives 5. If the
                        // text has no point, IndexOf returns -1 and nothing is reset.
                        if (txtBox.SelectionStart < txtBox.Text.IndexOf('.'))
                        {
                            txtBox.Text = "0.01";
                            txtBox.Text = "0.00";
                            txtBox.SelectAll();
                        }
                    }
                }
                else if (isNumber && currentValue != 0)
                {
                    if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 ||
                        e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 ||
                        e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 ||
                        e.Key == Key.D9 || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 ||
                        e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 ||
                        e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 ||
                        e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
                    {
                        // A digit typed while the selection covers .00 resets the box and selects
                        // all, so the digit replaces the whole value: 12.00 with .00 selected plus
                        // 7 gives 7.
                        if (!string.IsNullOrEmpty(txtBox.SelectedText) && txtBox.SelectedText.Contains(".00"))
                        {
                            txtBox.Text = "0.01";
                            txtBox.Text = "0.00";
                            txtBox.SelectAll();
                            txtBox.Text = txtBox.Text;
                        }
                    }
                    // For a non-zero value, the decimal key only jumps the caret past the existing
                    // point, and no second point is typed. For example, in 12.50 the point is at
                    // index 2, so the caret moves to 3.
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        if (txtBox.Text.Contains("."))
                        {
                            var find_index = txtBox.Text.IndexOf('.');
                            txtBox.SelectionStart = find_index + 1; ;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks as handled any input text containing a non-digit, so points, minus signs, spaces
        /// and letters never reach a numeric cell by typing. The fraction is reached only through
        /// KeyDown moving the caret.
        /// </summary>
        private void textBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (this.BndMemDataTypeId == (int)DataTypeEnum.Number ||
                this.BndMemDataTypeId == (int)DataTypeEnum.Quntity ||
                this.BndMemDataTypeId == (int)DataTypeEnum.Amount ||
                this.BndMemDataTypeId == (int)DataTypeEnum.Rate)
            {
                Regex regex = new Regex("[^0-9]+");
                e.Handled = regex.IsMatch(e.Text);
            }
        }

		/// <summary>
		/// Raises PropertyChanged when set, as do BndMemDataTypeId, ButtonContent, PopupOpen and
		/// BindingMember.
		/// </summary>
		public int ColumnTypeId
		{
			get { return columnTypeId; } 
			set { 
				columnTypeId = value;
				FirePropertyChanged("ColumnTypeId");
			} 
		}

		/// <summary>
		/// Elements already generated keep the alignment they were given, but their handlers use
		/// the new value on their next event.
		/// </summary>
		public int BndMemDataTypeId
		{
			get { return bndMemDataTypeId; } 
			set {
				bndMemDataTypeId = value;
				FirePropertyChanged("BndMemDataTypeId");
			} 
		}


		/// <summary>
		/// This and the other one-line properties only store their value and raise no
		/// PropertyChanged, so bindings to them do not see later changes.
		/// </summary>
		public string ColumnType { get { return this.columnType; } set { this.columnType = value; } }

		public string DataType { get { return this.dataType; } set { this.dataType = value; } }
		
		public bool IsConfigurable { get { return this.isConfigable; } set { this.isConfigable = value; } }
		
		public int RNoPosition { get { return this.rNoPosition; } set { this.rNoPosition = value; } }
		
		public string DesignName { get { return this.designName; } set { this.designName = value; } }
		
		public double DesignWidth { get { return this.designWidth; } set { this.designWidth = value; } }

		public double TextBoxWidth { get { return this.textBoxWidth; } set { this.textBoxWidth = value; } }

		public string ButtonContent { 
			get { return this.buttonContent; } 
			set { 
				this.buttonContent = value;
				FirePropertyChanged("ButtonContent");
			} 
		}


		public bool PopupOpen
		{
			get { return this.popupOpen; }
			set { this.popupOpen = value;
				FirePropertyChanged("PopupOpen");
			}
		}

		public int ConfigTypeId { get { return this.configTypeId; } set { this.configTypeId = value; } }

		public string BindingMember {
			get { return this.bindingMember; }
			set { this.bindingMember = value;
				FirePropertyChanged("BindingMember");
			}
		}

		public int TypeId { get { return this.typeId; } set { this.typeId = value; } }
		public Object Tag { get { return this.tag; } set { this.tag = value; } }

        #region INotifyPropertyChangedImplementation

        /// <summary>
        /// Raises PropertyChanged for the given property name.
        /// </summary>
	    private void FirePropertyChanged(string propertyName)
	    {
	        // Empty names are skipped, so no notification is raised without a property name.
	        if ((PropertyChanged != null) && (!string.IsNullOrEmpty(propertyName)))
	        {
	            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
	        }
	    }

	    #endregion
	}
}
