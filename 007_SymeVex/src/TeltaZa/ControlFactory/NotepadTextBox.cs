/*
 * A WPF TextBox styled from the session font whose right-click menu offers a single Notepad item,
 * which edits the box's text in a modal window.
 */
using CalroVio.Enums;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class NotepadTextBox : TextBox
    {
        public NotepadTextBox()
        {
            Height = 25;
            Width = 150;
            Padding = new System.Windows.Thickness(2, 3, 0, 0);

            string appFontType = LoginUserSessionForDataLib._appFontType;
            string appFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int appFontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(appFontType))
            {
                FontFamily = new FontFamily(appFontType);
            }

            if (appFontStyle == "Bold")
            {
                FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (appFontStyle == "UltraBold")
            {
                FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (appFontStyle == "Regular")
            {
                FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                FontWeight = System.Windows.FontWeights.Normal;
            }

            if (appFontSize == 13)
            {
                FontSize = appFontSize;
            }
            else if (appFontSize == 14)
            {
                FontSize = appFontSize;
            }
            else
            {
                FontSize = 12;
            }

            // Assigning this menu replaces the TextBox's built-in Cut, Copy and Paste menu, so
            // only Notepad appears.
            ContextMenu cm = new ContextMenu();
            MenuItem mi = new MenuItem();
            mi.Header = "Notepad";
            mi.Click += mi_Click;
            cm.Items.Add(mi);
            ContextMenu = cm;
        }

        #region Private Methods
        /// <summary>
        /// FCustomWindow opens with the current text and this method waits for it to close. The
        /// text is replaced with ReturnText only when OKClicked is true, so cancelling leaves it
        /// unchanged.
        /// </summary>
        void mi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var cwin = new FCustomWindow(Text);
            cwin.Title = "Notepad";
            cwin.ShowDialog();
            if (cwin.OKClicked)
            {
                Text = cwin.ReturnText;
            }
        }

        #endregion
    }
}
