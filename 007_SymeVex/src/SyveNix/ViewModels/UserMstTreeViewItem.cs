/*
 * Tree node for a user master record: the constructor creates UserMstData from the id and name,
 * uses the name as the header and sets a transparent background, and the UserMstData setter
 * announces replacement through PropertyChanged.
 */
using RalsaZa.DataModels;
using RalsaZa.ToolModels;
using System;
using System.ComponentModel;

using System.Windows.Media;

namespace SyveNix.ViewModels
{
	public class UserMstTreeViewItem : LandevelMstTreeViewItem, INotifyPropertyChanged
	{
		/// <summary>
		/// Assigning this field directly raises no PropertyChanged.
		/// </summary>
		public UserMstData userMstData;
		public UserMstData UserMstData
		{
			get { return userMstData; }
			set { userMstData = value; this.FirePropertyChanged("UserMstData"); }
		}
		public UserMstTreeViewItem(long masterId, string masterName)
			: base()
		{
			userMstData = new UserMstData(masterId, masterName);
			this.Header = masterName;
			this.Background = new SolidColorBrush(Colors.Transparent);
		}
		private void FirePropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null && !String.IsNullOrEmpty(propertyName)) { this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
