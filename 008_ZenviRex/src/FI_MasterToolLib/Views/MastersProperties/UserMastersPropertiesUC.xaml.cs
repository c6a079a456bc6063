/*
 * Shows a menu of buttons, and each button swaps the menu for a freshly created child control
 * placed in userReportGrid, with a back button that restores the menu. Each click handler first
 * calls BackButtonProcess to hide the header panel and show the back button and a title taken from
 * the clicked button, then adds its control with a uniform 25-unit margin. btnBack_Click undoes
 * both steps.
 */
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Views;
using ZenviRex.Views.MastersProperties;


namespace FI_MasterToolLib.Views.MastersProperties
{

    public partial class UserMastersPropertiesUC : UserControl
    {
        private readonly UIElement currentElement;
        private readonly UIElement previousElement;
        public UserMastersPropertiesUC() : base() { this.InitializeComponent(); }
        private void btnCreateMstType_Click(object sender, RoutedEventArgs e)
        {
            // Called before the child is added, so the header is already hidden when the new
            // control appears.
            BackButtonProcess(sender);
            // A new instance is built on every click, so no state carries over from an earlier
            // visit.
            LandevelCreateMstTypeUC fusilMaster = new()
            {
                Margin = new Thickness(25)
            };
            this.userReportGrid.Children.Add(fusilMaster);
        }

        private void btnCreateMst_Click(object sender, RoutedEventArgs e)
        {
            BackButtonProcess(sender);
            FusilAssignMasterUC fusilMaster = new()
            {
                Margin = new Thickness(25)
            };
            this.userReportGrid.Children.Add(fusilMaster);
        }
        private void btnCreateMstProperties_Click(object sender, RoutedEventArgs e)
        {
            BackButtonProcess(sender);
            LandevelCreateMasterPropertiesUC fusilMaster = new()
            {
                Margin = new Thickness(25)
            };
            this.userReportGrid.Children.Add(fusilMaster);
        }
        private void btnCreateColumns_Click(object sender, RoutedEventArgs e)
        {
            BackButtonProcess(sender);
            MstColumnCreationUC mstColumn = new()
            {
                Margin = new Thickness(25)
            };
            this.userReportGrid.Children.Add(mstColumn);

        }
        private void btnAssignColumns_Click(object sender, RoutedEventArgs e)
        {
            BackButtonProcess(sender);
            MstAssigningColumnsUC assigningColumns = new()
            {
                Margin = new Thickness(25)
            };
            this.userReportGrid.Children.Add(assigningColumns);
        }
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Removing every child discards all controls the handlers added, including any entered
            // data.
            this.userReportGrid.Children.Clear();
            this.wpheader.Visibility = Visibility.Visible;
            // One chained assignment collapses the back button, the last-back button and the title
            // together.
            this.BtnBack.Visibility = this.BtnLastBack.Visibility = this.txtTitle.Visibility = Visibility.Collapsed;
        }
        private void btnLastBack_Click(object sender, RoutedEventArgs e)
        {
            if (previousElement != null && currentElement != null)
            {
                this.currentElement.Visibility = Visibility.Collapsed;
                this.previousElement.Visibility = Visibility.Visible;
                this.BtnLastBack.Visibility = Visibility.Collapsed;
            }
        }
        private void BackButtonProcess(object sender)
        {
            // For a sender that is not a Button, nothing changes here, but the calling handler
            // still adds its control.
            if (sender is Button btn)
            {
                this.wpheader.Visibility = Visibility.Collapsed;
                this.BtnBack.Visibility = Visibility.Visible;
                this.txtTitle.Visibility = Visibility.Visible;
                // Content must be non-null because ToString is called on it; a button whose
                // content is "Create Columns" yields that title.
                this.txtTitle.Text = btn.Content.ToString();
            }
        }
    }
}
