using CalroVio.Enums;

namespace GalveFen.Transactions
{
    /// <summary>
    /// The prefix that tells a column's group apart: header addresses start with "H", body
    /// addresses with "B".
    /// </summary>
    public static class FTabsPrefix
    {
        public static string Cp(this FTabs tab)
        {
            return tab.ToString().Substring(0, 1);
        }
    }
}
