/*
 * FeaturesDesigns describes a five-column grid of menu items, and FeaturesReportUC fills a report
 * grid from XML resources. GetReportsList reads the base class's body table, appends one row for
 * each ReportData element found in each named resource, and hands the table back. The rows it
 * writes use the column names Select, MenuItemName, MenuItemId and ReportData, which match the
 * layout FeaturesReportDesigns builds.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Xml.Linq;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_MessageLib.Default;
using WelneTor.Helpers;
using CalroVio.Enums;

namespace JalveRio
{
    #region Designs

    /// <summary>
    /// FeaturesUC.RestoreDefaultConfig returns this layout. It differs from FeaturesReportDesigns
    /// by a read-only Module column and by a hidden BaseMenuItemId column in place of ReportData.
    /// </summary>
    public struct FeaturesDesigns
    {
        private int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            LandevelUserReportData report = new LandevelUserReportData
            {
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1
            };
            return report;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // Positions follow insertion order: Select 0, MenuItemName 1, Module 2, MenuItemId 3,
            // BaseMenuItemId 4.
            List<LandevelReportColumnsData> reportData = new List<LandevelReportColumnsData>();
            reportData.Add(new LandevelReportColumnsData
            {
                ColumnName = FTCols.Select.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Caption = "Select",
                ReadOnly = false,
                Position = reportData.Count,
                Width = 100
            });

            reportData.Add(new LandevelReportColumnsData
            {
                ColumnName = FTCols.MenuItemName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Menu ItemName",
                Position = reportData.Count,
                Width = 350
            });

            // Module is named by a string literal rather than an FTCols member, and FeaturesUC
            // writes it only when the body table contains this column.
            reportData.Add(new LandevelReportColumnsData
            {
                ColumnName = "Module",
                DataType = FDataTypes.String.ToString(),
                Caption = "Module",
                Position = reportData.Count,
                Width = 80,
                ReadOnly = true
            });

            reportData.Add(new LandevelReportColumnsData
            {
                ColumnName = FTCols.MenuItemId.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                IsHidden = true,
                Position = reportData.Count
            });

            reportData.Add(new LandevelReportColumnsData
            {
                ColumnName = FTCols.BaseMenuItemId.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                IsHidden = true,
                Position = reportData.Count
            });

            return reportData;
        }

        public enum FTCols
        {
            Select,
            MenuItemName,
            MenuItemId,
            BaseMenuItemId
        }
    }

    #endregion

    public class FeaturesReportUC : DynamicUserReports
    {
        //Report Data
        LandevelUserReportData _reportData;
        public CustomWindow win;
        public FI_TransDesigner.TransData.FTransFeaturesData _configData;
        TransToolTablesHelper _th = new TransToolTablesHelper();

        public FeaturesReportUC(int menuItemId, LandevelUserReportData reportData, bool withOutPivotButton)
            : base(menuItemId, reportData, withOutPivotButton)
        {
            _reportData = reportData;
        }

        #region Functions

        public void GetReportsList(List<string> fileNamesList)
        {
            var dTable = _design.GetBodyDataSource();
            var path = "";
            for (int i = 0; i < fileNamesList.Count; i++)
            {
                path = fileNamesList[i];
                // Paths must be relative, because an absolute path makes this Uri constructor
                // throw UriFormatException, and that exception is not caught here.
                var uri = new Uri(path, UriKind.Relative);
                if (uri != null)
                {
                    // GetResourceStream throws IOException when no resource matches, and that file
                    // is skipped.
                    StreamResourceInfo sri = null;
                    try { sri = System.Windows.Application.GetResourceStream(uri); } catch (System.IO.IOException) { }
                    if (sri != null)
                    {
                        // Malformed XML in a found resource throws from XElement.Load and leaves
                        // the method early, so rows added for earlier files stay in the table and
                        // SetBodyDataSource is not reached.
                        XElement xele = XElement.Load(sri.Stream);
                        foreach (XElement x in xele.Elements())
                        {
                            // Only direct children of the root are scanned, and the name test is
                            // exact and case-sensitive. A namespaced element's Name string carries
                            // its namespace in braces, so it does not match.
                            if (x.Name.ToString().Equals("ReportData"))
                            {
                                var row = dTable.NewRow();
                                // Attribute returns null when the attribute is missing, so a
                                // ReportData element without MenuItemId or MenuItemName throws
                                // NullReferenceException here.
                                row["MenuItemId"] = x.Attribute("MenuItemId").Value;
                                row["MenuItemName"] = x.Attribute("MenuItemName").Value;
                                row["Select"] = _th.ValidateReportMenuItemId(x.Attribute("MenuItemId").Value);
                                // The hidden ReportData column holds the whole XElement, not its
                                // text.
                                row["ReportData"] = x;
                                dTable.Rows.Add(row);
                            }
                        }
                    }
                }
            }
            _design.SetBodyDataSource(dTable);
        }
        #endregion
    }
}
