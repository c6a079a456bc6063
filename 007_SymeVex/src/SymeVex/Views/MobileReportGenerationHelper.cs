/*
 * Builds two lists for the mobile report screen: the saved reports read from dbo.MA_ReportsMenu,
 * and the named WPF colours with hex codes. The methods share no state, and each call builds a new
 * list.
 */
using BelveLin.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Media;

namespace SymeVex.Views
{
    /// <summary>
    /// Lists for the mobile report screen: the saved mobile reports (dbo.MA_ReportsMenu) and the
    /// colours a caption or value can take.
    /// </summary>
    public class MobileReportGenerationHelper
    {
        /// <summary>
        /// Each report gets only its MenuItem, so its other fields keep their defaults.
        /// </summary>
        public List<MobileReportDetailsData> GetMobileReportsMenu()
        {
            List<MobileReportDetailsData> reports = new List<MobileReportDetailsData>();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select MenuItemId, MenuName from dbo.MA_ReportsMenu order by MenuName");
            // A null table leaves the list empty, so the method returns an empty list, not null.
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    MobileReportDetailsData report = new MobileReportDetailsData();
                    // A DBNull MenuName becomes an empty string, but a DBNull MenuItemId makes
                    // Convert.ToInt64 throw.
                    report.MenuItem = new CommonMstData(Convert.ToInt64(row["MenuItemId"]), row["MenuName"].ToString());
                    reports.Add(report);
                }
            }
            return reports;
        }

        /// <summary>The named colours, by name, with their codes as #RRGGBB.</summary>
        public List<LandevelMobileAppColors> GetColorList()
        {
            // Colours that are not fully opaque, such as Transparent (A 0), are dropped, so every
            // code fits #RRGGBB with no alpha; Red (255, 0, 0) gives #FF0000.
            return typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Select(p => new { p.Name, Color = (Color)p.GetValue(null, null) })
                .Where(x => x.Color.A == 255)
                .Select(x => new LandevelMobileAppColors { ColorName = x.Name, ColorCode = string.Format("#{0:X2}{1:X2}{2:X2}", x.Color.R, x.Color.G, x.Color.B) })
                .ToList();
        }
    }
}
