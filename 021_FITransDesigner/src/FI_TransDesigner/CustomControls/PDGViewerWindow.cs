/*
 * Picks a viewer for an attachment by its file extension and builds it into cwin for the caller to
 * show. PDF, JPG and PNG files that exist on disk are shown directly. When such a file is missing,
 * GetImage loads its bytes from a database column keyed by transaction id and shows those instead.
 * Other extensions go to Process.Start, and only DOCX and TXT fall back to the database if that
 * call throws. Paths that build nothing, and any exception, leave cwin null.
 */
using FI_MessageLib.Default;
using FI_TransDesigner.Helpers;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TeltaZa.ControlFactory;

namespace FI_TransDesigner.CustomControls
{
    public class PDGViewerWindow : Window
    {

        public CustomWindow cwin;
        private string _imagePath;
        public PDGViewerWindow(string imagePath, string tableColName, long transId)
        {
            try
            {
                _imagePath = imagePath;
                if (!String.IsNullOrEmpty(imagePath))
                {
                    FileInfo f = new FileInfo(imagePath);
                    // FileInfo.Extension includes the dot and keeps the file's case, hence the
                    // lowercase compare; ".jpeg" is not matched and takes the Process.Start
                    // branch.
                    if (f.Extension.ToLower().Equals(".pdf"))
                    {
                        if (f.Exists)
                        {
                            CustomPdfViewerControl pdfUC = new CustomPdfViewerControl();
                            // A relative imagePath resolves against the entry assembly's file
                            // location, so "Docs\a.pdf" points into the executable's folder; an
                            // absolute path stays as it is.
                            Uri path = new Uri(new Uri(Assembly.GetEntryAssembly().Location), imagePath);

                            pdfUC.DocumentSource = path;

                            Grid mgr = new Grid();
                            mgr.Children.Add(pdfUC);
                            cwin = new CustomWindow(mgr, "", "Ok", "View Window");
                            cwin.Height = SystemParameters.WorkArea.Height - 200;
                            cwin.Width = SystemParameters.WorkArea.Width - 200;
                        }
                        else
                        {
                            // A missing PDF falls back to the copy stored in the database.
                            GetImage(f.Extension, tableColName, transId);
                        }
                    }
                    else if (f.Extension.ToString().ToLower().Equals(".jpg") || f.Extension.ToString().ToLower().Equals(".png"))
                    {
                        if (f.Exists)
                        {
                            ImageWindow imgWin = new ImageWindow(_imagePath);
                            // Reuses the window ImageWindow built, including its print-on-OK
                            // handler.
                            cwin = imgWin.cwin;
                        }
                        else
                        {
                            GetImage(f.Extension, tableColName, transId);
                        }
                    }
                    else
                    {
                        try
                        {
                            ProcessStartInfo info = new ProcessStartInfo(imagePath);
                            // Try to run the imagePath using the associated application
                            Process.Start(info);
                        }
                        catch (Exception)
                        {
                            // Reached only when Process.Start throws; extensions other than .docx
                            // and .txt then leave cwin null.
                            if (f.Extension.ToLower().Equals(".docx"))
                            {
                                GetImage(f.Extension, tableColName, transId);
                            }
                            else if (f.Extension.ToLower().Equals(".txt"))
                            {
                                GetImage(f.Extension, tableColName, transId);
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Looks up the stored attachment only when transId is positive and database image storage
        /// is enabled; a null or empty result builds nothing and cwin stays null. The extension
        /// passed in decides how the bytes are shown.
        /// </summary>
        private void GetImage(string extension, string tableColName, long transId)
        {
            if (transId > 0 && FI_SessionLib.Constants.LoginUserOptions.EnableDAImageStoreInDataBase)
            {
                // The column name goes straight into the SQL text, so anything but letters, digits
                // and underscores stops the lookup; transId is a long and prints as digits only.
                if (String.IsNullOrEmpty(tableColName) || !Regex.IsMatch(tableColName, @"^\w+$"))
                    return;
                string csql = "select " + tableColName + " as ImageData from FI_Trans_FVoucherImages where TransId = " + transId;
                BelveLin.Helpers.GetDataBaseResultHelper gh = new BelveLin.Helpers.GetDataBaseResultHelper();
                byte[] imageBytes = gh.GetImageFromDB(csql);
                if (imageBytes != null && imageBytes.Length != 0)
                {
                    if (extension.ToLower().Equals(".pdf"))
                    {
                        CustomPdfViewerControl pdfUC = new CustomPdfViewerControl();
                        using (MemoryStream ms = new MemoryStream(imageBytes))
                        {

                            // Save PDF bytes to a temporary file
                            var tempFilePath = Path.GetTempFileName() + ".pdf";
                            File.WriteAllBytes(tempFilePath, imageBytes);

                            // The viewer control takes a file URI rather than bytes, which is why
                            // the bytes are written to disk first.
                            pdfUC.DocumentSource = new Uri(tempFilePath);

                            Grid mgr = new Grid();
                            mgr.Children.Add(pdfUC);
                            cwin = new CustomWindow(mgr, "", "Ok", "View Window");
                            cwin.Height = SystemParameters.WorkArea.Height - 200;
                            cwin.Width = SystemParameters.WorkArea.Width - 200;
                            // Clean up temporary file once the viewer is unloaded
                            mgr.Unloaded += (s, e) => { try { File.Delete(tempFilePath); } catch (IOException) { } catch (UnauthorizedAccessException) { } };
                        }
                    }
                    else if (extension.ToString().ToLower().Equals(".jpg") || extension.ToString().ToLower().Equals(".png"))
                    {
                        // Decoded in memory and passed as a BitmapImage, so ImageWindow prints
                        // from this source, since there is no file path to reload.
                        BitmapImage img = ByteArrayToBitmapImage(imageBytes);
                        if (img != null)
                        {
                            ImageWindow imgWin = new ImageWindow(img);
                            cwin = imgWin.cwin;
                        }
                    }
                    else if (extension.ToLower().Equals(".docx"))
                    {
                        using (MemoryStream ms = new MemoryStream(imageBytes))
                        {
                            var tempFilePath = Path.GetTempFileName() + ".docx";
                            File.WriteAllBytes(tempFilePath, imageBytes);
                            // Handed to Process.Start to open; no window is built, so cwin stays
                            // null on this path.
                            Process.Start(tempFilePath);
                            // Process.Start returns without waiting for the program, so the file
                            // is only removed when this application exits.
                            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
                            {
                                try { File.Delete(tempFilePath); } catch (Exception) { }
                            };
                        }
                    }
                    else if (extension.ToLower().Equals(".txt"))
                    {
                        ScrollViewer scrlViewer = new ScrollViewer();
                        TextBox textCtrl = new TextBox();
                        textCtrl.TextWrapping = TextWrapping.Wrap;
                        using (MemoryStream ms = new MemoryStream(imageBytes))
                        {
                            //Read all bytes as a string
                            string resultText = Encoding.UTF8.GetString(imageBytes);
                            // The bytes are decoded as UTF-8, so a leading byte-order mark stays
                            // as an invisible first character; edits made in the box are not saved
                            // anywhere.
                            textCtrl.Text = resultText;
                            scrlViewer.Content = textCtrl;
                            Grid mgr = new Grid();
                            mgr.Children.Add(scrlViewer);
                            cwin = new CustomWindow(mgr, "", "Ok", "View Window");
                            cwin.Height = SystemParameters.WorkArea.Height - 200;
                            cwin.Width = SystemParameters.WorkArea.Width - 200;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same decoder as in ImageWindow: OnLoad caching reads the pixels during EndInit so the
        /// stream can be disposed; bad or empty data returns null, and GetImage then shows nothing.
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
    }
}
