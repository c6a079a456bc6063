/*
 * Holds the selections and settings a user report wizard works with: modules, sub-modules, an
 * existing report, a transaction menu item, name, position and a set of integer options. Each
 * property setter stores the value and then calls OnPropertyChanged, which raises PropertyChanged
 * so bound views refresh. For the object-typed properties, a null value is also swapped for a new
 * default instance, so readers of those properties get a non-null object back after each set. The
 * three MstType lists are plain fields with no notification, and only the column collection is
 * created in the constructor.
 */
using GarbeVik;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace FI_TransDesigner.General
{
    public class UserReportWizardData : INotifyPropertyChanged
    {
        #region Variables      

        /// <summary>
        /// These lists are not initialized here, so they stay null until something assigns them,
        /// and assigning them raises no PropertyChanged.
        /// </summary>
        public List<CalveRel.Constants.MstType> reportModulesList;
        public List<CalveRel.Constants.MstType> modulesList;
        public List<CalveRel.Constants.MstType> reportsubModuleslist;

        /// <summary>
        /// The collection raises its own change events when items are added or removed, but
        /// replacing the field itself notifies nothing.
        /// </summary>
        public ObservableCollection<ReportColumnsListData> reportColumnsList;

        #endregion       

        /// <summary>
        /// Starting with an empty handler means the event is never null in this class, so raising
        /// it needs no subscriber.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public UserReportWizardData()
        {
            reportColumnsList = new ObservableCollection<ReportColumnsListData>();
        }

        #region Properities       

        /// <summary>
        /// Object-typed backing fields start as new instances, so each getter returns a non-null
        /// value before any set.
        /// </summary>
        CalveRel.Constants.MstType existingReportId = new CalveRel.Constants.MstType();
        public CalveRel.Constants.MstType ExistingReportId
        {
            get { return existingReportId; }
            set { existingReportId = value; OnPropertyChanged("ExistingReportId"); }
        }

        int financialYear;
        public int FinancialYear
        {
            get { return financialYear; }
            set { financialYear = value; OnPropertyChanged("FinancialYear"); }
        }
        int dateRange;
        public int DateRange
        {
            get { return dateRange; }
            set { dateRange = value; OnPropertyChanged("DateRange"); }
        }
        int userWiseBranches;
        public int UserWiseBranches
        {
            get { return userWiseBranches; }
            set { userWiseBranches = value; OnPropertyChanged("UserWiseBranches"); }
        }
        int branch;
        public int Branch
        {
            get { return branch; }
            set { branch = value; OnPropertyChanged("Branch"); }
        }
        int party;
        public int Party
        {
            get { return party; }
            set { party = value; OnPropertyChanged("Party"); }
        }
        /// <summary>
        /// VS, VN, UserName, Month and VoucherNo start at 1, while the other integer settings start
        /// at the default 0.
        /// </summary>
        int vs = 1;
        public int VS
        {
            get { return vs; }
            set { vs = value; OnPropertyChanged("VS"); }
        }
        int vn = 1;
        public int VN
        {
            get { return vn; }
            set { vn = value; OnPropertyChanged("VN"); }
        }
        int userName = 1;
        public int UserName
        {
            get { return userName; }
            set { userName = value; OnPropertyChanged("UserName"); }
        }
        int menuItemName;
        public int MenuItemName
        {
            get { return menuItemName; }
            set { menuItemName = value; OnPropertyChanged("MenuItemName"); }
        }
        int month = 1;
        public int Month
        {
            get { return month; }
            set { month = value; OnPropertyChanged("Month"); }
        }
        int voucherNo = 1;
        public int VoucherNo
        {
            get { return voucherNo; }
            set { voucherNo = value; OnPropertyChanged("VoucherNo"); }
        }
        int createdDate;
        public int CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; OnPropertyChanged("CreatedDate"); }
        }
        int createdTime;
        public int CreatedTime
        {
            get { return createdTime; }
            set { createdTime = value; OnPropertyChanged("CreatedTime"); }
        }
        CalveRel.Constants.MstType module = new CalveRel.Constants.MstType();
        public CalveRel.Constants.MstType Module
        {
            get { return module; }
            set { module = value; OnPropertyChanged("Module"); }
        }
        CalveRel.Constants.MstType subModule = new CalveRel.Constants.MstType();
        public CalveRel.Constants.MstType SubModule
        {
            get { return subModule; }
            set { subModule = value; OnPropertyChanged("SubModule"); }
        }
        CalveRel.Constants.MstType reportmodule = new CalveRel.Constants.MstType();
        public CalveRel.Constants.MstType ReportModule
        {
            get { return reportmodule; }
            set { reportmodule = value; OnPropertyChanged("ReportModule"); }
        }
        CalveRel.Constants.MstType reportsubModule = new CalveRel.Constants.MstType();
        public CalveRel.Constants.MstType ReportSubModule
        {
            get { return reportsubModule; }
            set { reportsubModule = value; OnPropertyChanged("ReportSubModule"); }
        }
        int position;
        public int Position
        {
            get { return position; }
            set { position = value; OnPropertyChanged("Position"); }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so bound text and string calls work before
        /// any set.
        /// </summary>
        string reportName = string.Empty;
        public string ReportName
        {
            get { return reportName; }
            set { reportName = value; OnPropertyChanged("ReportName"); }
        }

        FI_SessionLib.Constants.LandevelMenuItemData transaction = new FI_SessionLib.Constants.LandevelMenuItemData();
        public FI_SessionLib.Constants.LandevelMenuItemData Transaction
        {
            get { return transaction; }
            set { transaction = value; OnPropertyChanged("Transaction"); }
        }

        #endregion

        /// <summary>
        /// Called by every setter after the field is stored, with the property name as a literal
        /// that must match the property for bindings to update. An empty name raises nothing.
        /// </summary>
        private void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null && !String.IsNullOrEmpty(PropertyName))
            {
                // The event is raised before the null check below, so subscribers first see the
                // null value. For example, setting Module to null stores null and raises "Module".
                // The check then assigns a new MstType through the setter, which raises "Module" a
                // second time, now with a non-null value, and stops there.
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));

                if (PropertyName.Equals("Module"))
                {
                    if (Module == null)
                        Module = new CalveRel.Constants.MstType();
                }
                else if (PropertyName.Equals("SubModule"))
                {
                    if (SubModule == null)
                        SubModule = new CalveRel.Constants.MstType();
                }
                // Each branch tests a different property name, so at most one replacement runs per
                // call, even though this starts a new if chain.
                if (PropertyName.Equals("ReportModule"))
                {
                    if (ReportModule == null)
                        ReportModule = new CalveRel.Constants.MstType();
                }
                else if (PropertyName.Equals("ReportSubModule"))
                {
                    if (ReportSubModule == null)
                        ReportSubModule = new CalveRel.Constants.MstType();
                }
                else if (PropertyName.Equals("ExistingReportId"))
                {
                    // ExistingReportId is reset the same way as the module properties, so code
                    // reading it never gets null after a set.
                    if (ExistingReportId == null)
                        ExistingReportId = new CalveRel.Constants.MstType();
                }
                // Transaction uses the menu item type from FI_SessionLib, so its default is a new
                // LandevelMenuItemData rather than an MstType.
                if (PropertyName.Equals("Transaction"))
                {
                    if (Transaction == null)
                        Transaction = new FI_SessionLib.Constants.LandevelMenuItemData();
                }
            }
        }
    }
}
