/*
 * Holds bindable input for creating a button action: two FToolMstData objects, a tab name, a
 * component string and an entity id. Each property setter stores its value and then raises
 * PropertyChanged, and the notification helper swaps a null Column, TabName or ButtonValidation
 * for an empty default.
 */
using JalveRio.Models;
using System;

namespace JalveRio.Views {
    public class ButtonActionMstCreationData : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region Fields
        private FToolMstData column = new FToolMstData();
        private FToolMstData buttonValidation = new FToolMstData();
        private string tabName = string.Empty;
        private string component = string.Empty;
        /// <summary>
        /// A plain field, so changes to it raise no notification.
        /// </summary>
        public int EntityId;
        #endregion

        #region Properties
        public FToolMstData ButtonValidation {
            get { return buttonValidation; }
            set {
                buttonValidation = value;
                OnPropertyChanged("ButtonValidation");
            }
        }
        public FToolMstData Column {
            get { return column; }
            set {
                column = value;
                OnPropertyChanged("Column");
            }
        }
        public string TabName {
            get { return tabName; }
            set {
                tabName = value;
                OnPropertyChanged("TabName");
            }
        }
        /// <summary>
        /// A null Component is kept as null, since the helper has no case for it.
        /// </summary>
        public string Component {
            get { return component; }
            set {
                component = value;
                OnPropertyChanged("Component");
            }
        }
        #endregion

        #region Methods
        private void OnPropertyChanged(string propertyName) {
            // Defaults are only restored when a listener is attached; with no subscriber, a null
            // assigned to a property stays null.
            if(PropertyChanged != null && !string.IsNullOrEmpty(propertyName)) {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                // Setting Column to null raises "Column" with null visible to listeners, then
                // re-enters the setter with a new object, raising "Column" a second time.
                if(propertyName.Equals("Column")) {
                    if(Column == null)
                        Column = new FToolMstData();
                    return;
                }
                if(propertyName.Equals("TabName")) {
                    if(TabName == null)
                        TabName = string.Empty;
                    return;
                }
                if(propertyName.Equals("ButtonValidation")) {
                    if(ButtonValidation == null)
                        ButtonValidation = new FToolMstData();
                    return;
                }
            }
        }
        #endregion
    }
}
