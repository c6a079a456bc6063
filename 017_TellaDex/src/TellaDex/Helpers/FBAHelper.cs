/*
 * Builds a grid layout from a SQL query stored in the LandevelBA settings table. Placeholders in
 * the query, each wrapped in @@# markers, are replaced with empty string literals before the query
 * runs. Each column of the result then becomes a read-only column descriptor, typed Amount or
 * VarChar.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace TellaDex.Helpers
{
    public struct FBAHelper
    {
        /// <summary>
        /// Returns an empty list when the settings table is null or has no rows, when Query ends up
        /// null or empty, or when the final query returns no table.
        /// </summary>
        public List<TransColumnPropertiesData> BANewDesingAndFillingProcess()
        {
            List<TransColumnPropertiesData> windowDesingByColumns = new List<TransColumnPropertiesData>();
            LandevelBAData landevelBaData = new LandevelBAData();
            string settingsQuery = "Select * from dbo." + FTables.LandevelBA.ToString();
            DataTable settingsTable = new GetDataBaseResultHelper().GetDataTableByQuery(settingsQuery);
            if (settingsTable != null && settingsTable.Rows.Count > 0)
            {
                // Only the first settings row is read; any further rows are ignored.
                landevelBaData.Query = settingsTable.Rows[0]["Query"].ToString();
                landevelBaData.MultiBranch = Convert.ToInt32(settingsTable.Rows[0]["MultiBranch"]);
            }
            if (!string.IsNullOrEmpty(landevelBaData.Query))
            {
                // Splitting on the marker and then replacing each piece found between two markers
                // turns every placeholder into ''. For example, "select * from T where
                // B=@@#Branch@@#" splits into ["select * from T where B=", "Branch", ""]. Only
                // "@@#Branch@@#" occurs in the query, so it becomes "select * from T where B=''".
                // Each replacement edits the same query string that later pieces are tested
                // against.
                string[] pieces = Regex.Split(landevelBaData.Query, "@@#");
                if (pieces != null && ((IEnumerable<string>)pieces).Count<string>() > 0)
                {
                    foreach (string piece in pieces)
                    {
                        if (landevelBaData.Query.Contains("@@#" + piece + "@@#"))
                            landevelBaData.Query = landevelBaData.Query.Replace("@@#" + piece + "@@#", "''").Trim();
                    }
                }
                // The result is used only for its column schema, so a query that returns columns
                // but zero rows still yields a full layout.
                DataTable queryResult = new GetDataBaseResultHelper().GetDataTableByQuery(landevelBaData.Query);
                if (queryResult != null)
                    windowDesingByColumns = this.GetWindowDesingByColumns(queryResult);
            }
            return windowDesingByColumns;
        }

        /// <summary>
        /// Positions follow the result's column order, because each descriptor takes the list count
        /// before it is added. Example: columns BAPendingId (int), Party (string) and Amount
        /// (decimal) get positions 0, 1 and 2 and types VarChar, VarChar and Amount, and
        /// BAPendingId is hidden.
        /// </summary>
        private List<TransColumnPropertiesData> GetWindowDesingByColumns(DataTable dt)
        {
            List<TransColumnPropertiesData> windowDesingByColumns = new List<TransColumnPropertiesData>();
            for (int index = 0; index < dt.Columns.Count; ++index)
            {
                TransColumnPropertiesData columnPropertiesData = new TransColumnPropertiesData();
                // Only System.Decimal columns become Amount. Double, int and date columns all fall
                // to VarChar, because the test compares the type's short name with "Decimal".
                if (dt.Columns[index].DataType.Name.Equals("Decimal"))
                    columnPropertiesData.DataType = FDataTypes.Amount.ToString();
                else
                    columnPropertiesData.DataType = FDataTypes.VarChar.ToString();
                columnPropertiesData.Width = 120.0;
                columnPropertiesData.ColumnName = dt.Columns[index].ColumnName;
                columnPropertiesData.IsReadOnly = true;
                columnPropertiesData.Address = "B1";
                columnPropertiesData.Position = windowDesingByColumns.Count<TransColumnPropertiesData>();
                if (columnPropertiesData.ColumnName.Equals("BAPendingId") || columnPropertiesData.ColumnName.Equals("AgainstTransId"))
                    columnPropertiesData.IsHidden = true;
                windowDesingByColumns.Add(columnPropertiesData);
            }
            return windowDesingByColumns;
        }
    }
}
