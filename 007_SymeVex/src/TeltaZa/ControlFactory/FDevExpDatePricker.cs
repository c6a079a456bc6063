/*
 * A DateEdit styled from the login session font that masks input as a date using the session date
 * format, and that disables itself for some approval settings. The constructor first applies the
 * size, family and weight. It then builds a culture copy for the mask and fixes the font size.
 * Last, it calls Getusername to decide whether the editor stays enabled.
 */
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class FDevExpDatePricker:DateEdit
    {
        #region Constructor
        public FDevExpDatePricker()
        {
            this.Height = 25;
            this.Width = 150;
            string fontType = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            int appFontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(fontType))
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
            // A copy of the current culture is changed and given only to MaskCulture, so the
            // thread's own culture and other controls keep their date pattern.
            CultureInfo originalCulture = CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name);
            string appDateFormat = LoginUserSession._dateFormat;
            originalCulture.DateTimeFormat.ShortDatePattern = appDateFormat;

            // Only sizes 13 and 14 are honored, so for example a session size of 16 or 0 gives 12.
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
            Getusername();
            this.MaskType = DevExpress.Xpf.Editors.MaskType.DateTime;
            this.MaskCulture = originalCulture;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// This only forwards to DateEdit, so date changes behave as they do in the base class.
        /// </summary>
        protected override void OnDateTimeChanged(DateTime oldDateTime, DateTime dateTime)
        {
            base.OnDateTimeChanged(oldDateTime, dateTime);
        }
        /// <summary>
        /// The editor is disabled only when _approval is 2 and the non-admin validation returns
        /// true. In every other case IsEnabled is left as it was.
        /// </summary>
        void Getusername()
        {
            if(LoginUserSession._approval == 2)
            {
                if(UserValidationHelper.ValidationForNonAdminUser() == true)
                    this.IsEnabled = false;
            }
        }
        #endregion
    }
}
