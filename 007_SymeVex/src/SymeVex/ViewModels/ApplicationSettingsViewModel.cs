/*
 * Keeps one user's display settings (screen size, font type, font style and font size) and
 * converts them to and from XML. The constructor first builds the four option lists and then picks
 * defaults from them by index; RestoreAppSettingsDefaultValues reapplies the same picks. Settings
 * load either from an element whose children carry the four attributes or from a single element
 * that carries them itself.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using FI_SessionLib.Constants;

namespace SymeVex.ViewModels
{
    public class ApplicationSettingsViewModel
    {
        #region Properties

        #region Private Properties
        private ApplicationSettingsData appSettingsData;
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting this replaces the whole settings object, and restoring defaults afterwards
        /// writes into whichever object is current.
        /// </summary>
        public ApplicationSettingsData AppSettingsData
        {
            get
            {
                return appSettingsData;
            }
            set
            {
                appSettingsData = value;
            }
        }
        public List<string> AppScreenSizeList { get; private set; }
        public List<string> AppFontTypeList { get; private set; }
        public List<string> AppFontStyleList { get; private set; }
        public List<string> AppFontSizeList { get; private set; }

        #endregion

        #endregion

        #region Constructor
        public ApplicationSettingsViewModel()
        {
            // The lists must exist before the default picks below index into them: screen size
            // takes index 1 ("Medium"), and the three font lists take index 0 ("Arial", "Regular",
            // "12").
            AppScreenSizeList = GetAppScreenSizeList();
            AppFontTypeList = GetAppFontTypeList();
            AppFontStyleList = GetAppFontStyleList();
            AppFontSizeList = GetAppFontSizeList();
            appSettingsData = new ApplicationSettingsData();
            appSettingsData.AppScreenSize = AppScreenSizeList[1];
            appSettingsData.AppFontType = AppFontTypeList[0];
            appSettingsData.AppFontStyle = AppFontStyleList[0];
            appSettingsData.AppFontSize = AppFontSizeList[0];
        }
        #endregion

        #region Xml Return Methods

        /// <summary>
        /// Wraps the given type id as a TypeId attribute in MstData/Mst; no view-model state is
        /// used.
        /// </summary>
        public XElement GetFilterXElementForUserMstType(int userMasterTypeId)
        {
            return new XElement("MstData", new XElement("Mst", new XAttribute("TypeId", userMasterTypeId)));
        }

        public List<string> GetAppScreenSizeList()
        {
            List<string> screenSizeList = new List<string> {"Small", 
                "Medium", "Large" };
            return screenSizeList;
        }

        public List<string> GetAppFontTypeList()
        {
            List<string> fontTypeList = new List<string> {"Arial"
            ,"Arial Black","Calibri"
            ,"Ms Sans Serif","Tahoma"
            ,"Times New Roman","Verdana"};
            return fontTypeList;
        }

        public List<string> GetAppFontStyleList()
        {
            List<string> fontStyleList = new List<string> { "Regular",
                "Bold"};
            return fontStyleList;
        }

        public List<string> GetAppFontSizeList()
        {
            List<string> fontSizeList = new List<string> { "12"
                , "13", "14" };
            return fontSizeList;
        }

        public XElement GetApplicationSettingsInputXElementForSave()
        {
            // MenuItemId is fixed at 4003, and both TransId and UserId take the current user's Id,
            // so the saved record is keyed by user.
            return new XElement("ApplicationSettings",
                            new XElement("ApplicationSettingsData",
                                            new XAttribute("MenuItemId", 4003),
                                            new XAttribute("TransId", appSettingsData.User.Id),
                                            new XAttribute("UserId", appSettingsData.User.Id),
                                            new XAttribute("AppScreenSize", appSettingsData.AppScreenSize),
                                            new XAttribute("AppFontType", appSettingsData.AppFontType),
                                            new XAttribute("AppFontStyle", appSettingsData.AppFontStyle),
                                            new XAttribute("AppFontSize", appSettingsData.AppFontSize))
                                            );
        }
        public XElement GetFilterXElementToRetriveTheAppSettings()
        {
            // The filter carries only the user's Id, matching the UserId written by the save
            // method.
            return new XElement("ApplicationSettings",
                            new XElement("ApplicationSettingsData",
                                            new XAttribute("UserId", AppSettingsData.User.Id)
                                            ));
        }

        #endregion

        #region Xml Set Methods

        public void SetTheRetrivedXElementData(XElement appSettingsXEle)
        {

            // Each child overwrites all four values, so with several children the last one wins
            // and with none the settings stay unchanged; a child missing any of the four
            // attributes throws NullReferenceException because Attribute returns null.
            foreach (var data in appSettingsXEle.Elements())
            {
                AppSettingsData.AppScreenSize = data.Attribute("AppScreenSize").Value;
                AppSettingsData.AppFontType = data.Attribute("AppFontType").Value;
                AppSettingsData.AppFontStyle = data.Attribute("AppFontStyle").Value;
                AppSettingsData.AppFontSize = data.Attribute("AppFontSize").Value;
            }
        }
        public void SetTheRetrivedXElementDataForFileSystem(XElement appSettingsXEle)
        {
            // Unlike the loop above, the attributes are read from the passed element itself, and a
            // missing one throws NullReferenceException in the same way.
            AppSettingsData.AppScreenSize = appSettingsXEle.Attribute("AppScreenSize").Value;
            AppSettingsData.AppFontType = appSettingsXEle.Attribute("AppFontType").Value;
            AppSettingsData.AppFontStyle = appSettingsXEle.Attribute("AppFontStyle").Value;
            AppSettingsData.AppFontSize = appSettingsXEle.Attribute("AppFontSize").Value;

        }
        public void RestoreAppSettingsDefaultValues()
        {
            // These are the same picks the constructor makes, so changing the defaults or the list
            // order means changing both places together.
            appSettingsData.AppScreenSize = AppScreenSizeList[1];
            appSettingsData.AppFontType = AppFontTypeList[0];
            appSettingsData.AppFontStyle = AppFontStyleList[0];
            appSettingsData.AppFontSize = AppFontSizeList[0];
        }


        #endregion
    }
}
