/*
 * Derives a summary grid's column layout from an existing report's columns. Names in keysList
 * become plain columns copied from the matching report column. Names in valuesList become
 * total-summed columns, matched on the text before the first underscore while keeping the full
 * name. Names with no match are dropped, and the output follows keysList order and then valuesList
 * order.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarbeVik.Helpers
{
    public struct ReportSummaryDesign
    {
        public LandevelUserReportData ReportDesign(List<string> keysList, List<string> valuesList, List<LandevelReportColumnsData> reportColumnsList)
        {
            return new LandevelUserReportData
            {
                reportColumnsList = GetReportColumnsList(keysList, valuesList, reportColumnsList),
            };
        }

        public List<LandevelReportColumnsData> GetReportColumnsList(List<string> keysList, List<string> valuesList, List<LandevelReportColumnsData> reportColumnsList)
        {
            List<LandevelReportColumnsData> dgrdcoldata = new List<LandevelReportColumnsData>();

            foreach (string key in keysList)
            {
                // The match is exact and case-sensitive, and only the first match is used when
                // several columns share a name.
                List<LandevelReportColumnsData> matchData = reportColumnsList.Where(x => x.ColumnName.Equals(key)).ToList();
                if (matchData != null && matchData.Count > 0)
                {
                    LandevelReportColumnsData model = new LandevelReportColumnsData();
                    model.ColumnName = matchData[0].ColumnName;
                    model.DataType = matchData[0].DataType;
                    model.Caption = matchData[0].Caption;
                    model.Width = matchData[0].Width;
                    model.ReadOnly = matchData[0].ReadOnly;
                    model.Position = matchData[0].Position;
                    // The copy is always visible, even if the source column was hidden.
                    model.IsHidden = false;
                    dgrdcoldata.Add(model);

                }
            }
            //values
            foreach (string key in valuesList)
            {
                string sKey = key;
                // Example: "Amount_Sum" is looked up as "Amount", while a name with no underscore
                // is looked up unchanged.
                if (sKey.Contains('_'))
                {
                    int underscoreIndex = sKey.IndexOf('_');

                    if (underscoreIndex != -1)
                    {
                        sKey = sKey.Substring(0, underscoreIndex);
                    }
                }
                List<LandevelReportColumnsData> matchData = reportColumnsList.Where(x => x.ColumnName.Equals(sKey)).ToList();
                if (matchData != null && matchData.Count > 0)
                {
                    LandevelReportColumnsData model = new LandevelReportColumnsData();
                    // Keeps the full key, for example "Amount_Sum", so several value columns built
                    // from one source column keep distinct names. The caption is not copied for
                    // value columns.
                    model.ColumnName = key;
                    model.DataType = matchData[0].DataType;
                    model.Width = matchData[0].Width;
                    model.Position = matchData[0].Position;
                    model.ReadOnly = matchData[0].ReadOnly;
                    model.IsHidden = false;
                    model.TotalSum = true;
                    dgrdcoldata.Add(model);

                }
            }
            return dgrdcoldata;
        }
    }
}
