/*
 * Drives a features screen where a row of section buttons in a header opens one sub-view at a time
 * inside a shared grid. Each section click first swaps the header for a back button and a title
 * copied from the clicked button's content. It then creates a fresh sub-control, records it as the
 * current element and adds it to the grid. The back button clears the grid and restores the
 * header, while a second back action only collapses the last added element. Which optional section
 * buttons appear depends on the session's configured modules list, checked once at construction.
 */
using FI_SessionLib.Constants;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace JalveRio.Features
{
    /// <summary>
    /// Interaction logic for FIFeaturesUC.xaml
    /// </summary>
    public partial class FIFeaturesUC : UserControl
    {
        /// <summary>
        /// Most recently opened sub-view; it is overwritten by each section click and not reset
        /// when the grid is cleared, so the last-back action may collapse an element already
        /// removed from the grid.
        /// </summary>
        UIElement currentElement;
        /// <summary>
        /// Accounting, CYRAREL and ERP start collapsed in XAML and are shown only when the matching
        /// module description is in the session's configured modules list. General and Add On are
        /// always visible.
        /// </summary>
        public FIFeaturesUC(FusilMenuItemData fmData)
        {
            InitializeComponent();
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.FUSIL_RG__For_Excel_Reports)))
            {
                btnCYRAREL.Visibility = System.Windows.Visibility.Visible;
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.FUSIL_Accounting)))
            {
                btnAccounting.Visibility = System.Windows.Visibility.Visible;
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.FUSIL_ERP__Seu_Filemaker)))
            {
                btnERP.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void btnAccounting_Click(object sender, RoutedEventArgs e)
        {
           
            if (sender != null)
                BackButtonProcess(sender);

            AccountingFeaturesUC accountingF = new AccountingFeaturesUC();
            currentElement = accountingF;
            userReportGrid.Children.Add(accountingF);
        }
        /// <summary>
        /// Header swap runs only when the sender is a Button; with any other sender the header
        /// stays visible and the title is not updated, though the caller still adds its sub-view.
        /// </summary>
        private void BackButtonProcess(object sender)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                wpheader.Visibility = System.Windows.Visibility.Collapsed;

                btnBack.Visibility = System.Windows.Visibility.Visible;
                txtTitle.Visibility = System.Windows.Visibility.Visible;
                txtTitle.Text = btn.Content.ToString();
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Removes every sub-view added so far, since each section click adds a new instance
            // rather than replacing the previous one.
            this.userReportGrid.Children.Clear();
            wpheader.Visibility = System.Windows.Visibility.Visible;
            btnBack.Visibility = System.Windows.Visibility.Collapsed;
            txtTitle.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnLastBack_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the last opened element; it stays in the grid, and the header, back
            // button and title keep their current visibility.
            if (currentElement != null)
            {
                currentElement.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void btnCYRAREL_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
                BackButtonProcess(sender);

           
            CYRARELFeaturesUC cyrarelF = new CYRARELFeaturesUC();
            currentElement = cyrarelF;
            userReportGrid.Children.Add(cyrarelF);
        }

        private void btnGeneral_Click_1(object sender, RoutedEventArgs e)
        {
            if (sender != null)
                BackButtonProcess(sender);
            General general = new General();
            currentElement = general;
            userReportGrid.Children.Add(general);
        }


        private void btnDALDEFEN_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
                BackButtonProcess(sender);

            EHAUC ehauc = new EHAUC();
            currentElement = ehauc;
            userReportGrid.Children.Add(ehauc);
        }

        private void btnERP_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
                BackButtonProcess(sender);

            var erpFeaturesUC = new ERPFeaturesUc();
            currentElement = erpFeaturesUC;
            userReportGrid.Children.Add(erpFeaturesUC);
        }

        private void btnAddOn_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
                BackButtonProcess(sender);

            var addOnFeaturesUc = new AddOnFeatures();
            currentElement = addOnFeaturesUc;
            userReportGrid.Children.Add(addOnFeaturesUc);
        }
    }
}
