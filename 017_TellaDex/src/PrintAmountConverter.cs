/*
 * Formats bound amount values for display as strings. It first applies the session's numeric
 * format for the amount decimal places, then, when the session amount format is "US" or "India",
 * applies that region's digit grouping. Parsing uses the thread's current culture, not the culture
 * argument the binding passes.
 */
using FI_SessionLib.Helpers;
using System;
using System.Windows.Data;

	public class PrintAmountConverter : IValueConverter
	{
	    #region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
        string strFormat = string.Empty;
			// A null value yields an empty string; when the text does not parse as a double,
			// strFormat keeps the helper's format string, which the regional branches then try to
			// parse as a decimal.
			if (value!=null)
			{
				string stringValue = value.ToString();
				VoucherDataHelper vc = new VoucherDataHelper();
				strFormat = vc.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);

				double amount =0;
		if (double.TryParse(stringValue,out amount))
				{
			strFormat = amount.ToString(strFormat);
				}
			// A fresh NumberFormatInfo uses "," for grouping in threes and "." for decimals, so
			// with 2 decimal places the "US" branch turns 1234567.5 into "1,234,567.50".
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.CurrencyGroupSeparator = ",";
				nfi.CurrencySymbol = "";
		if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat !=null)
			{
		if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
				{
					decimal usAmount = new decimal();
					if (decimal.TryParse(strFormat, out usAmount))
					{
			strFormat = usAmount.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(),nfi);
					}
				}
				else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
				{
					decimal usAmount = new decimal();
					if (decimal.TryParse(strFormat, out usAmount))
					{

			// hi-IN groups currency digits as three and then twos, and a culture built with the
			// constructor is writable, so its symbol can be blanked; with 2 places, 1234567.5
			// becomes "12,34,567.50".
			System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("hi-IN");

						cultureInfo.NumberFormat.CurrencySymbol = "";
			strFormat = usAmount.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), cultureInfo);

					}
				}
			}
			}
		return strFormat;
		}

		/// <summary>
		/// The "US" and "India" branches return a formatted string, any other session format
		/// returns the parsed double itself, and text that does not parse returns the helper's
		/// format string.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			string stringValue = value.ToString();
		VoucherDataHelper vc = new VoucherDataHelper();
		string strFormat = vc.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
		double amount;
			if(double.TryParse(stringValue,out amount))
			{
		System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.CurrencyGroupSeparator = ",";
				nfi.CurrencySymbol = "";
		if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat !=null)
				{
		if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
					{
			return strFormat = amount.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), nfi);
					}
		else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
				{

			System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("hi-IN");

					cultureInfo.NumberFormat.CurrencySymbol = "";
			return strFormat = amount.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), cultureInfo);
				}
				}
			return amount ;
			}
		return strFormat;
		}

		#endregion
	}
