/*
 * Defines a DataGrid text column that only pads its display and edit elements. It carries the same
 * layout and configuration properties as EntryDataGridMultiTextColumn, but has no data-type
 * alignment, zero placeholders or input handling. Of those properties, ColumnTypeId,
 * ButtonContent, PopupOpen and BindingMember raise PropertyChanged when set, while the rest simply
 * store their value.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;

namespace TeltaZa.ControlFactory
{
	public class EntryDataGridTextColumn: DataGridTextColumn, INotifyPropertyChanged
	{
		private int columnTypeId = 0;
		private string columnType = string.Empty;
		private string dataType = string.Empty;
		private bool isConfigable = true;
		private int rNoPosition;
		private string designName = string.Empty;
		private double designWidth = 100;
		private double textBoxWidth=75;
		private string buttonContent = "C";

		private bool popupOpen = false;

		private int configTypeId = 0;

		private string bindingMember = string.Empty;
	    private int typeId = 0;
	    private Object tag = null;


	    public EntryDataGridTextColumn()
            : base()
		{ 
			// Keeps the width between 50 and 500.
			this.MinWidth = 50;
			this.MaxWidth = 500;

			// Every display TextBlock gets a 4,2,0,1 padding through this element style.
			Setter setter = new Setter();
			setter.Property = TextBlock.PaddingProperty;
			setter.Value = new Thickness(4, 2, 0, 1);

			Style style = new Style(typeof(TextBlock));
			style.Setters.Add(setter);

			this.ElementStyle = style;

		}


        

		/// <summary>
		/// Only the padding of the base TextBox is changed; it keeps whatever Binding the base
		/// column applied.
		/// </summary>
		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			TextBox txtBox = (TextBox)base.GenerateEditingElement(cell, dataItem);
			txtBox.Padding = new Thickness(2, 2, 1, 0);

			return txtBox;
		
		}


		public string ColumnType { get { return this.columnType; } set { this.columnType = value; } }

		public int ColumnTypeId
		{
			get { return columnTypeId; } 
			set { 
				columnTypeId = value;
				FirePropertyChanged("ColumnTypeId");
			} 
		}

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
	        // The event declared below has no initial handler, so it stays null until something
	        // subscribes, and this check skips raising it then. Empty property names are skipped
	        // as well.
	        if ((PropertyChanged != null) && (!string.IsNullOrEmpty(propertyName)))
	        {
	            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
	        }
	    }

	    public event PropertyChangedEventHandler PropertyChanged;

        #endregion

    }
}
