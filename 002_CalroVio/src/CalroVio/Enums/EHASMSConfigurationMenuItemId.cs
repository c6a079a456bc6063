/*
 * Holds a single menu item id, 46, for an OTP verification window.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum EHASMSConfigurationMenuItemId
    {
        [Description("DALDEFEN CD OTP Verification Window")]
        EHACDOTPVerificationWindow = 46,
    }
}
