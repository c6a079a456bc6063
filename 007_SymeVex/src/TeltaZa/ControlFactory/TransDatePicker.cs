/*
 * A WPF DatePicker styled from the session font that never stays empty, because clearing the date
 * puts back the value from CommonHelper.GetServerDate. Its constructor also gives the current
 * thread a culture whose short date pattern is the description of DateFormat.dd_MM_yyyy.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class TransDatePicker: DatePicker
    {
        #region Declarations
        CommonHelper lh;

        public string SeleDateAsStr
        {
            // Throws InvalidOperationException when no date is selected, because it reads
            // SelectedDate.Value.
            get { return this.SelectedDate.Value.ToString("yyyy-MM-dd"); }
        }
        /// <summary>
        /// Resets the picker to the server date unless _approval is 1, in which case the current
        /// date is kept.
        /// </summary>
        public void ClearSelDate()
        {
            if (LoginUserSession._approval != 1)
                this.SelectedDate = lh.GetServerDate();
        }
        #endregion

        #region Constructor
        public TransDatePicker()
        {
            lh = new CommonHelper();
            this.SelectedDateChanged += TransDatePicker_SelectedDateChanged;
            this.Height = 25;
            this.Width = 150;

            string fontType = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            string fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            int appFontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            if(!string.IsNullOrEmpty(fontType))
            {
                this.FontFamily = new FontFamily(fontType);
            }
            if (fontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (fontStyle == "UltraBold")
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (fontStyle == "Regular")
            {
                this.FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                this.FontWeight = System.Windows.FontWeights.Normal;
            }
            CultureInfo originalCulture = CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name);
            string appDateFormat = LoginUserSession.GetEnumDescription(DateFormat.dd_MM_yyyy);
            originalCulture.DateTimeFormat.ShortDatePattern = appDateFormat;
            // Unlike FDevExpDatePricker, this changes the culture of the whole thread, so any
            // later formatting on it that uses the current culture gets this pattern.
            System.Threading.Thread.CurrentThread.CurrentCulture = originalCulture;
            if (appFontSize == 13)
            {
                this.FontSize = appFontSize;
            }
            else if (appFontSize == 14)
            {
                this.FontSize = appFontSize;
            }
            else
            {
                this.FontSize = 12;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// When the selection is cleared, the server date is put back. That assignment raises the
        /// event again, but with a value, so the handler stops there.
        /// </summary>
        private void TransDatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!SelectedDate.HasValue)
                SelectedDate = lh.GetServerDate();
        }

        #endregion
    }
}
