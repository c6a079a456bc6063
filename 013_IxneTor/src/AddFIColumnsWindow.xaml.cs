/*
 * Lets the user pick where a new FI column's data comes from and build up its member list. The
 * constructor binds a fresh AddFIColumnData to the panel and then fills the data combo box, which
 * depends on that object already existing. Each Add click appends the typed member to one shared
 * Member string. The clear button resets that string.
 */
#pragma warning disable CS1591

namespace IxneTor
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for AddFIColumnsWindow.
    /// </summary>
    public partial class AddFIColumnsWindow : UserControl
    {
        public PrintingCustomWindow cwin;
        public AddFIColumnData _fiColumnData;
        List<string> dataList;

        #region constructor
        public AddFIColumnsWindow(List<string> bodyNamesList)
        {
            InitializeComponent();
            cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Add FI Column");
            cwin.Width = 600;
            cwin.Height = 550;
            _fiColumnData = new AddFIColumnData();
            spFIColumns.DataContext = _fiColumnData;

            // Must run after _fiColumnData is created, because GetDataList writes its Data
            // property.
            GetDataList(bodyNamesList);
        }

        public void GetDataList(List<string> bodyNamesList)
        {
            dataList = new List<string>();
            dataList.Add("Header");

            if (bodyNamesList.Count > 0)
            {
                for (int i = 0; i < bodyNamesList.Count; i++)
                {
                    // Duplicate body names are skipped, and so is any body name equal to "Header";
                    // for example ["A","A","Header"] gives ["Header","A"].
                    if (!dataList.Contains(bodyNamesList[i]))
                    {
                        dataList.Add(bodyNamesList[i]);
                    }
                }
            }

            comboData.ItemsSource = dataList;

            // Always true because "Header" is added first, so Data defaults to "Header".
            if (dataList.Count > 0)
            {
                _fiColumnData.Data = dataList[0];
            }
        }
        #endregion

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(textMemeber.Text))
            {
                if (!string.IsNullOrEmpty(_fiColumnData.Member))
                {
                    // Each member gets a "@@#" prefix and later ones are comma-separated: Member
                    // "@@#x" plus text "y" becomes "@@#x,@@#y".
                    _fiColumnData.Member = _fiColumnData.Member + ",@@#" + textMemeber.Text;
                }
                else
                {
                    _fiColumnData.Member = _fiColumnData.Member + "@@#" + textMemeber.Text;
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Please Enter Member.");
            }

            // The box is cleared and refocused even after the empty-input message.
            textMemeber.Text = "";
            textMemeber.Focus();
        }

        private void btnMemberClear_Click(object sender, RoutedEventArgs e)
        {
            _fiColumnData.Member = string.Empty;
        }
    }
}

#pragma warning restore CS1591
