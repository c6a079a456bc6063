using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;
using System.Xml.Linq;

namespace JalveRio.Views
{
    /// <summary>
    /// The report of the saved pending set-off buttons of a transaction (dbo.LandevelPendingConfig),
    /// with the names the pending set-off report's columns show.
    /// </summary>
    public struct LandevelPendingSettoffNewReportUCDesign
    {
        /// <summary>
        /// The report of the saved pending set-off buttons of a transaction (of all, when menuItemId
        /// is 0), as the XML that LandevelPendingSettoffNewReportUC reads.
        /// </summary>
        public string ReportDesign(int menuItemId)
        {
            return new XElement("PendingSettoffReport", new XAttribute("MenuItemId", menuItemId)).ToString();
        }

        /// <summary>The report's query, the menu item id of the design as a parameter.</summary>
        internal static LandevelUserReportData ReportData(string xmlString)
        {
            int menuItemId = (int?)XElement.Parse(xmlString).Attribute("MenuItemId") ?? 0;
            return new LandevelUserReportData
            {
                reportOptionsList = new List<LandevelReportColumnsData>(),
                reportColumnsList = new CustomPendingSetoffReportUCDesign().GetReportColumnsList(),
                Query = "select dbo.MenuItemName(MenuItemId) as MenuItemName, dbo.LandevelToolMstName(PendingTypeId) as PendingType, * from dbo." +
                        FTables.LandevelPendingConfig.ToString() + (menuItemId > 0 ? " Where MenuItemId = @MenuItemId" : string.Empty),
                QueryParameters = { { "@MenuItemId", menuItemId } },
            };
        }
    }

    /// <summary>
    /// The pending set-off report of the given design (LandevelPendingSettoffNewReportUCDesign):
    /// its Edit button hands the row to its window (win.Tag) and closes it.
    /// </summary>
    public class LandevelPendingSettoffNewReportUC : CustomPendingSetoffReportUC
    {
        public LandevelPendingSettoffNewReportUC(int menuItemId, string xmlString, bool isPivotButton)
            : base(menuItemId, LandevelPendingSettoffNewReportUCDesign.ReportData(xmlString), isPivotButton)
        {
        }
    }
}
