/*
 * DatePicker styled from the session's font settings that puts back the server date whenever the
 * selection is cleared. Its constructor also replaces the current thread's culture with a copy
 * whose short date pattern comes from the yyyy_MM_dd enum description. That change affects date
 * formatting for everything on the thread, not just this control.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FI_TransDesigner.CustomControls
{
    public class TransDatePicker : DatePicker
    {
        private CommonHelper lh;
        public String SeleDateAsStr
        {
            get
            {
                // Reading this with no date selected throws InvalidOperationException from
                // Nullable.Value; the output is a four-digit year, then month and day,
                // dash-separated.
                return SelectedDate.Value.ToString("yyyy-MM-dd");
            }

        }
        public void ClearSelDate()
        {
            // When the session's _approval value is 1 the current date is kept; otherwise it is
            // reset to the server date.
            if(LoginUserSession._approval != 1)
                SelectedDate = lh.GetServerDate();
        }
        public TransDatePicker()
        {
            SelectedDateChanged += TransDatePicker_SelectedDateChanged;
            Height = 25;
            Width = 150;
            string fontValue = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            String fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            int fontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(fontValue))
            {
                this.FontFamily = new FontFamily(fontValue);
            }
            if (fontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
            else if (fontStyle == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (fontStyle == "Regular")
            {
                this.FontWeight = FontWeights.Regular;
            }
            else
            {
                this.FontWeight = FontWeights.Normal;
            }

            var culture = CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name);
            var dateformatstr = LoginUserSession.GetEnumDescription(DateFormat.yyyy_MM_dd);
            culture.DateTimeFormat.ShortDatePattern = dateformatstr;
            Thread.CurrentThread.CurrentCulture = culture;

            // Only sizes 13 and 14 are taken over; any other value, including 0, falls back to 12.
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

        }

        private void TransDatePicker_SelectedDateChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Clearing the date raises this event with no value, and the server date is put back
            // at once, so the picker does not stay empty.
            if (!SelectedDate.HasValue)
            {
                SelectedDate = lh.GetServerDate();
            }
        }
    }
}
