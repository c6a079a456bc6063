/*
 * Reads and writes option on/off states and their change history for the options screens.
 * GetExistingOptionsListFromDatabase turns the XML returned by a stored procedure into OptionsData
 * records. SaveProcessForGenOptions sends every body row as XML. Only when that call returns an
 * empty result does it insert a history row of changed flags, update sync and screen-save records,
 * prepare logging and confirm. The history compares rows by position.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;

namespace JalveRio.Options
{
    public struct OptionsHelper
    {
        public List<OptionsData> GetExistingOptionsListFromDatabase()
        {
            List<OptionsData> optionsList = new List<OptionsData>();
            XElement element = new XElement("OptionsData");
            DataConnHelper helper = new DataConnHelper();
            // The same stored procedure is used for saving with the TOT type. Here the SMQ type
            // and an empty OptionsData element are sent, and the result is parsed as XML.
            string resultXml = helper.GetResultFromDataBase(OldSPNames.GetOldTransReport.ToString(), element, OldTransTypes.SMQ.ToString());
            // A null or empty result yields an empty list, so every option then shows as disabled.
            if (!string.IsNullOrEmpty(resultXml))
            {
                XElement recordSetElement = XElement.Parse(resultXml);
                foreach (XElement recordElement in recordSetElement.Elements())
                {
                    OptionsData data = new OptionsData
                    {
                        Module = recordElement.Attribute("Module").Value,
                        OptionName = recordElement.Attribute("OptionName").Value,
                        Enable = Convert.ToBoolean(Convert.ToInt32(recordElement.Attribute("Enable").Value))
                    };
                    optionsList.Add(data);
                }
            }
            return optionsList;
        }

        public void SaveProcessForGenOptions(string module, DataTable newdt, DataTable olddt)
        {
            MstListHelper helper;
            // Every module saves under the GeneralOptions menu item id. The module string is what
            // sets the rows apart.
            XElement element = GetOptionsDataXElementForSave(Convert.ToInt32(MenuItemId.GeneralOptions), module, newdt);
            DataConnHelper dataConnHelper = new DataConnHelper();
            string result = dataConnHelper.GetResultFromDataBase(OldSPNames.GetOldTransReport.ToString(), element, TransType.TOT.ToString());
            // An empty result is taken as success. Any other result skips the history, sync, log
            // and message steps, so the user sees no confirmation.
            if (string.IsNullOrEmpty(result))
            {
                EditHistoryInsertProcess(module, newdt, olddt);
                helper.UpdateSyncAdminTasks(Convert.ToInt32(MenuItemId.GeneralOptions));
                helper.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.GeneralOptions), element, module);
                LogHelper logHelper = new LogHelper();
                logHelper.PrepareOptions();
                MSGHelper msgHelper = new MSGHelper();
                msgHelper.MessageBox(CalroVio.Enums.MessageType.Information, "Options saved successfully.");
            }
        }

        public XElement GetOptionsDataXElementForSave(int menuItemId, string module, DataTable dt)
        {
            XElement mainElement = new XElement("OptionsData", new XAttribute("Module", module));
            // Example: rows (A, true) and (B, false) for module FMCG give Options children with
            // TransId 0 and 1 and Enable 1 and 0. Each child repeats MenuItemId and Module.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                XElement childElement = new XElement("Options",
                    new XAttribute("MenuItemId", menuItemId),
                    new XAttribute("TransId", i),
                    new XAttribute("Module", module),
                    new XAttribute("OptionName", dt.Rows[i]["OptionName"].ToString()),
                    new XAttribute("Enable", Convert.ToInt32(dt.Rows[i]["Enable"]))
                    );
                mainElement.Add(childElement);
            }
            return mainElement;
        }

        private void EditHistoryInsertProcess(string module, DataTable newdt, DataTable olddt)
        {
            XElement optionsDataElement = GetOptionsHistoryDataXElementForSave(module, newdt, olddt);
            if (optionsDataElement != null)
            {
                PrepareQueryHelper helper;
                Dictionary<string, object> data = new Dictionary<string, object>();
                // Date and time come from one local clock reading, stored as yyyy-MM-dd and
                // HH:mm:ss strings.
                DateTime dateTime = DateTime.Now;
                string createdDate = dateTime.ToString("yyyy-MM-dd");
                string createdTime = String.Format("{0:HH:mm:ss}", dateTime);
                data.Add("Module", helper.GetStringValueForPostingNew(module));
                data.Add("OptionsData", helper.GetStringValueForPostingNew(optionsDataElement.ToString()));
                // UserId is added as it stands. The other values go through
                // GetStringValueForPostingNew before the insert query is built.
                data.Add("UserId", LoginUserSessionForDataLib._userId);
                data.Add("CreatedDate", helper.GetStringValueForPostingNew(createdDate));
                data.Add("CreatedTime", helper.GetStringValueForPostingNew(createdTime));
                data.Add("MachineId", helper.GetStringValueForPostingNew(LoginUserSessionForDataLib._SysCode));
                string query = helper.PrepareInsertQuery("OptionsHistory", data);
                GetDataBaseResultHelper dataBaseResultHelper = new GetDataBaseResultHelper();
                dataBaseResultHelper.ExecuteQueryFromDB(query);
            }
        }

        public XElement GetOptionsHistoryDataXElementForSave(string module, DataTable newdt, DataTable olddt)
        {
            XElement element = new XElement("OptionsData");
            for (int i = 0; i < newdt.Rows.Count; i++)
            {
                object oldOptionValue = null;
                try
                {
                    // Rows are matched by index, so olddt row i must hold the same option as newdt
                    // row i.
                    oldOptionValue = olddt.Rows[i]["Enable", DataRowVersion.Original];
                }
                catch { }
                // If olddt has no row i, or that row has no Original version, the exception is
                // swallowed and the null old value converts to 0. An enabled new row is then
                // recorded as a change from 0 to 1.
                if (Convert.ToInt32(oldOptionValue) != Convert.ToInt32(newdt.Rows[i]["Enable"]))
                {
                    // Example: original false and current true give this option OldValue 0 and
                    // NewValue 1. Rows whose values agree add nothing.
                    XElement optElement = new XElement("Options",
                        new XAttribute("OptionName", newdt.Rows[i]["OptionName"].ToString()),
                        new XAttribute("OldValue", Convert.ToInt32(oldOptionValue)),
                        new XAttribute("NewValue", Convert.ToInt32(newdt.Rows[i]["Enable"]))
                        );
                    element.Add(optElement);
                }
            }
            return element;
        }
    }
}
