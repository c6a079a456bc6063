// Stand-in for DevExpress (no maker source): conditional formatting rules, kept as data.
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.ConditionalFormatting
{
    public class Format : DependencyObject
    {
        public FontWeight FontWeight { get; set; }
        public Brush Foreground { get; set; }
        public Brush Background { get; set; }
    }

    public class FormatCondition : DependencyObject
    {
        public string Expression { get; set; }
        public string FieldName { get; set; }
        public Format Format { get; set; }
    }
}
