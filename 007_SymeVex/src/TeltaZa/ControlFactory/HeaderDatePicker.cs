/*
 * A DatePicker for document headers that takes the session font and switches the UI thread's
 * culture to the short date pattern described by DateFormat.DD_MM_YYYY. It disables itself for
 * non-admin users when the session approval state is Approved. A cleared date falls back to the
 * date from _ch.GetServerDate, and so does ClearSelDate unless the state is UnApproved.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TellaDex.Helpers;

namespace TeltaZa.ControlFactory
{
    public class HeaderDatePicker : DatePicker
    {
        CommonHelper _ch;
        public string SeleDateAsStr
        {
            // Requires a selected date, because reading Value of an empty nullable throws
            // InvalidOperationException.
            get { return SelectedDate.Value.ToString("yyyy-MM-dd"); }
        }
        public void ClearSelDate()
        {
            if (LoginUserSession._approval != (int)FormState.UnApproved)
                SelectedDate = _ch.GetServerDate();
        }

        public HeaderDatePicker()
        {
            SelectedDateChanged += HeaderDatePicker_SelectedDateChanged;
            this.Height = 25;
            this.Width = 150;

            string fontName = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            int fontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(fontName))
            {
                FontFamily = new FontFamily(fontName);
            }
            if (fontStyle == "Bold")
            {
                FontWeight = FontWeights.Bold;
            }
            else if (fontStyle == "UltraBold")
            {
                FontWeight = FontWeights.UltraBold;
            }
            else if (fontStyle == "Regular")
            {
                FontWeight = FontWeights.Regular;
            }
            else
                FontWeight = FontWeights.Normal;
            
            CultureInfo ci;
            // The culture is set on the current thread, so all later date and number formatting
            // and parsing on that thread uses the new short date pattern, not just this control.
            // The culture is rebuilt from the current culture's name each time a picker is
            // created.
            ci = CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name);
            string Dateformat = LoginUserSession.GetEnumDescription(DateFormat.DD_MM_YYYY);
            ci.DateTimeFormat.ShortDatePattern = Dateformat;
            Thread.CurrentThread.CurrentCulture = ci;


            if (fontSize == 13)
            {
                FontSize = fontSize;
            }
            else if (fontSize == 14)
            {
                FontSize = fontSize;
            }
            else FontSize = 12;
            Getusername();

        }

        private void HeaderDatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Assigning the server date raises this event again, but with a value, so it stops
            // there.
            if (!SelectedDate.HasValue)
                SelectedDate = _ch.GetServerDate();
        }

        private void Getusername()
        {
            // The picker is disabled only in the Approved state, and only when
            // UserValidationHelper.ValidationForNonAdminUser returns true. The check runs once, at
            // construction.
            if (LoginUserSession._approval == (int)FormState.Approved)
            {
                if (UserValidationHelper.ValidationForNonAdminUser() == true)
                {
                    this.IsEnabled = false;
                }
            }
        }
    }
}
