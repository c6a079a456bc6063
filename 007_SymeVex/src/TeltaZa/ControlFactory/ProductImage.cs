/*
 * An Image bound two-way to a string property of its data context, with StringToImageConverter
 * turning that string into a picture. Clicking the image looks up the same property by name
 * through reflection and shows the file in an ImageWindow. If the user confirms, the image is
 * printed as a single fixed page. PrintableCanvas is the plain canvas used for that page.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace TeltaZa.ControlFactory
{
    public class ProductImage : Image
    {
        #region Declarations
        /// <summary>
        /// Holds the binding path, which is also the property name searched for on mouse up.
        /// </summary>
        string path = string.Empty;
        #endregion

        #region Constructor
        public ProductImage()
        {
            MinWidth = 50;
            // The default constructor binds to a property named ImagePath.
            path = "ImagePath";
            Binding b = new Binding();

            b.Path = new System.Windows.PropertyPath(path);
            b.Mode = System.Windows.Data.BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            StringToImageConverter converter = new StringToImageConverter();
            b.Converter = converter;
            this.SetBinding(Image.SourceProperty, b);
            MouseUp += ProductImage_MouseUp;
        }

        public ProductImage(string bindingMember)
        {
            MinWidth = 50;
            path = bindingMember;

            Binding b = new Binding();
            b.Path = new System.Windows.PropertyPath(bindingMember);
            b.Mode = System.Windows.Data.BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            StringToImageConverter converter = new StringToImageConverter();
            b.Converter = converter;
            this.SetBinding(Image.SourceProperty, b);
            MouseUp += ProductImage_MouseUp;
        }
        #endregion

        #region Private Methods
        void ProductImage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var dataContext = this.DataContext;
                // Only a top-level property whose name equals path matches. A dotted binding path
                // still binds the image but is never found here, so img stays empty.
                var list = dataContext.GetType().GetProperties();
                string img = string.Empty;
                foreach (var item in list)
                {
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (item.Name == path)
                        {
                            // A null data context or a null property value throws here, and the
                            // catch below shows the message instead.
                            img = item.GetValue(dataContext, null).ToString();
                            break;
                        }
                    }
                }
                // Nothing happens unless the value names an existing file.
                if (!string.IsNullOrEmpty(img) && File.Exists(img))
                {
                    ImageWindow imgw = new ImageWindow(img);
                    imgw.cwin.ShowDialog();
                    if (imgw.cwin.OKClicked)
                    {
                        PrintDialog printDialog = new PrintDialog();
                        // ShowDialog returns a nullable bool, and true means the user chose Print.
                        if ((bool)printDialog.ShowDialog())
                        {
                            var item = new Image();
                            FixedDocument document = new FixedDocument();
                            PageContent pageContent = new PageContent();
                            PrintableCanvas canvas = new PrintableCanvas();
                            FixedPage page = new FixedPage();
                            // The printed page is built from a new BitmapImage of the file path,
                            // placed on a canvas inside one FixedPage.
                            BitmapImage bi = new BitmapImage(new Uri(img));
                            item.Source = bi;
                            canvas.Children.Add(item);
                            page.Children.Add(canvas);
                            pageContent.Child = page;
                            document.Pages.Add(pageContent);
                            printDialog.PrintDocument(document.DocumentPaginator, "Testing");
                        }
                    }
                }
            }
            catch (Exception ef)
            {
                System.Windows.MessageBox.Show(ef.Message);
            }
        }
        #endregion
    }
    /// <summary>
    /// A Canvas with no added behavior, used as the container for the printed image.
    /// </summary>
    public class PrintableCanvas : Canvas
    {
        #region Constructor
        public PrintableCanvas()
        {

        }
        #endregion

    }
}
