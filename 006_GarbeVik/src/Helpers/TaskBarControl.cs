/*
 * A bordered button that stands for one panel in a task bar, labelled and tooltipped with that
 * panel's title. Clicking the button, or pressing the left mouse button on the border, raises
 * MaximizedClicked with the panel as sender. It then takes this control out of its parent Panel,
 * so restoring a panel also removes its entry. When nothing subscribes to MaximizedClicked,
 * neither path raises anything or removes the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalveRel.Rules;

namespace GarbeVik.Helpers
{
    public class TaskBarControl : Border
    {
        /// <summary>
        /// The panel this entry restores. It is passed as the event sender instead of this control,
        /// so handlers receive the panel directly.
        /// </summary>
        UIElement _uiELE;
        public TaskBarControl(UIElement uiELE)
        {
            _uiELE = uiELE;
            MouseLeftButtonDown += TaskBarControl_Report_MouseLeftButtonDown;
            this.Margin = new Thickness(2);
            DevExpress.Xpf.Core.SimpleButton btreporttitle =
                new DevExpress.Xpf.Core.SimpleButton
                {
                    FontSize = 12,
                    Margin = new Thickness(2),
                    FontWeight = FontWeights.Bold,
                    CornerRadius = new CornerRadius(5),
                    Height = 25,
                    Content = GetUIElementTitle(_uiELE),
                    ToolTip = GetUIElementTitle(_uiELE),
                };
            btreporttitle.Click += btreporttitle_Click;
            Child = btreporttitle;
        }
        /// <summary>
        /// Subscribers get the stored panel as sender and the routed or mouse event args as e.
        /// </summary>
        public event System.EventHandler MaximizedClicked;
        private void btreporttitle_Click(object sender, RoutedEventArgs e)
        {
            if (MaximizedClicked != null)
            {
                MaximizedClicked(this._uiELE, e);
                // Removes itself only when the parent is a Panel that has children. A parent of
                // any other type leaves the control where it is.
                if (this.Parent as Panel != null && ((Panel)(this.Parent)).Children.Count > 0)
                {
                    ((Panel)(this.Parent)).Children.Remove(this);
                }
            }
        }
        void TaskBarControl_Report_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Unsubscribes first, even when no handler is attached, so later mouse-downs on the
            // border are ignored and only the button click still works.
            this.MouseLeftButtonDown -= TaskBarControl_Report_MouseLeftButtonDown;
            if (MaximizedClicked != null)
            {
                MaximizedClicked(this._uiELE, e);
                ((Panel)(this.Parent)).Children.Remove(this);
            }
        }

        void Button_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Tries each panel interface in a fixed order and reads the Text of the first match's
        /// TitleLabel. An element matching none of them gets an empty string, so the button shows
        /// no text.
        /// </summary>
        private string GetUIElementTitle(UIElement uiELE)
        {
            string retVal = string.Empty;
            IReportPanel iReportPanel = uiELE as IReportPanel;
            if (iReportPanel != null)
            {
                retVal = iReportPanel.TitleLabel.Text;
            }
            else
            {
                ITransactionPanel iTransPanel = uiELE as ITransactionPanel;
                if (iTransPanel != null)
                {
                    retVal = iTransPanel.TitleLabel.Text;
                }
                else
                {
                    IMasterPanel iMasterPanel = uiELE as IMasterPanel;
                    if (iMasterPanel != null)
                    {
                        retVal = iMasterPanel.TitleLabel.Text;
                    }
                    else
                    {
                        IToolsPanel iToolsPanel = uiELE as IToolsPanel;
                        if (iToolsPanel != null)
                        {
                            retVal = iToolsPanel.TitleLabel.Text;
                        }
                        else
                        {
                            ITransactionPanelNew iTransPanelNew = uiELE as ITransactionPanelNew;
                            if (iTransPanelNew != null)
                            {
                                retVal = iTransPanelNew.TitleLabel.Text;
                            }
                            else
                            {
                                // This type exposes TitleLabel as a string itself, not as a label
                                // with a Text property.
                                TellaDex.FTransWinUserControl fTransWin = uiELE as TellaDex.FTransWinUserControl;
                                if (fTransWin != null)
                                {
                                    retVal = fTransWin.TitleLabel;
                                }
                            }

                        }
                    }
                }
            }
            return retVal;
        }

    }
}
