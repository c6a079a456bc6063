/*
 * Holds the bindable state behind the report screens: a user report's placement, query text and
 * display settings, the id and name pairs used as selector values, filter condition rows, a
 * configuration header, and the edit and copy selectors. Each class implements
 * INotifyPropertyChanged and sends its setters through a private raise method. That method fires
 * only when the property name is non-empty, and, in classes with no starting empty handler, only
 * when someone has subscribed. Several raise methods also turn a null assignment back into an
 * empty string or a new object by setting the property again, so handlers see that property change
 * twice. ReportCMD is the value type shared by most selectors, and setting its MstId also copies
 * the value into Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using CalroVio.Enums;
using DevExpress.Data.Filtering;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using GarbeVik.Helpers;
using TellaDex.Helpers;

namespace GarbeVik.Models
{
    /// <summary>
    /// Describes one user report: where it sits (Module, MenuItem, SubModule, Position), its query
    /// text with the int and string settings that go with it, and how its result is shown. The
    /// properties raise change notices. The public fields further down do not, so other code fills
    /// and reads them directly.
    /// </summary>
    public class LandevelUserReportData : INotifyPropertyChanged
    {
        //Report Module
        private ReportCMD module = new ReportCMD();
        public ReportCMD Module
        {
            get { return module; }
            set
            {
                module = value;
                OnPropertyChanged("Module");
            }
        }

        //Menu Item Category
        private ReportCMD menuItem = new ReportCMD();
        public ReportCMD MenuItem
        {
            get { return menuItem; }
            set { menuItem = value;
                OnPropertyChanged("MenuItem");
            }
        }

        //Report SubModule
        private ReportCMD subModule = new ReportCMD();
        public ReportCMD SubModule
        {
            get { return subModule; }
            set { subModule = value;
                OnPropertyChanged("SubModule");
            }
        }

        //Position
        private int position;
        public int Position
        {
            get { return position; }
            set
            {
                position = value;
                OnPropertyChanged("Position");
            }
        }

        //Query
        private string query = string.Empty;
        public string Query
        {
            get { return query; }
            set
            {
                query = value;
                OnPropertyChanged("Query");
            }
        }

        //UseSP
        private int useSP;
        public int UseSP
        {
            get { return useSP; }
            set {useSP = value;
                OnPropertyChanged("UseSP");
            }
        }

        //Transaction Id
        private string transactionId = string.Empty;
        public string TransactionId
        {
            get { return transactionId; }
            set
            {
                transactionId = value;
                OnPropertyChanged("TransactionId");
            }
        }

        //DateRange
        private int dateRange;
        public int DateRange
        {
            get { return dateRange; }
            set
            {
                dateRange = value;
                OnPropertyChanged("DateRange");
            }
        }

        //UserBranch
        private int userWiseBranches = 1;
        public int UserWiseBranches
        {
            get { return userWiseBranches; }
            set
            {
                userWiseBranches = value;
                OnPropertyChanged("UserWiseBranches");
            }
        }

        //Branch
        private int branch;
        public int Branch
        {
            get { return branch; }
            set
            {
                branch = value;
                OnPropertyChanged("Branch");
            }
        }

        //Party
        private int party;
        public int Party
        {
            get { return party; }
            set
            {
                party = value;
                OnPropertyChanged("Party");
            }
        }

        //Financial Year
        private int financialYear;
        public int FinancialYear
        {
            get { return financialYear; }
            set
            {
                financialYear = value;
                OnPropertyChanged("FinancialYear");
            }
        }

        //BulkPrint
        private int bulkPrint;
        public int BulkPrint
        {
            get { return bulkPrint; }
            set
            {
                bulkPrint = value;
                OnPropertyChanged("BulkPrint");
            }
        }

        //UseSQ
        private int useSQ;
        public int UseSQ
        {
            get { return useSQ; }
            set { useSQ = value;
                OnPropertyChanged("UseSQ");
            }
        }

        //SPName
        private string sPName = string.Empty;
        public string SPName
        {
            get { return sPName; }
            set { sPName = value;
                OnPropertyChanged("SPName");
            }
        }

        //RequiredTreeview
        private int requiredTreeView;
        public int RequiredTreeView
        {
            get { return requiredTreeView; }
            set
            {
                requiredTreeView = value;
                OnPropertyChanged("RequiredTreeView");
            }
        }

        //TreeKeyName
        private string treeKeyName = string.Empty;
        public string TreeKeyName
        {
            get { return treeKeyName; }
            set
            {
                treeKeyName = value;
                OnPropertyChanged("TreeKeyName");
            }
        }

        //TreeParentName
        private string treeParentName = string.Empty;
        public string TreeParentName
        {
            get { return treeParentName; }
            set
            {
                treeParentName = value;
                OnPropertyChanged("TreeParentName");
            }
        }

        /// <summary>
        /// The private field uses the PascalCase name and the public property the camelCase one.
        /// The setter raises no change notice, and the constructor makes sure the list starts
        /// non-null.
        /// </summary>
        private List<LandevelReportColumnsData> ReportOptionsList;
        public List<LandevelReportColumnsData> reportOptionsList
        {
            get { return ReportOptionsList; }
            set { ReportOptionsList = value; }
        }

        /// <summary>
        /// Starts as an empty list so callers can add columns at once. reportAdvGroupKeyData on the
        /// next line has no initialiser and stays null until assigned.
        /// </summary>
        public List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();
        public LandevelReportAdvGroupingData reportAdvGroupKeyData;
        public List<LandevelReportAdvGroupingData> reportAdvGroupValueList = new List<LandevelReportAdvGroupingData>();
        /// <summary>
        /// Each report instance gets its own view model object at construction.
        /// </summary>
        public FormattedReportViewModel _formattedReportViewModel = new FormattedReportViewModel();

        /// <summary>
        /// Stays null until other code assigns option data, so readers must check it first.
        /// </summary>
        public DynamicReportDataObject _reportOptData = null;
        /// <summary>
        /// These int settings are plain fields, so assigning them raises no PropertyChanged.
        /// ReportConfigurationHeaderData has properties with the same names that do raise notices.
        /// </summary>
        public int EnableMsgBox;
        public int SendWhatsappMsg;
        public int HideFilterRow;
        public int DisableSorting;
        public int HideGroupPanel;
        public int BestFitAllColumns;
        public int ApplyAll;
        /// <summary>
        /// Both XML elements start null and remain null until assigned.
        /// </summary>
        public XElement AllFormulaColsXEle = null, AllColorColsXEle = null;

        /// <summary>
        /// SummaryViewDataList and the four lists declared after it have no initialiser. Until they
        /// are assigned, calling Add on any of them throws a NullReferenceException.
        /// </summary>
        public List<Helpers.ReportKeyValuesColumnsData> SummaryViewDataList = null;
        public List<string> keysList;
        public List<string> valuesList;
        public List<ReportConfigConditionsData> conditionsList;
        public List<LandevelReportColumnsData> DynamicReportOptsList;
        /// <summary>The values the query takes as parameters (@Name); DynamicUserReports binds them when it views.</summary>
        public Dictionary<string, object> QueryParameters = new Dictionary<string, object>();

        /// <summary>
        /// Creates only the options list; the other lists are either initialised at their
        /// declarations or left null.
        /// </summary>
        public LandevelUserReportData()
        {
            ReportOptionsList = new List<LandevelReportColumnsData>();
        }
       
        /// <summary>
        /// Call Invoke Events
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            // PropertyChanged has no starting handler here, so an instance nobody has subscribed
            // to raises nothing. Unlike UserReportDetailsData, this method never puts an empty
            // object back after a null assignment.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
                
        /// <summary>
        /// Starts null, which is why the raise method checks for subscribers first.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;        
    }

    /// <summary>
    /// An id and name pair used as the selected value in module, menu item, role and report pickers
    /// across these models. Code and Description start as empty strings.
    /// </summary>
    public class ReportCMD : INotifyPropertyChanged
    {
        /// <summary>
        /// With the parameterless constructor both ids start at 0.
        /// </summary>
        private long id;
        private long mstId;
        private string name = string.Empty;
        private string code = string.Empty;
        private string description = string.Empty;
        /// <summary>
        /// Raising "MstId" also copies the new value into Id. For example, MstId = 7 raises
        /// "MstId", then sets Id to 7, which raises "Id".
        /// </summary>
        public long MstId
        {
            get { return mstId; }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        /// <summary>
        /// Setting Id does not write back to MstId. After Id = 3 on an object whose MstId is 7, the
        /// two values differ until MstId is set again.
        /// </summary>
        public long Id
        {
            get { return id; }
            set
            {
                id = value;
                FirePropertyChanged("Id");
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                FirePropertyChanged("Name");
            }
        }

        public string Code
        {
            get { return code; }
            set
            {
                code = value;
                FirePropertyChanged("Code");
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                FirePropertyChanged("Description");
            }
        }

        public ReportCMD()
        {
        }

        /// <summary>
        /// Sets Id first and then MstId. Because setting MstId copies into Id, Id receives the same
        /// value twice and "Id" is raised twice.
        /// </summary>
        public ReportCMD(long id, string name)
        {
            Id = id;
            MstId = id;
            Name = name;
        }

        /// <summary>
        /// Assigns the same three properties, in the same order, as the two-argument constructor.
        /// </summary>
        public ReportCMD(long id, string name, bool selected)
        {
            Id = id;
            MstId = id;
            Name = name;
        }

        private void FirePropertyChanged(string propertyName)
        {
            // The event starts with an empty handler, so this check always passes. The MstId copy
            // therefore happens whether or not anyone has subscribed.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // string.Equals(string) compares ordinally and with case, so only the exact name
                // "MstId" triggers the copy.
                if (propertyName.Equals(@"MstId"))
                    Id = mstId;
            }
        }

        /// <summary>
        /// The starting anonymous handler cannot be removed from outside the class, so raising the
        /// event never meets a null delegate.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
    }   

    /// <summary>
    /// One filter condition row made of five notifying properties. Criteria, BindingMember and
    /// Operators are set back to empty strings when null is assigned while a handler is attached.
    /// </summary>
    public class ReportConfigConditionsData : INotifyPropertyChanged
    {

        private bool newConditionFormat;

        public bool NewConditionFormat
        {
            get { return  newConditionFormat; }
            set { newConditionFormat = value; FirePropertyChanges("NewConditionFormat"); }
        }


        /// <summary>
        /// All string backing fields start empty rather than null.
        /// </summary>
        string operators = string.Empty;
        public string Operators { get { return operators; } set { operators = value; FirePropertyChanges("Operators"); } }


        string bindingMember = string.Empty;
        public string BindingMember { get { return bindingMember; } set { bindingMember = value; FirePropertyChanges("BindingMember"); } }

        string criteria = string.Empty;
        public string Criteria { get { return criteria; } set { criteria = value; FirePropertyChanges("Criteria"); } }

        string strvalue = string.Empty;
        /// <summary>
        /// Value is not in the null-reset list below, so it can hold null when assigned one.
        /// </summary>
        public string Value { get { return strvalue; } set { strvalue = value; FirePropertyChanges("Value"); } }

        public ReportConfigConditionsData()
        {

        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanges(string propertyName)
        {
            // There is no starting handler, so the null reset happens only when at least one
            // subscriber is attached.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // For example, Criteria = null raises "Criteria" while the value is still null,
                // then assigns string.Empty, which raises "Criteria" again. On that second pass
                // the value is no longer null, so the recursion stops after one level.
                if (propertyName.Equals(@"Criteria"))
                {
                    if (Criteria == null)
                        Criteria = string.Empty;
                }
                else if (propertyName.Equals(@"BindingMember"))
                {
                    if (BindingMember == null)
                        BindingMember = string.Empty;
                }
                else if (propertyName.Equals(@"Operators"))
                {
                    if (Operators == null)
                        Operators = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Header settings for configuring a report: the chosen menu item, a module string, a user role
    /// selector and seven int display settings, each raising a change notice when set.
    /// </summary>
    public class ReportConfigurationHeaderData : INotifyPropertyChanged
    {

        /// <summary>
        /// Starts as a new menu item object so bindings to its members find an instance.
        /// </summary>
        private FI_SessionLib.Constants.LandevelMenuItemData  report = new  FI_SessionLib.Constants.LandevelMenuItemData(); 

        public FI_SessionLib.Constants.LandevelMenuItemData  Report
        {
            get { return report; }
            set
            {
                report = value;
                FirePropertyChanges("Report");
            }
        }

        private string  module = string.Empty;
        public string  Module { get { return module; } set { module = value; FirePropertyChanges("Module"); } }

        private ReportCMD userRole = new ReportCMD();

        public ReportCMD UserRole 
        { 
            get { return userRole; } 
            set { userRole = value; FirePropertyChanges("UserRole"); } 
        }

        /// <summary>
        /// The int settings start at 0, and their setters accept any int value.
        /// </summary>
        private int enableMsgBox;
        public int EnableMsgBox { get { return enableMsgBox; } set { enableMsgBox = value; FirePropertyChanges("EnableMsgBox"); } }

        private int sendWhatsappMsg;
        public int SendWhatsappMsg { get { return sendWhatsappMsg; } set { sendWhatsappMsg = value; FirePropertyChanges("SendWhatsappMsg"); } }

        private int bestFitAllColumns;
        public int BestFitAllColumns { get { return bestFitAllColumns; } set { bestFitAllColumns = value; FirePropertyChanges("BestFitAllColumns"); } }

        private int hideGroupPanel;
        public int HideGroupPanel { get { return hideGroupPanel; } set { hideGroupPanel = value; FirePropertyChanges("HideGroupPanel"); } }
        
        private int hideFilterRow;
        public int HideFilterRow { get { return hideFilterRow; } set { hideFilterRow = value; FirePropertyChanges("HideFilterRow"); } }

        private int disableSorting;
        public int DisableSorting { get { return disableSorting; } set { disableSorting = value; FirePropertyChanges("DisableSorting"); } }
        
        private int applyAll;
        public int ApplyAll { get { return applyAll; } set { applyAll = value; FirePropertyChanges("ApplyAll"); } }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanges(string propertyName)
        {
            // Same pattern as the condition row: a null Report, UserRole or Module is replaced
            // only when someone has subscribed.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Each branch replaces a null value and sets the property again. That second
                // assignment raises the same name once more and then finds the value non-null.
                if (propertyName == "Report")
                {
                    // Using `is null` tests the reference directly, so any == operator the type
                    // defines is bypassed.
                    if (Report is null)
                        Report = new FI_SessionLib.Constants.LandevelMenuItemData ();
                }

                else if (propertyName == "UserRole")
                {
                    if (UserRole is null)
                        UserRole = new ReportCMD();
                }

                else if (propertyName == "Module")
                {
                    if ( Module is null)
                        Module = string.Empty;
                }
            }
        }

        public ReportConfigurationHeaderData()
        {
        }
    }
    /// <summary>
    /// Adds a Selected flag to ReportCMD for list pickers. The class lists INotifyPropertyChanged
    /// again and hides the base event, so the interface's event maps to the new one declared here.
    /// Changes to the inherited properties are still raised on the base class's event.
    /// </summary>
    public class ReportSelectionCMD : ReportCMD, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false for both constructors.
        /// </summary>
        private bool selected;
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                FirePropertyChanged("Selected");
            }
        }

        public ReportSelectionCMD()
        {
        }

        /// <summary>
        /// The base constructor sets Id, MstId and Name, raising those notices on the base event
        /// before anyone can subscribe to this object.
        /// </summary>
        public ReportSelectionCMD(long id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Declared with `new` and without a starting handler, so Selected changes are raised only
        /// when someone has subscribed to this event.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            // In this class only the Selected setter calls this method.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    /// <summary>
    /// Details collected for a user report entry: module, menu item, its caption, submodule,
    /// position, ExistingReportMenuItemId with UseExistingReport, the query text, a report menu
    /// item and a separate report module and submodule pair, plus two text fields.
    /// </summary>
    public class UserReportDetailsData : INotifyPropertyChanged
    {
        //Report Module
        private ReportCMD module = new ReportCMD();
        public ReportCMD Module
        {
            get { return module; }
            set
            {
                module = value;
                OnPropertyChanged("Module");
            }
        }

        //Menu Item Category
        private ReportCMD menuItem = new ReportCMD();
        public ReportCMD MenuItem
        {
            get { return menuItem; }
            set
            {
                menuItem = value;
                OnPropertyChanged("MenuItem");
            }
        }
        
        //Report MenuItem Category
        private string menuItemCaption = string.Empty;
        public string MenuItemCaption
        {
            get { return menuItemCaption; }
            set
            {
                menuItemCaption = value;
                OnPropertyChanged("MenuItemCaption");
            }
        }

        //Report SubModule
        private ReportCMD subModule = new ReportCMD();
        public ReportCMD SubModule
        {
            get { return subModule; }
            set
            {
                subModule = value;
                OnPropertyChanged("SubModule");
            }
        }

        //Position
        private int position;
        public int Position
        {
            get { return position; }
            set
            {
                position = value;
                OnPropertyChanged("Position");
            }
        }

        /// <summary>
        /// Held as an int, while ReportCMD ids are long, so copying a ReportCMD id into it needs an
        /// explicit cast.
        /// </summary>
        private int existingReportMenuItemId;
        public int ExistingReportMenuItemId
        {
            get { return existingReportMenuItemId; }
            set { existingReportMenuItemId = value; OnPropertyChanged("ExistingReportMenuItemId"); }
        }

        //UseExisting
        private int useExistingReport;
        public int UseExistingReport
        {
            get { return useExistingReport; }
            set
            {
                useExistingReport = value;
                OnPropertyChanged("UseExistingReport");
            }
        }

        //Query
        private string query = string.Empty;
        public string Query
        {
            get { return query; }
            set
            {
                query = value;
                OnPropertyChanged("Query");
            }
        }
        
        /// <summary>
        /// A public field separate from the Report property below. Assigning one does not change
        /// the other, and assigning this field raises no notice.
        /// </summary>
        public FI_SessionLib.Constants.LandevelMenuItemData ReportData = new FI_SessionLib.Constants.LandevelMenuItemData();
       
        //reports
        private FI_SessionLib.Constants.LandevelMenuItemData report = new FI_SessionLib.Constants.LandevelMenuItemData();
        public FI_SessionLib.Constants.LandevelMenuItemData Report 
        {
             get 
             {
                 return report;
             }
             set
             {
                 report = value;
                 OnPropertyChanged("Report");
             }
        }

        //ReportModule
        private ReportCMD reportModule = new ReportCMD();
        public ReportCMD ReportModule
        {
            get { return reportModule; }
            set
            {
                reportModule = value;
                OnPropertyChanged("ReportModule");
            }
        }

        //ReportSubModule
        private ReportCMD reportSubModule = new ReportCMD();
        public ReportCMD ReportSubModule
        {
            get { return reportSubModule; }
            set
            {
                reportSubModule = value;
                OnPropertyChanged("ReportSubModule");
            }
        }

        //TextReport
        private string textReport = string.Empty;
        public string TextReport
        {
            get { return textReport; }
            set
            {
                textReport = value;
                OnPropertyChanged("TextReport");
            }
        }

        /// <summary>
        /// A string distinct from the Report property; setting one leaves the other as it was.
        /// </summary>
        private string reports = string.Empty;
        public string Reports
        {
            get { return reports; }
            set
            {
                reports = value;
                OnPropertyChanged("Reports");
            }
        }
        /// <summary>
        /// Call Invoke Events
        /// </summary>
        /// <param name="PropertyName"></param>
        private void OnPropertyChanged(string PropertyName)
        {
            // PropertyChanged starts with an empty handler, so this check always passes. The null
            // restoration below therefore runs even when no one else has subscribed, unlike in the
            // other classes here.
            if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
                // For example, SubModule = null raises "SubModule", then assigns a new ReportCMD
                // and raises "SubModule" again. Only Module, SubModule, ReportModule,
                // ReportSubModule and Report are restored; the other properties can stay null.
                if (PropertyName.Equals("Module"))
                {
                    if (Module == null)
                    {
                        Module = new ReportCMD();
                    }
                }
                else if (PropertyName.Equals("SubModule"))
                {
                    if (SubModule == null)
                    {
                        SubModule = new ReportCMD();
                    }
                }
                else if (PropertyName.Equals("ReportModule"))
                {
                    if (ReportModule == null)
                    {
                        ReportModule = new ReportCMD();
                    }
                }
                else if (PropertyName.Equals("ReportSubModule"))
                {
                    if (ReportSubModule == null)
                    {
                        ReportSubModule = new ReportCMD();
                    }
                }
                else if (PropertyName.Equals("Report"))
                {
                    if (Report is null)
                        Report = new FI_SessionLib.Constants.LandevelMenuItemData();
                }              
            }
        }

        /// <summary>
        /// The starting empty handler keeps raises and null restoration from depending on whether
        /// anyone has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
    }
    /// <summary>
    /// Wraps the single report selector used when editing a user report.
    /// </summary>
    public class EditUserReportData : INotifyPropertyChanged
    {
        private ReportCMD userReport = new ReportCMD();
        public ReportCMD UserReport
        {
            get { return userReport; }
            set
            {
                userReport = value;
                OnPropertyChanged("UserReport");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Call Invoke Events
        /// </summary>
        /// <param name="PropertyName"></param>
        private void OnPropertyChanged(string PropertyName)
        {
            // There is no starting handler, so a null UserReport becomes a new ReportCMD only when
            // someone has subscribed. The restore raises "UserReport" a second time.
            if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
                if (PropertyName.Equals("UserReport"))
                {
                    if (UserReport == null)
                    {
                        UserReport = new ReportCMD();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Wraps the single selector naming the report to copy; it has the same shape as
    /// EditUserReportData.
    /// </summary>
    public class CopyUserReportData : INotifyPropertyChanged
    {
        private ReportCMD copyReport = new ReportCMD();
        public ReportCMD CopyReport
        {
            get { return copyReport; }
            set
            {
                copyReport = value;
                OnPropertyChanged("CopyReport");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Call Invoke Events
        /// </summary>
        /// <param name="PropertyName"></param>
        private void OnPropertyChanged(string PropertyName)
        {
            // As in the edit model, a null CopyReport is replaced with a new ReportCMD only when a
            // handler is attached, and the replacement raises "CopyReport" again.
            if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
                if (PropertyName.Equals("CopyReport"))
                {
                    if (CopyReport == null)
                    {
                        CopyReport = new ReportCMD();
                    }
                }
            }
        }
    }
}
