/*
 * Image control that shows a picture named by a property of its DataContext. When clicked, it
 * opens that file in an image window and offers to print it. Both constructors bind Source to that
 * property ("ImagePath" by default) through StringToImageConverter. The click handler reads the
 * same property by reflection to get the raw path. Any exception during the click is shown in a
 * message box.
 */
using FI_TransDesigner.Helpers;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using TeltaZa.ControlFactory;

namespace FI_TransDesigner.CustomControls
{
    public class ProductImage: Image
    {
        /// <summary>
        /// Name of the DataContext property holding the image path; it drives both the binding and
        /// the lookup on click, so the two always refer to the same property.
        /// </summary>
        private string path = string.Empty;
        public ProductImage()
        {
            MinWidth = 50;
            this.path = "ImagePath";
            Binding myBinding = new Binding();
            myBinding.Path = new PropertyPath(path);
            myBinding.Mode = BindingMode.TwoWay;
            myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            StringToImageConverter converter = new StringToImageConverter();
            myBinding.Converter = converter;
            this.SetBinding(Image.SourceProperty, myBinding);
            this.MouseUp += ProductImage_MouseUp;
        }
        public ProductImage(string bindingMember)
        {
            MinWidth = 50;
            path = bindingMember;
            Binding myBinding = new Binding();
            myBinding.Path = new PropertyPath(bindingMember);
            myBinding.Mode = BindingMode.TwoWay;
            myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            StringToImageConverter converter = new StringToImageConverter();
            myBinding.Converter = converter;
            this.SetBinding(Image.SourceProperty, myBinding);
            this.MouseUp += ProductImage_MouseUp;
        }

        private void ProductImage_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                object dc = this.DataContext;
                string imagePath = String.Empty;
                // Only public properties named exactly like path match, so a nested path such as
                // "Item.ImagePath" finds nothing and the click does nothing; a null DataContext
                // makes GetType throw, ending in the message box.
                PropertyInfo[] properties = dc.GetType().GetProperties();
                foreach (PropertyInfo pInfo in properties)
                {
                    if (!String.IsNullOrEmpty(path) && pInfo.Name == path)
                    {
                        // A null property value becomes a null string, which the empty check below
                        // treats as no path.
                        imagePath = pInfo.GetValue(dc, null)?.ToString();
                        break;
                    }
                }
                if (!String.IsNullOrEmpty(imagePath))
                {
                    if (System.IO.File.Exists(imagePath))
                    {
                        ImageWindow imageWindow = new ImageWindow(imagePath);
                        imageWindow.cwin.ShowDialog();
                        
                        // Checked after the modal window closes; when it is set, the file is
                        // printed as a single fixed page through a new print dialog.
                        if (imageWindow.cwin.OKClicked)
                        {
                            System.Windows.Controls.PrintDialog printer = new System.Windows.Controls.PrintDialog();
                            if (printer.ShowDialog() == true)
                            {
                                System.Windows.Controls.Image imgCtrl = new System.Windows.Controls.Image();
                                System.Windows.Documents.FixedDocument doc = new System.Windows.Documents.FixedDocument();
                                System.Windows.Documents.PageContent page = new System.Windows.Documents.PageContent();
                                ImageCanvas cpage = new ImageCanvas();
                                System.Windows.Documents.FixedPage fpage = new System.Windows.Documents.FixedPage();
                                // For printing, the picture is loaded again from the path rather
                                // than taken from the displayed Source.
                                BitmapImage img = new BitmapImage(new Uri(imagePath));
                                imgCtrl.Source = img;

                                cpage.Children.Add(imgCtrl);
                                // Fixed Document Page -> Canvas -> Image
                                fpage.Children.Add(cpage);
                                page.Child = fpage;
                                doc.Pages.Add(page);
                                printer.PrintDocument(doc.DocumentPaginator, "Testing");
                            }

                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
    }
}
