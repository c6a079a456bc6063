/*
 * Toggles whether a menu item is in the current user's quick menu, stored as rows in FQuickMenu
 * keyed by MenuItemId and UserId, and shows that state through a TextBlock's color.
 * SetBackgoundofQuickmenuBtn paints the text blue when a row exists and black otherwise.
 * AssignQuickMenu reads that color back to decide whether it is adding an entry, in which case it
 * first asks the user to pick a block name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using System.Windows.Controls;
using System.Data;
using System.Windows.Media;
using FI_MessageLib.Default;

namespace TellaDex.Helpers
{
    public struct QuickMenuHelperSht
    {
        /// <summary>
        /// A non-empty query result means a row exists for this item and user, so the text is blue;
        /// otherwise it is black.
        /// </summary>
        public void SetBackgoundofQuickmenuBtn(int menuItemId,TextBlock btn)
        {
            string strsql = "select MenuItemId from FQuickMenu  where MenuItemId = " + menuItemId.ToString() + " and UserId = " + LoginUserSessionForDataLib._userId.ToString();
            if(!String.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(strsql)))
            {
                btn.Foreground = new SolidColorBrush(Colors.Blue);
            }
            else
            {
                btn.Foreground = new SolidColorBrush(Colors.Black);
            }
        }
        public void AssignQuickMenu(int menuItemId,TextBlock btn)
        {
            string blockName = string.Empty;
            if (btn != null)
            {
                // Blue means the row already exists and will be deleted, so no block is asked for.
                // A null button or a non-solid brush also skips the prompt, leaving blockName
                // empty.
                if (btn.Foreground is SolidColorBrush brush && brush.Color != Colors.Blue)
                {
                    string strsql = "select distinct BlockName from LandevelDBBlocks ";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strsql);
                    // With no blocks in LandevelDBBlocks no dialog opens and the insert uses an
                    // empty block name.
                    if (dt.Rows.Count > 0)
                    {
                        List<string> blocks = new List<string>();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            blocks.Add(dt.Rows[i]["BlockName"].ToString());
                        }
                        Grid g = new Grid();
                        StackPanel stackPanel = new StackPanel();
                        stackPanel.Orientation = System.Windows.Controls.Orientation.Horizontal;
                        stackPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        stackPanel.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        TextBlock TextBox = new TextBlock();
                        TextBox.Text = "Block Name";
                        TextBox.Margin = new System.Windows.Thickness(3);

                        ComboBox comboBox = new ComboBox();
                        comboBox.ItemsSource = blocks;
                        comboBox.Width = 150;
                        comboBox.Height = 25;
                        comboBox.Margin = new System.Windows.Thickness(3);

                        stackPanel.Children.Add(TextBox);
                        stackPanel.Children.Add(comboBox);

                        g.Children.Add(stackPanel);

                        CustomWindow window = new CustomWindow(g, "Ok", "Cancel", "Select Block") { Width = 200, Height = 200 };
                        window.ShowDialog();

                        // Cancel or no selection keeps blockName empty; the toggle below still
                        // runs.
                        if (window.OKClicked&&comboBox.SelectedItem!=null)
                        {
                            blockName = comboBox.SelectedItem.ToString();
                        }
                    }
                }
            }

            // Deletes the row if present, else inserts it with the block name. Single quotes in
            // the name are doubled so it stays inside the SQL string literal.
            string strsql1 = @"declare @menuitemId int set @menuitemId =" + menuItemId.ToString() + @"
declare @userid bigint set @userid = "+ LoginUserSessionForDataLib._userId.ToString() + @"
if exists(select MenuItemId from FQuickMenu  where MenuItemId = @menuitemId and UserId = @userid)
begin
delete from dbo.FQuickMenu where MenuItemId = @menuitemId and UserId = @userid
end
else
begin
Insert into dbo.FQuickMenu (MenuItemId,UserId,BlockName) values(@menuitemId,@userid,'"+ blockName.Replace("'", "''") + @"')
end";
            // The result is discarded and the button's color is not changed here.
            new GetDataBaseResultHelper().GetResultFromDB(strsql1);
        }
    }
}
