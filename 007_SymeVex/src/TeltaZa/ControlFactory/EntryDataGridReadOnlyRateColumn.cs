/*
 * Defines a read-only grid column with right-aligned black text on a vertical gray and light blue
 * gradient. Each generated display cell stores the column's width, and preparing a cell for edit
 * applies that stored width, extra padding and right alignment to the editing text box.
 * GenerateElement therefore has to run before PrepareCellForEdit for the width to be other than 0.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;


namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Customised ReadOnly decimal column datagrid
    /// </summary>
    public class EntryDataGridReadOnlyRateColumn : EntryDataGridTextColumn
    {
        #region "Class Members"

        /// <summary>
        /// Shared between the two overrides below; it starts at 0 and is overwritten on every
        /// generated display cell.
        /// </summary>
        private double ColumnWidth = 0;

        /// <summary>
        /// Vertical gradient: gray at top and bottom, AliceBlue at the halfway stop.
        /// </summary>
        private LinearGradientBrush myBrush = new LinearGradientBrush();

        #endregion

        #region "Constructors"

        public EntryDataGridReadOnlyRateColumn()
        {
            myBrush.StartPoint = new Point(0, 0);
            myBrush.EndPoint = new Point(0, 1);
            myBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.LightGray, 1));
            myBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.AliceBlue, 0.5));
            myBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.LightGray, 0));

            this.IsReadOnly = true;

            Setter objSetter = new Setter();
            objSetter.Property = TextBlock.TextAlignmentProperty;
            objSetter.Value = TextAlignment.Right;

            Setter pSetter = new Setter();
            pSetter.Property = TextBlock.PaddingProperty;
            pSetter.Value = new Thickness(0, 2, 2, 1);

            Setter certainBlockSetter = new Setter();
            certainBlockSetter.Property = TextBlock.BackgroundProperty;
            certainBlockSetter.Value = myBrush;

            Setter fSetter = new Setter();
            fSetter.Property = TextBlock.ForegroundProperty;
            fSetter.Value = Brushes.Black;

            this.ElementStyle = new Style(typeof(TextBlock));
            Style style = new Style(typeof(TextBlock));
            style.Setters.Add(objSetter);
            style.Setters.Add(certainBlockSetter);
            style.Setters.Add(pSetter);
            style.Setters.Add(fSetter);
            this.ElementStyle = style;



            ConfigTypeId = (int)CalroVio.TypeEnums.EnumConfigTypes.NoConfig;
        }

        #endregion

        #region "Methods"

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // For an absolute width this is pixels; for a star width such as 3* it would be 3.
            ColumnWidth = cell.Column.Width.Value;
            return base.GenerateElement(cell, dataItem);
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {


            TextBox originTypeEditRule = editingElement as TextBox;

            if (originTypeEditRule != null)
            {

                // Right-aligns the edited text and pads it by 2 on the right, close to the display
                // padding of 0,2,2,1.
                originTypeEditRule.HorizontalAlignment = HorizontalAlignment.Stretch;
                originTypeEditRule.HorizontalContentAlignment = HorizontalAlignment.Right;
                originTypeEditRule.Padding = new Thickness(0, 2, 2, 0);
                originTypeEditRule.Width = ColumnWidth;
            }
            return base.PrepareCellForEdit(editingElement, editingEventArgs);
        }
        #endregion

    }
}
