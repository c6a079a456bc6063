using System.Xml.Linq;

namespace GarbeVik
{
    /// <summary>
    /// Attribute names of the master rows (account tree) the report procedures return.
    /// </summary>
    public static class CommonMstDataConstants
    {
        public static readonly XName MstId = "MstId";
        public static readonly XName Name = "Name";
        public static readonly XName ParentId = "ParentId";
        public static readonly XName TypeId = "TypeId";
    }

    /// <summary>
    /// Attribute names of the company info elements.
    /// </summary>
    public static class CompanyInfoKeyConstants
    {
        public static readonly XName StkValuation = "StkValuation";
    }
}
