/*
 * General tree node for a master record that holds an id, type, parent, code, description and an
 * Inactive value alongside a display name kept in the inherited Header. Only MstId, MstName and
 * TypeId raise PropertyChanged when set. The other properties change silently, so bindings to them
 * do not see updates made after they were first read.
 */
using RalsaZa.DataModels;
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    public class MstTreeViewItem : LandevelMstTreeViewItem, System.ComponentModel.INotifyPropertyChanged
    {
        #region Property Fields
        private long mstId = 0;
        public long MstId
        {
            get
            {
                return mstId;
            }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        private string mstName = String.Empty;
        public string MstName
        {
            get
            {
                // Header wins over the backing field. After new MstTreeViewItem(5, "North") and
                // then MstName = "South", this returns "South" while mstName still holds "North",
                // and "North" comes back only if Header is later set to null.
                return Header != null ? Header.ToString() : mstName;
            }
            set
            {
                // This writes only Header and never mstName, so the field keeps its constructor
                // value as the fallback.
                Header = value;
                FirePropertyChanged("MstName");
            }
        }

        private int typeId = 0;
        public int TypeId
        {
            get
            {
                return typeId;
            }
            set
            {
                typeId = value;
                FirePropertyChanged("TypeId");
            }
        }

        private long parentId = 0;
        public long ParentId
        {
            get
            {
                return parentId;
            }
            set
            {
                // ParentId, TypeName, Code, Description and Inactive all have setters that raise
                // no PropertyChanged.
                parentId = value;
            }
        }
        string typeName = string.Empty;
        public string TypeName
        {
            get
            {
                return typeName;
            }
            set
            {
                typeName = value;
            }
        }
		
		string code = string.Empty;
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }
		
		string description = string.Empty;
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        private int inactive = 0;
        public int Inactive
        {
            get
            {
                return inactive;
            }
            set
            {
                inactive = value;
            }
        }
        #endregion

        #region Constructor Methods
        /// <summary>
        /// Only the id is set here, and Header, Background and mstName are left untouched. MstName
        /// therefore returns an empty string unless Header already holds a value.
        /// </summary>
        public MstTreeViewItem(int masterId)
        {
            mstId = masterId;
        }

        public MstTreeViewItem(long masterId, string masterName)
        {
            mstId = masterId;
            mstName = masterName;
            Header = masterName;
            Background = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
        }
        #endregion

        #region Private Methods
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
