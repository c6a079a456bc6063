namespace FI_ConstantLib.Constants
{
    /// <summary>
    /// Group box captions of the screen tabs (HFD.GBName), the same captions the other designs
    /// write as literals.
    /// </summary>
    public static class FTabsName
    {
        public const string Header = "Header";
    }
}
