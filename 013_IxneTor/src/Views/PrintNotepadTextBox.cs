/*
 * A TextBox that styles itself from the session font settings in LoginUserSessionForDataLib and
 * offers a Notepad item on its context menu. Choosing that item opens a NotepadCustomWindow
 * modally with the current text, and writes the edited text back only when OK was pressed.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace IxneTor.Views
{
   public class PrintNotepadTextBox:TextBox
    {
        private ResourceDictionary MyStyle = new ResourceDictionary();
        public PrintNotepadTextBox()
        {
            this.Height = 25;
            this.Width = 150;
            this.Padding = new Thickness(2, 3, 0, 0);

            string fontFamilyName = LoginUserSessionForDataLib._appFontType;
            string fontStyleName = LoginUserSessionForDataLib._appFontStyle;
            int fontSize = LoginUserSessionForDataLib._appFontSize;
            // A null or empty family name keeps the default TextBox font.
            if (!string.IsNullOrEmpty(fontFamilyName))
            {
                this.FontFamily = new FontFamily(fontFamilyName);
            }

            // Any unrecognised style name, including null, falls back to Normal weight.
            if (fontStyleName == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
            else if (fontStyleName == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (fontStyleName == "Regular")
            {
                this.FontWeight = FontWeights.Regular;
            }
            else
            {
                this.FontWeight = FontWeights.Normal;
            }

            // Only sizes 13 and 14 are honoured, and any other value, such as 16 or 0, yields 12.
            if (fontSize == 13)
            {
                this.FontSize = fontSize;
            }
            else if (fontSize == 14)
            {
                this.FontSize = fontSize;
            }
            else
            {
                this.FontSize = 12;
            }
            
          ContextMenu cm = new ContextMenu();
                MenuItem mi = new MenuItem();
                mi.Header = "Notepad";
                mi.Click += new RoutedEventHandler(mi_Click);
                cm.Items.Add(mi);
                this.ContextMenu = cm;

        }

        private void mi_Click(object sender, RoutedEventArgs e)
        {
            NotepadCustomWindow win = new NotepadCustomWindow(this.Text);
            win.Title = "Notepad";
            // ShowDialog blocks until the window closes, so OKClicked and ReturnText are final
            // when they are read below.
            win.ShowDialog();
            if (win.OKClicked == true)
            {
               this.Text = win.ReturnText;
            }
        }
    }
}
