/*
 * Assigns fixed, gapped numbers from 890 to 920. The first seven members carry Description text
 * that can differ from the name, as ZRAPaymentMode reads PaymentMode.
 */
using System;
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum FMstTypeId
    {
        [Description("InvoiceMode")]
        InvoiceMode = 890,

        [Description("PaymentMode")]
        ZRAPaymentMode = 891,

        [Description("Roundoff Barcode Rates")]
        RoundoffBarcodeRates = 899,

        [Description("Mode Of Transportation")]
        ModeOfTransportation = 912,

        [Description("Vehicle Type")]
        VehicleType = 913,

        /// <summary>
        /// MaritalStatus, 917, and MartialStatus, 919, are distinct values.
        /// </summary>
        [Description("MaritalStatus")]
        MaritalStatus = 917,

        [Description("InsuranceType")]
        InsuranceType = 918,

        // Named by callers in the other parts.
        MartialStatus = 919,
        YesNo = 920
    }
}
