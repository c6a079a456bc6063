/*
 * Holds the choices for assigning one system button as a bindable object: role, module, submodule,
 * transaction or other tab, caption, position and related values. Each property setter stores the
 * value and then calls OnPropertyChanged. That method raises PropertyChanged and, for four of the
 * properties, replaces a null value with a new empty instance. The replacement happens only while
 * a handler is attached, so with no subscriber a null assignment stays null.
 */
namespace JalveRio.Views
{
    #region Using Directives....

    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Reflection;
    using CalveRel.Constants;
    using FI_SessionLib.Constants;
    #endregion

    public class AssignSystemButtonsData : INotifyPropertyChanged
    {
        /// <summary>
        /// This is a plain field, so changing it raises no PropertyChanged notification and
        /// bindings to it are not refreshed.
        /// </summary>
        public int EntityId;
        private LandevelMenuItemData otherTabs = new LandevelMenuItemData();
        public LandevelMenuItemData OtherTabs
        {
            get { return otherTabs; }
            set { otherTabs = value; OnPropertyChanged("OtherTabs"); }
        }

        private CommonMstData sysButton = new CommonMstData();
        public CommonMstData SystemButton
        {
            get { return sysButton; }
            set { sysButton = value; OnPropertyChanged("SystemButton"); }
        }

        private int userColumnId;
        public int UserColumnId
        {
            get { return userColumnId; }
            set { userColumnId = value; OnPropertyChanged("UserColumnId"); }
        }

        private LandevelMenuItemData transaction = new LandevelMenuItemData();
        public LandevelMenuItemData Transaction
        {
            get { return transaction; }
            set { transaction = value; OnPropertyChanged("Transaction"); }
        }

        private MstType module = new MstType();
        public MstType Module
        {
            get { return module; }
            set { module = value; OnPropertyChanged("Module"); }
        }

        private MstType subModule = new MstType();
        public MstType SubModule
        {
            get { return subModule; }
            set { subModule = value; OnPropertyChanged("SubModule"); }
        }

        /// <summary>
        /// Unlike Module and SubModule, a null assigned here stays null even when a handler is
        /// attached, because OnPropertyChanged does not check this name.
        /// </summary>
        private MstType pendingsetoffTabId = new MstType();
        public MstType PendingSetoffTabId
        {
            get { return pendingsetoffTabId; }
            set { pendingsetoffTabId = value; OnPropertyChanged("PendingSetoffTabId"); }
        }

        private string caption = string.Empty;
        public string Caption
        {
            get { return caption; }
            set { caption = value; OnPropertyChanged("Caption"); }
        }

        private CommonMstData userRole = new CommonMstData();
        public CommonMstData UserRole
        {
            get { return userRole; }
            set { userRole = value; OnPropertyChanged("UserRole"); }
        }

        private int position;
        public int Position
        {
            get { return position; }
            set { position = value; OnPropertyChanged("Position"); }
        }

        private string tabName = string.Empty;
        public string TabName
        {
            get { return tabName; }
            set { tabName = value; OnPropertyChanged("TabName"); }
        }

        private string componet = string.Empty;
        public string Component
        {
            get { return componet; }
            set { componet = value; OnPropertyChanged("Component"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is raised before the null check, and any replacement goes back through the
        /// setter. So assigning null to Module with a subscriber gives two notifications: one while
        /// the value is null, then one for the new empty MstType. The second call finds a non-null
        /// value and stops, so the recursion ends after one level.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {

            // Both the notification and the null replacement are skipped when nothing is
            // subscribed or the name is empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Module"))
                {
                    if (Module == null) Module = new MstType();
                }
                else if (propertyName.Equals("SubModule"))
                {
                    if (SubModule == null) SubModule = new MstType();
                }
                else if (propertyName.Equals("Transaction"))
                {
                    if (Transaction == null) Transaction = new FI_SessionLib.Constants.LandevelMenuItemData();
                }
                else if (propertyName.Equals("OtherTabs"))
                {
                    if (OtherTabs == null) OtherTabs = new FI_SessionLib.Constants.LandevelMenuItemData();
                }

            }
        }
    }
}
