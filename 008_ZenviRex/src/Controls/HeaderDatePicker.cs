/*
 * Provides a date picker for header fields. It takes its font from the session settings and
 * defaults to the server date whenever the selection is cleared. The constructor also sets the
 * current thread's culture so short dates use the session's date-month-year pattern, and it
 * disables the picker for some non-admin users depending on the approval mode.
 */
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using System.Windows.Media;

namespace ZenviRex.Controls
{
     public class HeaderDatePicker : System.Windows.Controls.DatePicker
    {
        /// <summary>
        /// To get selected date in string formate
        /// </summary>
        public string SeleDateAsStr
        {
            // Returns the date in ISO year-month-day form. Reading it with no date selected throws
            // InvalidOperationException from Nullable.Value.
            get { return this.SelectedDate.Value.ToString("yyyy-MM-dd"); }
        }

        CommonHelper _ch;
        /// <summary>
        /// To clear Selected Date
        /// </summary>
        public void ClearSelDate()
        {
            // When the approval mode is 1, the existing date is left unchanged.
            if (FI_SessionLib.Constants.LoginUserSession._approval != 1)
            {
                this.SelectedDate = _ch.GetServerDate();
            }
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public HeaderDatePicker() : base()
        {
            this.SelectedDateChanged += HeaderDatePicker_SelectedDateChanged;
            this.Height = 25;
            this.Width = 150;
            var fonttype = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            var fontstyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            var fontsize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(fonttype))
            {
                this.FontFamily = new FontFamily(fonttype);
            }
            if (fontstyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (fontstyle == "UltraBold")
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (fontstyle == "Regular")
            {
                this.FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                this.FontWeight = System.Windows.FontWeights.Normal;
            }
            // This replaces the culture of the whole current thread, not just this control, so
            // every date this thread formats afterwards uses the pattern taken from the
            // DateMonthYear description.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture(System.Globalization.CultureInfo.CurrentCulture.Name);
            var getfunctionname = LoginUserSession.GetEnumDescription(CalroVio.Enums.DateFormat.DateMonthYear);
            culture.DateTimeFormat.ShortDatePattern = getfunctionname;
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            // Only sizes 13 and 14 are accepted from the session; any other value, such as 16,
            // falls back to 12.
            if (fontsize == 13)
            {
                this.FontSize = fontsize;
            }
            else if (fontsize == 14)
            {
                this.FontSize = fontsize;
            }
            else
            {
                this.FontSize = 12;
            }
            Getusername();
        }

        /// <summary>
        /// Setting SelectedDate here raises SelectedDateChanged again, but that second call finds a
        /// value and stops.
        /// </summary>
        private void HeaderDatePicker_SelectedDateChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!this.SelectedDate.HasValue)
            {
                this.SelectedDate = _ch.GetServerDate();
            }
        }
        private void Getusername()
        {
            // When the approval mode is 2, the picker is disabled if the non-admin validation
            // check returns true.
            if (FI_SessionLib.Constants.LoginUserSession._approval == 2)
            {
                if (UserValidationHelper.ValidationForNonAdminUser())
                {
                    this.IsEnabled = false;
                }
            }
        }


    }
}
