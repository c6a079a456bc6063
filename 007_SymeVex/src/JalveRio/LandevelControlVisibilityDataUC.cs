/*
 * Holds bindable selections (a transaction, a module, a submodule, a functions string and a tab
 * name) plus a plain EntityId field, and reports changes through INotifyPropertyChanged. Every
 * setter stores its value and then calls OnPropertyChanged. That method raises the event first and
 * afterwards swaps a null Transaction, Module or SubModule for a fresh instance by going back
 * through the matching setter.
 */
using System.ComponentModel;

namespace JalveRio {
    public class LandevelControlVisibilityDataUC : INotifyPropertyChanged {
        private FI_SessionLib.Constants.LandevelMenuItemData transaction = new FI_SessionLib.Constants.LandevelMenuItemData();
        private CalveRel.Constants.MstType module = new CalveRel.Constants.MstType();
        private CalveRel.Constants.MstType subModule = new CalveRel.Constants.MstType();
        private string functions = string.Empty;
        private string tabName = string.Empty;

        /// <summary>
        /// Public field outside the notification scheme, so writing it raises no PropertyChanged
        /// event.
        /// </summary>
        public int EntityId;
        public FI_SessionLib.Constants.LandevelMenuItemData Transaction {
            get { return transaction; }
            set {
                transaction = value;
                OnPropertyChanged("Transaction");
            }
        }

        public CalveRel.Constants.MstType Module {
            get { return module; }
            set {
                module = value;
                OnPropertyChanged("Module");
            }
        }
        public CalveRel.Constants.MstType SubModule {
            get { return subModule; }
            set {
                subModule = value;
                OnPropertyChanged("SubModule");
            }
        }
        public string Functions {
            get { return functions; }
            set { functions = value;
                OnPropertyChanged("Functions");
            }
        }

        public string TabName
        {
            get { return tabName; }
            set {
                tabName = value;
                OnPropertyChanged("TabName");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Null replacement only runs while at least one handler is attached; with none, a null
        /// assigned to Module, SubModule or Transaction stays stored. Example: setting Module to
        /// null raises Module with a null value, then assigns a new MstType through the setter,
        /// which raises Module a second time, finds it non-null and ends the recursion. Functions
        /// and TabName are never replaced.
        /// </summary>
        private void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Module")) {
                    if (Module == null) {
                        Module = new CalveRel.Constants.MstType();
                    }
                }
                else if (propertyName.Equals("SubModule")) {
                    if(SubModule == null) {
                        SubModule = new CalveRel.Constants.MstType();
                    }
                }
                else if (propertyName.Equals("Transaction")) {
                    if (Transaction == null) {
                        Transaction = new FI_SessionLib.Constants.LandevelMenuItemData();
                    }
                }
            }
        }
    }
}
