/*
 * A DatePicker with the session font whose emptied date is refilled from the server date. It adds
 * a helper to reset the date and a fixed-format string accessor. Its constructor also changes the
 * date format for the whole current thread.
 */
using System;
using System.Globalization;
using System.Threading;

namespace ZenviRex.Controls
{
    #region TransDatePicker

    public class TransDatePicker : System.Windows.Controls.DatePicker
    {
        /// <summary>
        /// Source of the server date used when the date is cleared or reset.
        /// </summary>
        TellaDex.Helpers.CommonHelper lh = new TellaDex.Helpers.CommonHelper();

        /// <summary>
        /// Always yyyy-MM-dd, whatever the display pattern. SelectedDate must hold a value when
        /// this is read, because Value on an empty nullable throws.
        /// </summary>
        public String SeleDateAsStr
        {
            get
            {
                return this.SelectedDate.Value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Does nothing when the session's _approval is 1; otherwise the date becomes the server
        /// date.
        /// </summary>
        public void ClearSelDate()
        {
            if (FI_SessionLib.Constants.LoginUserSession._approval != 1)//Don't Remove..
            {
                this.SelectedDate = lh.GetServerDate();
            }
        }

        public TransDatePicker()
        {
            SelectedDateChanged += TransDatePicker_SelectedDateChanged;
            Height = 25;
            Width = 150;

            string _fontType = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            string _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            int _fontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;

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

            //date format setting
            CultureInfo newCulture = CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name);
            // The new culture copies the current one with only the short date pattern replaced. It
            // is set on the current thread, so every later date shown or parsed on that thread
            // uses this pattern, and each new picker sets it again.
            var dateFormat = FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(CalroVio.Enums.DateFormat.DateFormat_YYYYMMDD);
            newCulture.DateTimeFormat.ShortDatePattern = dateFormat;
            Thread.CurrentThread.CurrentCulture = newCulture;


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

        /// <summary>
        /// Clearing the date sets it back to the server date, which raises this event again with a
        /// value and stops there. Once a date is set, the user cannot leave the picker empty; a
        /// newly built picker still starts empty.
        /// </summary>
        private void TransDatePicker_SelectedDateChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!SelectedDate.HasValue)
                SelectedDate = lh.GetServerDate();
        }
    }
    #endregion
}
