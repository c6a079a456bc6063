using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;

namespace IxneTor
{
    public static class PrintLibHelper
    {
        /// <summary>
        /// Returns the text of the first Description attribute, or else the enum name. Combined
        /// flags or undefined values match no field and fall back to ToString. A null argument
        /// throws.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            if (fi != null)
            {
                DescriptionAttribute[] attributes =
                    (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                    return attributes[0].Description;
            }

            return value.ToString();
        }

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Copies the whole GDI bitmap into a WPF BitmapSource and frees the GDI handle that the
        /// copy is made through.
        /// </summary>
        internal static BitmapSource ToBitmapSource(System.Drawing.Bitmap bitmap)
        {
            IntPtr hBitmap = bitmap.GetHbitmap();
            try
            {
                return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hBitmap);
            }
        }

        /// <summary>
        /// Converts the image through a Bitmap copy of it, then disposes the copy and the image,
        /// also when the conversion throws.
        /// </summary>
        internal static BitmapSource ToBitmapSource(System.Drawing.Image image)
        {
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image);
            try
            {
                return ToBitmapSource(bitmap);
            }
            finally
            {
                bitmap.Dispose();
                image.Dispose();
            }
        }
    }
}
