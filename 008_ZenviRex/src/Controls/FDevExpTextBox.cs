/*
 * A DevExpress TextEdit with a fixed 150 by 25 size and padding, whose font follows the login
 * session. A non-empty family is applied, and the weight maps Bold, UltraBold and Regular, with
 * Normal for anything else. The size is kept only when it is 13 or 14 and is otherwise 12, so a
 * session size of 16 still shows at 12.
 */
using DevExpress.Xpf.Editors;
using System.Windows;

namespace ZenviRex.Controls
{
    #region FDevExpTextBox

    public class FDevExpTextBox : DevExpress.Xpf.Editors.TextEdit
    {
        public FDevExpTextBox() : base()
        {
            Height = 25;
            Width = 150;
            this.Padding = new System.Windows.Thickness(2, 3, 0, 0);

            string _fontType = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            string _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            int _fontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;

            // An empty or null family leaves the editor's inherited font in place.
            if (!string.IsNullOrEmpty(_fontType))
            {
                FontFamily = new System.Windows.Media.FontFamily(_fontType);
            }

            if (_fontStyle == "Bold")
            {
                FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (_fontStyle == "UltraBold")
            {
                FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (_fontStyle == "Regular")
            {
                FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                FontWeight = System.Windows.FontWeights.Normal;
            }

            if (_fontSize == 13)
            {
                FontSize = _fontSize;
            }
            else if (_fontSize == 14)
            {
                FontSize = _fontSize;
            }
            else
            {
                FontSize = 12;
            }
        }
    }
    #endregion
}
