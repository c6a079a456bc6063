/*
 * Holds the settings for one transaction screen in a single mutable struct: feature flags, header
 * and body definition lists, header data, a tab control, window size and a formula token. The
 * parameterless constructor passes to the int constructor, which sets every field and gives each
 * list and object a new empty instance. Copying the struct copies references only, so copies share
 * the same lists, header data and tab control.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.TransData
{
    public struct FTransFeaturesData
    {
        public List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public bool SendSMS;
        public int HeaderLabelWidth;
        public bool SendEmail;
        public bool DPSMWPIS;
        public bool ValidateRowAddPanel;
        public FTransDynamicData _headerData;
        public string DefaultVS;
        public string configJSONFormat;
        /// <summary>
        /// Unlike the other collections, this array stays null after construction, so readers must
        /// check for null before using it.
        /// </summary>
        public TransColumnPropertiesData[] TransUserDefinedColumnsList;
        public List<HFD> HfdList;
        public List<BFD> BfdList;
        /// <summary>
        /// A new CustomTabControl is built every time the struct is constructed, not only when the
        /// screen is shown.
        /// </summary>
        public CustomTabControl tabControl;
        /// <summary>
        /// WindowHeight and WindowWidth start at 0 and are never sized by this struct itself.
        /// </summary>
        public double WindowHeight;
        public double WindowWidth;
        public int ApplyAll;
        public List<TransColumnPropertiesData> HeaderColsList;
        public EditTransDetails _editTransDetails;
        public GSTTransDetails _GSTTransDetails;
        public List<TransConfigPropertiesData> PropetiesList;
        public List<TransConfigDesignData> DesignList;
        public int Category;
        /// <summary>
        /// Starts null, so code that reads formulas must handle a missing token.
        /// </summary>
        public JToken FormulaDataXEle;
        public bool PendingsNotifications;

        /// <summary>
        /// new FTransFeaturesData() creates every list too.
        /// </summary>
        public FTransFeaturesData() : this(0)
        {
        }

        /// <summary>
        /// The int is never read; default(FTransFeaturesData) skips this and leaves every list
        /// null and HeaderLabelWidth 0.
        /// </summary>
        public FTransFeaturesData(int unused)
        {
            // Gives 80 as the label width; default(FTransFeaturesData) gives 0 instead.
            HeaderLabelWidth = 80;
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            SendSMS = false; SendEmail = false; DPSMWPIS = false;
            ValidateRowAddPanel = false;
            // Header data starts over an empty dictionary, so lookups find no values until entries
            // are added.
            _headerData = new FTransDynamicData(new Dictionary<string, CalveRel.Constants.FTransValuesData>());
            DefaultVS = string.Empty;
            configJSONFormat = string.Empty;
            TransUserDefinedColumnsList = null;
            HfdList = new List<HFD>(); BfdList = new List<BFD>(); tabControl = new CustomTabControl();
            WindowHeight = 0; WindowWidth = 0; HeaderColsList = new List<TransColumnPropertiesData>();
            _editTransDetails = new EditTransDetails();
            _GSTTransDetails = new GSTTransDetails();
            PropetiesList = new List<TransConfigPropertiesData>();
            DesignList = new List<TransConfigDesignData>();
            Category = 0; ApplyAll = 0;
            FormulaDataXEle = null;
            PendingsNotifications = false;
        }
    }
}
