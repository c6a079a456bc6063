/*
 * Builds an image viewer as a CustomWindow from either an image path or an existing Image, and
 * keeps it in the public cwin field. The MstImageWindow instance itself is given no content, so
 * callers work with cwin.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using FI_MessageLib.Default;

namespace ZenviRex.Controls
{
    public class MstImageWindow : Window
    {
        /// <summary>
        /// Stays null when the Image constructor gets null or hits an exception, which is
        /// swallowed.
        /// </summary>
        public CustomWindow cwin; 
        public MstImageWindow(string imagePath)
        {
           Image image = new Image();
           BitmapImage bmp = new BitmapImage(new Uri(imagePath));
           image.Source = bmp;
           Grid grid = new Grid();
           grid.Children.Add(image);
           cwin = new CustomWindow(grid, "Print", "Ok", "Image Window");
           cwin.Height = 450;
           cwin.Width = 500;
        }


        public MstImageWindow(Image image)
        {
            try
            {
                if (image != null)
                {
                    // A new Image shares the source, because the passed element may already sit in
                    // another parent and a WPF element can have only one.
                    Image img = new Image();
                    img.Source = image.Source;
                    Grid grid = new Grid();
                    grid.Children.Add(img);
                    cwin = new CustomWindow(grid, "Print", "Ok", "Image Window");
                    cwin.Height = SystemParameters.WorkArea.Height - 200;
                    cwin.Width = SystemParameters.WorkArea.Width - 200;
                }

            }
            catch (Exception ex)
            {

            }
           
        }
    }
}
