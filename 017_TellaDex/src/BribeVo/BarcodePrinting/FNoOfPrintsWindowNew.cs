/*
 * A small stacked form is built in code. The caller reads the print count from txtNoOfPrints.Text,
 * the layout from comboBarcodePanel's selected item, and the manual-barcode choice from isChecked.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;

namespace BribeVo.BarcodePrinting
{
    /// <summary>
    /// Asks for the number of prints, the label panel layout (Id 0 to 3: one to four labels a
    /// row) and whether manual barcodes are printed too.
    /// </summary>
    public class FNoOfPrintsWindowNew : UserControl
    {
        public TextBox txtNoOfPrints;

        public ComboBox comboBarcodePanel;

        private readonly CheckBox chkManualBarcode;

        public bool isChecked
        {
            // IsChecked is nullable, so an indeterminate (null) state counts as false.
            get { return chkManualBarcode.IsChecked == true; }
        }

        public FNoOfPrintsWindowNew()
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };

            panel.Children.Add(new TextBlock { Text = "No Of Prints" });
            // The box starts at "1". The text is not checked here, so the caller must parse it.
            txtNoOfPrints = new TextBox { Text = "1", Width = 150, HorizontalAlignment = HorizontalAlignment.Left };
            panel.Children.Add(txtNoOfPrints);

            panel.Children.Add(new TextBlock { Text = "Barcode Panel", Margin = new Thickness(0, 8, 0, 0) });
            // DisplayMemberPath shows each item's Name. The item's Id (0 to 3) equals its list
            // position.
            comboBarcodePanel = new ComboBox { Width = 150, HorizontalAlignment = HorizontalAlignment.Left, DisplayMemberPath = "Name" };
            comboBarcodePanel.ItemsSource = new List<MstTypeAccountsData>
            {
                new MstTypeAccountsData(0, "Single Panel"),
                new MstTypeAccountsData(1, "Double Panel"),
                new MstTypeAccountsData(2, "Three Panel"),
                new MstTypeAccountsData(3, "Four Panel")
            };
            // Single Panel is preselected, so SelectedItem is never null when the form opens.
            comboBarcodePanel.SelectedIndex = 0;
            panel.Children.Add(comboBarcodePanel);

            // The box starts unticked, so manual barcodes are off unless the user chooses them.
            chkManualBarcode = new CheckBox { Content = "Print Manual Barcodes Also", Margin = new Thickness(0, 8, 0, 0) };
            panel.Children.Add(chkManualBarcode);

            Content = panel;
        }
    }
}
