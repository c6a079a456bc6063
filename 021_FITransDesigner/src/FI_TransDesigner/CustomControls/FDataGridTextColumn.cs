/*
 * Plain text DataGrid column built from TransColumnPropertiesData, taking its header and width
 * from the data, with no custom editor or input handling. Read-only columns get the gray gradient
 * with black text, are marked IsReadOnly and have unfocusable cells. Editable columns only get
 * display padding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CalroVio.Enums;

namespace FI_TransDesigner.CustomControls
{
    public class FDataGridTextColumn : DataGridTextColumn
    {
        public FDataGridTextColumn(CalveRel.Constants.TransColumnPropertiesData columnData)
        {
            // Only an exactly empty caption falls back to ColumnName; a null caption is used as it
            // is.
            this.Header = columnData.Caption == string.Empty ? columnData.ColumnName : columnData.Caption;
            // A width of zero or less keeps the default width.
            if (columnData.Width > 0)
                this.Width = columnData.Width;

            // Light gray at top and bottom with AliceBlue in the middle; this brush is used only
            // when the column is read-only.
            LinearGradientBrush myBrush = new LinearGradientBrush();
            myBrush.StartPoint = new Point(0, 0);
            myBrush.EndPoint = new Point(0, 1);
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1.0));
            myBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));

            #region TextBlock Style Properties
            Setter sForeColor = new Setter();
            sForeColor.Property = System.Windows.Controls.TextBlock.ForegroundProperty;
            sForeColor.Value = System.Windows.Media.Brushes.Black;

            Setter sBackColor = new Setter();
            sBackColor.Property = System.Windows.Controls.TextBlock.BackgroundProperty;
            sBackColor.Value = myBrush;


            Setter sPadding = new Setter();
            sPadding.Property = System.Windows.Controls.TextBlock.PaddingProperty;
            sPadding.Value = new System.Windows.Thickness(0, 2, 2, 0);

            Style txtBlockStyle = new Style();
            txtBlockStyle.TargetType = typeof(System.Windows.Controls.TextBlock);
            // There is no alignment setter, so text keeps the TextBlock's default left alignment,
            // unlike the numeric columns.
            txtBlockStyle.Setters.Add(sPadding);
            if (columnData.IsReadOnly)
            {
                txtBlockStyle.Setters.Add(sBackColor);
                txtBlockStyle.Setters.Add(sForeColor);
                // Blocks editing on top of the display styling; the cell style below also stops
                // the cell from taking focus.
                this.IsReadOnly = true;
            }
            this.ElementStyle = txtBlockStyle;

            #endregion
            #region DataGridCell of the Read-Only DataGrid column. Cell will be disabled for focus.
            if (columnData.IsReadOnly)
            {
                Style CellStyle = new Style();
                CellStyle.TargetType = typeof(System.Windows.Controls.DataGridCell);
                CellStyle.Setters.Add(new Setter(DataGridCell.FocusableProperty, false));
                this.CellStyle = CellStyle;
            }
            #endregion

        }
    }

}
