/*
 * Builds a sized CustomWindow that shows one image and prints it when that window's OK event
 * fires. Each constructor takes the image in a different form: a file path, an existing Image
 * control or a decoded BitmapImage. Each wraps a new Image in a Grid and stores the window in
 * cwin. The ImageWindow itself only holds that result, and callers show cwin. Any exception during
 * construction is swallowed, leaving cwin null.
 */
using FI_MessageLib.Default;
using FI_TransDesigner.Helpers;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace FI_TransDesigner.CustomControls
{
    public class ImageWindow : Window
    {
        /// <summary>
        /// The window callers display; it stays null when the input is null or empty, or when
        /// loading throws.
        /// </summary>
        public CustomWindow cwin;
        private string _imagePath;
        /// <summary>
        /// Set only by the Image and BitmapImage constructors; while it is null, printing reloads
        /// the picture from _imagePath.
        /// </summary>
        private ImageSource _imageSource;
        public ImageWindow(string imagePath)
        {
            try
            {
                _imagePath = imagePath;
                if (!String.IsNullOrEmpty(imagePath))
                {
                    Image image = new Image();
                    // The path must form an absolute URI, such as a full file path; a relative one
                    // throws here and cwin stays null.
                    BitmapImage img = new BitmapImage(new Uri(imagePath));
                    image.Source = img;
                    Grid mgr = new Grid();
                    mgr.Children.Add(image);
                    cwin = new CustomWindow(mgr, "Print", "Ok", "Image Window");
                    cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
                    // The window is the work area less 200 units each way; for example, a 1920 by
                    // 1040 work area gives 1720 wide by 840 high.
                    cwin.Height = SystemParameters.WorkArea.Height - 200;
                    cwin.Width = SystemParameters.WorkArea.Width - 200;

                }
            }
            catch (Exception)
            {
            }
        }
        public ImageWindow(Image image)
        {
            try
            {
                if (image != null)
                {
                    // A new Image shares the source because a WPF element can have only one visual
                    // parent, and the passed control may already sit in another tree.
                    Image newImage = new Image();
                    newImage.Source = image.Source;
                    _imageSource = image.Source;
                    Grid mgr = new Grid();
                    mgr.Children.Add(newImage);
                    cwin = new CustomWindow(mgr, "Print", "Ok", "Image Window");
                    cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
                    cwin.Height = SystemParameters.WorkArea.Height - 200;
                    cwin.Width = SystemParameters.WorkArea.Width - 200;
                }
            }
            catch (Exception)
            {
            }
        }
        public ImageWindow(BitmapImage bitmapImage)
        {
            try
            {
                if (bitmapImage != null)
                {
                    Image newImage = new Image();
                    newImage.Source = bitmapImage;
                    _imageSource = bitmapImage;
                    Grid mgr = new Grid();
                    mgr.Children.Add(newImage);
                    cwin = new CustomWindow(mgr, "Print", "Ok", "Image Window");
                    cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
                    cwin.Height = SystemParameters.WorkArea.Height - 200;
                    cwin.Width = SystemParameters.WorkArea.Width - 200;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Decodes with OnLoad caching so the pixels are read during EndInit, which lets the stream
        /// be disposed straight after; null, empty or undecodable input returns null.
        /// </summary>
        private BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            if (byteArray == null || byteArray.Length == 0)
                return null;

            try
            {
                var bitmapImage = new BitmapImage();
                using (var memoryStream = new MemoryStream(byteArray))
                {
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = memoryStream;
                    bitmapImage.EndInit();
                }
                return bitmapImage;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Runs on the CustomWindow's OK event: after a confirmed print dialog it prints one page
        /// holding the image, and it closes cwin whether or not printing was confirmed.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog printer = new System.Windows.Controls.PrintDialog();
            if (printer.ShowDialog() == true)
            {
                System.Windows.Controls.Image imgCtrl = new System.Windows.Controls.Image();
                FixedDocument doc = new FixedDocument();
                PageContent page = new PageContent();
                ImageCanvas cpage = new ImageCanvas();
                FixedPage fpage = new FixedPage();
                // The path constructor leaves _imageSource null, so the file is read again here;
                // the other constructors print their in-memory source.
                ImageSource img = _imageSource ?? new BitmapImage(new Uri(_imagePath));
                imgCtrl.Source = img;

                cpage.Children.Add(imgCtrl);
                // Fixed Document Page -> Canvas -> Image
                fpage.Children.Add(cpage);
                page.Child = fpage;
                doc.Pages.Add(page);
                printer.PrintDocument(doc.DocumentPaginator, "Testing");
            }
            cwin.Close();
        }
    }
}
