using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZenviRex.Helpers;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Import of transactions from Excel: the import configuration a screen saved with
    /// LandevelTransImportColumnsUC, the choice of the workbook and the reading of its sheets.
    /// </summary>
    public class LandevelImportHelper
    {
        private readonly FMstBrowseAndImportProcessHelper _excel = new FMstBrowseAndImportProcessHelper();

        /// <summary>
        /// The workbook chosen by the user; empty when the dialog is cancelled.
        /// </summary>
        public string ImportFilePath()
        {
            return _excel.OpenDialogBox();
        }

        /// <summary>
        /// The sheet sheetName of the workbook (first row = column names); no columns when the
        /// workbook has no such sheet.
        /// </summary>
        public DataTable ReadExcelFile(string sheetName, string fileName)
        {
            return _excel.ReadExcelFile(sheetName, fileName);
        }

        /// <summary>
        /// The import configuration saved for the menu item. Columns that the screen (configData)
        /// no longer has are left out. With nothing saved every list is empty, which callers take
        /// as "import not configured".
        /// </summary>
        public ImportFeaturesData GetImportFeaturesData(int menuItemId, FTransFeaturesData configData)
        {
            string json = new GetDataBaseResultHelper().GetResultFromDB(new ParameterizedQuery("Select Top 1 ImportColumns From dbo." + FTables.LandevelImporting.ToString() + " Where MenuItemId = @MenuItemId Order By EntityId Desc")
            {
                Parameters = { { "@MenuItemId", menuItemId } }
            });
            return GetImportFeaturesData(json, configData);
        }

        /// <summary>
        /// Reads the saved JSON: "header" holds {ColumnName, IsHeader, IsBody} entries, "body" and
        /// "voucharCriteria" the selected columns ({ColumnName, Select}).
        /// </summary>
        public ImportFeaturesData GetImportFeaturesData(string json, FTransFeaturesData configData)
        {
            ImportFeaturesData ifd = new ImportFeaturesData(null);
            if (string.IsNullOrWhiteSpace(json))
            {
                return ifd;
            }
            JObject root;
            try
            {
                root = JObject.Parse(json);
            }
            catch (Exception)
            {
                return ifd;
            }
            HashSet<string> headerColumns = new HashSet<string>(configData.HeaderColsList == null ? Enumerable.Empty<string>() : configData.HeaderColsList.Select(x => x.ColumnName).Where(x => x != null));
            HashSet<string> bodyColumns = new HashSet<string>(configData.BfdList == null ? Enumerable.Empty<string>() : configData.BfdList.Where(x => x.bodyColsList != null).SelectMany(x => x.bodyColsList).Select(x => x.ColumnName).Where(x => x != null));

            ifd.headerList = ReadList(root["header"]).Where(x => (x.IsHeader || x.IsBody) && headerColumns.Contains(x.ColumnName)).ToArray();
            ifd.bodyList = ReadList(root["body"]).Where(x => bodyColumns.Contains(x.ColumnName)).ToList();
            ifd.voucharCriteriaList = ReadList(root["voucharCriteria"]).Where(x => headerColumns.Contains(x.ColumnName)).ToList();
            return ifd;
        }

        private static List<ImportPropertiesData> ReadList(JToken token)
        {
            List<ImportPropertiesData> list = new List<ImportPropertiesData>();
            if (token == null || token.Type != JTokenType.Array)
            {
                return list;
            }
            foreach (JToken item in token.Children())
            {
                if (item.Type != JTokenType.Object || string.IsNullOrEmpty((string)item["ColumnName"]))
                {
                    continue;
                }
                // Body and voucher entries carry Select, which is true for every saved entry.
                if (item["Select"] != null && !GetBool(item["Select"]))
                {
                    continue;
                }
                string columnName = (string)item["ColumnName"];
                if (list.Any(x => x.ColumnName.Equals(columnName)))
                {
                    continue;
                }
                list.Add(new ImportPropertiesData
                {
                    ColumnName = columnName,
                    IsHeader = GetBool(item["IsHeader"]),
                    IsBody = GetBool(item["IsBody"])
                });
            }
            return list;
        }

        private static bool GetBool(JToken token)
        {
            if (token == null)
            {
                return false;
            }
            if (token.Type == JTokenType.Boolean)
            {
                return (bool)token;
            }
            string text = token.ToString();
            bool value;
            return text == "1" || (bool.TryParse(text, out value) && value);
        }
    }
}
