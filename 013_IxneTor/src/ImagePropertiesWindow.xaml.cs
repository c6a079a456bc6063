using System.Windows.Controls;

namespace IxneTor
{
    /// <summary>
    /// Edits the place and height of a designer image (the width follows from the height) and
    /// whether it is a footer title. The caller fills data before showing the window and reads it
    /// back when the window closes with OK.
    /// </summary>
    public partial class ImagePropertiesWindow : UserControl
    {
        public PrintingCustomWindow cwin;

        public MyControlProperties data;

        private readonly PrintableImage _image;

        public ImagePropertiesWindow(PrintableImage image)
        {
            InitializeComponent();
            _image = image;
            data = new MyControlProperties();
            spImage.DataContext = data;
            cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Image Properties");
            cwin.Width = 280;
            cwin.Height = 250;
            cwin.Loaded += (s, e) => chkFooterTitle.IsChecked = data.IsFooterTitle == 1;
            chkFooterTitle.Checked += (s, e) => data.IsFooterTitle = 1;
            chkFooterTitle.Unchecked += (s, e) => data.IsFooterTitle = 0;
        }
    }
}
