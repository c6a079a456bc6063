/*
 * Holds one PreferencesData record for a menu item, plus the choice lists shown for each
 * preference, and converts between that record and XML. The constructor fills the choice lists,
 * which RestorePreferencesDefaultValues indexes into for its defaults.
 * GetPreferencesInputXElementForSave writes the whole record as one Preferences element, and
 * GetFilterXElementForPreferences writes only the user id. SetTheRetrivedXElementData copies the
 * attributes of a returned element back into the record. Both XML builders read
 * _preferData.User.Id, so User must be set before either is called.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.ToolModels;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace SymeVex.ViewModels
{
    public class PreferencesViewModel
    {
        #region Variables

        /// <summary>
        /// Written into the save XML as both MenuItemId and TransId.
        /// </summary>
        private int _menuItemId;
        public PreferencesData _preferData;

        #endregion

        public PreferencesViewModel(int menuItemId)
        {
            _preferData = new PreferencesData();
            _menuItemId = menuItemId;
            DateFormatList = GetDateFormatList();
            QtyDecimalPlacesList = GetValuesList();
            RateDecimalPlacesList = GetValuesList();
            AmountDecimalPlacesList = GetValuesList();
            IntegrationModeList = GetIntegrationModeList();
            AmountFormatList = GetAmountFormatList();
        }

        #region Properties

        public List<string> DateFormatList { get; private set; }
        public List<string> QtyDecimalPlacesList { get; private set; }
        public List<string> RateDecimalPlacesList { get; private set; }
        public List<string> AmountDecimalPlacesList { get; private set; }
        public List<string> IntegrationModeList { get; private set; }
        /// <summary>
        /// A public field rather than a property like the others; the constructor assigns it in the
        /// same way.
        /// </summary>
        public List<string> AmountFormatList;

        #endregion

        #region Methods

        /// <summary>
        /// These are .NET custom date format strings. The quotes make '-' and '/' literal, so the
        /// culture's date separator does not replace them. Index 0 is the default that
        /// RestorePreferencesDefaultValues picks.
        /// </summary>
        public List<string> GetDateFormatList()
        {
            return new List<string>() {
                                    "dd'-'MM'-'yyyy","dd'/'MM'/'yyyy","ddMMyyyy",
                                    "dd'-'MMM'-'yyyy","dd'/'MMM'/'yyyy","ddMMMyyyy",
                                    "dd'-'MM'-'yy","dd'/'MM'/'yy","ddMMyy",
                                    "dd'-'MMM'-'yy","dd'/'MMM'/'yy","ddMMMyy",
                                    "yyyy'-'MM'-'dd","yyyy'/'MM'/'dd","yyyyMMdd",
                                    "yyyy'-'MMM'-'dd","yyyy'/'MMM'/'dd","yyyyMMMdd",
                                    "yy'-'MM'-'dd","yy'/'MM'/'dd","yyMMdd",
                                    "yy'-'MMM'-'dd","yy'/'MMM'/'dd","yyMMMdd",};
        }

        /// <summary>
        /// Each call builds a new list, so the three decimal-place lists are separate objects.
        /// Index 2 holds "2", the default for each of them.
        /// </summary>
        public List<string> GetValuesList()
        {
            return new List<string>() { "0", "1", "2", "3", "4", "5", "6" };
        }

        /// <summary>
        /// Collects IntegrationMode member names in enum value order; the first one becomes the
        /// default.
        /// </summary>
        public List<string> GetIntegrationModeList()
        {
            List<string> designationList = new List<string>();
            foreach (IntegrationMode intMode in Enum.GetValues(typeof(IntegrationMode)))
            {
                designationList.Add(intMode.ToString());
            }
            return designationList;
        }

        public List<string> GetAmountFormatList()
        {
            return new List<string>() { "None", "India", "US" };
        }

        public XElement GetPreferencesInputXElementForSave()
        {
            // XAttribute does not accept a null value, so every field written here must be set
            // first, for example by RestorePreferencesDefaultValues or SetTheRetrivedXElementData.
            XElement xEle = new XElement("PreferencesData",
                                new XElement("Preferences",
                                    new XAttribute("MenuItemId", _menuItemId),
                                    new XAttribute("TransId", _menuItemId),
                                    new XAttribute("UserId", _preferData.User.Id),
                                    new XAttribute("DateFormat", _preferData.DateFormat),
                                    new XAttribute("QtyDecimalPlaces", _preferData.QtyDecimalPlaces),
                                    new XAttribute("RateDecimalPlaces", _preferData.RateDecimalPlaces),
                                    new XAttribute("AmountDecimalPlaces", _preferData.AmountDecimalPlaces),
                                    new XAttribute("IntegrationMode", _preferData.IntegrationMode),
                                    new XAttribute("AmountFormat", _preferData.AmountFormat)));
            return xEle;
        }

        public XElement GetFilterXElementForPreferences()
        {
            XElement filterXEle = new XElement("PreferencesData",
                                    new XElement("Preferences",
                                        new XAttribute("UserId", _preferData.User.Id)));
            return filterXEle;
        }

        public void SetTheRetrivedXElementData(XElement preferencesDataXEle)
        {
            // Every child element is applied in turn, so with several children the last one's
            // values win. DateFormat and the three decimal-place attributes must be present, since
            // .Value is read without a check. A missing IntegrationMode or AmountFormat leaves the
            // current value unchanged.
            foreach (var item in preferencesDataXEle.Elements())
            {
                _preferData.DateFormat = item.Attribute("DateFormat").Value;
                _preferData.QtyDecimalPlaces = item.Attribute("QtyDecimalPlaces").Value;
                _preferData.RateDecimalPlaces = item.Attribute("RateDecimalPlaces").Value;
                _preferData.AmountDecimalPlaces = item.Attribute("AmountDecimalPlaces").Value;
                if (item.Attribute("IntegrationMode") != null)
                    _preferData.IntegrationMode = item.Attribute("IntegrationMode").Value;
                if (item.Attribute("AmountFormat") != null)
                    _preferData.AmountFormat = item.Attribute("AmountFormat").Value;
            }
        }

        /// <summary>
        /// Creates a new GetMstListHelper on each call and returns its user list as is.
        /// </summary>
        public List<CommonMstData> GetUserList()
        {
            GetMstListHelper helper = new GetMstListHelper();
            return helper.GetUserList();
        }
        #endregion

        public void RestorePreferencesDefaultValues()
        {
            // Defaults are the first date format, "2" for all three decimal-place settings, the
            // first IntegrationMode name and "None" for the amount format.
            _preferData.DateFormat = DateFormatList[0];
            _preferData.QtyDecimalPlaces = QtyDecimalPlacesList[2];
            _preferData.RateDecimalPlaces = RateDecimalPlacesList[2];
            _preferData.AmountDecimalPlaces = AmountDecimalPlacesList[2];
            _preferData.IntegrationMode = IntegrationModeList[0];
            _preferData.AmountFormat = AmountFormatList[0];
        }
    }
}
