/*
 * Collects the voucher series and voucher number of a transaction to delete, and in one layout
 * also a reason and comments, then hands them back through properties. Each constructor builds one
 * of two grids and wraps it in a CustomWindow stored in cwin. The OK button and Enter in the
 * number box both run the same chain of checks. The short grid from MainGrid never creates
 * comboReason or txtComments, and that null comboReason is what picks the series-and-number-only
 * branches. Fields are copied from the controls only when the checks pass, so a rejected attempt
 * stores nothing.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_MessageLib.Default;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Derives from Window, but its controls are shown inside cwin; the base Window is never given
    /// content in this class.
    /// </summary>
    public class V2DeleteTransWindow : Window
    {
        DataConnHelper dch = new DataConnHelper();
        #region Variables
        public CustomTextBox txtVoucherNo;
        /// <summary>
        /// Filled from txtVoucherNo by int.TryParse on a confirmed entry; a number too large for
        /// int, such as 3000000000, leaves it 0.
        /// </summary>
        private int voucherNo;
        private int _menuItemId;
        public CustomTextBox txtVoucherSeries;
        public CustomTextBox txtComments;
        public CustomComboBox comboReason;
        private string headerDate = string.Empty;
        private string voucherSeries;
        private string comments;
        /// <summary>
        /// MstId of the chosen reason row; stays 0 when the short layout, which has no reason box,
        /// is confirmed.
        /// </summary>
        private long reason;

        #endregion Variables
        #region Properties
        /// <summary>
        /// Callers may set it, but a confirmed entry overwrites it from the text box.
        /// </summary>
        public int VoucherNo
        {
            get
            {
                return voucherNo;
            }
            set
            {
                voucherNo = value;
            }
        }
        /// <summary>
        /// With the LandevelMenuItemData constructor this already holds the prefilled series before
        /// the user confirms, so it returns that value even after Cancel.
        /// </summary>
        public string VoucherSeries
        {
            get
            {
                return voucherSeries;
            }
            set
            {
                voucherSeries = value;
            }
        }
        /// <summary>
        /// Null until a long-layout dialog is confirmed with non-empty comments.
        /// </summary>
        public string Comments
        {
            get
            {
                return comments;
            }
            set
            {
                comments = value;
            }
        }

        public long Reason
        {
            get
            {
                return reason;
            }
            set
            {
                reason = value;
            }
        }
        #endregion Properties
        #region Constructor
        /// <summary>
        /// Short layout with only series and number, both empty at start. Because comboReason stays
        /// null, confirming needs just those two entries; a height of 150 fits the two rows.
        /// </summary>
        public V2DeleteTransWindow(string date, int menuItemId, bool showWindow)
        {
            headerDate = date;
            _menuItemId = menuItemId;
            // Read only by Cwin_Loaded to decide whether the reason box gets first focus.
            _showWindow = showWindow;
            mainGrid = MainGrid();
            cwin = new CustomWindow(mainGrid, "Delete", "Cancel", "Delete Transaction");
            cwin.Height = 150;
            cwin.Width = 400;
            // Attached before the dialog is shown so Cwin_Loaded runs when it first appears.
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
        }

        ////SuperMarket
        public V2DeleteTransWindow(string date, LandevelMenuItemData fmData, bool showWindow)
        {
            // Public and starts empty, so code reading it gets an empty list rather than null.
            _bodyDataSource = new List<DeleteTransactionsData>();
            headerDate = date;
            _menuItemId = fmData.MenuItemId;
            _showWindow = showWindow;
            voucherSeries = GetVoucherSeriesForEdit(fmData);
            // Must run before MainGridForSuperMarket, which binds comboReason.ItemsSource to
            // _reasonList; in the other order the combo would be bound to null and list nothing.
            _reasonList = GetListOfReasons();
            mainGrid = MainGridForSuperMarket(voucherSeries);
            // The extra false argument goes to CustomWindow; the short layout uses the
            // four-argument overload.
            cwin = new CustomWindow(mainGrid, "Delete", "Cancel", "Delete Transaction",false);

            // A height of 300 fits four rows, including the 50-high comments box.
            cwin.Height = 300;
            cwin.Width = 400;
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
        }


        /// <summary>
        /// Gives comboReason keyboard focus on load, but only when showWindow was false and a
        /// reason box exists; the short layout has none, so nothing happens there.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            if(!_showWindow && comboReason != null)
            {
                comboReason.Focus();
            }
        }

        ////SuperMarket
        public V2DeleteTransWindow(string voucherSeries, string date, int menuItemId)
        {
            _bodyDataSource = new List<DeleteTransactionsData>();
            headerDate = date;
            _menuItemId = menuItemId;
            _reasonList = GetListOfReasons();
            mainGrid = MainGridForSuperMarket(voucherSeries);
            cwin = new CustomWindow(mainGrid, "Delete", "Cancel", "Delete Transaction");
            cwin.Height = 300;
            cwin.Width = 400;
            cwin._ButtonOkClickEvent += btnOk_Click;
        }
        /// <summary>
        /// Reads the reason rows that match the query's TypeId and GroupId filter into
        /// CommonMstData items, keeping the order in which the rows come back. A null table or zero
        /// rows gives an empty list, so the combo offers nothing and the long layout cannot be
        /// confirmed. A DBNull in MstId or TypeId makes Convert throw.
        /// </summary>
        private List<CommonMstData> GetListOfReasons()
        {
            List<CommonMstData> rList = new List<CommonMstData>();
            string query = "select MstId,Name,TypeId From dbo.mst where TypeId = 1116 and GroupId =0";
            GetDataBaseResultHelper rH1 = new GetDataBaseResultHelper();
            DataTable res = rH1.GetDataTableByQuery(query);
            if (res != null && res.Rows.Count > 0)
            {
                for (int i = 0; i < res.Rows.Count; i++)
                {
                    CommonMstData toAdd = new CommonMstData();
                    toAdd.Id = Convert.ToInt64(res.Rows[i]["MstId"]);
                    toAdd.Name = res.Rows[i]["Name"].ToString();
                    toAdd.TypeId = Convert.ToInt32(res.Rows[i]["TypeId"]);
                    rList.Add(toAdd);
                }
            }
            return rList;
        }
        /// <summary>
        /// Returns LastVoucherSeries, or an empty string when it is null or empty, so the text box
        /// never gets null; fmData itself must not be null.
        /// </summary>
        private string GetVoucherSeriesForEdit(LandevelMenuItemData fmData)
        {
            string retVal = string.Empty;
            if (!string.IsNullOrEmpty(fmData.LastVoucherSeries))
            {
                retVal = fmData.LastVoucherSeries;
            }
            return retVal;
        }
        #endregion Constructor

        #region SuperMarket Related
        /// <summary>
        /// Builds four label-and-input rows stacked in mainSP: the series (prefilled from the
        /// argument), then number, reason and comments. It assigns the four control fields that
        /// btnOk_Click and DeleteTransactionProcess read, so it must run before the dialog is
        /// shown.
        /// </summary>
        public Grid MainGridForSuperMarket(string voucherSeries)
        {
            // Voucher Series
            StackPanel vsSp = new StackPanel();
            vsSp.Margin = new Thickness(20, 25, 10, 10);
            vsSp.Orientation = Orientation.Horizontal;

            CustomLabel vsLabel = new CustomLabel();
            vsLabel.Height = 25;
            vsLabel.Width = 100;
            vsLabel.Text = "Voucher Series";

            txtVoucherSeries = new CustomTextBox();
            txtVoucherSeries.Height = 25;
            txtVoucherSeries.Width = 150;
            txtVoucherSeries.Text = voucherSeries;
            txtVoucherSeries.PreviewKeyDown += txtVoucherSeries_PreviewKeyDown;

            vsSp.Children.Add(vsLabel);
            vsSp.Children.Add(txtVoucherSeries);

            // Voucher No
            StackPanel vnSp = new StackPanel();
            vnSp.Margin = new Thickness(20, 10, 10, 10);
            vnSp.Orientation = Orientation.Horizontal;

            CustomLabel vnLabel = new CustomLabel();
            vnLabel.Height = 25;
            vnLabel.Width = 100;
            vnLabel.Text = "Voucher No";

            txtVoucherNo = new CustomTextBox();
            txtVoucherNo.Height = 25;
            txtVoucherNo.Width = 150;
            // Two filters: PreviewTextInput rejects non-numeric text, and PreviewKeyDown blocks
            // Space and submits on Enter.
            txtVoucherNo.PreviewTextInput += txtVoucherNo_PreviewTextInput;
            txtVoucherNo.PreviewKeyDown += txtVoucherNo_PreviewKeyDown;

            vnSp.Children.Add(vnLabel);
            vnSp.Children.Add(txtVoucherNo);

            // Reason
            StackPanel reasonsp = new StackPanel();
            reasonsp.Margin = new Thickness(20, 10, 10, 10);
            reasonsp.Orientation = Orientation.Horizontal;

            CustomLabel reasonlabel = new CustomLabel();
            reasonlabel.Height = 25;
            reasonlabel.Width = 100;
            reasonlabel.Text = "Reason";
            reasonlabel.Inlines.Add(new CustomRun());

            comboReason = new CustomComboBox();
            comboReason.Height = 25;
            comboReason.Width = 150;
            comboReason.ItemsSource = _reasonList;
            // The combo shows each reason's Name, while SelectedItem stays the whole CommonMstData
            // whose Id becomes Reason.
            comboReason.DisplayMemberPath = "Name";


            reasonsp.Children.Add(reasonlabel);
            reasonsp.Children.Add(comboReason);

            // Comments
            StackPanel commentssp = new StackPanel();
            commentssp.Margin = new Thickness(20, 10, 10, 10);
            commentssp.Orientation = Orientation.Horizontal;

            CustomLabel lblcomments = new CustomLabel();
            lblcomments.Height = 25;
            lblcomments.Width = 100;
            lblcomments.Text = "Comments";
            lblcomments.Inlines.Add(new CustomRun());

            txtComments = new CustomTextBox();
            // Twice the row height and wrapping, so longer comments stay visible in the 150-wide
            // box.
            txtComments.Height = 50;
            txtComments.Width = 150;
            txtComments.TextWrapping = TextWrapping.Wrap;

            commentssp.Children.Add(lblcomments);
            commentssp.Children.Add(txtComments);
            mainSP = new StackPanel();
            mainSP.Children.Add(vsSp);
            mainSP.Children.Add(vnSp);
            mainSP.Children.Add(reasonsp);
            mainSP.Children.Add(commentssp);

            return new Grid { Children = { mainSP } };
        }
        #endregion SuperMarket Related
        #region No SuperMarket Related
        /// <summary>
        /// Short layout with only the series and number rows, 80 wide each. Neither comboReason nor
        /// txtComments is created, which routes the checks to the comboReason == null branches.
        /// </summary>
        public Grid MainGrid()
        {
            // Voucher Series
            StackPanel vsSp = new StackPanel();
            vsSp.Margin = new Thickness(20, 25, 10, 10);
            vsSp.Orientation = Orientation.Horizontal;

            CustomLabel vsLabel = new CustomLabel();
            vsLabel.Height = 25;
            vsLabel.Width = 100;
            vsLabel.Text = "Voucher Series";
            vsLabel.Inlines.Add(new CustomRun());

            txtVoucherSeries = new CustomTextBox();
            txtVoucherSeries.Height = 25;
            txtVoucherSeries.Width = 80;
            txtVoucherSeries.PreviewKeyDown += txtVoucherSeries_PreviewKeyDown;

            vsSp.Children.Add(vsLabel);
            vsSp.Children.Add(txtVoucherSeries);

            // Voucher No
            StackPanel vnSp = new StackPanel();
            vnSp.Margin = new Thickness(20, 10, 10, 10);
            vnSp.Orientation = Orientation.Horizontal;

            CustomLabel vnLabel = new CustomLabel();
            vnLabel.Height = 25;
            vnLabel.Width = 100;
            vnLabel.Text = "Voucher No";
            vnLabel.Inlines.Add(new CustomRun());

            txtVoucherNo = new CustomTextBox();
            txtVoucherNo.Height = 25;
            txtVoucherNo.Width = 80;
            txtVoucherNo.PreviewTextInput += txtVoucherNo_PreviewTextInput;
            txtVoucherNo.PreviewKeyDown += txtVoucherNo_PreviewKeyDown;

            vnSp.Children.Add(vnLabel);
            vnSp.Children.Add(txtVoucherNo);

            mainSP = new StackPanel();
            mainSP.Children.Add(vsSp);
            mainSP.Children.Add(vnSp);

            return new Grid { Children = { mainSP } };
        }
        #endregion No SuperMarket Related
        #region Events
        /// <summary>
        /// Enter moves focus to the number box only when a series is typed; with an empty series,
        /// focus stays put.
        /// </summary>
        private void txtVoucherSeries_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && !string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                txtVoucherNo.Focus();
            }
        }
        #region OK Button
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion OK Button
        #region Grid Loaded Row
        private void dg_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        #endregion Grid Loaded Row
        #region btnOk_Click
        private MSGHelper msh = new MSGHelper();
        /// <summary>
        /// Checks the fields in screen order: series, number, then for the long layout reason and
        /// comments. It stops at the first missing one with a message and focus on that control. On
        /// success it copies the entries into the fields, sets OKClicked and closes cwin. Example:
        /// series "A" and number "12" with no reason chosen shows "Please enter the Reason." and
        /// stores nothing.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                if (!string.IsNullOrEmpty(txtVoucherNo.Text))
                {
                    if (comboReason != null && comboReason.SelectedItem != null)
                    {
                        CommonMstData rReason = comboReason.SelectedItem as CommonMstData;
                        // A selected item that is not a CommonMstData, or whose Id is 0 or below,
                        // counts as no reason.
                        if (rReason != null && rReason.Id > 0)
                        {
                            if (!string.IsNullOrEmpty(txtComments.Text))
                            {
                                voucherSeries = txtVoucherSeries.Text;
                                // The TryParse result is ignored. An overflowing number such as
                                // 3000000000, or Unicode numerals that Char.IsNumber lets in but
                                // int.TryParse rejects, store 0.
                                int.TryParse(txtVoucherNo.Text, out voucherNo);
                                reason = rReason.Id;
                                comments = txtComments.Text;
                                cwin.OKClicked = true;
                                cwin.Close();
                            }
                            else
                            {
                                msh.MessageBox(MessageType.Information, "Please enter the Comments.");
                                txtComments.Focus();
                            }
                        }
                        else
                        {
                            msh.MessageBox(MessageType.Information, "Please enter the Reason.");
                            comboReason.Focus();
                        }
                    }
                    else if (comboReason == null)
                    {
                        voucherSeries = txtVoucherSeries.Text;
                        int.TryParse(txtVoucherNo.Text, out voucherNo);
                        cwin.OKClicked = true;
                        cwin.Close();
                    }
                    else
                    {
                        msh.MessageBox(MessageType.Information, "Please enter the Reason.");
                        comboReason.Focus();
                    }
                }
                else
                {
                    msh.MessageBox(MessageType.Information, "Please enter the Voucher No.");
                    txtVoucherNo.Focus();
                }
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Please enter the Voucher Series.");
                txtVoucherSeries.Focus();
            }
        }
        #endregion btnOk_Click
        #region txtVoucherNo_PreviewKeyDown
        /// <summary>
        /// Space is blocked at key level, since WPF text boxes do not report it through
        /// PreviewTextInput.
        /// </summary>
        private void txtVoucherNo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
            // Enter submits through DeleteTransactionProcess rather than btnOk_Click; only a true
            // result sets OKClicked and closes cwin.
            if (e.Key == Key.Return)
            {
                if ((DeleteTransactionProcess()))
                {
                    cwin.OKClicked = true;
                    cwin.Close();
                }
            }
        }
        #endregion txtVoucherNo_PreviewKeyDown
        #region txtVoucherNo_PreviewTextInput
        private void txtVoucherNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Cancels typed text that holds any non-numeric character; Char.IsNumber also admits
            // Unicode numerals such as '½'.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }
        /// <summary>
        /// Returns true for an empty string, since the loop never runs.
        /// </summary>
        private bool AreAllValidNumericChars(String str)
        {
            foreach (Char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }
            return true;
        }
        #endregion txtVoucherNo_PreviewTextInput
        private void miSelectCheckAll_Click(object sender, RoutedEventArgs e)
        {
           
        }

        private void miSelectUncheckAll_Click(object sender, RoutedEventArgs e)
        {
           
        }
        #endregion Events
        /// <summary>
        /// Runs the same checks as btnOk_Click, but reports a missing series or number in one
        /// message and moves no focus. It returns true once the entries are accepted and stored,
        /// leaving OKClicked and closing cwin to its caller; on the long layout it also calls Close
        /// on this Window object.
        /// </summary>
        private bool DeleteTransactionProcess()
        {
            bool retVal = false;
            if (!string.IsNullOrEmpty(txtVoucherNo.Text) && !string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                if (comboReason != null && comboReason.SelectedItem != null)
                {
                    CommonMstData rReason = comboReason.SelectedItem as CommonMstData;
                    if (rReason != null && rReason.Id > 0)
                    {
                        if (!string.IsNullOrEmpty(txtComments.Text))
                        {
                            retVal = true;
                            voucherSeries = txtVoucherSeries.Text;
                            int.TryParse(txtVoucherNo.Text, out voucherNo);
                            reason = rReason.Id;
                            comments = txtComments.Text;
                            this.Close();
                        }
                        else
                        {
                            msh.MessageBox(MessageType.Information, "Please enter the Comments.");
                            txtComments.Focus();
                        }
                    }
                    else
                    {
                        msh.MessageBox(MessageType.Information, "Please enter the Reason.");
                        comboReason.Focus();
                    }
                }
                else if (comboReason == null)
                {
                    // Short layout: series and number alone are accepted.
                    retVal = true;
                    voucherSeries = txtVoucherSeries.Text;
                    int.TryParse(txtVoucherNo.Text, out voucherNo);
                }
                else
                {
                    msh.MessageBox(MessageType.Information, "Please enter the Reason.");
                    comboReason.Focus();
                }
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Please enter the Voucher Series and Voucher No.");
            }
            return retVal;
        }
        public CustomWindow cwin;
        private StackPanel mainSP;
        private Grid mainGrid;
        public List<DeleteTransactionsData> _bodyDataSource;
        List<CommonMstData> _reasonList;
        private bool _showWindow;
    }
}
