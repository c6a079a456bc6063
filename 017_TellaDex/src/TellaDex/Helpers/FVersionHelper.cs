using CalroVio.Enums;
using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Tells whether the signed-in company runs the Standard edition (LoginUserSession._FVersion,
    /// set by the login), in which the screens hide the location, bin, price list and payment
    /// account columns.
    /// </summary>
    public class FVersionHelper
    {
        public bool CheckVersion()
        {
            return LoginUserSession._FVersion == (int)FVersion.Standared;
        }
    }
}
