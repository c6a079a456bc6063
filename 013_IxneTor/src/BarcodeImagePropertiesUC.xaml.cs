/*
 * Edits barcode image settings and previews a barcode built from sample text. The constructor
 * fills the combo boxes, binds one BarcodeImagePropertiesData object to both property panels, and
 * then applies defaults. ApplyDefaultValues reads the first entry of lists the Get methods build,
 * so those methods must run first. The preview click turns the bound strings for alignment, encode
 * type and label position into settings on a Barcode. It then encodes the trimmed sample text and
 * shows the result at the bound width and height. The IncludeLabel check handlers show or collapse
 * the label group box.
 */
#pragma warning disable CS1591

namespace IxneTor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Interaction logic for BarcodeImagePropertiesUC.
    /// </summary>
    public partial class BarcodeImagePropertiesUC : UserControl
    {
        /// <summary>
        /// Created in the constructor from this control, the two button captions and the title,
        /// then sized 700 by 530.
        /// </summary>
        public PrintingCustomWindow cwin;
        /// <summary>
        /// One object serves as DataContext for both panels, so edits in either panel change the
        /// values btnClick_Click reads.
        /// </summary>
        public BarcodeImagePropertiesData _barcodeImagePropertiesData;
        /// <summary>
        /// The list fields are kept so ApplyDefaultValues can take their first entries after the
        /// combo boxes are filled.
        /// </summary>
        List<string> barcodeAlignmentList;
        List<string> dataList;
        List<string> lableAlignmentList;
        List<string> encodingTypeList;

        #region constructor
        public BarcodeImagePropertiesUC()
        {
            InitializeComponent();
            cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Barcode Image Properties");
            cwin.Width = 700;
            cwin.Height = 530;
            _barcodeImagePropertiesData = new BarcodeImagePropertiesData();
            spBarcodeImageProperties.DataContext = _barcodeImagePropertiesData;
            spLableProperties.DataContext = _barcodeImagePropertiesData;

            #region In order to Bind in the Combo Box 
            // Each Get method both assigns its field and returns it; here the returned value is
            // ignored and the field is bound.
            GetBarcodeAlignmentList();
            comboBarcodeAlignment.ItemsSource = barcodeAlignmentList;

            GetDataList();
            comboData.ItemsSource = dataList;

            GetLableAlignmentList();
            comboLableAlignment.ItemsSource = lableAlignmentList;

            GetEncodeTypeList();
            comboEncodeType.ItemsSource = encodingTypeList;
            
            comboLableFontType.ItemsSource = new CommonPrintPropertiesLists().GetFontTypeList();
            comboLableFontStyle.ItemsSource = new CommonPrintPropertiesLists().GetFontStyleList();
            #endregion

            // Sets Data to "Header", BarcodeAlignment to "Center" and LableAlignment to
            // "BottomCenter", the first entries of their lists.
            ApplyDefaultValues();
        }
        #endregion

        #region Apply Default Values
        private void ApplyDefaultValues()
        {
            _barcodeImagePropertiesData.Data = dataList[0];
            // This string must match both an encodingTypeList entry and a case label in
            // btnClick_Click exactly.
            _barcodeImagePropertiesData.EncodeType = "Code 128";
            _barcodeImagePropertiesData.BarcodeAlignment = barcodeAlignmentList[0];
            _barcodeImagePropertiesData.LableAlignment = lableAlignmentList[0];
        }
        #endregion

        #region Get Barcode Alignment List
        private List<string> GetBarcodeAlignmentList()
        {
            barcodeAlignmentList = new List<string>();
            barcodeAlignmentList.Add("Center");
            barcodeAlignmentList.Add("Left");
            barcodeAlignmentList.Add("Right");
            
            return barcodeAlignmentList;
        }
        #endregion

        #region Get Lable Alignment List
        private List<string> GetLableAlignmentList()
        {
            // Order matters because entry 0 becomes the default label alignment.
            lableAlignmentList = new List<string>();
            lableAlignmentList.Add("BottomCenter");
            lableAlignmentList.Add("BottomLeft");
            lableAlignmentList.Add("BottomRight");
            lableAlignmentList.Add("TopCenter");
            lableAlignmentList.Add("TopLeft");
            lableAlignmentList.Add("TopRight");

            return lableAlignmentList;
        }
        #endregion

        #region Get EncodeType List
        private List<string> GetEncodeTypeList()
        {
            // Each entry must equal a case label in btnClick_Click character for character. A
            // mismatch leaves the type UNSPECIFIED, so the preview does not change.
            encodingTypeList = new List<string>();
            encodingTypeList.Add("UPC-A");
            encodingTypeList.Add("UPC-E");
            encodingTypeList.Add("UPC 2 Digit Ext.");
            encodingTypeList.Add("UPC 5 Digit Ext.");
            encodingTypeList.Add("EAN-13");
            encodingTypeList.Add("JAN-13");
            encodingTypeList.Add("EAN-8");
            encodingTypeList.Add("ITF-14");
            encodingTypeList.Add("Interleaved 2 of 5");
            encodingTypeList.Add("Standard 2 of 5");
            encodingTypeList.Add("Codabar");
            encodingTypeList.Add("PostNet");
            encodingTypeList.Add("Bookland/ISBN");
            encodingTypeList.Add("Code 11");
            encodingTypeList.Add("Code 39");
            encodingTypeList.Add("Code 39 Extended");
            encodingTypeList.Add("Code 93");
            encodingTypeList.Add("PostNet");
            encodingTypeList.Add("Code 128");
            encodingTypeList.Add("Code 128-A");
            encodingTypeList.Add("Code 128-B");
            encodingTypeList.Add("Code 128-C");
            encodingTypeList.Add("LOGMARS");
            encodingTypeList.Add("MSI");
            encodingTypeList.Add("Telepen");
            encodingTypeList.Add("FIM");
            encodingTypeList.Add("Pharmacode");
          
            return encodingTypeList;
        }
        #endregion
        
        #region Get DataList
        public List<string> GetDataList()
        {
            // Creates a new list on every call; the combo box keeps whatever instance was bound
            // when ItemsSource was set.
            dataList = new List<string>();
            dataList.Add("Header");
            dataList.Add("Body");
            return dataList;
        }
        #endregion


        private void btnClick_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only text counts as empty and takes the message branch.
            if (!string.IsNullOrEmpty(textSampleText.Text.Trim()))
            {
                Barcode barCode1 = new Barcode();

                if (!string.IsNullOrEmpty(_barcodeImagePropertiesData.BarcodeAlignment.ToString().Trim().ToLower()))
                {
                    // The match ignores case and surrounding spaces; "center" and any unknown
                    // value fall to CENTER.
                    switch (_barcodeImagePropertiesData.BarcodeAlignment.ToString().Trim().ToLower())
                    {
                        case "left":
                            barCode1.Alignment = AlignmentPositions.LEFT;
                            break;
                        case "right":
                            barCode1.Alignment = AlignmentPositions.RIGHT;
                            break;
                        default:
                            barCode1.Alignment = AlignmentPositions.CENTER;
                            break;
                    }
                }
                else
                {
                    barCode1.Alignment = AlignmentPositions.CENTER;
                }

                // Stays UNSPECIFIED when EncodeType is non-empty but matches no case below; then
                // nothing is encoded and the current preview is kept.
                TYPE barCodeType = TYPE.UNSPECIFIED;

                // Unlike the alignment switches, this match is case-sensitive and untrimmed. A
                // null or empty EncodeType falls back to CODE128.
                if (!string.IsNullOrEmpty(_barcodeImagePropertiesData.EncodeType))
                {
                    switch (_barcodeImagePropertiesData.EncodeType)
                    {
                        case "UPC-A":
                            barCodeType = TYPE.UPCA;
                            break;
                        case "UPC-E":
                            barCodeType = TYPE.UPCE;
                            break;
                        case "UPC 2 Digit Ext.":
                            barCodeType = TYPE.UPC_SUPPLEMENTAL_2DIGIT;
                            break;
                        case "UPC 5 Digit Ext.":
                            barCodeType = TYPE.UPC_SUPPLEMENTAL_5DIGIT;
                            break;
                        case "EAN-13":
                            barCodeType = TYPE.EAN13;
                            break;
                        case "JAN-13":
                            barCodeType = TYPE.JAN13;
                            break;
                        case "EAN-8":
                            barCodeType = TYPE.EAN8;
                            break;
                        case "ITF-14":
                            barCodeType = TYPE.ITF14;
                            break;
                        case "Codabar":
                            barCodeType = TYPE.Codabar;
                            break;
                        case "PostNet":
                            barCodeType = TYPE.PostNet;
                            break;
                        case "Bookland/ISBN":
                            barCodeType = TYPE.BOOKLAND;
                            break;
                        case "Code 11":
                            barCodeType = TYPE.CODE11;
                            break;
                        case "Code 39":
                            barCodeType = TYPE.CODE39;
                            break;
                        case "Code 39 Extended":
                            barCodeType = TYPE.CODE39Extended;
                            break;
                        case "Code 93":
                            barCodeType = TYPE.CODE93;
                            break;
                        case "LOGMARS":
                            barCodeType = TYPE.LOGMARS;
                            break;
                        case "MSI":
                            barCodeType = TYPE.MSI_Mod10;
                            break;
                        case "Interleaved 2 of 5":
                            barCodeType = TYPE.Interleaved2of5;
                            break;
                        case "Standard 2 of 5":
                            barCodeType = TYPE.Standard2of5;
                            break;
                        case "Code 128":
                            barCodeType = TYPE.CODE128;
                            break;
                        case "Code 128-A":
                            barCodeType = TYPE.CODE128A;
                            break;
                        case "Code 128-B":
                            barCodeType = TYPE.CODE128B;
                            break;
                        case "Code 128-C":
                            barCodeType = TYPE.CODE128C;
                            break;
                        case "Telepen":
                            barCodeType = TYPE.TELEPEN;
                            break;
                        case "FIM":
                            barCodeType = TYPE.FIM;
                            break;
                        case "Pharmacode":
                            barCodeType = TYPE.PHARMACODE;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    barCodeType = TYPE.CODE128;
                }

                System.Drawing.Image image = null;

                if (barCodeType != TYPE.UNSPECIFIED)
                {
                    // IncludeLabel is numeric (the check handlers compare it with 1 and 0); any
                    // non-zero value converts to true.
                    barCode1.IncludeLabel =Convert.ToBoolean(_barcodeImagePropertiesData.IncludeLabel);
                    // The case-insensitive parse resolves to RotateFlipType.RotateNoneFlipNone, so
                    // the barcode is neither rotated nor flipped.
                    barCode1.RotateFlipType =  (System.Drawing.RotateFlipType)Enum.Parse(typeof(System.Drawing.RotateFlipType), "RotateNoneFlipNone", true);
                    if (!string.IsNullOrEmpty(_barcodeImagePropertiesData.LableAlignment))
                    {
                        // Upper-casing lets list entries such as "BottomLeft" match "BOTTOMLEFT".
                        // "BottomCenter" and unrecognised values take the default BOTTOMCENTER.
                        switch (_barcodeImagePropertiesData.LableAlignment.Trim().ToUpper())
                        {
                            case "BOTTOMLEFT":
                                barCode1.LabelPosition = LabelPositions.BOTTOMLEFT;
                                break;
                            case "BOTTOMRIGHT":
                                barCode1.LabelPosition = LabelPositions.BOTTOMRIGHT;
                                break;
                            case "TOPCENTER":
                                barCode1.LabelPosition = LabelPositions.TOPCENTER;
                                break;
                            case "TOPLEFT":
                                barCode1.LabelPosition = LabelPositions.TOPLEFT;
                                break;
                            case "TOPRIGHT":
                                barCode1.LabelPosition = LabelPositions.TOPRIGHT;
                                break;
                            default:
                                barCode1.LabelPosition = LabelPositions.BOTTOMCENTER;
                                break;
                        }
                    }
                    else
                    {
                        barCode1.LabelPosition = LabelPositions.BOTTOMCENTER;
                    }

                    // Encodes with black bars on a white background into a 1024 by 512 image. A
                    // null result is checked below and leaves the preview unchanged.
                    image = barCode1.Encode(barCodeType, textSampleText.Text.Trim(), System.Drawing.Color.Black, System.Drawing.Color.White, 1024, 512);
                }

                if (image!=null)
                {
                    // The displayed size comes from the bound width and height, not the 1024 by
                    // 512 bitmap. With Stretch.Fill the image fills that box exactly, so width 200
                    // and height 50 squeeze the 2:1 bitmap to 4:1.
                    barcodeImage.Width = Convert.ToDouble(_barcodeImagePropertiesData.BarcodeWidth);
                    barcodeImage.Height = Convert.ToDouble(_barcodeImagePropertiesData.BarcodeHeight);

                    // This copies the GDI image into a WPF ImageSource so the Image control can
                    // show it, and disposes the GDI image.
                    barcodeImage.Source = PrintLibHelper.ToBitmapSource(image);
                    barcodeImage.Stretch = System.Windows.Media.Stretch.Fill;
                }
            }
            else
            {
                // No Barcode is created on this path, and focus returns to the sample text box for
                // re-entry.
                System.Windows.MessageBox.Show("Please enter sample text.", "Message");
                textSampleText.Focus();
            }
        }

        private void ckbIncludeLabel_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Checks the bound value rather than the checkbox itself, so the group box appears
            // only if IncludeLabel is already 1 when this event runs.
            if (_barcodeImagePropertiesData.IncludeLabel == 1)
            {
                gbLableProperties.Visibility = Visibility.Visible;
            }
        }

        private void ckbIncludeLabel_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Likewise collapses the label settings only when the bound IncludeLabel reads 0 at
            // this point.
            if (_barcodeImagePropertiesData.IncludeLabel == 0)
            {
                gbLableProperties.Visibility = Visibility.Collapsed;
            }
        }
    }
}

#pragma warning restore CS1591
