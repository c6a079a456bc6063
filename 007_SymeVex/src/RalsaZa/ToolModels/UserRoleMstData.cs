/*
 * Bindable model of a user role: a base record, a group and a role type. Setters store the value
 * and call FirePropertyChanged, which raises the event. If a handler is attached, it then replaces
 * a null GroupData or RoleTypeData with a new empty instance through the setter, causing a second
 * notification.
 */
using System.ComponentModel;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace RalsaZa.ToolModels
{
	public class UserRoleMstData : INotifyPropertyChanged
	{
		/// <summary>
		/// Left unset by the field list, but each constructor creates it. Unlike the other two
		/// members, a null BaseData is not replaced.
		/// </summary>
		private CommonMstData baseData;
		private MstType groupData = new MstType();
		private CommonMstData roleTypeData = new CommonMstData();

		public CommonMstData BaseData
		{
			get
			{
				return baseData;
			}
			set
			{
				baseData = value;
				FirePropertyChanged("BaseData");
			}
		}
		public MstType GroupData
		{
			get
			{
				return groupData;
			}
			set
			{
				groupData = value;
				FirePropertyChanged("GroupData");
			}
		}
		public CommonMstData RoleTypeData
		{
			get
			{
				return roleTypeData;
			}
			set
			{
				roleTypeData = value;
				FirePropertyChanged("RoleTypeData");
			}
		}
		public UserRoleMstData()
		{
			baseData = new CommonMstData();
		}
		public UserRoleMstData(long id, string name)
		{
			baseData = new CommonMstData(id, name);
		}
		public event PropertyChangedEventHandler PropertyChanged;
		private void FirePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				if (propertyName == "GroupData")
				{
					if (GroupData == null)
					{
						GroupData = new MstType();
					}
				}
				else if (propertyName == "RoleTypeData")
				{
					if (RoleTypeData == null)
					{
						RoleTypeData = new CommonMstData();
					}
				}
			}
		}
	}
}
