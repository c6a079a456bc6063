using CalroVio.Enums;

namespace WelneTor.Helpers
{
    /// <summary>
    /// The component names of the tool scripts (TransToolScript) under the names they use: each is
    /// the LandevelComponents member of its component, so its description is that member's.
    /// </summary>
    public static class FusilComponents
    {
        public const LandevelComponents PartyBalComponent = LandevelComponents.PartyBalAndCreditLimitComponent;
        public const LandevelComponents RefbillComponents = LandevelComponents.RefBillNoValComponent;
        public const LandevelComponents TCSFunctionComponent = LandevelComponents.TCSAmtFunctionsComponents;
        public const LandevelComponents EinvoiceComponent = LandevelComponents.EInvoiceComponent;
        public const LandevelComponents CreditLimitComponent = LandevelComponents.CreditLimitComponent;
    }
}
