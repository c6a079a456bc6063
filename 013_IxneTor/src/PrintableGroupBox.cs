/*
 * A group box drawn with a black border whose thickness is given for each side; the parameterless
 * constructor keeps the default border.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace IxneTor
{
    public class PrintableGroupBox: GroupBox
    {
        public PrintableGroupBox()
        {
        }

        public PrintableGroupBox(XElement xdata, double left, double top, double right, double bottom)
        {
            this.BorderThickness = new System.Windows.Thickness(left, top, right, bottom);
            this.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Black);
        }
    }
}
