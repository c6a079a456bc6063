/*
 * Hosts the options area: a header of module buttons and a grid that shows one options screen at a
 * time. The constructor makes a module's button visible only when that module's description, or
 * the literal General, is in the configured module list. Each button click swaps the header for a
 * back button and a title, builds that module's screen with its own design and menu item id 0, and
 * adds it to the grid. Back clears the grid and restores the header.
 */
using CalroVio.Enums;
using GarbeVik;
using FI_SessionLib.Constants;
using FI_TransDesigner.Options;
using JalveRio.Options.Designs;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Options
{
    /// <summary>
    /// Interaction logic for OptionsUC.xaml
    /// </summary>
    public partial class OptionsUC : UserControl
    {
        /// <summary>
        /// Holds the screen opened most recently; each click replaces it.
        /// </summary>
        private UIElement currentElement;
        public OptionsUC()
        {
            InitializeComponent();

            // Each check compares the module's enum description with the configured list. A module
            // absent from the list leaves its button untouched.
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.CYRAREL)))
            {
                btnCYRAREL.Visibility = Visibility.Visible;
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.FIAccounting)))
            {
                btnAccounting.Visibility = Visibility.Visible;
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.FIFinance)))
            {
                btnFIFinance.Visibility = Visibility.Visible;
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.Societies)))
            {
                btnSocieties.Visibility = Visibility.Visible;
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.FMCG)))
            {
                btnFMCG.Visibility = Visibility.Visible;
            }
            // General is checked by its literal name rather than by an enum description.
            if (LoginUserSession._AppConfigModulesList.Contains("General"))
            {
                btnGeneral.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Works only when the sender is a Button. The title is the button's Content text, so the
        /// caption on the button becomes the screen title.
        /// </summary>
        private void BackButtonProcess(object sender)
        {
            Button btn = sender as Button;
            if(btn != null)
            {
                wpheader.Visibility = Visibility.Collapsed;
                btnBack.Visibility = Visibility.Visible;
                txtTitle.Visibility = Visibility.Visible;
                txtTitle.Text = btn.Content.ToString();
            }
        }

        private void btnGeneral_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                BackButtonProcess(sender);
            }
            // Every screen gets menu item id 0. Saving uses the GeneralOptions id from
            // OptionsHelper instead.
            int menuItemId = 0;
            // Building the screen runs its constructor, which loads the stored options from the
            // database each time the button is clicked.
            GenOptionsUC newUC = new GenOptionsUC(menuItemId, new GenOptionsDesign().ReportDesign(), false);
            currentElement = newUC;
            userReportGrid.Children.Add(newUC);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Clearing removes every screen in the grid, so reopening builds a fresh one with
            // current database values.
            userReportGrid.Children.Clear();
            wpheader.Visibility = Visibility.Visible;
            btnBack.Visibility = Visibility.Collapsed;
            txtTitle.Visibility = Visibility.Collapsed;
        }

        private void btnAccounting_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                BackButtonProcess(sender);
            }
            int menuItemId = 0;
            // Same pattern as General: the title comes from the button, then a new screen with its
            // own design is added to the grid.
            AccountingOptionUC newUC = new AccountingOptionUC(menuItemId, new AccountingOptionDesign().ReportDesign(), false);
            currentElement = newUC;
            userReportGrid.Children.Add(newUC);
        }

        private void btnCYRAREL_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                BackButtonProcess(sender);
            }
            int menuItemId = 0;
            CYRARELOptionsUC newUC = new CYRARELOptionsUC(menuItemId, new CYRARELOptionsDesign().ReportDesign(), false);
            currentElement = newUC;
            userReportGrid.Children.Add(newUC);
        }

        private void btnSocieties_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                BackButtonProcess(sender);
            }
            int menuItemId = 0;
            // Societies rows are further limited by the valid-options query inside
            // SocietiesOptionsUC.
            SocietiesOptionsUC newUC = new SocietiesOptionsUC(menuItemId, new SocietiesOptionsDesign().ReportDesign(), false);
            currentElement = newUC;
            userReportGrid.Children.Add(newUC);
        }

        private void btnFMCG_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                BackButtonProcess(sender);
            }
            int menuItemId = 0;
            FMCGOptionsUC newUC = new FMCGOptionsUC(menuItemId, new FMCGOptionsDesign().ReportDesign(), false);
            currentElement = newUC;
            userReportGrid.Children.Add(newUC);
        }

        private void btnFIFinance_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                BackButtonProcess(sender);
            }
            int menuItemId = 0;
            // FIFinance uses its own design here, while its RestoreDefaultConfig returns the
            // general layout.
            FIFinanceOptionsUC newUC = new FIFinanceOptionsUC(menuItemId, new FIFinanceOptionsDesign().ReportDesign(), false);
            currentElement = newUC;
            userReportGrid.Children.Add(newUC);
        }
    }
}
