/*
 * Defines a read-only grid column that shows values right-aligned in black over a vertical
 * gradient of light gray at the edges and light blue in the middle. GenerateElement records the
 * column's width in a field, and PrepareCellForEdit later sizes the editing text box from that
 * field, so the recorded value is only as current as the last display cell generated.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;


namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Customised ReadOnly decimal column datagrid
    /// </summary>
    public class EntryDataGridReadOnlyQtyColumn : EntryDataGridTextColumn
    {
        #region "Class Members"

        /// <summary>
        /// Last width captured from a display cell; 0 before any cell has been generated.
        /// </summary>
        private double ColumnWidth = 0;

        /// <summary>
        /// Runs vertically from point (0,0) to (0,1), with gray stops at offsets 0 and 1 and
        /// AliceBlue at 0.5.
        /// </summary>
        private LinearGradientBrush myBrush = new LinearGradientBrush();

        #endregion

        #region "Constructors"

        public EntryDataGridReadOnlyQtyColumn()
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
            // Value gives pixels only when the column width is absolute; a star or auto width
            // yields its raw factor instead.
            ColumnWidth = cell.Column.Width.Value;
            return base.GenerateElement(cell, dataItem);
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {


            TextBox originTypeEditRule = editingElement as TextBox;

            if (originTypeEditRule != null)
            {

                // The box fills its cell but keeps its text on the right, as the display style
                // does.
                originTypeEditRule.HorizontalAlignment = HorizontalAlignment.Stretch;
                originTypeEditRule.HorizontalContentAlignment = HorizontalAlignment.Right;
                originTypeEditRule.Width = ColumnWidth;
            }
            return base.PrepareCellForEdit(editingElement, editingEventArgs);
        }
        #endregion

    }
}
