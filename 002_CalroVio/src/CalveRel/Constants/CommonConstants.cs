namespace CalveRel.Constants
{
    /// <summary>
    /// Element and attribute names of the XML handed to the stored procedures (each string is the
    /// name itself, as the same XML is written with literals elsewhere), and the numbers the
    /// screens compare ids and counts with.
    /// </summary>
    public static class CommonConstants
    {
        public const string BranchCode = "BranchCode";
        public const string BranchId = "BranchId";
        public const string Category = "Category";
        public const string CategoryData = "CategoryData";
        public const string CategoryId = "CategoryId";
        public const string Code = "Code";
        public const string Description = "Description";
        public const string GroupId = "GroupId";
        public const string Header = "Header";
        public const string HeaderData = "HeaderData";
        public const string Inactive = "Inactive";
        public const string MenuItemId = "MenuItemId";
        public const string Mst = "Mst";
        public const string MstData = "MstData";
        public const string MstId = "MstId";
        public const string Name = "Name";
        public const string ParentId = "ParentId";
        public const string PartyMst = "PartyMst";
        public const string PartyMstData = "PartyMstData";
        public const string SubCategory = "SubCategory";
        public const string SubCategoryData = "SubCategoryData";
        public const string SubCategoryId = "SubCategoryId";
        public const string Trans = "Trans";
        public const string TypeId = "TypeId";
        public const string UserId = "UserId";

        // Appended to a code to match it as a prefix (SQL LIKE).
        public const string PercentageSymbol = "%";

        public const int Zero = 0;
        public const int One = 1;
        public const long NumericZero = 0;
    }
}
