/*
 * Collects a transaction's header values into a key-to-value dictionary and passes it to an SMS
 * helper for sending. When the login option for file-based SMS is on, it reads an XML
 * configuration and its path and sends with them. Otherwise it goes through the database path and
 * passes along the authorization type. Both paths run only when header data exists and the
 * dictionary has at least one entry. Any exception is shown in an error message box.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    public struct SMSHelperForTrans
    {
        /// <summary>
        /// Both sending paths go through this one helper value.
        /// </summary>
        FI_PrintHelpLib.Helpers.SMSAdvHelper _smsh;
        public void SMSProcess(int menuItemId, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            // The two-argument overload always forwards an authorization type of 2.
            SMSProcess(menuItemId, configData, 2);
        }

        public void SMSProcess(int menuItemId, FI_TransDesigner.TransData.FTransFeaturesData configData, int authType)
        {
            try
            {
                if (configData._headerData != null)
                {
                    if (FI_SessionLib.Constants.LoginUserOptions.SendSMSFromFile)
                    {
                        string configFilePath = string.Empty;
                        // The path comes back through the out parameter. A null configuration
                        // means nothing is sent on the file path.
                        System.Xml.Linq.XElement smsConfig = _smsh.GetSMSFileWiseConfiguration(out configFilePath);
                        if (smsConfig != null)
                        {
                            Dictionary<string, object> dict = GettingTransctionsSMSProcessDict(menuItemId, configData);
                            if (dict != null && dict.Count > 0)
                            {
                                // The same dictionary is passed in both dictionary argument
                                // positions.
                                _smsh.SendSMS(configFilePath, smsConfig, menuItemId, dict, dict, true);
                            }
                        }
                    }
                    else
                    {
                        Dictionary<string, object> dict = GettingTransctionsSMSProcessDict(menuItemId, configData);
                        if (dict != null && dict.Count > 0)
                        {
                            _smsh.SMSProcessForDB(menuItemId, dict, dict, true, authType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message box shows only the exception's message, and the exception is not
                // rethrown.
                new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Error, ex.Message);
            }
        }

        private Dictionary<string, object> GettingTransctionsSMSProcessDict(int menuItemId, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {

            if (configData._headerData != null)
            {
                // Keys are copied unchanged, and every header entry gets a dictionary entry, in
                // the header dictionary's enumeration order.
                Dictionary<string, CalveRel.Constants.FTransValuesData> _headerDatas = configData._headerData._MyDict;

                Dictionary<string, object> dict = new Dictionary<string, object>();

                for (int i = 0; i < _headerDatas.Count; i++)
                {
                    // A header entry that is null or has a null TValue keeps this bare object as
                    // its value instead of being skipped.
                    object data = new object();
                    KeyValuePair<string, CalveRel.Constants.FTransValuesData> pair = _headerDatas.ElementAt(i);
                    CalveRel.Constants.FTransValuesData fvl = pair.Value;

                    if (fvl != null && fvl.TValue != null)
                    {
                        if (fvl.TValue is CalveRel.Constants.CommonMstData)
                        {
                            // Master-data values are reduced to their Name, so the message
                            // receives text rather than the whole object.
                            data = (fvl.TValue as CalveRel.Constants.CommonMstData).Name;
                        }
                        else if (FDataTypeNames.Meant(fvl.DataType) == FDataTypes.Date.ToString())
                        {
                            // The value's text is parsed with the current culture and reformatted
                            // as day-month-year with dashes. Text that will not parse throws, and
                            // the caller's catch reports it.
                            data = Convert.ToDateTime(fvl.TValue.ToString()).ToString("dd-MM-yyyy");
                        }
                        else
                        {
                            data = fvl.TValue;
                        }
                    }

                    dict.Add(pair.Key, data);
                }
                return dict;
            }
            // Returns null when there is no header data; callers treat null the same as an empty
            // dictionary and send nothing.
            return null;
        }

    }
}
