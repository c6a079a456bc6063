/*
 * Lists eleven query keys with implicit values, CYRARELGetSchemesData at 0 through
 * CYRARELRateConversion at 10.
 */
namespace CalroVio.Enums
{
    public enum CYRARELQueriesEnum
    {
        CYRARELGetSchemesData,
        JwlGetBCData,
        JwlSRGetBCData,
        JwlGetReportStonesData,
        SMGetNewPLUInset,
        GetSMSPData,
        SMSRGetBCData,
        SMPRGetBCData,
        SMGetEXBCData,
        SMGetBCData,
        CYRARELRateConversion
    }
}
