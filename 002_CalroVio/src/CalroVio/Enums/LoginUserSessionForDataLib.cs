using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace CalroVio.Enums
{
    /// <summary>
    /// Values of the signed-in session that the data library and the controls read, kept here in
    /// the lowest part so that every part can reach them. The login sets them; public static fields
    /// (not properties), since the login fills some through out arguments.
    /// </summary>
    public static class LoginUserSessionForDataLib
    {
        public static long _userId = 0;
        public static string _userName = string.Empty;
        public static long _userRoleId = 0;
        public static long _userRoleTypeId = 0;
        public static string _SysCode = string.Empty;

        public static string _connectionString = string.Empty;
        public static string ServerConnectionString = string.Empty;
        public static string _serviceConnection1 = string.Empty;
        public static string _serviceConnection2 = string.Empty;
        public static string _serviceEndPoint = string.Empty;
        public static string WebServiceURL = string.Empty;
        public static string TokenKey = string.Empty;
        public static int _appConfigFileMode = 0;
        /// <summary>True while the scheduler runs a sync with nobody at the screen: no message boxes then.</summary>
        public static bool _isSchedulerSync = false;
        public static string _syncLogFilePath = string.Empty;

        /// <summary>Decimal places of quantities, rates and amounts; 2 until the login reads the user's choice.</summary>
        public static int _qtyDecimalPlaces = 2;
        public static int _rateDecimalPlaces = 2;
        public static int _amountDecimalPlaces = 2;
        public static string _amountFormat = string.Empty;

        public static string _appFontType = string.Empty;
        public static string _appFontStyle = string.Empty;
        /// <summary>12 unless the login reads another size.</summary>
        public static int _appFontSize = 12;
        // A property over an object field, so that the class loads where WPF is absent (the tests under Mono).
        private static object _headerBackgroundValue;
        public static Brush _headerBackground { get { return (Brush)_headerBackgroundValue; } set { _headerBackgroundValue = value; } }
        private static object _LayoutBackgroundValue;
        public static Brush _LayoutBackground { get { return (Brush)_LayoutBackgroundValue; } set { _LayoutBackgroundValue = value; } }
        private static object _ButtonBrushValue;
        public static Brush _ButtonBrush { get { return (Brush)_ButtonBrushValue; } set { _ButtonBrushValue = value; } }

        private static object _CompanyLogoValue;
        public static BitmapImage _CompanyLogo { get { return (BitmapImage)_CompanyLogoValue; } set { _CompanyLogoValue = value; } }
        public static XElement CompanyInfoData = null;
    }
}
