/*
 * Shows a caller-supplied list of server names in a list box placed in the control's grid. The
 * parameterless constructor creates a list box but does not add it to the grid or give it items.
 * SelectedServer is exposed read-only and is not assigned in this class.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace InfinitySetup
{
    /// <summary>
    /// Interaction logic for AvailableServersUC.xaml
    /// </summary>
    public partial class AvailableServersUC : UserControl
    {
        public ListBox listBox;

        public String SelectedServer { get; private set; }

        public AvailableServersUC()
        {
            InitializeComponent();
            listBox = new ListBox();
        }
        public AvailableServersUC(List<String> serversList)
        {
            InitializeComponent();
            listBox = new ListBox();
            // bind the item source
            listBox.DataContext = serversList;
            // The strings themselves become the list items; a plain List raises no change
            // notifications, so the shown items reflect the list's contents when it is bound.
            listBox.ItemsSource = serversList;
            // The list box only becomes visible once it is a child of the XAML grid.
            availableServersGrid.Children.Add(listBox);
        }

        
    }
}
