/*
 * Holds the option lists and current values for the per-user application settings screen, and
 * turns them into XML for loading and saving. The constructor builds every option list first and
 * only then picks defaults from them by index. RestoreAppSettingsDefaultValues repeats the same
 * picks later. The save and load builders read the user id from appSettingsData.User, so that
 * object must be assigned before they run. All option values are kept as strings, including
 * numbers such as font sizes and decimal places.
 */
using CalroVio;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace SymeVex
{
    /// <summary>
    /// View model of Application Settings
    /// </summary>
    public class FIApplicationSettingsViewModel
    {
        /// <summary>
        /// Data of ApplicatonSettings
        /// </summary>
        private FIApplicationSettingsData appSettingsData;

        /// <summary>
        /// Gets or Sets Application Settings data
        /// </summary>
        public FIApplicationSettingsData AppSettingsData
        {
            get
            {
                return appSettingsData;
            }
            set
            {
                // Both XML builders read the user from this same object, so replacing it changes
                // what they produce.
                appSettingsData = value;
            }
        }

        /// <summary>
        /// AppplicationSettingsList of ScreenSize
        /// </summary>
        public List<string> AppScreenSizeList { get; private set; }

        /// <summary>
        /// AppplicationSettingsList of FonrType
        /// </summary>
        public List<string> AppFontTypeList { get; private set; }

        /// <summary>
        /// AppplicationSettingsList of FonrStyle
        /// </summary>
        public List<string> AppFontStyleList { get; private set; }

        /// <summary>
        /// AppplicationSettingsList of FontSize
        /// </summary>
        public List<string> AppFontSizeList { get; private set; }

        /// <summary>
        /// AppplicationSettingsList of Date Format
        /// </summary>
        public List<string> DateFormatList { get; private set; }

        /// <summary>
        /// AppplicationSettingsList of Qty Decimal Places
        /// </summary>
        public List<string> QtyDecimalPlacesList { get; private set; }

        /// <summary>
        /// AppplicationSettingsList of Rate Decimal Places
        /// </summary>
        public List<string> RateDecimalPlacesList { get; private set; }

        /// <summary>
        /// AppplicationSettingsList of Amount Decimal Places
        /// </summary>
        public List<string> AmountDecimalPlacesList { get; private set; }

        /// <summary>
        /// AppplicationSettingsList of Integration Mode
        /// </summary>
        public List<string> IntegrationModeList { get; private set; }

        /// <summary>
        /// AppplicationSettingsList of Amount Format
        /// </summary>
        public List<string> AmountFormatList { get; private set; }

        /// <summary>
        /// IsApplyAll flag
        /// </summary>
        public bool ApplyAll { get; private set; }

        /// <summary>
        /// constructor
        /// </summary>
        public FIApplicationSettingsViewModel()
        {
            // The lists must be filled before appSettingsData is created, because the defaults
            // below are taken from them by position.
            AppScreenSizeList = GetAppScreenSizeList();

            AppFontTypeList = GetAppFontTypeList();

            AppFontStyleList = GetAppFontStyleList();

            AppFontSizeList = GetAppFontSizeList();

            DateFormatList = GetDateFormatList();

            // GetValuesList returns a new list on every call, so the three decimal-place lists are
            // separate instances even though they hold the same values.
            QtyDecimalPlacesList = GetValuesList();

            RateDecimalPlacesList = GetValuesList();

            AmountDecimalPlacesList = GetValuesList();

            IntegrationModeList = GetIntegrationModeList();

            AmountFormatList = GetAmountFormatList();

            appSettingsData = new FIApplicationSettingsData();

            //Set default values for App SettingsData
            appSettingsData.AppScreenSize = AppScreenSizeList[1];
            // AppScreenSize takes index 1, Medium, while font type, style and size take index 0:
            // Arial, Regular and 12.
            appSettingsData.AppFontType = AppFontTypeList[0];
            appSettingsData.AppFontStyle = AppFontStyleList[0];
            appSettingsData.AppFontSize = AppFontSizeList[0];
            appSettingsData.DateFormat = DateFormatList[0];
            // Index 2 of each decimal-place list is the string "2", so quantities, rates and
            // amounts default to two decimal places.
            appSettingsData.QtyDecimalPlaces = QtyDecimalPlacesList[2];
            appSettingsData.RateDecimalPlaces = RateDecimalPlacesList[2];
            appSettingsData.AmountDecimalPlaces = AmountDecimalPlacesList[2];
            // IntegrationModeList follows the order Enum.GetValues returns, so the default is
            // whichever member that order puts first.
            appSettingsData.IntegrationMode = IntegrationModeList[0];
            appSettingsData.AmountFormat = AmountFormatList[0];
            // Copies the ApplyAll property, which starts as false because nothing in this class
            // assigns it.
            appSettingsData.ApplyAll = ApplyAll;

        }

        /// <summary>
        /// Get Filter XElement for UserMstType
        /// </summary>
        /// <returns></returns>
        public XElement GetFilterXElementForUserMstType(int userMasterTypeId)
        {
            // Builds <MstData><Mst TypeId="n"/></MstData>, so for userMasterTypeId 5 the attribute
            // reads TypeId="5".
            XElement rootNode = new XElement("MstData",
                                     new XElement("Mst",
                                         new XAttribute("TypeId", userMasterTypeId)));
            return rootNode;
        }

        /// <summary>
        /// Get Date Format List
        /// </summary>
        /// <returns></returns>
        public List<string> GetDateFormatList()
        {
            List<string> dateFormatList = new List<string>();
            // Separators are quoted so .NET treats them as literal text, since an unquoted / in a
            // custom format is replaced by the culture's date separator. MMM is the abbreviated
            // month name and yy a two-digit year. The first twelve entries start with the day, the
            // last twelve with the year, and index 0 is the default.
            dateFormatList.Add("dd'-'MM'-'yyyy");
            dateFormatList.Add("dd'/'MM'/'yyyy");
            dateFormatList.Add("ddMMyyyy");
            dateFormatList.Add("dd'-'MMM'-'yyyy");
            dateFormatList.Add("dd'/'MMM'/'yyyy");
            dateFormatList.Add("ddMMMyyyy");
            dateFormatList.Add("dd'-'MM'-'yy");
            dateFormatList.Add("dd'/'MM'/'yy");
            dateFormatList.Add("ddMMyy");
            dateFormatList.Add("dd'-'MMM'-'yy");
            dateFormatList.Add("dd'/'MMM'/'yy");
            dateFormatList.Add("ddMMMyy");

            dateFormatList.Add("yyyy'-'MM'-'dd");
            dateFormatList.Add("yyyy'/'MM'/'dd");
            dateFormatList.Add("yyyyMMdd");
            dateFormatList.Add("yyyy'-'MMM'-'dd");
            dateFormatList.Add("yyyy'/'MMM'/'dd");
            dateFormatList.Add("yyyyMMMdd");
            dateFormatList.Add("yy'-'MM'-'dd");
            dateFormatList.Add("yy'/'MM'/'dd");
            dateFormatList.Add("yyMMdd");
            dateFormatList.Add("yy'-'MMM'-'dd");
            dateFormatList.Add("yy'/'MMM'/'dd");
            dateFormatList.Add("yyMMMdd");
            
            return dateFormatList;
        }

        /// <summary>
        /// Get Values List
        /// </summary>
        /// <returns></returns>
        public List<string> GetValuesList()
        {
            // Holds "0" to "6", so any decimal-place setting ranges from zero to six digits.
            List<string> valuesList = new List<string>();
            valuesList.Add("0");
            valuesList.Add("1");
            valuesList.Add("2");
            valuesList.Add("3");
            valuesList.Add("4");
            valuesList.Add("5");
            valuesList.Add("6");
            return valuesList;
        }

        /// <summary>
        /// Get IntegrationMode List
        /// </summary>
        /// <returns></returns>
        public List<string> GetIntegrationModeList()
        {
            List<string> integrationModeList = new List<string>();

            // Names come from the enum itself, so adding a member to IntegrationMode adds an
            // option here with no other change.
            Type intefrationModeType = typeof(CalroVio.Enums.IntegrationMode);

            foreach (var enumValue in Enum.GetValues(intefrationModeType))
            {
                integrationModeList.Add(enumValue.ToString());
            }
            return integrationModeList;
        }

        /// <summary>
        /// Get AmountFormat List
        /// </summary>
        /// <returns></returns>
        public List<string> GetAmountFormatList()
        {
            List<string> amountFormatList = new List<string>();

            // Index 0, None, is the default amount format.
            amountFormatList.Add("None");
            amountFormatList.Add("India");
            amountFormatList.Add("US");
            return amountFormatList;
        }


        /// <summary>
        /// Get ApplicatonScreenSize Settings List
        /// </summary>
        /// <returns></returns>
        public List<string> GetAppScreenSizeList()
        {
            List<string> appScreenSizeList = new List<string>();
            // Medium, at index 1, is the default, so reordering this list changes the default
            // screen size.
            appScreenSizeList.Add("Small");
            appScreenSizeList.Add("Medium");
            appScreenSizeList.Add("Large");
            return appScreenSizeList;
        }

        /// <summary>
        /// Get ApplicatonFontType Settings List
        /// </summary>
        /// <returns></returns>
        public List<string> GetAppFontTypeList()
        {
            List<string> appFontTypeList = new List<string>();
            // Arial, at index 0, is the default font type.
            appFontTypeList.Add("Arial");
            appFontTypeList.Add("Arial Black");
            appFontTypeList.Add("Calibri");
            appFontTypeList.Add("Ms Sans Serif");
            appFontTypeList.Add("Tahoma");
            appFontTypeList.Add("Times New Roman");
            appFontTypeList.Add("Verdana");
            return appFontTypeList;
        }

        /// <summary>
        /// Get ApplicatonFontStyle Settings List
        /// </summary>
        /// <returns></returns>
        public List<string> GetAppFontStyleList()
        {
            List<string> appFontStyleList = new List<string>();
            appFontStyleList.Add("Regular");
            appFontStyleList.Add("Bold");
            return appFontStyleList;
        }

        /// <summary>
        /// Get ApplicatonFontSize Settings List
        /// </summary>
        /// <returns></returns>
        public List<string> GetAppFontSizeList()
        {
            List<string> appFontSizeList = new List<string>();
            appFontSizeList.Add("12");
            appFontSizeList.Add("13");
            appFontSizeList.Add("14");
            return appFontSizeList;
        }

        /// <summary>
        /// Get Application Settings Input XElement to Save
        /// </summary>
        /// <returns></returns>
        public XElement GetApplicationSettingsInputXElementForSave()
        {
            // MenuItemId is the fixed value 4003, and the user id fills both TransId and UserId.
            // Each setting becomes an attribute of a single ApplicationSettingsData element, but
            // ApplyAll is not among them. appSettingsData.User must be non-null when this runs.
            XElement applicationSettings = new XElement("ApplicationSettings",
                                                        new XElement("ApplicationSettingsData",new XAttribute("MenuItemId", 4003),
                                                                                               new XAttribute("TransId", appSettingsData.User.Id),
                                                                                               new XAttribute("UserId", appSettingsData.User.Id),
                                                                                               new XAttribute("AppScreenSize", appSettingsData.AppScreenSize),
                                                                                               new XAttribute("AppFontType", appSettingsData.AppFontType),
                                                                                               new XAttribute("AppFontStyle", appSettingsData.AppFontStyle),
                                                                                               new XAttribute("AppFontSize", appSettingsData.AppFontSize),
                                                                                               new XAttribute("DateFormat", appSettingsData.DateFormat),
                                                                                               new XAttribute("QtyDecimalPlaces", appSettingsData.QtyDecimalPlaces),
                                                                                               new XAttribute("RateDecimalPlaces", appSettingsData.RateDecimalPlaces),
                                                                                               new XAttribute("AmountDecimalPlaces", appSettingsData.AmountDecimalPlaces),
                                                                                               new XAttribute("IntegrationMode", appSettingsData.IntegrationMode),
                                                                                               new XAttribute("AmountFormat", appSettingsData.AmountFormat)));
            return applicationSettings;
        }

        /// <summary>
        /// Get Filter XElement to Retrive The appSettings
        /// </summary>
        /// <returns></returns>
        public XElement GetFilterXElementToRetriveTheAppSettings()
        {
            // Writes only the UserId attribute, under the same element names the save uses. It
            // reads User through the property, which returns the same object as the field.
            XElement rootNode = new XElement("ApplicationSettings",
                                        new XElement("ApplicationSettingsData",
                                            new XAttribute("UserId", AppSettingsData.User.Id)));
            return rootNode;
        }


        /// <summary>
        /// Restore the Application Settings Default Values
        /// </summary>
        public void RestoreAppSettingsDefaultValues()
        {
            // Uses the same indices as the constructor, so a change to any default there must be
            // made here too, or restoring will give different values.
            appSettingsData.AppScreenSize = AppScreenSizeList[1];
            appSettingsData.AppFontType = AppFontTypeList[0];
            appSettingsData.AppFontStyle = AppFontStyleList[0];
            appSettingsData.AppFontSize = AppFontSizeList[0];
            appSettingsData.DateFormat = DateFormatList[0];
            appSettingsData.QtyDecimalPlaces = QtyDecimalPlacesList[2];
            appSettingsData.RateDecimalPlaces = RateDecimalPlacesList[2];
            appSettingsData.AmountDecimalPlaces = AmountDecimalPlacesList[2];
            appSettingsData.IntegrationMode = IntegrationModeList[0];
            appSettingsData.AmountFormat = AmountFormatList[0];
            // Converting the bool to an int and back gives the same value: false becomes 0 and
            // then false, and true becomes 1 and then true.
            appSettingsData.ApplyAll = Convert.ToBoolean(Convert.ToInt32(ApplyAll));
        }
    }
}
