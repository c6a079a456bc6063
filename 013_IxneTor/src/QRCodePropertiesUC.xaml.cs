/*
 * Sets up a QR code settings panel hosted in a PrintingCustomWindow and binds its stack panel to a
 * new QRCodePropertiesData. It then fills the data source and colour drop-downs. The constructor
 * must fill dataList before ApplyDefaultValues reads its first entry. Pressing the button renders
 * the trimmed sample text through QRCodeHelper into the preview image, or prompts for text when
 * the box is blank.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace IxneTor
{
    /// <summary>
    /// Interaction logic for QRCodePropertiesUC.xaml
    /// </summary>
    public partial class QRCodePropertiesUC : UserControl
    {
        public PrintingCustomWindow cwin;
        public QRCodePropertiesData _qrCodePropertiesData;

        List<string> dataList;
        List<string> colorsList;

        public QRCodePropertiesUC()
        {
            InitializeComponent();

            cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "QRCode Properties");
            cwin.Width = 700;
            cwin.Height = 450;

            _qrCodePropertiesData = new QRCodePropertiesData();
            spQRCodeProperties.DataContext = _qrCodePropertiesData;

            // GetDataList is called for its side effect of assigning dataList, and its return
            // value is discarded here.
            GetDataList();
            colorsList = GetColorsList();

            comboData.ItemsSource = dataList;
            comboBorderColor.ItemsSource = colorsList;
            comboForeColor.ItemsSource = colorsList;
            comboBackColor.ItemsSource = colorsList;

            ApplyDefaultValues();
        }

        void ApplyDefaultValues()
        {
            // Selects "Header", the first entry, through the bound data object, and would throw if
            // dataList were empty.
            _qrCodePropertiesData.Data = dataList[0];
        }

        public List<string> GetDataList()
        {
            dataList = new List<string>();
            dataList.Add("Header");
            dataList.Add("Constant");

            return dataList;
        }

        private void btnClick_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only input counts as blank, and the same trimmed text is what gets
            // encoded.
            if (!string.IsNullOrEmpty(textSampleText.Text.Trim()))
            {
                QRCodeHelper _qrCodeHelper = new QRCodeHelper();
                Image i = _qrCodeHelper.GetQRCode(_qrCodePropertiesData, textSampleText.Text.Trim());
                qrCodeImage.Width = 150;
                qrCodeImage.Height = 150;
                // Only the Source of the returned Image is used, and the preview is fixed at 150
                // by 150 and stretched to fill it.
                qrCodeImage.Source = i.Source;
                qrCodeImage.Stretch = System.Windows.Media.Stretch.Fill;
            }
            else
            {
                MessageBox.Show("Please enter sample text.", "Message");
                textSampleText.Focus();
            }
        }

        List<string> GetColorsList()
        {
            List<string> _colorsList = new List<string>();
            // Colour names are the names of the public static properties of System.Drawing.Color,
            // such as Red or Transparent, and one list instance feeds all three colour combos.
            PropertyInfo[] properties = typeof(System.Drawing.Color).GetProperties(BindingFlags.Public | BindingFlags.Static);
            foreach (var prop in properties)
            {
                var col =prop.Name;
                _colorsList.Add(col);
            }
            return _colorsList;
        }
    }
}
