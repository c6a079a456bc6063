/*
 * Collects what is needed to cancel a transaction: voucher series, voucher number, a reason from a
 * master list and comments. The constructor loads the reasons from the database, prefills the
 * series from the menu item's last used series, builds the form and wraps it in a CustomWindow
 * that the caller has to show. On OK the fields are checked in order, and only when all of them
 * pass are the values copied into the backing fields and OKClicked set. A caller should therefore
 * read VoucherNo, Reason and Details only after a confirmed close.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace FI_TransDesigner.OtherWindows
{
    public class V2CancelTransWindow : System.Windows.Window
    {
        BelveLin.Helpers.DataConnHelper dch;

        #region Declaration
        public FI_TransDesigner.CustomControls.CustomTextBox txtVoucherNo;
        int voucherNo;
        int _menuItemId;
        string headerDate;
        public FI_TransDesigner.CustomControls.CustomTextBox txtVoucherSeries;
        public FI_TransDesigner.CustomControls.CustomTextBox txtDetails;
        public FI_TransDesigner.CustomControls.CustomComboBox comboReason;
        string voucherSeries, details;
        /// <summary>
        /// Id of the chosen reason from the mst list; it stays 0 until OK succeeds.
        /// </summary>
        long reason;
        public FI_MessageLib.Default.CustomWindow cwin;
        Grid mainGrid;
        StackPanel mainSP;
        FI_MessageLib.Helper.MSGHelper msh;
        public List<DeleteTransactionsData> _bodyDataSource;
        #endregion Declaration

        #region Properites
        /// <summary>
        /// Set from the voucher number text on a successful OK. int.TryParse turns text that does
        /// not fit an int into 0, and such text is still accepted because the check only requires
        /// non-empty text.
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
        /// Holds the prefilled last series from construction on, even if the dialog is cancelled,
        /// and the edited text after a successful OK.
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
        /// Comments text; it is required, so after a successful OK it is never empty.
        /// </summary>
        public string Details
        {
            get
            {
                return details;
            }

            set
            {
                details = value;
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
        #endregion

        #region Constructor
        /// <summary>
        /// The order matters: the reason list and the series must exist before
        /// MainGridForSuperMarket, which binds the combo to _reasonList and puts the series into
        /// its text box.
        /// </summary>
        public V2CancelTransWindow(string date, LandevelMenuItemData fmData)
        {
            dch = new BelveLin.Helpers.DataConnHelper();
            msh = new FI_MessageLib.Helper.MSGHelper();
            _bodyDataSource = new List<DeleteTransactionsData>();
            headerDate = string.Empty;
            headerDate = date;
            _menuItemId = fmData.MenuItemId;
            _reasonList = GetListOfReasons();
            voucherSeries = GetVoucherSeriesForEdit(fmData);
            mainGrid = MainGridForSuperMarket(voucherSeries);

            cwin = new CustomWindow(mainGrid, "Ok", "Cancel", "Cancel Transaction");
            cwin.Height = 300;
            cwin.Width = 400;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);

        }

        /// <summary>
        /// Loaded once per window; the combo shows each entry's Name, and OK needs a selected entry
        /// with a positive Id.
        /// </summary>
        List<CommonMstData> _reasonList;
        private List<CommonMstData> GetListOfReasons()
        {
            var data = new List<CommonMstData>();
            // The query has no ORDER BY, so the reasons appear in whatever order the database
            // returns them.
            string q = "select MstId,Name,TypeId From dbo.mst where TypeId = 1116 and GroupId =0";
            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(q);
            // A null or empty table gives an empty list, which leaves the combo empty, so OK can
            // never pass the reason check.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var c = new CommonMstData();
                    c.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    c.Name = dt.Rows[i]["Name"].ToString();
                    c.TypeId = Convert.ToInt32(dt.Rows[i]["TypeId"]);
                    data.Add(c);
                }
            }
            return data;
        }

        /// <summary>
        /// Returns the menu item's last series, or an empty string when it has none, so the text
        /// box never receives null.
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

        #endregion

        #region MainGridForSuperMarket UI
        /// <summary>
        /// Stacks four label-and-input rows: series, number, a reason combo and a wrapping comments
        /// box. Only the voucher number box filters its input, while the series and comments accept
        /// any text. The inputs are kept in fields because btnOk_Click and the key handler read
        /// them.
        /// </summary>
        public Grid MainGridForSuperMarket(string voucherSeries)
        {

            #region First row for voucher series
            StackPanel VoucherSeriesStackPanel = new StackPanel();
            VoucherSeriesStackPanel.Margin = new Thickness(20, 25, 10, 10);
            VoucherSeriesStackPanel.Orientation = Orientation.Horizontal;
            FI_TransDesigner.CustomControls.CustomLabel labelVoucherSeries = new FI_TransDesigner.CustomControls.CustomLabel();
            labelVoucherSeries.Height = 25;
            labelVoucherSeries.Width = 100;
            labelVoucherSeries.Text = "Voucher Series";
            labelVoucherSeries.Inlines.Add(new FI_TransDesigner.CustomControls.CustomRun());
            txtVoucherSeries = new FI_TransDesigner.CustomControls.CustomTextBox();
            txtVoucherSeries.Height = 25;
            txtVoucherSeries.Width = 150;
            txtVoucherSeries.Text = voucherSeries;
            // Enter in the series box moves focus on to the voucher number box.
            txtVoucherSeries.PreviewKeyDown += new KeyEventHandler(txtVoucherSeries_PreviewKeyDown);
            VoucherSeriesStackPanel.Children.Add(labelVoucherSeries);
            VoucherSeriesStackPanel.Children.Add(txtVoucherSeries);
            #endregion First row for voucher series

            #region Content 2nd row Voucher No
            StackPanel VoucherNoStackPanel = new StackPanel();
            VoucherNoStackPanel.Margin = new Thickness(20, 10, 10, 10);
            VoucherNoStackPanel.Orientation = Orientation.Horizontal;
            FI_TransDesigner.CustomControls.CustomLabel labelVoucherNo = new FI_TransDesigner.CustomControls.CustomLabel();
            labelVoucherNo.Height = 25;
            labelVoucherNo.Width = 100;
            labelVoucherNo.Text = "Voucher No";
            labelVoucherNo.Inlines.Add(new FI_TransDesigner.CustomControls.CustomRun());
            txtVoucherNo = new FI_TransDesigner.CustomControls.CustomTextBox();
            txtVoucherNo.Height = 25;
            txtVoucherNo.Width = 150;
            // Typed characters that are not numeric are rejected before they reach the box.
            txtVoucherNo.PreviewTextInput += new TextCompositionEventHandler(txtVoucherNo_PreviewTextInput);
            VoucherNoStackPanel.Children.Add(labelVoucherNo);
            VoucherNoStackPanel.Children.Add(txtVoucherNo);

            #endregion Content 2nd row Voucher No

            #region Content 3rd row Reason
            StackPanel ReasonStackPanel = new StackPanel();
            ReasonStackPanel.Margin = new Thickness(20, 10, 10, 10);
            ReasonStackPanel.Orientation = Orientation.Horizontal;
            FI_TransDesigner.CustomControls.CustomLabel labelReason = new FI_TransDesigner.CustomControls.CustomLabel();
            labelReason.Height = 25;
            labelReason.Width = 100;
            labelReason.Text = "Reason";
            labelReason.Inlines.Add(new FI_TransDesigner.CustomControls.CustomRun());
            comboReason = new FI_TransDesigner.CustomControls.CustomComboBox();
            comboReason.Height = 25;
            comboReason.Width = 150;
            // DisplayMemberPath shows each reason's Name, while SelectedItem remains the whole
            // CommonMstData that btnOk_Click reads for its Id.
            comboReason.ItemsSource = _reasonList;
            comboReason.DisplayMemberPath = "Name";
            ReasonStackPanel.Children.Add(labelReason);
            ReasonStackPanel.Children.Add(comboReason);
            #endregion

            #region Content 4th Row Comments
            StackPanel CommentsStackPanel = new StackPanel();
            CommentsStackPanel.Margin = new Thickness(20, 10, 10, 10);
            CommentsStackPanel.Orientation = Orientation.Horizontal;
            FI_TransDesigner.CustomControls.CustomLabel labelDetails = new FI_TransDesigner.CustomControls.CustomLabel();
            labelDetails.Height = 25;
            labelDetails.Width = 100;
            labelDetails.Text = "Comments";
            labelDetails.Inlines.Add(new FI_TransDesigner.CustomControls.CustomRun());
            txtDetails = new FI_TransDesigner.CustomControls.CustomTextBox();
            txtDetails.Height = 50;
            txtDetails.Width = 150;
            // Long comments wrap inside the 150-wide, 50-high box.
            txtDetails.TextWrapping = System.Windows.TextWrapping.Wrap;
            CommentsStackPanel.Children.Add(labelDetails);
            CommentsStackPanel.Children.Add(txtDetails);
            #endregion Content 4th Row Comments

            #region Content stackpanel
            mainSP = new StackPanel();
            mainSP.Children.Add(VoucherSeriesStackPanel);
            mainSP.Children.Add(VoucherNoStackPanel);
            mainSP.Children.Add(ReasonStackPanel);
            mainSP.Children.Add(CommentsStackPanel);
            #endregion Content stackpanel

            Grid mainGrid = new Grid();
            mainGrid.Children.Add(mainSP);
            return mainGrid;
        }

        /// <summary>
        /// Enter with a non-empty series moves focus to the voucher number; when the series is
        /// empty the key is ignored.
        /// </summary>
        private void txtVoucherSeries_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && !string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                this.txtVoucherNo.Focus();
            }
        }

        #endregion

        #region button and textbox events
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
        }

        private void dg_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = ((e.Row.GetIndex() + 1)).ToString();
        }

        /// <summary>
        /// Checks the fields from top to bottom: series, number, reason, comments. The first
        /// missing field gets its own message and focus, and the window stays open. Example: with
        /// the series filled and the number empty, the message is "Please enter Voucher No." even
        /// if the reason is also missing.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {

            if (!string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                if (!string.IsNullOrEmpty(txtVoucherNo.Text))
                {
                    // A reason needs both a selected item and a positive Id; an item that is not a
                    // CommonMstData fails the Id check and gets the same message as no selection.
                    if (this.comboReason != null && this.comboReason.SelectedItem != null)
                    {
                        CommonMstData reason = this.comboReason.SelectedItem as CommonMstData;
                        if (reason != null && reason.Id > 0)
                        {
                            if (!string.IsNullOrEmpty(txtDetails.Text))
                            {
                                // Values are copied only here, after every check has passed, so a
                                // failed OK leaves the earlier values unchanged.
                                voucherSeries = txtVoucherSeries.Text;
                                // Example: "0042" gives 42; text too large for an int passed the
                                // empty check and gives 0.
                                int.TryParse(txtVoucherNo.Text, out voucherNo);
                                this.reason = reason.Id;
                                details = txtDetails.Text;
                                // OKClicked is set before Close so the caller can tell a confirmed
                                // close from a cancel.
                                cwin.OKClicked = true;
                                cwin.Close();
                            }
                            else
                            {
                                msh.MessageBox(0, "Please enter the Comments.");
                                txtDetails.Focus();
                            }
                        }
                        else
                        {
                            msh.MessageBox(0, "Please enter the Reason.");
                            this.comboReason.Focus();
                        }
                    }
                    else
                    {
                        msh.MessageBox(0, "Please enter the Reason.");
                        this.comboReason.Focus();
                    }
                }
                else
                {
                    msh.MessageBox(0, "Please enter Voucher No.");
                    txtVoucherNo.Focus();
                }
            }
            else
            {
                msh.MessageBox(0, "Please enter the Voucher Series.");
                txtVoucherSeries.Focus();
            }
        }
        private void txtVoucherNo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Return && DeleteTransactionProcess())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }
        private void txtVoucherNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
        }
        /// <summary>
        /// Empty input counts as valid, and Char.IsNumber accepts any Unicode numeric character,
        /// not only 0 to 9.
        /// </summary>
        bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!System.Char.IsNumber(c)) return false;
            }
            return true;
        }

        private void miSelectCheckAll_Click(object sender, RoutedEventArgs e)
        {
        }

        private void miSelectUncheckAll_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region saveprocess
        private bool DeleteTransactionProcess()
        {
            bool valid = false;

            if (!string.IsNullOrEmpty(txtVoucherNo.Text) && !string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                valid = true;
                voucherSeries = txtVoucherSeries.Text;
                int.TryParse(txtVoucherNo.Text, out voucherNo);
                this.Close();
            }
            else
            {
                msh.MessageBox(0, "Please enter the Voucher Series and Voucher No.");
            }
            return valid;
        }

        #endregion

    }
}
