/*
 * Formats bound rate values the same way PrintAmountConverter formats amounts, but with the
 * session's rate decimal places. The choice between "US" and "India" grouping still comes from the
 * session's amount format. Parsing uses the thread's current culture, not the binding's culture
 * argument.
 */
using FI_SessionLib.Helpers;
using System;
using System.Windows.Data;

	public class PrintRateConverter : IValueConverter
	{
	   

		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo cultuer)
		{
		string strFormat = string.Empty;
			if (value!=null)
			{
				string stringValue = value.ToString();
				VoucherDataHelper vc = new VoucherDataHelper();
				strFormat = vc.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces);

				double amount =0;
		// When the text does not parse, strFormat keeps the helper's format string, which the
		// regional branches then try to parse as a decimal; a null value yields an empty string.
		if (double.TryParse(stringValue,out amount))
				{
			strFormat = amount.ToString(strFormat);
				}
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.CurrencyGroupSeparator = ",";
				nfi.CurrencySymbol = "";
		if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat !=null)
			{
		// The first formatted string is reparsed and regrouped: with 3 rate places, "US" turns
		// 1234.5 into "1,234.500" and "India" turns 123456.5 into "1,23,456.500"; any other amount
		// format keeps the first formatted string.
		if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
				{
					decimal usAmount = new decimal();
					if (decimal.TryParse(strFormat, out usAmount))
					{
			strFormat = usAmount.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString(),nfi);
					}
				}
				else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
				{
					decimal usAmount = new decimal();
					if (decimal.TryParse(strFormat, out usAmount))
					{

			System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("hi-IN");

						cultureInfo.NumberFormat.CurrencySymbol = "";
			strFormat = usAmount.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), cultureInfo);

					}
				}
			}
			}
		return strFormat;
		}

		/// <summary>
		/// The "US" and "India" branches return formatted strings, any other session format returns
		/// the parsed double itself, and unparseable text returns the helper's format string.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo cultuer)
		{
			string stringValue = value.ToString();
		VoucherDataHelper vc = new VoucherDataHelper();
		string strFormat = vc.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces);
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
			return strFormat = amount.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), nfi);
		}
		else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
				{

			System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("hi-IN");

					cultureInfo.NumberFormat.CurrencySymbol = "";
			return strFormat = amount.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), cultureInfo);
				}
				}
			return amount ;
			}
		return strFormat;
		}

		#endregion
	}
