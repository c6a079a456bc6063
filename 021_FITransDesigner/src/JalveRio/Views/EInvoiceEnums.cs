/*
 * Declares field and action names for the EInvoiceEnums and EWBEnums settings screens:
 * credentials, service URLs, token, expiry and SEK fields, environment flags and buttons. Both
 * enums share many names but in a different order, so one name maps to different numbers. For
 * example, AuthURL is 6 in EInvoiceEnums and 23 in EWBEnums. EWBEnums has no IsProduction member.
 */
namespace JalveRio.Views
{
    public enum EInvoiceEnums
    {
        ClientSecret,
        ClientId,       
        GSPUserId,
        GSPName,
        ASPUserId,
        ASPPassword,
        AuthURL,
        BaseURL,
        EWBURL,
        CancelEWBURL,
        GSTIN,
        UserName,
        Password,
        AppKey,
        AuthToken,
        TokenExp,
        SEK,
        SaveSettings,
        SaveLoginDetails,
        DefaultProduction,
        DefaultSandBoxSetting,
        GetAuthToken,
        GenerateDetails,
        UploadDetails,
        ModifyDetails,
        IsProduction,
        IsSandBox,
        Update,
        Refresh,
        Status
    }
    public enum EWBEnums
    {
        ClientSecret,
        ClientId,       
        GSPUserId,       
        GSPName,     
        ASPUserId,
        ASPPassword,
        BaseURL,
        EWBGSTIN,
        EWBUserId,
        EWBPassword,
        AppKey,
        AuthToken,
        TokenExp,
        SEK,
        SaveSettings,
        SaveLoginDetails,
        DefaultProduction,
        DefaultSandBoxSetting,
        IsSandBox,
        GenerateDetails,
        UploadDetails,
        ModifyDetails,
        GetAuthToken,
        AuthURL,
        AspUrl,
        Update,
        Status,
        Refresh
    }
}
