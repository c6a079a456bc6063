/*
 * Bindable model of a user master record: a shared base record, role, branch, configuration role,
 * discount limit, voucher series text, system code and applicable branches. Setters store the
 * value and call FirePropertyChanged. After raising the event, that method repairs some values by
 * assigning through the property again: a null BaseData or ConfigRole becomes a new CommonMstData,
 * and a MaxDiscountRate above 100 is reset to zero. These repairs happen only while a
 * PropertyChanged handler is attached, because they sit inside the subscriber check.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using RalsaZa.DataModels;

namespace RalsaZa.ToolModels
{
	public class UserMstData : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Not initialized here, but each constructor creates it, so it is not null right after
		/// construction.
		/// </summary>
		private CommonMstData baseData;
		private int userCodeId;
		private string password = string.Empty;
		private CommonMstData userRole = new CommonMstData();
		private decimal maxDiscountRate;
		private string voucherSeriesText = string.Empty;
		private ObservableCollection<UserRoleApplicableBranchesData> appBranchesDataSource = new ObservableCollection<UserRoleApplicableBranchesData>();
		private string sysCode = string.Empty;
		private CommonMstData branches = new CommonMstData();
		private CommonMstData configRole = new CommonMstData();
		
		public CommonMstData Branches
		{
			get
			{
				return branches;
			}
			set
			{
				branches = value;
				FirePropertyChanged("Branches");
			}
		}
		public CommonMstData ConfigRole
		{
			get
			{
				return configRole;
			}
			set
			{
				configRole = value;
				FirePropertyChanged("ConfigRole");
			}
		}

		public int UserCodeId
		{
			get
			{
				return userCodeId;
			}
			set
			{
				userCodeId = value;
				FirePropertyChanged("UserCodeId");
			}
		}
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
				FirePropertyChanged("Password");
			}
		}
		public string VoucherSeriesText
		{
			get
			{
				return voucherSeriesText;
			}
			set
			{
				voucherSeriesText = value;
				FirePropertyChanged("VoucherSeriesText");
			}
		}
		public CommonMstData UserRole
		{
			get
			{
				return userRole;
			}
			set
			{
				userRole = value;
				FirePropertyChanged("UserRole");
			}
		}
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
		public UserMstData()
		{
			baseData = new CommonMstData();
		}
		public UserMstData(long id, string name)
		{
			baseData = new CommonMstData(id, name);
		}
		/// <summary>
		/// A repair re-enters a setter, so listeners receive two notifications. The second call
		/// stops because the new value no longer meets the repair condition.
		/// </summary>
		private void FirePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				if (propertyName == "BaseData")
				{
					if (BaseData == null)
					{
						BaseData = new CommonMstData();
					}
				}
				else if (propertyName == "ConfigRole")
				{
					if (ConfigRole == null)
					{
						ConfigRole = new CommonMstData();
					}
				}
				else if (propertyName.Equals("MaxDiscountRate") && MaxDiscountRate != decimal.Zero && MaxDiscountRate > 100)
				{
					MaxDiscountRate = decimal.Zero;
				}
			}
		}
		public decimal MaxDiscountRate
		{
			get
			{
				return maxDiscountRate;
			}
			set
			{
				maxDiscountRate = value;
				FirePropertyChanged("MaxDiscountRate");
			}
		}
		public string SysCode
		{
			get
			{
				return sysCode;
			}
			set
			{
				sysCode = value;
				FirePropertyChanged("SysCode");
			}
		}
		public ObservableCollection<UserRoleApplicableBranchesData> AppBranchesDataSource
		{
			get
			{
				return appBranchesDataSource;
			}
			// This setter raises no notification, and a null collection is stored as given.
			set
			{
				appBranchesDataSource = value;
			}
		}
	}
}
