/*
 * Holds one menu item's permission flags and day limits as a bindable row. Each field has a
 * property, and most setters raise PropertyChanged through FirePropertyChanges so a bound view
 * redraws when a flag changes. MenuItemId, MenuItemTypeId, MenuItemName, Module and SubModule are
 * plain properties without notification. Every notifying setter raises the event on each
 * assignment, even when the value is unchanged.
 */
using System;
using System.ComponentModel;

namespace SyveNix.ViewModels
{
    public class UserRightsTransactionsData:INotifyPropertyChanged
    {
        /// <summary>
        /// All fields start at false, zero or an empty string, so a new row grants nothing and its
        /// strings are not null until a caller assigns null.
        /// </summary>
        private int menuItemId = default(int);
        private string menuItemName = String.Empty;
        private string module = String.Empty;
        private string subModule = String.Empty;
        private bool view = default(bool);
        private bool save = default(bool);
        private bool edit = default(bool);
        private bool printDesign = default(bool);
        private bool print = default(bool);
        private bool reprint = default(bool);
        private bool configuration = default(bool);
        private bool delete = default(bool);
        private bool export = default(bool);
        private bool email = default(bool);

        private int menuItemTypeId = default(int);
        private string menuitemCaption = string.Empty;
       
        private bool cancel = default(bool);
      
        /// <summary>
        /// LockDays and EditDays accept any int; no range or sign check is made here.
        /// </summary>
        private int lockDays = default(int);
        private bool manualVoucher = default(bool);
        private string menuType = string.Empty;
       
        private bool visible = default(bool);
        private bool deleteAuth = default(bool);
        private bool editAuth= default(bool);
        private bool import = default(bool);
        private int editdays = default(int);


        /// <summary>
        /// Unlike MenuItemName, Module and SubModule, this string property notifies on change.
        /// </summary>
        public string MenuType
        {
            get { return menuType; }
            set 
            { 
                menuType = value; 
                this.FirePropertyChanges("MenuType"); 
            }
        }
        /// <summary>
        /// EditAuth, Import, DeleteAuth and Visible are flags separate from Edit, Delete and View;
        /// setting one leaves the others as they are.
        /// </summary>
        public bool EditAuth
        {
            get { return editAuth; }
            set 
            { 
                editAuth = value; 
               this.FirePropertyChanges("EditAuth"); 
            }
        }
        public bool Import
        {
            get { return import; }
            set 
            { 
                import = value; 
                FirePropertyChanges("Import"); 
            }
        }
        public bool DeleteAuth
        {
            get { return deleteAuth; }
            set { deleteAuth = value; this.FirePropertyChanges("DeleteAuth"); }
        }
        public bool Visible
        {
            get { return visible; }
            set { visible = value; this.FirePropertyChanges("Visible"); }
        }
        public int LockDays
        {
            get { return lockDays; }
            set { lockDays = value; this.FirePropertyChanges("LockDays"); }
        }
        /// <summary>
        /// The field is spelled editdays, but the event name passed is "EditDays", matching the
        /// property so bindings to EditDays update.
        /// </summary>
        public int EditDays
        {
            get { return editdays; }
            set { editdays = value; this.FirePropertyChanges("EditDays"); }
        }
        
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; this.FirePropertyChanges("Cancel"); }
        }
        
        /// <summary>
        /// No PropertyChanged here: a view bound to MenuItemTypeId keeps the old value if it
        /// changes after binding. The same holds for MenuItemId, MenuItemName, Module and SubModule
        /// below.
        /// </summary>
        public int MenuItemTypeId
        {
            get { return menuItemTypeId; }
            set { menuItemTypeId = value; }
        }

        public int MenuItemId
        {
            get { return menuItemId; }
            set { menuItemId = value; }
        }
        public string MenuItemName
        {
            get { return menuItemName; }
            set { menuItemName = value; }
        }
        public string Module
        {
            get { return module; }
            set { module = value; }
        }
        public string SubModule
        {
            get { return subModule; }
            set { subModule = value; }
        }
        /// <summary>
        /// Each string passed to FirePropertyChanges must match its property name exactly, or a
        /// binding on that property is not refreshed.
        /// </summary>
        public bool View
        {
            get { return view; }
            set { view = value; this.FirePropertyChanges("View"); }
        }
        public bool Save
        {
            get { return save; }
            set { save = value; this.FirePropertyChanges("Save"); }
        }
        public bool Edit
        {
            get { return edit; }
            set { edit = value; this.FirePropertyChanges("Edit"); }
        }
        public bool PrintDesign
        {
            get { return printDesign; }
            set { printDesign = value; this.FirePropertyChanges("PrintDesign"); }
        }
        public bool Print
        {
            get { return print; }
            set { print = value; this.FirePropertyChanges("Print"); }
        }
        public bool Reprint
        {
            get { return reprint; }
            set { reprint = value; this.FirePropertyChanges("Reprint"); }
        }
        public bool Configuration
        {
            get { return configuration; }
            set { configuration = value; this.FirePropertyChanges("Configuration"); }
        }
        public bool Delete
        {
            get { return delete; }
            set { delete = value; this.FirePropertyChanges("Delete"); }
        }
        public bool Export
        {
            get { return export; }
            set { export = value; this.FirePropertyChanges("Export"); }
        }
        public bool Email
        {
            get { return email; }
            set { email = value; this.FirePropertyChanges("Email"); }
        }
       
       
        public bool ManualVoucher
        {
            get { return manualVoucher; }
            set { manualVoucher = value; this.FirePropertyChanges("ManualVoucher"); }
        }
        public string MenuItemCaption
        {
            get { return menuitemCaption; }
            set { menuitemCaption = value; this.FirePropertyChanges("MenuItemCaption"); }
        }
       
        /// <summary>
        /// Null while nothing has subscribed; FirePropertyChanges checks this before invoking.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared by every notifying setter: returns without raising when no handler is attached or
        /// the name is null or empty, otherwise passes this object and the name to the handlers.
        /// </summary>
        private void FirePropertyChanges(string propertyName)
        {
            if (this.PropertyChanged != null && !String.IsNullOrEmpty(propertyName)) { this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
        }
    }
}
