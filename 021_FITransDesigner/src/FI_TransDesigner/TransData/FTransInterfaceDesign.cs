/*
 * Builds the WPF chrome of a transaction screen and routes its button clicks to one host object.
 * The constructor views that host through several interfaces and base types; each view is null
 * when the host lacks that type, and each handler checks its own view before calling it. GridRow1
 * builds the header: the screen caption, a read-only voucher box that steps through neighbouring
 * vouchers in the same series, previous/next buttons that move between sibling menu screens, and
 * help, minimize and close buttons. GetRow2 places a supplied design grid beside a scrollable
 * column of action buttons from GetInterfaceButtons, which hides buttons by permission flags. The
 * public control fields stay null until GridRow1 and GetRow2 have run.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;

using BelveLin.Helpers;

using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using CalveRel.Rules;
using FI_TransDesigner.CustomControls;
using DevExpress.Utils.Design;
using System.Data;
using DevExpress.Xpf.Core;
using BranoVo.Helpers;

using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// Holds one host object in several typed views and exposes the buttons it creates as public
    /// fields. Save, Print and Update run a chain of date and period-lock checks before the host is
    /// called. The other action buttons forward straight to the host.
    /// </summary>
    public class FTransInterfaceDesign
    {
        /// <summary>
        /// The host viewed as IFTransaction. Most action buttons call it and do nothing when it is
        /// null.
        /// </summary>
        IFTransaction _iTransaction;
        /// <summary>
        /// The host viewed as IFDraftTransaction, used only by the draft items of the Save context
        /// menu.
        /// </summary>
        IFDraftTransaction _iDraftTrans;
        /// <summary>
        /// The host viewed as IFImport, used by the Import, ISave and Import Calculation buttons.
        /// </summary>
        IFImport _iFImport;
        CommonHelper ch;
        FI_SessionLib.Constants.LandevelMenuItemData _fmData;
        FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// The host viewed as FTransWinUserControl, used only to forward the minimize click.
        /// </summary>
        TellaDex.FTransWinUserControl ftransUC;
        /// <summary>
        /// Supplies the header data and the edit details that the voucher previous/next lookups
        /// read.
        /// </summary>
        FTransFeaturesData _transConfigData;
        /// <summary>
        /// Receives the chosen voucher in FMData.Tag and is asked to view it when stepping through
        /// vouchers.
        /// </summary>
        LandevelBaseTrans _fbaseTrans;

        /// <summary>
        /// Assigned in GridRow1. The button fields below are assigned in GetInterfaceButtons, and
        /// btnHelp in GridRow1. All are public so code outside this class can change their
        /// visibility or state after the layout is built.
        /// </summary>
        public CustomControls.VoucherTextBox txtVoucherNo;
        public Button btnSave;
        public Button btnEdit;
        public Button btnPrintDesign;
        public Button btnPrint;
        public Button btnManualVoucher;
        public Button btnView;
        public Button btnReprint;
        public Button btnUpdate;
        /// <summary>
        /// btnImportSave, btnUpdate, btnUpdatePrint and btnImportCalculation start collapsed.
        /// Nothing in this class shows them again.
        /// </summary>
        public Button btnUpdatePrint;
        public Button btnCancel;
        public Button btnDelete;
        public Button btnImportSave;
        public Button btnImport;
        public Button btnGenerateStatement;
        public Button btnConfiguration;
        public Button btnImportCalculation;
        public Button btnRefresh;
        public DevExpress.Xpf.Core.SimpleButton btnHelp;
        /// <summary>
        /// Each `as` cast yields null instead of throwing when the host lacks that type, so one
        /// host can fill any subset of the views. fmData is stored as given. GridRow1 and
        /// ContextMenuForAllReports read its members directly, while the click handlers check it
        /// for null first.
        /// </summary>
        public FTransInterfaceDesign(object fusilbaseTransobj, FI_SessionLib.Constants.LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            _transConfigData = configData;
            _iTransaction = fusilbaseTransobj as IFTransaction;
            _iDraftTrans = fusilbaseTransobj as IFDraftTransaction;
            _iFImport = fusilbaseTransobj as IFImport;
            _fmData = fmData;
            ftransUC = fusilbaseTransobj as TellaDex.FTransWinUserControl;
            _fbaseTrans = fusilbaseTransobj as LandevelBaseTrans;
        }

        /// <summary>
        /// The second argument becomes the text drawn under the icon, and the third becomes the
        /// tooltip. For example, btnSave shows "Ctrl+S/F1" under its icon and "Save" on hover. Size
        /// is capped at 70 high by 100 wide.
        /// </summary>
        private Button GetBtnNewStyle(ImageSource source, string shortcut, string text)
        {
            Button Button1 = new Button
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BorderThickness = new Thickness(0),
                FocusVisualStyle = null,
                ToolTip = text,
                MaxHeight = 70,
                MaxWidth = 100,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                Template = GetWindowsDesktopIconTemplate(source, shortcut)
            };


            return Button1;
        }

        /// <summary>
        /// Replaces the whole button template with Border &gt; StackPanel &gt; Image (32x32) +
        /// TextBlock. Because the text is fixed into the factory, each button gets its own
        /// template. The names IconBorder and IconText are how the triggers below find their
        /// targets, so renaming one element means renaming its setters too.
        /// </summary>
        private ControlTemplate GetWindowsDesktopIconTemplate(ImageSource icon, string text)
        {
            var borderFactory = new FrameworkElementFactory(typeof(Border));
            borderFactory.Name = "IconBorder";
            borderFactory.SetValue(Border.CornerRadiusProperty, new CornerRadius(4));
            borderFactory.SetValue(Border.PaddingProperty, new Thickness(0));
            borderFactory.SetValue(Border.BackgroundProperty, Brushes.Transparent);
            borderFactory.SetValue(Border.BorderBrushProperty, Brushes.Transparent);
            borderFactory.SetValue(Border.BorderThicknessProperty, new Thickness(0.5));

            var stackPanelFactory = new FrameworkElementFactory(typeof(StackPanel));
            stackPanelFactory.SetValue(StackPanel.OrientationProperty, Orientation.Vertical);
            stackPanelFactory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            stackPanelFactory.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

            var imageFactory = new FrameworkElementFactory(typeof(Image));
            imageFactory.SetValue(Image.SourceProperty, icon);
            imageFactory.SetValue(FrameworkElement.WidthProperty, 32.0);
            imageFactory.SetValue(FrameworkElement.HeightProperty, 32.0);
            imageFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(0));

            var textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
            textBlockFactory.Name = "IconText";
            textBlockFactory.SetValue(TextBlock.TextProperty, text);
            textBlockFactory.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Center);
            textBlockFactory.SetValue(TextBlock.ForegroundProperty, new SolidColorBrush(Colors.Black));
            textBlockFactory.SetValue(TextBlock.FontSizeProperty, 11.0);
            textBlockFactory.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            textBlockFactory.SetValue(FrameworkElement.MaxWidthProperty, 70.0);
            textBlockFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 0, 0));

            stackPanelFactory.AppendChild(imageFactory);
            stackPanelFactory.AppendChild(textBlockFactory);
            borderFactory.AppendChild(stackPanelFactory);

            var template = new ControlTemplate(typeof(Button))
            {
                VisualTree = borderFactory
            };

            // Hover effect
            var hoverTrigger = new Trigger
            {
                Property = UIElement.IsMouseOverProperty,
                Value = true
            };
            // While the mouse is over the button, the border gets a Bisque background and a light
            // blue outline built from RGB bytes 180, 210 and 255. When the mouse leaves, the
            // trigger drops these setters and the transparent values from the factory come back.
            hoverTrigger.Setters.Add(new Setter(Border.BackgroundProperty, new SolidColorBrush(Colors.Bisque), "IconBorder"));
            hoverTrigger.Setters.Add(new Setter(Border.BorderBrushProperty, new SolidColorBrush(Color.FromRgb(180, 210, 255)), "IconBorder"));
            template.Triggers.Add(hoverTrigger);

            // Hide text if blank
            var textBlankTrigger = new Trigger
            {
                SourceName = "IconText",
                Property = TextBlock.TextProperty,
                Value = ""
            };
            // Buttons built with "" as their shortcut text (Import, Import Calculation) show only
            // their icon. The collapsed text block takes no space, so the icon is centred alone.
            textBlankTrigger.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Collapsed, "IconText"));
            template.Triggers.Add(textBlankTrigger);

            return template;
        }


        /// <summary>
        /// Max size is the image size plus 5 on each axis. Previous/Next pass height 21 and width
        /// 31, so they are capped at 26 by 36, with 1 unit of padding around a 21x31 image.
        /// </summary>
        public Button GetVSPanelBtnNewStyle(ImageSource source, string text, double height, double width)
        {
            Button Button1 = new Button
            {
                Margin = new Thickness(0),
                Padding = new Thickness(1),
                BorderThickness = new Thickness(0),
                FocusVisualStyle = null,
                ToolTip = text,
                MaxHeight = height + 5,
                MaxWidth = width + 5,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                Template = GetVSPanelWindowsDesktopIconTemplate(source, height, width)
            };

            return Button1;
        }

        /// <summary>
        /// Same border and hover behaviour as GetWindowsDesktopIconTemplate, but the border holds
        /// only the image, sized exactly to the given height and width. There is no text, so no
        /// blank-text trigger is needed.
        /// </summary>
        private ControlTemplate GetVSPanelWindowsDesktopIconTemplate(ImageSource icon, double height, double width)
        {
            var borderFactory = new FrameworkElementFactory(typeof(Border));

            borderFactory.Name = "IconBorder";
            borderFactory.SetValue(Border.CornerRadiusProperty, new CornerRadius(4));
            borderFactory.SetValue(Border.PaddingProperty, new Thickness(0));
            borderFactory.SetValue(Border.BackgroundProperty, Brushes.Transparent);
            borderFactory.SetValue(Border.BorderBrushProperty, Brushes.Transparent);
            var stackPanelFactory = new FrameworkElementFactory(typeof(Image));
            stackPanelFactory.SetValue(Image.SourceProperty, icon);
            stackPanelFactory.SetValue(Image.WidthProperty, width);
            stackPanelFactory.SetValue(Image.HeightProperty, height);
            stackPanelFactory.SetValue(Image.MarginProperty, new Thickness(0));

            borderFactory.AppendChild(stackPanelFactory);

            ControlTemplate Template = new ControlTemplate(typeof(Button))
            {
                VisualTree = borderFactory
            };

            // Trigger for mouse over event
            Trigger mouseOverTrigger = new Trigger
            {
                Property = UIElement.IsMouseOverProperty,
                Value = true
            };
            // Same hover colours as the icon buttons in the side panel, so both button kinds react
            // alike.
            mouseOverTrigger.Setters.Add(new Setter(Border.BackgroundProperty, new SolidColorBrush(Colors.Bisque), "IconBorder"));
            mouseOverTrigger.Setters.Add(new Setter(Border.BorderBrushProperty, new SolidColorBrush(Color.FromRgb(180, 210, 255)), "IconBorder"));
            Template.Triggers.Add(mouseOverTrigger);

            return Template;
        }


        /// <summary>
        /// Two star columns of 0.5 each split the header in half. The left half holds the caption;
        /// the right half holds the voucher box, then the screen navigation buttons, then the
        /// window buttons, all right-aligned. It assigns txtVoucherNo and btnHelp, so it must run
        /// before anything reads those fields.
        /// </summary>
        public CustomGrid GridRow1()
        {
            var SubGrid = new CustomGrid();
            ColumnDefinition colDef1 = new ColumnDefinition();
            colDef1.Width = new GridLength(0.50, GridUnitType.Star);


            ColumnDefinition colDef2 = new ColumnDefinition();
            colDef2.Width = new GridLength(0.50, GridUnitType.Star);

            SubGrid.ColumnDefinitions.Add(colDef1);
            SubGrid.ColumnDefinitions.Add(colDef2);

            StackPanel transNameDisplayLayout = new StackPanel();
            TextBlock lblTrans = new TextBlock();
            // Uses MenuItemCaption unless it equals string.Empty, in which case MenuItemName is
            // shown. For example, caption "" with name "Sales" shows "Sales".
            string transName = _fmData.MenuItemCaption == string.Empty ? _fmData.MenuItemName : _fmData.MenuItemCaption;
            lblTrans.FontSize = 18;
            lblTrans.Focusable = false;
            lblTrans.FontWeight = FontWeights.ExtraBlack;
            lblTrans.Text = transName;
            lblTrans.Margin = new Thickness(30, 0, 0, 0);
            transNameDisplayLayout.Children.Add(lblTrans);
            transNameDisplayLayout.SetValue(Grid.ColumnProperty, 0);
            SubGrid.Children.Add(transNameDisplayLayout);

            StackPanel buttonsDisplayLayout = new StackPanel();
            buttonsDisplayLayout.Orientation = Orientation.Horizontal;
            buttonsDisplayLayout.HorizontalAlignment = HorizontalAlignment.Right;
            buttonsDisplayLayout.VerticalAlignment = VerticalAlignment.Top;
            buttonsDisplayLayout.Margin = new Thickness(0, 5, 5, 2);

            // Read-only and skipped by Tab, so it only displays a voucher. Its own previous/next
            // buttons step through vouchers of the same series, separate from btnPrevious/btnNext,
            // which switch between menu screens.
            txtVoucherNo = new CustomControls.VoucherTextBox();
            txtVoucherNo.IsTabStop = false;
            txtVoucherNo.FontWeight = FontWeights.Bold;
            txtVoucherNo.IsReadOnly = true;
            txtVoucherNo.Width = 200;
            txtVoucherNo.Background = new SolidColorBrush(Colors.Beige);
            txtVoucherNo.Margin = new Thickness(0, 0, 25, 0);

            var seriesDetailsForDisplay = new VSDisplayHelper(_fmData);
            // The text is formatted from the menu item's last voucher series and number by
            // VSDisplayHelper.
            string vsnText = seriesDetailsForDisplay.GetVoucherSeriesNoWithCharacter(_fmData.LastVoucherSeries, _fmData.LastVoucherNo);
            txtVoucherNo.Text = vsnText;
            txtVoucherNo.Foreground = System.Windows.Media.Brushes.Black;

            txtVoucherNo.PrvButtonClick += TxtVoucherNo_PrvButtonClick;
            txtVoucherNo.NxtButtonClick += TxtVoucherNo_NxtButtonClick;

            buttonsDisplayLayout.Children.Add(txtVoucherNo);

            StackPanel row1 = new StackPanel();
            row1.Orientation = Orientation.Horizontal;


            // Previous and Next move to the neighbouring visible screen under the same menu
            // parent. Their MouseEnter handlers work out that neighbour on hover to show its name
            // as the tooltip.
            ImageSource backwardImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Backward", ImageSize.Size16x16, ImageType.Colored);
            Button btnPrevious = GetVSPanelBtnNewStyle(backwardImgSource, "Previous", 21, 31);
            btnPrevious.Click += BtnPrevious_Click;
            btnPrevious.MouseEnter += BtnPrevious_MouseEnter;
            row1.Children.Add(btnPrevious);

            ImageSource forwardImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Forward", ImageSize.Size16x16, ImageType.Colored);
            Button btnNext = GetVSPanelBtnNewStyle(forwardImgSource, "Next", 21, 31);
            btnNext.Click += BtnNext_Click;
            btnNext.MouseEnter += BtnNext_MouseEnter;
            // Next also carries the context menu that MenuListHelper builds for the current menu
            // item id.
            btnNext.ContextMenu = new TellaDex.Helpers.MenuListHelper().GetMenuListContextMenu(_fmData.MenuItemId);
            row1.Children.Add(btnNext);

            StackPanel row2 = new StackPanel();
            row2.Orientation = Orientation.Horizontal;
            row2.Margin = new Thickness(20, 0, 0, 0);

            // Create the SimpleButton
            btnHelp = new DevExpress.Xpf.Core.SimpleButton();
            btnHelp.Height = 21;
            btnHelp.Width = 31;
            btnHelp.ToolTip = "Help (Ctrl + F1)";
            btnHelp.Focusable = false;
            btnHelp.IsTabStop = false;
            btnHelp.CornerRadius = new System.Windows.CornerRadius(3);
            btnHelp.Margin = new Thickness(3, 0, 0, 0);

            // Set the FontAwesome icon
            btnHelp.Content = new FontAwesome.WPF.ImageAwesome
            {
                Icon = FontAwesome.WPF.FontAwesomeIcon.Question,
            };

            // Add a Click event handler
            btnHelp.Click += BtnHelp_Click;
            row2.Children.Add(btnHelp);

            // Creates the SimpleButton
            SimpleButton btnMinimized = new DevExpress.Xpf.Core.SimpleButton();
            btnMinimized.Height = 21;
            btnMinimized.Width = 31;
            btnMinimized.ToolTip = "Minimized (Ctrl + I)";
            btnMinimized.Focusable = false;
            btnMinimized.IsTabStop = false;
            btnMinimized.CornerRadius = new CornerRadius(3);
            btnMinimized.Margin = new Thickness(3, 0, 0, 0);

            // Set the FontAwesome icon
            btnMinimized.Content = new FontAwesome.WPF.ImageAwesome
            {
                Icon = FontAwesome.WPF.FontAwesomeIcon.WindowMinimize,
            };

            // Add a Click event handler
            btnMinimized.Click += BtnMin_Click;
            row2.Children.Add(btnMinimized);


            SimpleButton btnClose = new DevExpress.Xpf.Core.SimpleButton();
            btnClose.Height = 21;
            btnClose.Width = 31;
            btnClose.ToolTip = "Close (Esc)";
            btnClose.Focusable = false;
            btnClose.IsTabStop = false;
            btnClose.CornerRadius = new CornerRadius(3);
            btnClose.Margin = new Thickness(3, 0, 0, 0);

            ImageSource closeImgsrc = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Cancel", ImageSize.Size16x16, ImageType.Colored);
            // The glyph is set only when the image lookup returns one; otherwise the close button
            // has no icon.
            if (closeImgsrc != null)
                btnClose.Glyph = closeImgsrc;

            btnClose.Click += BtnClose_Click;
            row2.Children.Add(btnClose);

            // The horizontal row therefore reads: voucher box, Previous/Next, then
            // Help/Minimize/Close.
            buttonsDisplayLayout.Children.Add(row1);
            buttonsDisplayLayout.Children.Add(row2);

            buttonsDisplayLayout.SetValue(Grid.ColumnProperty, 1);
            SubGrid.Children.Add(buttonsDisplayLayout);

            return SubGrid;
        }

        /// <summary>
        /// Steps to the next voucher number in the same series, not to another screen.
        /// </summary>
        private void TxtVoucherNo_NxtButtonClick(object sender, RoutedEventArgs e)
        {
            EditTransByNextClick();
        }

        /// <summary>
        /// Steps to the previous voucher number in the same series.
        /// </summary>
        private void TxtVoucherNo_PrvButtonClick(object sender, RoutedEventArgs e)
        {
            EditTransByPreviousClick();
        }

        private void EditTransByPreviousClick()
        {
            // Runs only when the base transaction, its FMData, the header data and the edit
            // details all exist, and the viewed TransId is positive. Otherwise the click is
            // ignored with no message.
            if (_fbaseTrans != null && _fbaseTrans.FMData != null && _transConfigData._headerData != null
                && _transConfigData._editTransDetails != null
                && _transConfigData._editTransDetails._ViewTransId > 0)
            {
                // The first statement copies the viewed voucher's MenuItemId, VS and VN into
                // #temp. The second selects the voucher with the same MenuItemId and VS and with
                // VN one lower, then #temp is dropped. For example, viewed voucher series "A"
                // number 15 looks up "A" number 14.
                string query = "select TransId,MenuItemId,VS,VN as VN,dbo.VoucherSeriesNo(TransId) as VoucherNo into #temp\r\n" +
                    "from dbo.Voucher where TransId =" + _transConfigData._editTransDetails._ViewTransId.ToString() +
                    "\r\nselect TransId,MenuItemId,VS,VN,dbo.VoucherSeriesNo(TransId) as VoucherNo from Voucher \r\nWhere MenuItemId = (select MenuItemId from #temp)\r\nand VS = (select VS from #temp)\r\nand VN = (select VN-1 from #temp)\r\ndrop table #temp";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FReportToTransData frptData = new FReportToTransData();
                    // Each column goes through ToString and then Convert, so TransId, VN and
                    // MenuItemId must hold numeric text. Only the first returned row is used.
                    frptData.TransId = Convert.ToInt64(dt.Rows[0]["TransId"].ToString());
                    frptData.VS = dt.Rows[0]["VS"].ToString();
                    frptData.VNo = Convert.ToInt32(dt.Rows[0]["VN"].ToString());
                    frptData.VSNo = dt.Rows[0]["VoucherNo"].ToString();
                    frptData.MenuItemId = Convert.ToInt32(dt.Rows[0]["MenuItemId"].ToString());
                    frptData.ContextMenuItemName = string.Empty;
                    // The target voucher is placed in FMData.Tag before ViewTransaction(false) is
                    // called on the base transaction.
                    _fbaseTrans.FMData.Tag = frptData;
                    _fbaseTrans.ViewTransaction(false);
                }
                else
                {
                    // The number in the message is computed from the header data, not from the
                    // database. For example, header VS "A" and VN 15 gives "Voucher 'A' +
                    // voucherChar + '14' not found".
                    var vs = _transConfigData._headerData.GetStringTValue(FCols.VS.ToString());
                    var vNo = _transConfigData._headerData.GetIntTValue(FCols.VN.ToString()) - 1;
                    _msgh.MessageBox(MessageType.Warning, $"Voucher '{vs}{LoginUserSession.voucherChar}{vNo}' not found");
                }
            }
        }
        /// <summary>
        /// Mirror of EditTransByPreviousClick with the same guards, but it looks up VN + 1 and
        /// reports VN + 1 when nothing is found.
        /// </summary>
        private void EditTransByNextClick()
        {
            if (_fbaseTrans != null && _fbaseTrans.FMData != null && _transConfigData._headerData != null
                && _transConfigData._editTransDetails != null
                && _transConfigData._editTransDetails._ViewTransId > 0)
            {
                // Same temp-table query as the previous case, except the selected voucher number
                // is VN+1.
                string query = "select TransId,MenuItemId,VS,VN as VN,dbo.VoucherSeriesNo(TransId) as VoucherNo into #temp\r\n" +
                    "from dbo.Voucher where TransId =" + _transConfigData._editTransDetails._ViewTransId.ToString() +
                    "\r\nselect TransId,MenuItemId,VS,VN,dbo.VoucherSeriesNo(TransId) as VoucherNo from Voucher \r\nWhere MenuItemId = (select MenuItemId from #temp)\r\nand VS = (select VS from #temp)\r\nand VN = (select VN+1 from #temp)\r\ndrop table #temp";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FReportToTransData frptData = new FReportToTransData();
                    frptData.TransId = Convert.ToInt64(dt.Rows[0]["TransId"].ToString());
                    frptData.VS = dt.Rows[0]["VS"].ToString();
                    frptData.VNo = Convert.ToInt32(dt.Rows[0]["VN"].ToString());
                    frptData.VSNo = dt.Rows[0]["VoucherNo"].ToString();
                    frptData.MenuItemId = Convert.ToInt32(dt.Rows[0]["MenuItemId"].ToString());
                    frptData.ContextMenuItemName = string.Empty;
                    _fbaseTrans.FMData.Tag = frptData;
                    _fbaseTrans.ViewTransaction(false);
                }
                else
                {

                    var vs = _transConfigData._headerData.GetStringTValue(FCols.VS.ToString());
                    var vNo = _transConfigData._headerData.GetIntTValue(FCols.VN.ToString()) + 1;
                    _msgh.MessageBox(MessageType.Warning, $"Voucher '{vs}{LoginUserSession.voucherChar}{vNo}' not found");

                }
            }
        }
        /// <summary>
        /// Does nothing when the host is not a FTransWinUserControl.
        /// </summary>
        public void BtnMin_Click(object sender, RoutedEventArgs e)
        {
            if (ftransUC != null)
            {
                ftransUC.MinimizeClickProcess(sender, e);
            }
        }
        /// <summary>
        /// Closing goes through WindowClosingHelper rather than the host object.
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            new WindowClosingHelper().WindowCloseForTrans();
        }
        /// <summary>
        /// Opens help through ShortCutsKeysHelper with the Help shortcut code and an empty string.
        /// It is skipped when no menu data was given.
        /// </summary>
        public void BtnHelp_Click(object sender, RoutedEventArgs e)
        {
            if (_fmData != null)
            {
                ShortCutsKeysHelper shHelper = new ShortCutsKeysHelper();

                shHelper.WindowHelper(_fmData, (int)ShortCutKeys.Help, string.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the sibling list through MenuListHelper on every hover. When a next screen
        /// exists, its name replaces the tooltip; otherwise the tooltip keeps its last value and
        /// the button stays enabled.
        /// </summary>
        private void BtnNext_MouseEnter(object sender, MouseEventArgs e)
        {
            if (_fmData != null)
            {
                var fmData = GetNextWindowFmData(_fmData);
                if (fmData.MenuItemId > 0)
                {
                    string prvsPageName = fmData.MenuItemName;
                    (sender as Button).ToolTip = prvsPageName;
                }
            }
        }
        /// <summary>
        /// Only a result with a positive MenuItemId opens a screen, which filters out the empty
        /// placeholder GetNextWindowFmData returns.
        /// </summary>
        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            if (_fmData != null)
            {
                var fmData = _fmData;
                if (fmData != null)
                {
                    var fmData_ = GetNextWindowFmData(fmData);

                    if (fmData_.MenuItemId > 0)
                        GetNextWindow(fmData_);
                }
            }
        }

        /// <summary>
        /// Siblings are the menu items under the same parent with MenuItemHide == 0, in the order
        /// the helper returns them. IndexOf relies on the equality of LandevelMenuItemData. When
        /// the current item is not found, the index is -1, so the first visible sibling is
        /// returned.
        /// </summary>
        private LandevelMenuItemData GetNextWindowFmData(LandevelMenuItemData fmData)
        {
            if (fmData != null)
            {
                List<LandevelMenuItemData> landevelMenuItemDataList = new MenuListHelper().GetLandevelMenuItemDataListByGivenParentId(fmData.MenuItemParentId.ToString());

                if (landevelMenuItemDataList != null && landevelMenuItemDataList.Count > 0)
                {
                    landevelMenuItemDataList = landevelMenuItemDataList.Where(x => x.MenuItemHide == 0).ToList();

                    var index = landevelMenuItemDataList.IndexOf(fmData);
                    // Guards the end of the list. With 4 visible siblings and the current screen
                    // at index 3, 3 > 3 fails and the placeholder is returned. At index 1 it
                    // returns the sibling at index 2.
                    if (landevelMenuItemDataList.Count - 1 > index)
                    {
                        var nwFmData = landevelMenuItemDataList[index + 1];
                        if (nwFmData != null)
                        {
                            return nwFmData;
                        }
                    }
                }
            }
            // Returns an empty object instead of null, so callers can read MenuItemId without a
            // null check.
            return new LandevelMenuItemData();
        }

        /// <summary>
        /// Unlike Next, this disables the button when there is no previous sibling. A disabled WPF
        /// button receives no further MouseEnter events, and nothing in this class sets IsEnabled
        /// back, so it stays disabled for the life of this header.
        /// </summary>
        private void BtnPrevious_MouseEnter(object sender, MouseEventArgs e)
        {
            if (_fmData != null)
            {

                var fmData = GetPreviousWindowData(_fmData);
                if (fmData.MenuItemId > 0)
                {
                    string prvsPageName = fmData.MenuItemName;
                    (sender as Button).ToolTip = prvsPageName;
                }
                else
                    (sender as Button).IsEnabled = false;
            }
        }

        /// <summary>
        /// Opens the previous sibling through the same GetNextWindow method that Next uses.
        /// </summary>
        private void BtnPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (_fmData != null)
            {
                var fmData = _fmData;
                if (fmData != null)
                {

                    var fmData_ = GetPreviousWindowData(fmData);

                    if (fmData_.MenuItemId > 0)
                    {
                        GetNextWindow(fmData_);
                    }
                }
            }
        }

        /// <summary>
        /// The screen switch itself is done by WindowClosingHelper.AssignScreenToContentPanel using
        /// only the menu item id.
        /// </summary>
        private void GetNextWindow(LandevelMenuItemData fmData)
        {
            if (fmData != null)
            {
                new WindowClosingHelper().AssignScreenToContentPanel(fmData.MenuItemId);
            }
        }

        /// <summary>
        /// Uses the same visible-sibling list as GetNextWindowFmData, but index &gt; 0 is required.
        /// The first sibling (index 0) and a screen not found in the list (index -1) both get the
        /// empty placeholder. For example, a screen at index 2 returns the sibling at index 1.
        /// </summary>
        private LandevelMenuItemData GetPreviousWindowData(LandevelMenuItemData fmData)
        {
            if (fmData != null)
            {
                List<LandevelMenuItemData> landevelMenuItemDataList = new MenuListHelper().GetLandevelMenuItemDataListByGivenParentId(fmData.MenuItemParentId.ToString());

                if (landevelMenuItemDataList != null && landevelMenuItemDataList.Count > 0)
                {
                    landevelMenuItemDataList = landevelMenuItemDataList.Where(x => x.MenuItemHide == 0).ToList();

                    var index = landevelMenuItemDataList.IndexOf(fmData);
                    if (index > 0)
                    {
                        var nwFmData = landevelMenuItemDataList[index - 1];
                        if (nwFmData != null)
                        {
                            return nwFmData;
                        }
                    }
                }
            }
            return new LandevelMenuItemData();
        }
        /// <summary>
        /// Column 0 holds the supplied design grid and takes all remaining width. Column 1 is
        /// Auto-sized, so it is as wide as the button panel. It also builds and assigns every
        /// button field except btnHelp.
        /// </summary>
        public CustomGrid GetRow2(CustomGrid transDesing)
        {
            var SubGrid = new CustomGrid();
            ColumnDefinition colDef1 = new ColumnDefinition();
            colDef1.Width = new GridLength(0.95, GridUnitType.Star);


            ColumnDefinition colDef2 = new ColumnDefinition();
            colDef2.Width = new GridLength(0.05, GridUnitType.Auto);

            SubGrid.ColumnDefinitions.Add(colDef1);
            SubGrid.ColumnDefinitions.Add(colDef2);

            // The supplied grid is placed in this new grid, so it must not already be the child of
            // another panel; WPF throws when an element gets a second parent.
            CustomGrid viewPanelLayout = transDesing;
            viewPanelLayout.SetValue(Grid.ColumnProperty, 0);
            SubGrid.Children.Add(viewPanelLayout);

            CustomScrollViewer Row3 = new CustomScrollViewer();
            // Vertical scrolling appears only when the button column is taller than the space
            // available. Horizontal scrolling is disabled, so the panel never scrolls sideways.
            Row3.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            Row3.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;

            #region Row3

            // GetInterfaceButtons assigns the public button fields, so they are null until this
            // line has run.
            var Row3_ = GetInterfaceButtons();
            Row3.SetValue(Grid.ColumnProperty, 1);
            Row3.Content = Row3_;
            #endregion Row3

            SubGrid.Children.Add(Row3);

            return SubGrid;
        }
        /// <summary>
        /// Builds one of two shapes. With empty or null text it is a 40x55 glyph-only button,
        /// without a glyph when the image is null. With text it is 45x55, with a 30-high image
        /// above 11-point centred text.
        /// </summary>
        private SimpleButton GetInterfaceButtons1(ImageSource imgSource, string textProperty, string toolTip)
        {
            if (string.IsNullOrEmpty(textProperty))
            {
                SimpleButton btn = new SimpleButton();
                btn.ToolTip = toolTip;
                btn.Focusable = false;
                btn.IsTabStop = false;
                btn.CornerRadius = new CornerRadius(3);
                btn.Margin = new Thickness(0, 0, 0, 3);
                btn.Height = 40;
                btn.Width = 55;
                if (imgSource != null)
                    btn.Glyph = imgSource;
                return btn;
            }
            else
            {
                SimpleButton btn = new SimpleButton
                {
                    ToolTip = toolTip,
                    Focusable = false,
                    IsTabStop = false,
                    CornerRadius = new CornerRadius(3),
                    Margin = new Thickness(0, 0, 0, 3),
                    Height = 45,
                    Width = 55,
                };

                var controlTemplate = new FrameworkElementFactory(typeof(StackPanel));

                // Image
                var imageTemplate = new FrameworkElementFactory(typeof(Image));
                imageTemplate.SetValue(Image.SourceProperty, imgSource);
                imageTemplate.SetValue(Image.HeightProperty, 30.0);
                controlTemplate.AppendChild(imageTemplate);


                // Text
                var textTemplate = new FrameworkElementFactory(typeof(TextBlock));
                textTemplate.SetValue(TextBlock.TextProperty, textProperty);
                textTemplate.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                textTemplate.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Top);
                textTemplate.SetValue(TextBlock.FontSizeProperty, 11.0);
                controlTemplate.AppendChild(textTemplate);


                // The layout is set as ContentTemplate, so the SimpleButton keeps its own chrome
                // and only its content is replaced. GetBtnNewStyle instead replaces the whole
                // Template.
                DataTemplate dataTemplate = new DataTemplate();
                dataTemplate.VisualTree = controlTemplate;

                btn.ContentTemplate = dataTemplate;

                return btn;
            }
        }

        /// <summary>
        /// Buttons stack top to bottom in the order they are added. Each is assigned to its public
        /// field and wired to its handler. Permission and session flags then collapse some of them,
        /// and the panel is returned inside a styled Border.
        /// </summary>
        private Border GetInterfaceButtons()
        {
            StackPanel ButtonsPanelLayout = new StackPanel();
            ButtonsPanelLayout.Orientation = Orientation.Vertical;

            ButtonsPanelLayout.Margin = new Thickness(2);

            ImageSource saveImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Save", ImageSize.Size32x32, ImageType.Colored);
            // Right-clicking Save opens a menu with Save, Draft Save, Draft Print and Show Drafts.
            btnSave = GetBtnNewStyle(saveImgSource, "Ctrl+S/F1", "Save");
            btnSave.Click += BtnSave_Click;
            btnSave.ContextMenu = CtxtMenuforDraftSave();
            ButtonsPanelLayout.Children.Add(btnSave);

            ImageSource iSaveImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Save", ImageSize.Size32x32, ImageType.Colored);
            // ISave, ESave and EPrint show the same kind of shortcut label as Save and Print but
            // start collapsed, so only the visible one occupies the column.
            btnImportSave = GetBtnNewStyle(iSaveImgSource, "Ctrl+S/F1", "ISave");
            btnImportSave.Visibility = Visibility.Collapsed;
            btnImportSave.Click += BtnImportSave_Click;
            ButtonsPanelLayout.Children.Add(btnImportSave);

            ImageSource eSaveImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Save", ImageSize.Size32x32, ImageType.Colored);
            btnUpdate = GetBtnNewStyle(eSaveImgSource, "Ctrl+S/F1", "ESave");
            btnUpdate.Visibility = Visibility.Collapsed;
            btnUpdate.Click += BtnUpdate_Click;
            ButtonsPanelLayout.Children.Add(btnUpdate);

            ImageSource eSavePrincImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Print", ImageSize.Size32x32, ImageType.Colored);
            btnUpdatePrint = GetBtnNewStyle(eSavePrincImgSource, "Ctrl+S/F2", "EPrint");
            btnUpdatePrint.Visibility = Visibility.Collapsed;
            btnUpdatePrint.Click += BtnUpdatePrint_Click;
            ButtonsPanelLayout.Children.Add(btnUpdatePrint);

            ImageSource editImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Edit", ImageSize.Size32x32, ImageType.Colored);
            btnEdit = GetBtnNewStyle(editImgSource, "Ctrl+E", "Edit");
            btnEdit.Click += BtnEdit_Click;
            ButtonsPanelLayout.Children.Add(btnEdit);

            ImageSource printDesignImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("EditWrapPoints", ImageSize.Size32x32, ImageType.Colored);
            btnPrintDesign = GetBtnNewStyle(printDesignImgSource, "Ctrl+D", "Print Design");
            btnPrintDesign.Click += BtnPrintDesign_Click;
            ButtonsPanelLayout.Children.Add(btnPrintDesign);

            ImageSource printImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Print", ImageSize.Size32x32, ImageType.Colored);
            btnPrint = GetBtnNewStyle(printImgSource, "Ctrl+P/F2", "Print");
            btnPrint.Click += BtnPrint_Click;
            ButtonsPanelLayout.Children.Add(btnPrint);

            ImageSource reprintImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("PrintDialog", ImageSize.Size32x32, ImageType.Colored);
            btnReprint = GetBtnNewStyle(reprintImgSource, "Ctrl+F2", "Reprint");
            btnReprint.Click += BtnReprint_Click;
            ButtonsPanelLayout.Children.Add(btnReprint);

            ImageSource configImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("CustomizeGrid", ImageSize.Size32x32, ImageType.Colored);
            btnConfiguration = GetBtnNewStyle(configImgSource, "Ctrl+G", "Configuration");
            btnConfiguration.Click += BtnConfiguration_Click;
            ButtonsPanelLayout.Children.Add(btnConfiguration);

            var refreshImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Refresh", ImageSize.Size32x32, ImageType.Colored);
            btnRefresh = GetBtnNewStyle(refreshImgSource, "Ctrl+F5", "Refresh");
            btnRefresh.Click += btnRefresh_Click;
            ButtonsPanelLayout.Children.Add(btnRefresh);

            // This image is fetched by resource path, unlike the others, which are looked up by
            // name with a size and colour type.
            ImageSource cancelImageSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Office2013/Actions/DeleteList2_32x32.png");
            btnCancel = GetBtnNewStyle(cancelImageSource, "Cancel", "Cancel");
            btnCancel.Click += BtnCancel_Click;
            ButtonsPanelLayout.Children.Add(btnCancel);

            ImageSource deleteImageSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Delete", ImageSize.Size32x32, ImageType.Colored);
            btnDelete = GetBtnNewStyle(deleteImageSource, "Ctrl+Del", "Delete");
            btnDelete.Click += BtnDelete_Click;
            ButtonsPanelLayout.Children.Add(btnDelete);

            ImageSource reportImageSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Chart", ImageSize.Size32x32, ImageType.Colored);
            btnGenerateStatement = GetBtnNewStyle(reportImageSource, "Ctrl+R", "Report");
            btnGenerateStatement.Click += BtnGenerateStatement_Click;
            // The report menu is filled from the database when the panel is built, not when the
            // menu is opened.
            btnGenerateStatement.ContextMenu = ContextMenuForAllReports();
            ButtonsPanelLayout.Children.Add(btnGenerateStatement);

            var viewImageSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Find", ImageSize.Size32x32, ImageType.Colored);
            btnView = GetBtnNewStyle(viewImageSource, "Ctrl+W", "View");
            btnView.Click += BtnView_Click;
            ButtonsPanelLayout.Children.Add(btnView);

            ImageSource manualVoucherImgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Add", ImageSize.Size32x32, ImageType.Colored);
            btnManualVoucher = GetBtnNewStyle(manualVoucherImgSource, "Ctrl+M", "Manual Voucher");
            btnManualVoucher.Click += BtnManualVoucher_Click;
            ButtonsPanelLayout.Children.Add(btnManualVoucher);

            ImageSource importImageSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("SortAsc", ImageSize.Size32x32, ImageType.Colored);
            btnImport = GetBtnNewStyle(importImageSource, "", "Import");
            btnImport.Click += BtnImport_Click;
            ButtonsPanelLayout.Children.Add(btnImport);

            // The SVG resource is rendered into an ImageSource by WpfSvgRenderer, so it can be
            // used like the bitmap icons.
            ImageSource customeCalculationImageSource = DevExpress.Xpf.Core.Native.WpfSvgRenderer.CreateImageSource(DevExpress.Xpf.Core.DXImageHelper.GetImageUri("SvgImages/Spreadsheet/CalculateNow.svg"), null, null, null, null, null, true);
            btnImportCalculation = GetBtnNewStyle(customeCalculationImageSource, "", "Import Calculation");
            btnImportCalculation.Visibility = Visibility.Collapsed;
            btnImportCalculation.Click += BtnImportCalculation_Click;
            ButtonsPanelLayout.Children.Add(btnImportCalculation);

            // Window Configuration row final
            ButtonsPanelLayout.SetValue(Grid.ColumnProperty, 1);
            // Permission flags are applied only when ValidateUserRoleForInterface returns true.
            // Each flag equal to 0 collapses its button, and any other value leaves it visible.
            // CanEmail controls Manual Voucher. View, Report, Refresh and the import-related
            // buttons other than Import have no flag here.
            if (_fmData != null)
            {
                var canAccess = new GetMstListHelper().ValidateUserRoleForInterface();
                if (canAccess)
                {
                    if (_fmData.CanSave == 0)
                        btnSave.Visibility = Visibility.Collapsed;
                    if (_fmData.CanPrintDesign == 0)
                        btnPrintDesign.Visibility = Visibility.Collapsed;
                    if (_fmData.CanPrint == 0)
                        btnPrint.Visibility = Visibility.Collapsed;
                    if (_fmData.CanReprint == 0)
                        btnReprint.Visibility = Visibility.Collapsed;
                    if (_fmData.CanConfiguration == 0)
                        btnConfiguration.Visibility = Visibility.Collapsed;
                    if (_fmData.CanEmail == 0)
                        btnManualVoucher.Visibility = Visibility.Collapsed;
                    if (_fmData.CanImport == 0)
                        btnImport.Visibility = Visibility.Collapsed;
                    if (_fmData.CanEdit == 0)
                        btnEdit.Visibility = Visibility.Collapsed;
                    if (_fmData.CanDelete == 0)
                        btnDelete.Visibility = Visibility.Collapsed;
                    if (_fmData.CanCancel == 0)
                        btnCancel.Visibility = Visibility.Collapsed;

                    // When the screen was opened for editing from a report, Edit and Print are
                    // always hidden, and Save is hidden only when CanEdit is 0.
                    if (LoginUserSession.editTransactionFromReport)
                    {
                        if (_fmData.CanEdit == 0)
                            btnSave.Visibility = Visibility.Collapsed;
                        btnEdit.Visibility = Visibility.Collapsed;
                        btnPrint.Visibility = Visibility.Collapsed;
                    }
                }

                // This check sits outside the canAccess block, so approval mode 1 or 2 hides Edit,
                // Delete and Manual Voucher whatever the role check returned.
                if (LoginUserSession._approval == 1 || LoginUserSession._approval == 2)
                {
                    btnEdit.Visibility = Visibility.Collapsed;
                    btnDelete.Visibility = Visibility.Collapsed;
                    btnManualVoucher.Visibility = Visibility.Collapsed;
                }
            }

            // A new ResourceDictionary is loaded from the pack URI on each call, and
            // PuffedPanelStyle is taken from it and cast to Style.
            var puffedPanelStyle = (Style)new ResourceDictionary()
            {
                Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", UriKind.RelativeOrAbsolute)
            }["PuffedPanelStyle"];

            // The Border carries the style, and the stack panel becomes its single child.
            return new Border() { Child = ButtonsPanelLayout, Style = puffedPanelStyle };
        }

        /// <summary>
        /// Builds a black drop shadow with depth 3 and opacity 0.25.
        /// </summary>
        private System.Windows.Media.Effects.Effect CreatePanelShadow()
        {
            return new System.Windows.Media.Effects.DropShadowEffect
            {
                Color = System.Windows.Media.Colors.Black,
                ShadowDepth = 3,
                Opacity = 0.25
            };
        }

        /// <summary>
        /// Save in this menu reuses BtnSave_Click, so it goes through the same date and period-lock
        /// checks. The three draft items go to IFDraftTransaction. Any exception while building is
        /// caught, and whatever items were already added are returned.
        /// </summary>
        private ContextMenu CtxtMenuforDraftSave()
        {
            ContextMenu cMenu = new ContextMenu();
            try
            {
                cMenu.Background = System.Windows.Media.Brushes.LightYellow;
                MenuItem saveMenuItem = new MenuItem();
                saveMenuItem.Name = "Save";
                saveMenuItem.Header = "Save";
                saveMenuItem.Click += SaveMI_Click;
                cMenu.Items.Add(saveMenuItem);
                MenuItem draftMenuItem = new MenuItem();
                draftMenuItem.Name = "DraftSave";
                draftMenuItem.Header = "Draft Save";
                draftMenuItem.Click += DraftSaveMenuItem_Click;
                cMenu.Items.Add(draftMenuItem);
                MenuItem draftPrintMenuItem = new MenuItem();
                draftPrintMenuItem.Name = "DraftPrint";
                draftPrintMenuItem.Header = "Draft Print";
                draftPrintMenuItem.Click += DraftPrintMenuItem_Click;
                cMenu.Items.Add(draftPrintMenuItem);
                MenuItem showDraftsMenuItem = new MenuItem();
                showDraftsMenuItem.Name = "ShowDrafts";
                showDraftsMenuItem.Header = "Show Drafts";
                showDraftsMenuItem.Click += ShowDraftsMI_Click;
                cMenu.Items.Add(showDraftsMenuItem);
            }
            catch (Exception ex)
            {

            }
            return cMenu;
        }

        /// <summary>
        /// Does nothing when the host does not implement IFDraftTransaction.
        /// </summary>
        private void ShowDraftsMI_Click(object sender, RoutedEventArgs e)
        {
            if (_iDraftTrans != null)
            {
                _iDraftTrans.ShowDraftsTransaction();
            }
        }

        /// <summary>
        /// Passes null sender and arguments; BtnSave_Click does not read them.
        /// </summary>
        private void SaveMI_Click(object sender, RoutedEventArgs e)
        {
            BtnSave_Click(null, null);
        }

        /// <summary>
        /// The VoucherMethod.DraftPrint code is passed as an int.
        /// </summary>
        private void DraftPrintMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (_iDraftTrans != null)
            {
                _iDraftTrans.DraftPrintTransaction((int)VoucherMethod.DraftPrint);
            }
        }

        /// <summary>
        /// The VoucherMethod.DraftSave code is passed as an int.
        /// </summary>
        private void DraftSaveMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (_iDraftTrans != null)
            {
                _iDraftTrans.DraftSaveTransaction((int)VoucherMethod.DraftSave);
            }
        }

        private void SaveMenuItem_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// The host returns the transaction date and, through days, a lock-day count. Because the
        /// conditions use &amp;&amp;, each later check runs only after the earlier ones pass, so
        /// the period-lock query runs only for a date that cleared ch's checks. When no menu data
        /// exists, the back-dated check counts as passed.
        /// </summary>
        public void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                int days = 0;
                DateTime transdate = _iTransaction.GettingTransactionDate(out days);

                if (ch.DateValidation(transdate) && ch.DaysLockValidation(transdate, days))
                {
                    if ((_fmData != null ? ch.BackDatedEntriesValidation(_fmData, transdate) : true) && DaysLockValidationForDeleteProcess(transdate, "saved"))
                    {
                        _iTransaction.PrintTransaction((int)VoucherMethod.Print);
                    }
                }
            }
        }
        /// <summary>
        /// Asks for Yes/No confirmation first, and calls EditTransaction(true) only on Yes.
        /// </summary>
        public void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                if (_msgh.MessageBox(MessageType.Warning, "Transaction edit will take time. \n Are you sure want to edit the Transaction?", "Yes", "No"))
                    _iTransaction.EditTransaction(true);
            }
        }
        /// <summary>
        /// Same validation chain as Print. The period-lock message uses the word "updated".
        /// </summary>
        public void BtnUpdatePrint_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                int days = 0;
                DateTime transdate = _iTransaction.GettingTransactionDate(out days);
                if (ch.DateValidation(transdate) && ch.DaysLockValidation(transdate, days))
                {
                    if ((_fmData != null ? ch.BackDatedEntriesValidation(_fmData, transdate) : true) && DaysLockValidationForDeleteProcess(transdate, "updated"))
                    {
                        _iTransaction.UpdatePrintTransaction();
                    }
                }
            }
        }
        /// <summary>
        /// Same chain as BtnUpdatePrint_Click, but it calls UpdateTransaction instead of
        /// UpdatePrintTransaction.
        /// </summary>
        public void BtnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                int days = 0;
                DateTime transdate = _iTransaction.GettingTransactionDate(out days);
                if (ch.DateValidation(transdate) && ch.DaysLockValidation(transdate, days))
                {
                    if ((_fmData != null ? ch.BackDatedEntriesValidation(_fmData, transdate) : true) && DaysLockValidationForDeleteProcess(transdate, "updated"))
                    {
                        _iTransaction.UpdateTransaction();
                    }
                }
            }
        }

        /// <summary>
        /// Asks the database whether the date, formatted year-month-day, falls inside any
        /// PeriodLocking FromDate–ToDate range. The result "0" (no lock) returns true. Any other
        /// non-empty result shows a message with the given verb, such as "saved" or "updated", and
        /// returns false. An empty or null result returns false with no message.
        /// </summary>
        private bool DaysLockValidationForDeleteProcess(DateTime date, string type)
        {
            var query1 = $" if exists (SELECT PeriodLock FROM PeriodLocking \r\n                              WHERE ('{date.ToString("yyyy-MM-dd")}') between FromDate and ToDate) select 1 else select 0";
            var result = new GetDataBaseResultHelper().GetResultFromDB(query1);
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, $"Transaction can't be {type}. The date is locked between accounting period.");
                }
            }
            return false;
        }
        /// <summary>
        /// Import save has no date or period-lock checks and goes straight to IFImport.
        /// </summary>
        public void BtnImportSave_Click(object sender, RoutedEventArgs e)
        {
            if (_iFImport != null)
            {
                _iFImport.ImportSaveTransaction();
            }
        }
        /// <summary>
        /// Same checks as Print, then SaveTransaction with the VoucherMethod.Save code. This path
        /// is also taken from the Save item of the context menu.
        /// </summary>
        public void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                int days = 0;
                DateTime transDate = _iTransaction.GettingTransactionDate(out days);
                if (ch.DateValidation(transDate) && ch.DaysLockValidation(transDate, days))
                {
                    if ((_fmData != null ? ch.BackDatedEntriesValidation(_fmData, transDate) : true) && DaysLockValidationForDeleteProcess(transDate, "saved"))
                    {
                        _iTransaction.SaveTransaction((int)VoucherMethod.Save);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to IFImport; it has no effect when the host lacks that interface.
        /// </summary>
        private void BtnImportCalculation_Click(object sender, RoutedEventArgs e)
        {
            if (_iFImport != null)
            {
                _iFImport.ImportCalculateTransaction();
            }
        }

        /// <summary>
        /// Forwards to IFImport with no date checks.
        /// </summary>
        public void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            if (_iFImport != null)
            {
                _iFImport.ImportTransaction();
            }
        }

        /// <summary>
        /// Forwards to IFTransaction with no checks.
        /// </summary>
        public void BtnManualVoucher_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                _iTransaction.ManualVoucherTransaction();
            }
        }

        /// <summary>
        /// View passes true, while voucher stepping calls ViewTransaction(false) on the base
        /// transaction after setting FMData.Tag.
        /// </summary>
        public void BtnView_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                _iTransaction.ViewTransaction(true);
            }
        }

        public void BtnGenerateStatement_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                _iTransaction.GenerateStatementOfTransaction();
            }
        }

        /// <summary>
        /// Cancel and Delete pass true, and unlike Save, Print and Update they run no date or
        /// period-lock checks here.
        /// </summary>
        public void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                _iTransaction.CancelTransaction(true);
            }
        }

        public void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                _iTransaction.DeleteTransaction(true);
            }
        }

        /// <summary>
        /// Reprint also passes true and skips the date checks.
        /// </summary>
        public void BtnReprint_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                _iTransaction.ReprintTransaction(true);
            }
        }

        /// <summary>
        /// Forwards to the host; it does nothing when the host lacks IFTransaction.
        /// </summary>
        public void BtnPrintDesign_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                _iTransaction.PrintDesignTransaction();
            }
        }

        /// <summary>
        /// Forwards to the host; it does nothing when the host lacks IFTransaction.
        /// </summary>
        public void BtnConfiguration_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                _iTransaction.ConfigureTransaction();
            }
        }

        /// <summary>
        /// Forwards to the host; it does nothing when the host lacks IFTransaction.
        /// </summary>
        public void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                _iTransaction.RefreshTransaction();
            }
        }

        /// <summary>
        /// Lists the reports linked to this screen in LandevelTransactionToReport and adds one menu
        /// item per row, with the report's menu id kept in Tag. It reads _fmData.MenuItemId
        /// directly, so it needs menu data to exist. An exception in the loop keeps the items added
        /// so far.
        /// </summary>
        private ContextMenu ContextMenuForAllReports()
        {
            ContextMenu cMenu = new ContextMenu();

            cMenu.Background = System.Windows.Media.Brushes.LightYellow;
            int menuItemId = _fmData.MenuItemId;
            string sql1 = $"select  ReportMenuItemId as MenuItemId, dbo.MenuItemName(TransMenuItemId) as  MenuItemName ,dbo.MenuItemName(ReportMenuItemId) as ReportName from dbo.LandevelTransactionToReport\r\n                                where TransMenuItemId ={menuItemId.ToString()} ";
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(sql1);

            if (dt != null && dt.Rows.Count > 0)
            {
                try
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        long menuItemId1 = Convert.ToInt32(dt.Rows[i]["MenuItemId"]);
                        string reportName = dt.Rows[i]["ReportName"].ToString();
                        MenuItem newMenuItem = new MenuItem();
                        // Spaces are removed because a WPF element Name cannot contain them. For
                        // example, "Stock Summary" becomes the name "StockSummary", while the
                        // header keeps the spaces.
                        string tempReportName = reportName.Replace(" ","");
                        newMenuItem.Name = tempReportName;
                        newMenuItem.Header = reportName;
                        newMenuItem.Tag = menuItemId1;

                        newMenuItem.Click += ReportMenuItem_Click;
                        cMenu.Items.Add(newMenuItem);
                    }
                }
                catch (Exception ex)
                {

                }
            }

            return cMenu;
        }

        /// <summary>
        /// Matches the Tag against the session's menu list by comparing both ids as strings: Tag 42
        /// gives "42", which equals MenuItemId 42's "42". Only the first match is used, and nothing
        /// happens when the report is not in that list.
        /// </summary>
        private void ReportMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                string reportId = menuItem.Tag.ToString();
                if(!string.IsNullOrEmpty(reportId))
                {
                    
                    var reportFmData = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(reportId.ToString())).ToArray();

                    if(reportFmData != null && reportFmData.Count() > 0)
                    {
                        // Passes both the current screen's menu data and the report's menu data to
                        // GenerateStatementHelper.
                        new GenerateStatementHelper().GenerateStatementOfRequiredTransaction(_fmData,reportFmData[0]);
                    }
                }
            }
        }
    }
}
