/*
 * Builds an image viewer by placing an Image in a Grid and wrapping it in a CustomWindow held in
 * cwin, not in this Window's own content. The image can come from a file path or URI, a byte
 * array, or a ready BitmapImage. Only the BitmapImage route stores the bitmap in _bitmapImage and
 * wires cwin's OK event to print it. Printing puts the image on a single FixedPage and closes cwin
 * afterwards, whether or not the print dialog was accepted.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Controls;
using FI_MessageLib.Default;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.Imaging;

namespace TeltaZa.ControlFactory
{
    public class ImageWindow : Window
    {
        public CustomWindow cwin;
        #region DeclareVariables
        private BitmapImage _bitmapImage;
        #endregion
        #region Methods
        public ImageWindow(string imagePath)
        {
            Image source = new Image();
            // new Uri needs an absolute path or URI; a relative path throws UriFormatException.
            BitmapImage originalImg = new BitmapImage(new Uri(imagePath));
            source.Source = originalImg;
            Grid maingrid = new Grid();
            maingrid.Children.Add(source);
            cwin = new CustomWindow(maingrid, "Print", "Ok", "Image Window");
            cwin.Height = 450; cwin.Width = 500;
        }

        public ImageWindow(byte[] image, int imageClear)
        {
            Image source = new Image();
            var ms = new MemoryStream();
            byte[] byteArray = image;
            ms.Write(byteArray, 0, byteArray.Length);
            ms.Position = 0;
            // The bytes are decoded with System.Drawing and re-encoded as BMP into a second
            // stream, from which the WPF BitmapImage is loaded.
            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
            // create a second image, from the first image
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            MemoryStream memoryStream = new MemoryStream();
            img.Save(memoryStream, ImageFormat.Bmp);
            memoryStream.Seek(0, SeekOrigin.Begin);
            bitmapImage.StreamSource = memoryStream;
            bitmapImage.EndInit();
            source.Source = bitmapImage;
            string ButtonOkText=string.Empty;
            ButtonOkText = "Ok";
            // The last assignment wins, so this window's OK button reads "Clear".
            ButtonOkText = "Clear";
            Grid maingrid = new Grid();
            maingrid.Children.Add(source);
            cwin = new CustomWindow(maingrid, "Print", ButtonOkText, "Image Window");
            cwin.Height = 450; cwin.Width = 500;
        }
        public ImageWindow(BitmapImage bitmapImage)
        {
            try
            {
                // A null bitmap, or any exception while building, leaves cwin null, since the
                // catch block discards errors.
                if (bitmapImage != null)
                {
                    _bitmapImage = bitmapImage;
                    Image source = new Image();
                    source.Source = bitmapImage;
                    Grid maingrid = new Grid();
                    maingrid.Children.Add(source);

                    cwin = new CustomWindow(maingrid, "Print", "Ok", "Image Window");
                    cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
                    // The window is 200 units smaller than the desktop work area in each
                    // direction.
                    cwin.Height = SystemParameters.WorkArea.Height - 200; cwin.Width = SystemParameters.WorkArea.Width - 200;
                }
            }
            catch (Exception)
            {
            }
        }

       

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            // Nothing is printed if the dialog is cancelled, yet cwin is still closed below.
            if (printDialog.ShowDialog() == true)
            {
                Image source = new Image();
                FixedDocument document = new FixedDocument();
                PageContent pageContent = new PageContent();
                ImageCanvas canvas = new ImageCanvas();
                FixedPage fixedPage = new FixedPage();
                BitmapImage originalImg = _bitmapImage;
                source.Source = originalImg;
                canvas.Children.Add(source);
                fixedPage.Children.Add(canvas);
                pageContent.Child = fixedPage;
                document.Pages.Add(pageContent);
                printDialog.PrintDocument(document.DocumentPaginator, "Testing");
            }
            cwin.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion
    }
    /// <summary>
    /// A plain Canvas used as the container for the image on the printed page.
    /// </summary>
    public class ImageCanvas : Canvas
    {
        public ImageCanvas()
        {
        }
    }
}
