using System.Reflection;
using System.Windows.Controls;

namespace IxneTor
{
    /// <summary>
    /// Edits the page size, margins and border lines on a copy (_data), which the caller takes
    /// over when the window closes with OK.
    /// </summary>
    public partial class PagePropertiesWindow : UserControl
    {
        public PrintingCustomWindow cwin;

        public PagePropertiesData _data;

        public PagePropertiesWindow(PagePropertiesData data)
        {
            InitializeComponent();
            _data = new PagePropertiesData();
            foreach (PropertyInfo property in typeof(PagePropertiesData).GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                {
                    property.SetValue(_data, property.GetValue(data));
                }
            }
            spPage.DataContext = _data;
            cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Page Properties");
            cwin.Width = 300;
            cwin.Height = 420;
        }
    }
}
