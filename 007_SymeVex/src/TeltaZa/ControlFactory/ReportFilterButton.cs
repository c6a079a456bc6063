/*
 * Defines four small report filter controls that only set fixed sizes and behavior in their
 * constructors. They are a non-focusable 25 by 24 button, a popup that closes itself, a
 * single-select list of four fixed text-match options, and a text box shifted upward by its
 * margin. None of them refers to another here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;

namespace TeltaZa.ControlFactory
{
    public class ReportFilterButton : Button
    {
        public ReportFilterButton()
        {
            Height = 24;
            Width = 25;
            Focusable = false;
            HorizontalAlignment = HorizontalAlignment.Left;
        }
    }


    public class CustomPopup : System.Windows.Controls.Primitives.Popup
    {
        public CustomPopup()
        {
            Width = 100;
            Height = 125;
            Focusable = false;
            MouseLeave += new MouseEventHandler(CustomPopup_MouseLeave);
            LostKeyboardFocus += new KeyboardFocusChangedEventHandler(CustomPopup_LostKeyboardFocus);
        }

        /// <summary>
        /// Closes the popup as soon as keyboard focus leaves it; the mouse-leave handler below does
        /// the same when the pointer exits.
        /// </summary>
        void CustomPopup_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            IsOpen = false;
        }

        void CustomPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            IsOpen = false;
        }
    }


    public class ReportFilterStringListView : ListView
    {
        public ReportFilterStringListView()
        {
            SelectionMode = SelectionMode.Single;
            Focusable = false;
            // Items are added in the order Contains, Starts with, Ends with, Doesn't contains, so
            // their indexes are 0 to 3.
            ListViewItem contains = new ListViewItem();
            contains.Content = "Contains";
            ListViewItem startsWith = new ListViewItem();
            startsWith.Content = "Starts with";
            ListViewItem endsWith = new ListViewItem();
            endsWith.Content = "Ends with";
            ListViewItem doesntContains = new ListViewItem();
            doesntContains.Content = "Doesn't contains";
            AddChild(contains);
            AddChild(startsWith);
            AddChild(endsWith);
            AddChild(doesntContains);
           
        }
    }

    public class ReportAdvancedFilterTextBox : TextBox
    {
        public ReportAdvancedFilterTextBox()
        {
            // The top margin of -33 pulls the box up over whatever is laid out above it.
            Margin = new Thickness(25, -33, 20, 10);
            Padding = new Thickness(5,1,0,0);
            Height = 21;
            FontSize = 13;
        }

    }
}
