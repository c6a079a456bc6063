/*
 * Turns image bytes stored in a transaction images table into WPF bitmaps. ShowData reads one byte
 * column from the database and, when that column comes back as a byte array, passes the first
 * row's bytes to LoadImage and puts the result into a new Image control. LoadImage does the
 * decoding and returns null instead of throwing.
 */
using BelveLin.Helpers;
using System.Data;
using System;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Controls;
using Image = System.Windows.Controls.Image;
using System.Diagnostics;

namespace TellaDex.Helpers
{
    public struct VoucherImagesHelper
    {

        // For testing purpose
        private void ShowData()
        {
            string query = "Select Image1 from FI_Trans_FVoucherImages Where TransId=10011100000078";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // The column type is checked by name so the casts to Byte[] below only run when the
            // database returned binary data.
            if (dt != null && dt.Rows.Count > 0 && dt.Columns["Image1"].DataType.Name.ToString().Equals("Byte[]"))
            {
                if ("if file name is .pdf extention".Equals(".pdf"))
                {
                    // save pdf  to local folder with .pdf extension

                    File.WriteAllBytes(AppDomain.CurrentDomain.BaseDirectory + "example.pdf", (Byte[])dt.Rows[0]["Image1"]);

                    //after that open PDF file 
                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + "example.pdf");
                    return;
                }
                BitmapImage imageFromDataset = LoadImage((Byte[])dt.Rows[0]["Image1"]);
                Image image1 = new Image();
                image1.Source = imageFromDataset;
            }
        }

        /// <summary>
        /// Decodes a byte array into a frozen BitmapImage; null or empty input and any decoding
        /// failure all give null, so callers must check the result.
        /// </summary>
        private BitmapImage LoadImage(byte[] imageData)
        {
            try
            {
                if (imageData == null || imageData.Length == 0)
                {
                    return null;
                }

                var image = new BitmapImage();

                using (MemoryStream memstream = new MemoryStream(imageData))
                {
                    memstream.Position = 0;  // Set the stream position back to the start
                    image.BeginInit();
                    image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                    // OnLoad makes EndInit read the whole stream at once, which is why the
                    // MemoryStream can be disposed at the end of the using block while the image
                    // keeps working.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = null;
                    image.StreamSource = memstream;
                    image.EndInit();
                }
                // Freezing makes the bitmap read-only so it can be used from threads other than
                // the one that built it.
                image.Freeze();
                return image;
            }
            catch
            {

            }
            return null;
        }
    }
}
