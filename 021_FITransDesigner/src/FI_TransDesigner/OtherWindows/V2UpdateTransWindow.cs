/*
 * Shows a small dialog that collects a reason and comments for updating a transaction. The
 * constructor loads the reason list from the mst table and builds a two-row form, a reason combo
 * box above a comments box. It hosts that form in cwin, a CustomWindow with Ok and Cancel buttons.
 * Ok goes through btnOk_Click, which requires a reason with a positive Id and non-empty comments.
 * Only then does it store them in Reason and Comments, set cwin.OKClicked and close. Otherwise it
 * warns and moves focus back to the field that is missing.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace FI_TransDesigner.OtherWindows
{
    public class V2UpdateTransWindow : Window
    {
        DataConnHelper dch = new DataConnHelper();

        public CustomTextBox txtVoucherNo;
        private int voucherNo;
        public int VoucherNo { get => voucherNo; set => voucherNo = value; }

        public CustomTextBox txtcomments;
        public CustomComboBox comboReason;
        /// <summary>
        /// These keep their defaults, null and 0, until Ok passes validation, and a failed attempt
        /// leaves them unchanged.
        /// </summary>
        private string comments;
        private long reason;
        /// <summary>
        /// Gets the Comments entered.
        /// </summary>
        public string Comments { get => comments; set => comments = value; }
        /// <summary>
        /// Gets the Id of the selected Reason.
        /// </summary>
        public long Reason { get => reason; set => reason = value; }

        public CustomWindow cwin;
        private Grid mainGrid;
        private StackPanel mainSP;
        MSGHelper msh = new MSGHelper();

        public List<DeleteTransactionsData> _bodyDataSource = new List<DeleteTransactionsData>();
        private List<CommonMstData> _reasonList = new List<CommonMstData>();

        public V2UpdateTransWindow()
        {
            // This must run before MainGridForSuperMarket, which binds comboReason.ItemsSource to
            // _reasonList. In the opposite order the combo would keep the empty list from the
            // field initializer.
            _reasonList = GetListOfReasons();
            mainGrid = MainGridForSuperMarket();

            cwin = new CustomWindow(mainGrid, "Ok", "Cancel", "Update Transaction", false);
            cwin.Height = 100;
            cwin.Width = 400;
            // Focus goes to the reason combo once the window loads, because it is the first field
            // the user must fill.
            cwin.Loaded += Cwin_Loaded;
            // Ok is routed through validation, and cwin closes only when both fields are valid.
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {            
            comboReason.Focus();
        }

        /// <summary>
        /// Maps each row of the fixed query to a CommonMstData. A null or empty table gives an
        /// empty list, and then the combo offers no reasons. A DBNull in MstId or TypeId would make
        /// Convert throw.
        /// </summary>
        private List<CommonMstData> GetListOfReasons()
        {
            List<CommonMstData> list = new List<CommonMstData>();
            string cmdText = "select MstId,Name,TypeId From dbo.mst where TypeId = 1116 and GroupId =0";
            GetDataBaseResultHelper getResult = new GetDataBaseResultHelper();
            DataTable dt = getResult.GetDataTableByQuery(cmdText);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int index = 0; index < dt.Rows.Count; index++)
                {
                    CommonMstData data = new CommonMstData();
                    data.Id = Convert.ToInt64(dt.Rows[index]["MstId"]);
                    data.Name = dt.Rows[index]["Name"].ToString();
                    data.TypeId = Convert.ToInt32(dt.Rows[index]["TypeId"]);
                    list.Add(data);
                }
            }
            return list;
        }

        /// <summary>
        /// The result is never null: it is LastVoucherSeries when that is non-empty, otherwise
        /// string.Empty.
        /// </summary>
        private string GetVoucherSeriesForEdit(LandevelMenuItemData fmData)
        {
            string voucherSeries = string.Empty;
            if (!string.IsNullOrEmpty(fmData.LastVoucherSeries))
            {
                voucherSeries = fmData.LastVoucherSeries;
            }
            return voucherSeries;
        }

        /// <summary>
        /// Creates the comboReason and txtcomments controls that Cwin_Loaded and btnOk_Click use,
        /// so it has to run before cwin loads or Ok is pressed.
        /// </summary>
        public Grid MainGridForSuperMarket()
        {
            StackPanel sp1 = new StackPanel();
            sp1.Margin = new Thickness(20, 10, 10, 10);
            sp1.Orientation = Orientation.Horizontal;
            CustomLabel labelReason = new CustomLabel();          
            labelReason.Height = 25;
            labelReason.Width = 100;            
            labelReason.Text = "Reason";
            labelReason.Inlines.Add(new CustomRun());
            comboReason = new CustomComboBox();
            comboReason.Height = 25;
            comboReason.Width = 150;
            // DisplayMemberPath shows each reason's Name, while SelectedItem stays the whole
            // CommonMstData, which btnOk_Click casts back to read its Id.
            comboReason.ItemsSource = _reasonList;
            comboReason.DisplayMemberPath = "Name";
            sp1.Children.Add(labelReason);
            sp1.Children.Add(comboReason);

            //For Comments

            StackPanel sp2 = new StackPanel();
            sp2.Margin = new Thickness(20, 10, 10, 10);
            sp2.Orientation = Orientation.Horizontal;
            CustomLabel labelComments = new CustomLabel();            
            labelComments.Height = 25;
            labelComments.Width = 100;            
            labelComments.Text = "Comments";
            labelComments.Inlines.Add(new CustomRun());
            txtcomments = new CustomTextBox();
            // A height of 50 with wrapping gives room for several lines of comments in a box 150
            // wide.
            txtcomments.Height = 50;
            txtcomments.Width = 150;            
            txtcomments.TextWrapping = TextWrapping.Wrap;
            sp2.Children.Add(labelComments);
            sp2.Children.Add(txtcomments);

            mainSP = new StackPanel();
            mainSP.Children.Add(sp1);
            mainSP.Children.Add(sp2);

            return new Grid
            {
                Children =
            {
                    mainSP
                }
            };
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {

        }

        private void dg_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers count from 1, so the row at index 0 shows "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The reason is checked before the comments. Having no selection and selecting an item
            // that is not a CommonMstData or has an Id of 0 or less all give the same "Reason"
            // warning.
            if (comboReason != null && comboReason.SelectedItem != null)
            {
                CommonMstData selectedreason = comboReason.SelectedItem as CommonMstData;
                if (selectedreason != null && selectedreason.Id > 0)
                {
                    // Only null or empty text is rejected here, so comments made only of spaces
                    // pass.
                    if (!string.IsNullOrEmpty(txtcomments.Text))
                    {
                        reason = selectedreason.Id;
                        comments = txtcomments.Text;
                        // OKClicked is set before Close, so it is already true when the window
                        // closes. A close through Cancel does not set it here.
                        cwin.OKClicked = true;
                        cwin.Close();
                    }
                    else
                    {
                        msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please enter the Comments.");
                        txtcomments.Focus();
                    }
                }
                else
                {
                    msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please enter the Reason.");
                    comboReason.Focus();
                    return;
                }                
            }
            else
            {
                msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please enter the Reason.");
                comboReason.Focus();
                return;
            }             
        }

        private void txtVoucherNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any input containing a non-numeric character is blocked, so typing or pasting "12a"
            // adds nothing.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                // Char.IsNumber also accepts Unicode numeric characters outside 0–9, and an empty
                // string returns true because the loop never runs.
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }

        private void miSelectCheckAll_Click(object sender, RoutedEventArgs e)
        {

        }

        private void miSelectUncheckAll_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
