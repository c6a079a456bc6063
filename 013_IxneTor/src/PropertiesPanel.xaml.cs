using System.Windows.Controls;

namespace IxneTor
{
    /// <summary>
    /// The right-hand pane of the print designer: the format name, loading, export, delete and the
    /// design properties of the format (_designPropertites), and the properties of the selected
    /// element, bound to the MyControlProperties set as DataContext.
    /// </summary>
    public partial class PropertiesPanel : UserControl
    {
        public DesignPropertitesWindow _designPropertites;

        public PropertiesPanel()
        {
            InitializeComponent();
            _designPropertites = new DesignPropertitesWindow(new DesignPropertitesData());
            CommonPrintPropertiesLists commonLists = new CommonPrintPropertiesLists();
            comboFontSize.ItemsSource = commonLists.GetFontSizeList();
            comboFontType.ItemsSource = commonLists.GetFontTypeList();
            comboFontStyle.ItemsSource = commonLists.GetFontStyleList();
            comboForeground.ItemsSource = commonLists.GetColorsList();
            comboBackground.ItemsSource = commonLists.GetColorsList();
            comboAlignment.ItemsSource = commonLists.GetAlignmentList();
            comboDecimalPlaces.ItemsSource = commonLists.GetDecimalPlacesList();
            comboDateFormats.ItemsSource = commonLists.GetDateFormatsList();
        }
    }
}
