/*
 * Provides a text box with session-based font settings and a right-click menu whose single Notepad
 * item opens a modal editor seeded with the current text. The edited text comes back only when the
 * window reports OK; closing it any other way keeps the old value. Unlike the other text boxes, it
 * loads no style from the resource dictionary.
 */
using CalroVio.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;


using CalroVio;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using TellaDex.Helpers;
using FI_TransDesigner;

namespace FI_TransDesigner.CustomControls
{
    public class NotepadTextBox : TextBox
    {
        public NotepadTextBox()
        {
            this.Height = 25;
            this.Width = 150;
            Padding = new Thickness(2, 3, 0, 0);
            #region font Styles
            string _fontType = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            string _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            int _fontsize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            // The family changes only for a non-empty font name.
            if (!String.IsNullOrEmpty(_fontType))
            {
                this.FontFamily = new FontFamily(_fontType);
            }
            if (_fontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
            else if (_fontStyle == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (_fontStyle == "Regular")
            {
                this.FontWeight = FontWeights.Regular;
            }
            else
            {
                this.FontWeight = FontWeights.Normal;
            }

            // 13 and 14 are kept; any other size, such as 16, gives 12.
            if (_fontsize == 13)
            {
                this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            }
            else if (_fontsize == 14)
            {
                this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            }
            else
            {
                this.FontSize = 12;
            }
            #endregion
            // Setting this menu replaces the text box's built-in cut, copy and paste menu.
            ContextMenu contxtmenu = new ContextMenu();
            MenuItem menuitem = new MenuItem();
            menuitem.Header = "Notepad";
            menuitem.Click += mi_Click;
            contxtmenu.Items.Add(menuitem);
            ContextMenu = contxtmenu;
        }

        private void mi_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks here until the window closes, so the result is read only after the
            // user finishes.
            NotepadCustomWindow wndSA = new NotepadCustomWindow(Text);
            wndSA.Title = "Notepad";
            wndSA.ShowDialog();
            if (wndSA.OKClicked)
                Text = wndSA.ReturnText;
        }
    }
}
