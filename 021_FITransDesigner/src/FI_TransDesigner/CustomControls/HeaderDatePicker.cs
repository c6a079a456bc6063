/*
 * A date picker for header fields, sized and styled from the session font settings. It refills
 * itself with the server date whenever its selection is cleared, and it may be disabled depending
 * on the session's approval setting. Creating one also replaces the current thread's culture with
 * a copy whose short date pattern comes from the dd_MMM_yyyy format description, which affects
 * every date formatted on that thread afterwards.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.TouchKeyboard;


namespace FI_TransDesigner.CustomControls
{
    public class HeaderDatePicker : DatePicker
    {
        /// <summary>
        /// Source of the server date used by ClearSelDate and by the SelectedDateChanged handler.
        /// </summary>
        CommonHelper _ch;
        public string SeleDateAsStr
        {
            get
            {
                // SelectedDate.Value throws InvalidOperationException when no date is selected.
                // The output always uses yyyy-MM-dd, whatever the display culture.
                return SelectedDate.Value.ToString("yyyy-MM-dd");
            }
        }

        public void ClearSelDate()
        {
            // When the approval flag is 1 the current date is kept; any other value resets it to
            // the server date.
            if (LoginUserSession._approval != 1)
            {
                SelectedDate =_ch.GetServerDate();
            }
        }

        public HeaderDatePicker()
        {
            this.SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(HeaderDatePicker_SelectedDateChanged);            
            this.Height = 25;
            this.Width = 150;

            string fontType = LoginUserSessionForDataLib._appFontType, fontStyleType = LoginUserSessionForDataLib._appFontStyle;
            var fontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(fontType))
            {
                this.FontFamily = new System.Windows.Media.FontFamily(fontType);
            }
            if (fontStyleType == "Bold")
                this.FontWeight = FontWeights.Bold;
            else if (fontStyleType == "UltraBold")
                this.FontWeight = FontWeights.UltraBold;
            else if (fontStyleType == "Regular")
                this.FontWeight = FontWeights.Regular;
            else
                this.FontWeight = FontWeights.Normal;

            #region DateFormate Change
            // CreateSpecificCulture returns a new writable culture, so its date pattern can be
            // changed before it becomes the thread culture.
            var ci = System.Globalization.CultureInfo.CreateSpecificCulture(System.Globalization.CultureInfo.CurrentCulture.Name);
            var dateFormat = LoginUserSession.GetEnumDescription(DateFormat.dd_MMM_yyyy);
            ci.DateTimeFormat.ShortDatePattern = dateFormat;
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            #endregion
            // Only sizes 13 and 14 are kept; any other session size falls back to 12.
            if (fontSize == 13)
                this.FontSize = fontSize;
            else if (fontSize == 14)
                this.FontSize = fontSize;
            else
               this.FontSize = 12;



            // user date selection disable
            Getusername();

        }

        private void HeaderDatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {

            // Clearing the date raises this event, and the handler puts the server date back, so
            // the picker does not stay empty.
            if(!this.SelectedDate.HasValue)
            {
                SelectedDate = _ch.GetServerDate();
            }
        }

        // user date selection disable
        private void Getusername()
        {
            if (LoginUserSession._approval == 2)
            {
                // The picker is disabled only when approval is 2 and the non-admin validation
                // returns true; otherwise it stays enabled.
                if (UserValidationHelper.ValidationForNonAdminUser())
                {
                    this.IsEnabled = false;
                }
            }
        }
    }
}
