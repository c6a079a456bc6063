/*
 * Turns a file path into a viewer. PDFs go into a PDF viewer inside a CustomWindow, JPG and PNG
 * files go into an ImageWindow, and other files are handed to Process.Start. The constructors only
 * build the window and store it in cwin, so the caller must show it. cwin stays null when the path
 * is empty, the type is unsupported, nothing is found, or an exception is swallowed. The
 * three-argument constructor can also fall back to GetImage, which reads the file's bytes from the
 * database for a transaction and builds the same kinds of viewer from them.
 */
using BelveLin.Helpers;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace TeltaZa.ControlFactory
{
    public class PDGViewerWindow : System.Windows.Window
    {
        #region Declarations
        /// <summary>
        /// The constructors or GetImage set this to the window that shows the content. Callers read
        /// it after construction and may find it null.
        /// </summary>
        public CustomWindow cwin;
        private string _imagePath;
        #endregion

        #region Constructor
        public PDGViewerWindow(string imagePath)
        {
            // Any exception is swallowed, so the caller sees a failure only as a missing or partly
            // set-up cwin.
            try
            {
                _imagePath = imagePath;
                // An empty or null path builds nothing and leaves cwin null.
                if (!string.IsNullOrEmpty(imagePath))
                {
                    FileInfo fileInfo = new FileInfo(imagePath);
                    // This comparison is case-sensitive, so ".PDF" or ".JPG" falls through to
                    // Process.Start.
                    if (fileInfo.Extension.Equals(".pdf"))
                    {
                        CustomPdfViewerControl pdfViewer = new CustomPdfViewerControl();
                        // A relative path is resolved against the entry executable's location, so
                        // "docs\a.pdf" points into the program's folder, while an absolute path
                        // stays as given.
                        var uri = new Uri(new Uri(Assembly.GetEntryAssembly().Location), imagePath);
                        pdfViewer.DocumentSource = uri;

                        var grid = new Grid();
                        grid.Children.Add(pdfViewer);

                        cwin = new CustomWindow(grid, "", "Ok", "View Window");
                        // The window is 200 units smaller than the primary screen in each
                        // direction, so 1920 by 1080 gives 1720 by 880.
                        cwin.Height = System.Windows.SystemParameters.PrimaryScreenHeight - 200;
                        cwin.Width = System.Windows.SystemParameters.PrimaryScreenWidth - 200;
                    }
                    else if (fileInfo.Extension.ToString().Equals(".jpg") || fileInfo.Extension.ToString().Equals(".png"))
                    {
                        ImageWindow imgWin = new ImageWindow(_imagePath);
                        cwin = imgWin.cwin;
                    }
                    else
                    {
                        // Any other extension is passed to Process.Start, and no cwin is created.
                        Process.Start(imagePath);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Works like the one-argument constructor, but the extension checks ignore case and a file
        /// missing from disk is looked up in the database by column name and transaction id.
        /// </summary>
        public PDGViewerWindow(string imagePath, string tableColName, long transId)
        {
            try
            {
                _imagePath = imagePath;
                if (!string.IsNullOrEmpty(imagePath))
                {
                    FileInfo fileInfo = new FileInfo(imagePath);
                    // For example, a "scan.PDF" that is not on disk goes to GetImage with ".PDF",
                    // which lowercases it again and takes its PDF branch.
                    if (fileInfo.Extension.ToLower().Equals(".pdf"))
                    {
                        if (fileInfo.Exists)
                        {
                            CustomPdfViewerControl pdfViewer = new CustomPdfViewerControl();

                            var uri = new Uri(new Uri(Assembly.GetEntryAssembly().Location), imagePath);
                            pdfViewer.DocumentSource = uri;

                            var grid = new Grid();
                            grid.Children.Add(pdfViewer);

                            cwin = new CustomWindow(grid, "", "Ok", "View Window");
                            // WorkArea leaves out the taskbar, so this window fits the usable
                            // desktop rather than the full screen.
                            cwin.Height = System.Windows.SystemParameters.WorkArea.Height - 200;
                            cwin.Width = System.Windows.SystemParameters.WorkArea.Width - 200;
                        }
                        else
                        {
                            GetImage(fileInfo.Extension, tableColName, transId);
                        }
                    }
                    else if (fileInfo.Extension.ToString().ToLower().Equals(".jpg") || fileInfo.Extension.ToString().ToLower().Equals(".png"))
                    {
                        if (fileInfo.Exists)
                        {
                            ImageWindow imgWin = new ImageWindow(_imagePath);
                            cwin = imgWin.cwin;
                        }
                        else
                        {
                            GetImage(fileInfo.Extension, tableColName, transId);
                        }
                    }
                    else
                    {
                        try
                        {
                            // If starting the file fails, only .docx and .txt are retried from the
                            // database, and any other failing type leaves cwin null.
                            Process.Start(imagePath);
                        }
                        catch (Exception)
                        {
                            if (fileInfo.Extension.ToLower().Equals(".docx"))
                            {
                                GetImage(fileInfo.Extension, tableColName, transId);
                            }
                            else if (fileInfo.Extension.ToLower().Equals(".txt"))
                            {
                                GetImage(fileInfo.Extension, tableColName, transId);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Does nothing unless transId is positive and database image storage is enabled in
        /// LoginUserOptions. It reads one column for the transaction from FI_Trans_FVoucherImages.
        /// If bytes come back, it builds a viewer that matches the extension. An unknown extension
        /// or an empty result leaves cwin unset.
        /// </summary>
        private void GetImage(string extension, string tableColName, long transId)
        {
            if (transId > 0 && LoginUserOptions.EnableDAImageStoreInDataBase)
            {
                string qry = string.Empty;
                qry = "select " + tableColName + " as ImageData from FI_Trans_FVoucherImages where TransId = " + transId;
                var imageBytes = new GetDataBaseResultHelper().GetImageFromDB(qry);
                if (imageBytes != null && imageBytes.Length > 0)
                {
                    if (extension.ToLower().Equals(".pdf"))
                    {
                        CustomPdfViewerControl pdfViewer = new CustomPdfViewerControl();
                        using (MemoryStream memoryStream = new MemoryStream(imageBytes))
                        {
                            // Save the byte array as a temporary file
                            string tempFilePath = System.IO.Path.GetTempFileName() + ".pdf";
                            File.WriteAllBytes(tempFilePath, imageBytes);

                            // The viewer gets an absolute temp-file URI here, unlike the
                            // constructors, which resolve the path against the executable.
                            pdfViewer.DocumentSource = new Uri(tempFilePath);

                            var grid = new Grid();
                            grid.Children.Add(pdfViewer);

                            cwin = new CustomWindow(grid, "", "Ok", "View Window");
                            cwin.Height = System.Windows.SystemParameters.WorkArea.Height - 200;
                            cwin.Width = System.Windows.SystemParameters.WorkArea.Width - 200;
                            // The file is deleted once the viewer is unloaded, as the viewer
                            // reads it after the window is shown.
                            grid.Unloaded += (s, e) => { try { File.Delete(tempFilePath); } catch (IOException) { } catch (UnauthorizedAccessException) { } };
                        }
                    }
                    else if (extension.ToString().ToLower().Equals(".jpg") || extension.ToString().ToLower().Equals(".png"))
                    {
                        // A decoding failure returns null, and then no window is created.
                        var bitmapImage = ByteArrayToBitmapImage(imageBytes);
                        if (bitmapImage != null)
                        {
                            ImageWindow imgWin = new ImageWindow(bitmapImage);
                            cwin = imgWin.cwin;
                        }
                    }
                    else if (extension.ToLower().Equals(".docx"))
                    {
                        using (MemoryStream memoryStream = new MemoryStream(imageBytes))
                        {
                            string tempFilePath = System.IO.Path.GetTempFileName() + ".docx";

                            // Save the byte array as a temporary file
                            File.WriteAllBytes(tempFilePath, imageBytes);

                            // The shell opens the document asynchronously, so the file is only
                            // removed when this application exits.
                            Process.Start(tempFilePath);

                            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
                            {
                                try { File.Delete(tempFilePath); } catch (Exception) { }
                            };
                        }
                    }
                    else if (extension.ToLower().Equals(".txt"))
                    {
                        // The text is shown in a wrapping TextBox inside a ScrollViewer, so long
                        // content scrolls instead of being cut off.
                        ScrollViewer scrollViewer = new ScrollViewer();
                        TextBox textBox = new TextBox();
                        textBox.TextWrapping = System.Windows.TextWrapping.Wrap;

                        using (MemoryStream memoryStream = new MemoryStream(imageBytes))
                        {
                            // The bytes are decoded as UTF-8, and text stored in any other
                            // encoding is not converted.
                            string textContent = Encoding.UTF8.GetString(imageBytes);
                            textBox.Text = textContent;
                            scrollViewer.Content = textBox;

                            var grid = new Grid();
                            grid.Children.Add(scrollViewer);

                            cwin = new CustomWindow(grid, "", "Ok", "View Window");
                            // This is sized like the PDF window, so a work area of 1920 by 1040
                            // gives 1720 by 840.
                            cwin.Height = System.Windows.SystemParameters.WorkArea.Height - 200;
                            cwin.Width = System.Windows.SystemParameters.WorkArea.Width - 200;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null for null or empty input and for any decoding error.
        /// </summary>
        private BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            if (byteArray == null || byteArray.Length == 0)
            {
                return null;
            }

            try
            {
                BitmapImage bitmapImage = new BitmapImage();
                using (MemoryStream memoryStream = new MemoryStream(byteArray))
                {
                    bitmapImage.BeginInit();
                    // OnLoad makes EndInit decode the whole image at once, so the bitmap stays
                    // usable after the using block disposes the stream.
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
        #endregion
    }
}
