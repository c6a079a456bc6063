/*
 * Formats bound quantity values with the session's numeric format for the quantity decimal places,
 * without regional grouping. Convert returns an empty string for null. Both directions return the
 * formatted number when the text parses as a double, and otherwise return the helper's format
 * string.
 */
using FI_SessionLib.Helpers;
using System;
using System.Windows.Data;


	public class PrintQtyConverter : IValueConverter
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
				strFormat = vc.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces);

		double amount;
				if(double.TryParse(stringValue,out amount))
				{
					return amount.ToString(strFormat);
				}
			}

			return strFormat;
		}

		public object ConvertBack(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo cultuer)
		{
			string stringValue = value.ToString();
		VoucherDataHelper vc = new VoucherDataHelper();
		string strFormat = vc.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces);
		double amount;
			if(double.TryParse(stringValue,out amount))
			{
				return amount.ToString(strFormat);
			}
			return strFormat;
		}

		#endregion
	}
