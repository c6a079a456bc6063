/*
 * Holds the settings of one mobile report entry for a view: the menu item and user role it is tied
 * to, a column count, a position, an apply-all flag and a query string. Each setter stores the
 * value and raises PropertyChanged with the property's name. Only UserRole is kept from staying
 * null, and only while a handler is attached.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace SymeVex.Views
{
    public class MobileReportDetailsData : INotifyPropertyChanged
    {
        #region ::Private Data::

        CommonMstData menuItem = new CommonMstData();
        CommonMstData userRole = new CommonMstData();
        /// <summary>
        /// A new instance starts with two columns. The setter applies no range check, so zero or
        /// negative counts are stored as given.
        /// </summary>
        int listOfColumns = 2;
        string query = string.Empty;
        private int position = 0;
        private int applyAll = 0;

        #endregion

        #region ::Public properties::
        /// <summary>
        /// Unlike UserRole, a null MenuItem is stored and stays null.
        /// </summary>
        public CommonMstData MenuItem
        {
            get { return menuItem; }
            set
            {
                menuItem = value;
                OnPropertyChanged("MenuItem");
            }
        }

        public CommonMstData UserRole
        {
            get { return userRole; }
            set
            {
                userRole = value;
                OnPropertyChanged("UserRole");
            }
        }

        public int ListOfColumns
        {
            get { return listOfColumns; }
            set
            {
                listOfColumns = value;
                OnPropertyChanged("ListOfColumns");
            }
        }

        public int Position
        {
            get { return position; }
            set
            {
                position = value;
                OnPropertyChanged("Position");
            }
        }

        public int ApplyAll
        {
            get { return applyAll; }
            set
            {
                applyAll = value;
                OnPropertyChanged("ApplyAll");
            }
        }

        public string Query
        {
            get { return query; }
            set
            {
                query = value;
                OnPropertyChanged("Query");
            }
        }

        #endregion

        #region ::Public Data::

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region ::Private Methods::
        private void OnPropertyChanged(string PropertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));

                // Reassigning through the UserRole setter raises a second UserRole notice carrying
                // the new empty CommonMstData. That pass ends because the value is no longer null.
                if (PropertyName == "UserRole" && UserRole == null)
                {
                    UserRole = new CommonMstData();
                }
            }
        }
        #endregion
    }
}
