/*
 * Tree node for a user role master record: the constructor wraps the id and name in
 * UserRoleMstData, shows the name as the header and uses a transparent background, and setting
 * UserRoleMstData notifies bound views.
 */
using RalsaZa.DataModels;
using RalsaZa.ToolModels;
using System;
using System.ComponentModel;

using System.Windows.Media;

namespace SyveNix.ViewModels
{
	public class UserRoleMstTreeViewItem : LandevelMstTreeViewItem, INotifyPropertyChanged
	{
		/// <summary>
		/// Direct writes to this public field bypass the notification raised by the property
		/// setter.
		/// </summary>
		public UserRoleMstData userRoleMstData;
		public UserRoleMstData UserRoleMstData
		{
			get { return userRoleMstData; }
			set { userRoleMstData = value; this.FirePropertyChanged("UserRoleMstData"); }
		}
		public UserRoleMstTreeViewItem(long masterId, string masterName)
			: base()
		{
			userRoleMstData = new UserRoleMstData(masterId, masterName);
			this.Header = masterName;
			this.Background = new SolidColorBrush(Colors.Transparent);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void FirePropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null && !String.IsNullOrEmpty(propertyName)) { this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
		}
	}
}
