/*
 * Builds the editor for a print format's design properties. The constructor copies every readable,
 * writable property of the given data onto a fresh DesignPropertitesData and adds one check box
 * per listed 0/1 property. It also fills the print-method list, binds spMain to the copy and puts
 * the control into a PrintingCustomWindow. The check boxes write into the copy through their
 * Checked and Unchecked handlers, not through bindings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;

namespace IxneTor
{
    /// <summary>
    /// Edits the design properties of a print format on a copy (_designPropData): the caller takes
    /// the values over only when the window closes with OK (cwin.OKClicked). Each 0/1 property is a
    /// check box; the row and column printing switches sit in spRowsAndColumns.
    /// </summary>
    public partial class DesignPropertitesWindow : UserControl
    {
        public PrintingCustomWindow cwin;

        public DesignPropertitesData _designPropData;

        private static readonly string[] FlagProperties =
        {
            "Header", "Body", "Footer", "FixedBody", "MH", "MBF", "PwdForSC", "ShowPrintPreview", "ApplyToAllUsers",
            "DoNotShowPromptWhilePrinting", "PrintTwoCopiesInTheSamePage", "ShouldNotPrintHeaderOnEveryPage",
            "FooterShouldPrintOnEveryPage", "PrintFooterOnLastPageWhereFooterDesigned", "Landscape", "EnableAdvPrinting", "PPNOfNFP"
        };

        private static readonly string[] RowsAndColumnsProperties = { "VerticalPrinting", "HorizontalPrinting" };

        public DesignPropertitesWindow(DesignPropertitesData data)
        {
            InitializeComponent();
            _designPropData = new DesignPropertitesData();
            // The copy has to exist before the check boxes are made, because GetFlagCheckBox reads
            // each initial state from it.
            foreach (PropertyInfo property in typeof(DesignPropertitesData).GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                {
                    property.SetValue(_designPropData, property.GetValue(data));
                }
            }
            foreach (string name in FlagProperties)
            {
                spFlags.Children.Add(GetFlagCheckBox(name));
            }
            foreach (string name in RowsAndColumnsProperties)
            {
                spRowsAndColumns.Children.Add(GetFlagCheckBox(name));
            }
            List<string> printMethods = new List<string>();
            // The list holds the description of each PrintMethods value, in the enum's order.
            foreach (PrintMethods method in Enum.GetValues(typeof(PrintMethods)))
            {
                printMethods.Add(PrintLibHelper.GetEnumDescription(method));
            }
            comboPrintMethod.ItemsSource = printMethods;
            spMain.DataContext = _designPropData;
            cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Design Properties");
            cwin.Width = 420;
            cwin.Height = 650;
        }

        private CheckBox GetFlagCheckBox(string propertyName)
        {
            PropertyInfo property = typeof(DesignPropertitesData).GetProperty(propertyName);
            CheckBox checkBox = new CheckBox();
            checkBox.Content = propertyName;
            checkBox.Margin = new System.Windows.Thickness(2);
            // Each listed property is read as an int, and only 1 shows checked. Toggling writes 1
            // or 0 back, so a stored 2 shows unchecked and stays 2 until the box is toggled.
            checkBox.IsChecked = (int)property.GetValue(_designPropData) == 1;
            checkBox.Checked += (s, e) => property.SetValue(_designPropData, 1);
            checkBox.Unchecked += (s, e) => property.SetValue(_designPropData, 0);
            return checkBox;
        }
    }
}
