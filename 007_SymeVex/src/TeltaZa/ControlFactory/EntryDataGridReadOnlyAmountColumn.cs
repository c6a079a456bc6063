/*
 * Defines a read-only grid column that shows values right-aligned in black on a vertical gray,
 * light blue, gray gradient. The column width is captured whenever a display cell is generated. It
 * is then applied to the text box when a cell is prepared for editing, so the two overrides share
 * the ColumnWidth field and the capture has to happen first.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;


namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Inherited readonly datagrid right aligned decimalcolumn
    /// </summary>
    public class EntryDataGridReadOnlyAmountColumn : EntryDataGridTextColumn
    {
        #region "Class Members"

        /// <summary>
        /// Holds the last captured column width; it stays 0 until GenerateElement has run at least
        /// once.
        /// </summary>
        private double ColumnWidth = 0;

        /// <summary>
        /// Painted top to bottom: light gray at both edges and light blue at the middle, offset
        /// 0.5.
        /// </summary>
        private LinearGradientBrush myBrush = new LinearGradientBrush();

        #endregion

        #region "Constructors"

        public EntryDataGridReadOnlyAmountColumn()
        {

            myBrush.StartPoint = new Point(0, 0);
            myBrush.EndPoint = new Point(0, 1);
            myBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.LightGray, 1));
            myBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.AliceBlue, 0.5));
            myBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.LightGray, 0));


            this.IsReadOnly = true;

            Setter textAlignmentSetter = new Setter();
            textAlignmentSetter.Property = TextBlock.TextAlignmentProperty;
            textAlignmentSetter.Value = TextAlignment.Right;

            Setter paddingSetter = new Setter();
            paddingSetter.Property = TextBlock.PaddingProperty;
            paddingSetter.Value = new Thickness(0, 2, 2, 1);

            Setter certainBlockSetter = new Setter();
            certainBlockSetter.Property = TextBlock.BackgroundProperty;
            certainBlockSetter.Value = myBrush;

            Setter foregroundSetter = new Setter();
            foregroundSetter.Property = TextBlock.ForegroundProperty;
            foregroundSetter.Value = Brushes.Black;

            this.ElementStyle = new Style(typeof(TextBlock));
            Style style = new Style(typeof(TextBlock));
            style.Setters.Add(textAlignmentSetter);
            style.Setters.Add(certainBlockSetter);
            style.Setters.Add(paddingSetter);
            style.Setters.Add(foregroundSetter);
            this.ElementStyle = style;


            ConfigTypeId = (int)CalroVio.TypeEnums.EnumConfigTypes.NoConfig;
        }

        #endregion

        #region "Methods"

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // Width.Value is the raw number of the DataGridLength, which is a pixel count only for
            // absolute widths; for a star width such as 2* it would be 2.
            ColumnWidth = cell.Column.Width.Value;
            return base.GenerateElement(cell, dataItem);
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {


            TextBox originTypeEditRule = editingElement as TextBox;

            if (originTypeEditRule != null)
            {

                // Stretching the box while keeping its content right-aligned matches the
                // right-aligned display style.
                originTypeEditRule.HorizontalAlignment = HorizontalAlignment.Stretch;
                originTypeEditRule.HorizontalContentAlignment = HorizontalAlignment.Right;
                originTypeEditRule.Width = ColumnWidth;
            }
            return base.PrepareCellForEdit(editingElement, editingEventArgs);
        }
        #endregion

    }
}
