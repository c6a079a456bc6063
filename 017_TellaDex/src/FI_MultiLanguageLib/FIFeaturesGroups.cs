namespace FI_MultiLanguageLib
{
    /// <summary>
    /// Feature group of a transaction screen, set as its configuration category
    /// (FTransFeaturesData.Category): sales screens are category 1, as the sales returns screen sets it.
    /// </summary>
    public enum FIFeaturesGroups
    {
        Sales = 1
    }
}
