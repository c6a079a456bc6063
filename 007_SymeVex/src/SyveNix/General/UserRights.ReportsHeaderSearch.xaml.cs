using TeltaZa.ControlFactory;
using TellaDex.Helpers;
using SyveNix.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SyveNix.General
{
    /// <summary>
    /// Interaction logic for UserRights.xaml
    /// </summary>
    public partial class UserRights : UserControl
    {
        /// <summary>
        /// Calls DoSearch method on the Enter of the text box inside the coloumn header
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void txtRMenuItemCaption_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter runs the search, and the grid's ItemsSource is replaced by the filtered
            // list, so dgReportsDataSource stays the unfiltered source for later searches.
            if (e.Key == Key.Return)
            {
                ObservableCollection<UserRightsTransactionsData> filteredList = DoSearch((sender as TextBox), dgReportsDataSource, "Reports");
                dgReports.ItemsSource = filteredList;
            }
            // Every header text box that has received a key press is recorded once, whether or not
            // Enter was pressed.
            TextBox txt = (sender as TextBox);
            if (!textBoxList.Contains(txt))
            {
                textBoxList.Add(txt);
            }
        }

        /// <summary>
        /// Changes the display content of the button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void lvheaderRMenuItemCaption_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string lvName = (sender as ListView).Name;
            // The ListView name minus its first two characters must match the name of the column
            // found through dgReports.FindName.
            string btnName = lvName.Remove(0, 2);
            EntryDataGridTextColumn btn = dgReports.FindName(btnName) as EntryDataGridTextColumn;
            // Only the first character of the chosen item's text is kept, and it becomes the
            // criteria code shown on the header button.
            string filterCreteria = (((sender as ListView).SelectedItem) as ListViewItem).Content.ToString().Remove(1);
            btn.ButtonContent = filterCreteria;
        }

        /// <summary>
        /// Displays the ListView Popup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void btnheaderRMenuItemCaption_Click(object sender, RoutedEventArgs e)
        {
            string btncName = (sender as Button).Name;
            // The button name minus its first three characters must match the column name;
            // pressing the button toggles that column's popup.
            string columnName = btncName.Remove(0, 3);
            EntryDataGridTextColumn btn = dgReports.FindName(columnName) as EntryDataGridTextColumn;
            if (!btn.PopupOpen)
                btn.PopupOpen = true;
            else
                btn.PopupOpen = false;
        }
    }
}
