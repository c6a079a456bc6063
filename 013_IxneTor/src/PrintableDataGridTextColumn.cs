/*
 * Builds a data grid text column whose header is a TextBlock with a context menu for opening the
 * column's properties or removing it. The constructor also fills in defaults on the column data it
 * receives, so the caller's object is changed. For numeric data types it forces right alignment,
 * marks the column as numeric and sets decimal places from session defaults.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace IxneTor
{
    public class PrintableDataGridTextColumn: DataGridTextColumn
    {
        public TextBlock lbl;
        public PrintableBodyColumnPropertiesData _columnPropertiesData;
        ContextMenu propertiesContextMenu;
        public MenuItem propertiesMenu;
        public MenuItem removeMenu;

        public PrintableDataGridTextColumn(PrintableBodyColumnPropertiesData data, string datatype)
        {
            // Context Menu for the Property Windo and to remove the current item
            propertiesContextMenu = new ContextMenu();
            propertiesMenu = new MenuItem();
            propertiesMenu.Name = "Properties";
            propertiesMenu.Header = "Column Properties";

            removeMenu = new MenuItem();
            removeMenu.Name = "Remove";
            removeMenu.Header = "Remove Column";

            propertiesContextMenu.Items.Add(propertiesMenu);
            propertiesContextMenu.Items.Add(removeMenu);

            lbl = new TextBlock();

            // Formula columns are named by FormulaName. WPF requires a valid element name here, or
            // setting Name throws.
            if (data.IsFormula)
                lbl.Name = data.FormulaName;
            else
                lbl.Name = data.Name;
            lbl.Text = data.Caption;
            lbl.ContextMenu = propertiesContextMenu;
            lbl.ContextMenu.Background = Brushes.LightYellow;
            this.Header = lbl;

            if (datatype.Equals(CalroVio.Enums.FDataTypes.Quantity.ToString())||
                datatype.Equals(CalroVio.Enums.FDataTypes.Rate.ToString())||
                datatype.Equals(CalroVio.Enums.FDataTypes.Amount.ToString())||
                datatype.Equals(CalroVio.Enums.FDataTypes.Numeric.ToString()))
            {
                // Empty or "Left" becomes "Right"; any other alignment, such as "Center", is left
                // as it is.
                if (string.IsNullOrEmpty(data.Alignment))
                    data.Alignment = "Right";
                else if (data.Alignment.Equals("Left"))
                    data.Alignment = "Right";

                data.ColumnType = "NumericColumn";

                // An existing DecimalPlaces is kept. Only an empty one is taken from the session
                // default for its type, and plain Numeric gets "2".
                if (string.IsNullOrEmpty(data.DecimalPlaces))
                {
                    if (datatype.Equals(CalroVio.Enums.FDataTypes.Quantity.ToString()))
                        data.DecimalPlaces = CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                    else if (datatype.Equals(CalroVio.Enums.FDataTypes.Rate.ToString()))
                        data.DecimalPlaces = CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString();
                    else if (datatype.Equals(CalroVio.Enums.FDataTypes.Amount.ToString()))
                        data.DecimalPlaces = CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                    else
                        data.DecimalPlaces = "2";
                }
            }
            this._columnPropertiesData = data;
            // The menu's Tag points back to this column, so a menu-item handler can find which
            // column it belongs to.
            propertiesContextMenu.Tag = this;
        }
    }
}
