/*
 * Gives two SMS configuration menu items fixed ids, 21311 and 21312, each with display text in its
 * Description attribute.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum SMSConfigurationMenuItemId
    {
        [Description("Loyality Points Redumption  For POS")]
        LoyalityPointsRedumptionForPOS = 21311,

        [Description("CV Default SMS Consuption For POS")]
        CVDefaultSMSConsuptionForPOS = 21312,
    }
}
