using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.IO;

namespace GarbeVik.TaxReports
{
    /// <summary>
    /// Shared pieces of the tax return screens: the month and year lists of their header, the
    /// Excel application they fill, opening the export folder and reopening the screen.
    /// A struct, like the other report helpers, so an unassigned field is ready to use.
    /// </summary>
    public struct TaxReportsHelper
    {
        /// <summary>
        /// One entry per calendar month: the month number as Id and its name.
        /// </summary>
        public List<CommonMstData> GetMonthsTypeList()
        {
            List<CommonMstData> monthsList = new List<CommonMstData>();
            foreach (EnumMonths month in Enum.GetValues(typeof(EnumMonths)))
            {
                monthsList.Add(new CommonMstData { Id = Convert.ToInt64(month), Name = LoginUserSession.GetEnumDescription(month) });
            }
            return monthsList;
        }

        /// <summary>
        /// The years from 2017, when the goods and services tax returns began, to the current
        /// year: the year as Id and as Name (the return period is month and Name).
        /// </summary>
        public List<CommonMstData> GetYerasList()
        {
            List<CommonMstData> yearsList = new List<CommonMstData>();
            for (int year = 2017; year <= DateTime.Today.Year; year++)
            {
                yearsList.Add(new CommonMstData { Id = year, Name = year.ToString() });
            }
            return yearsList;
        }

        public Microsoft.Office.Interop.Excel.Application GetExcelApplication()
        {
            return new Microsoft.Office.Interop.Excel.Application();
        }

        /// <summary>
        /// Shows a saved file selected in its folder, or opens a folder.
        /// </summary>
        public void OpenFileSavedFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;
            try
            {
                if (File.Exists(path))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + path + "\"");
                }
                else if (Directory.Exists(path))
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + path + "\"");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reopens the report screen of the menu, as its Refresh button does for other screens.
        /// </summary>
        public void RefreshReports(int menuItemId)
        {
            new ZenviRex.Helpers.FMstValidationHelper().NewMenuCallingWhenRefreshTransaction(menuItemId);
        }
    }
}
