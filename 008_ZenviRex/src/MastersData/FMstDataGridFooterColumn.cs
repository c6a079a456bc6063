/*
 * Builds a read-only, right-aligned DataGrid text column from one column's properties. Its cells
 * show black text over a vertical gray, AliceBlue and gray gradient.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZenviRex.MastersData;

namespace ZenviRex.MastersData
{
    public class FMstDataGridFooterColumn : DataGridTextColumn
    {
        /// <summary>
        /// Each column instance gets one brush, and every cell shares it through the element style.
        /// </summary>
        LinearGradientBrush myBrush = new LinearGradientBrush();
        public FMstDataGridFooterColumn(FMstColumnPropertiesData columnData)
        {
            // An empty Caption falls back to ColumnName. A null Caption does not equal
            // string.Empty, so it is used as is.
            Header = (columnData.Caption == string.Empty) ? columnData.ColumnName : columnData.Caption;
            // Width is set only when it is positive, so zero or a negative value keeps the
            // column's default width.
            if (columnData.Width > 0)
                Width = columnData.Width;
            // StartPoint (0,0) to EndPoint (0,1) runs the gradient top to bottom. LightGray sits
            // at both ends (offsets 0.0 and 1.0) and AliceBlue at the middle (0.5).
            myBrush.StartPoint = new Point(0, 0);
            myBrush.EndPoint = new Point(0, 1);
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1.0));
            myBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));
            IsReadOnly = true;

            Setter setter = new Setter();
            setter.Property = TextBlock.TextAlignmentProperty;
            setter.Value = TextAlignment.Right;


            Setter setter2 = new Setter();
            setter2.Property = TextBlock.PaddingProperty;
            // Thickness(0, 2, 2, 1) pads left 0, top 2, right 2 and bottom 1.
            setter2.Value = new Thickness(0, 2, 2, 1);

            Setter setter3 = new Setter();
            setter3.Property = TextBlock.BackgroundProperty;
            setter3.Value = myBrush;

            Setter setter4 = new Setter();
            setter4.Property = TextBlock.ForegroundProperty;
            setter4.Value = Brushes.Black;


            ElementStyle = new Style(typeof(TextBlock));

            Style setter5 = new Style(typeof(TextBlock));
            setter5.Setters.Add(setter);
            setter5.Setters.Add(setter3);
            setter5.Setters.Add(setter2);
            setter5.Setters.Add(setter4);

            this.ElementStyle = setter5;
        }



    }
}
