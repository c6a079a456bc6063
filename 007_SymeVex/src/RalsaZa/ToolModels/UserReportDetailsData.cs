/*
 * Holds bindable models for user-defined reports. UserReportDetailsData carries the settings of
 * one report entry: module and submodule, menu item and caption, position, tree view keys, query
 * or stored procedure, linked report and flags. EditUserReportData and CopyUserReportData each
 * wrap a single selected MstType. In each class a setter stores its value and calls
 * OnPropertyChanged, which raises PropertyChanged. For some property names it then replaces a null
 * object with a new empty instance by assigning through the setter again, which fires a second
 * notification and stops because the new value is not null.
 */
using System.ComponentModel;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace RalsaZa.ToolModels
{
	public class UserReportDetailsData : INotifyPropertyChanged
	{
		/// <summary>
		/// Starts with an empty handler, so the null test in OnPropertyChanged passes even with no
		/// subscribers. The normalization there therefore runs whether or not anything is bound.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged = delegate { };

		public UserReportDetailsData()
		{ }

		private MstType module = new MstType();
        public MstType Module
		{
			get
			{
				return module;
			}
			set
			{
				module = value;
				OnPropertyChanged("Module");
			}
		}

		private CommonMstData menuItem = new CommonMstData();
		public CommonMstData MenuItem
		{
			get
			{
				return menuItem;
			}
			set
			{
				menuItem = value;
				OnPropertyChanged("MenuItem");
			}
		}

		private string menuItemCaption = string.Empty;
		public string MenuItemCaption
		{
			get
			{
				return menuItemCaption;
			}
			set
			{
				menuItemCaption = value;
				OnPropertyChanged("MenuItemCaption");
			}
		}

		private MstType subModule = new MstType();
		public MstType SubModule
		{
			get
			{
				return subModule;
			}
			set
			{
				subModule = value;
				OnPropertyChanged("SubModule");
			}
		}

		/// <summary>
		/// Stored as given; nothing here checks it against other entries.
		/// </summary>
		private int position;
		public int Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
				OnPropertyChanged("Position");
			}
		}

		private int existingReportMenuItemId;
		public int ExistingReportMenuItemId
		{
			get
			{
				return existingReportMenuItemId;
			}
			set
			{
				existingReportMenuItemId = value;
				OnPropertyChanged("ExistingReportMenuItemId");
			}
		}

		private int useExistingTransactionId;
		public int UseExistingTransactionId
		{
			get
			{
				return useExistingTransactionId;
			}
			set
			{
				useExistingTransactionId = value;
				OnPropertyChanged("UseExistingTransactionId");
			}
		}

		private int requiredTreeView;
		public int RequiredTreeView
		{
			get
			{
				return requiredTreeView;
			}
			set
			{
				requiredTreeView = value;
				OnPropertyChanged("RequiredTreeView");
			}
		}

		private string treeKeyName = string.Empty;
		public string TreeKeyName
		{
			get
			{
				return treeKeyName;
			}
			set
			{
				treeKeyName = value;
				OnPropertyChanged("TreeKeyName");
			}
		}

		private string treeParentName = string.Empty;
		public string TreeParentName
		{
			get
			{
				return treeParentName;
			}
			set
			{
				treeParentName = value;
				OnPropertyChanged("TreeParentName");
			}
		}

		/// <summary>
		/// A string defaulting to "0", unlike the int-typed UseExistingTransactionId, so code that
		/// treats it as a number has to parse it.
		/// </summary>
		private string existingTransactionId = "0";
		public string ExistingTransactionId
		{
			get
			{
				return existingTransactionId;
			}
			set
			{
				existingTransactionId = value;
				OnPropertyChanged("ExistingTransactionId");
			}
		}

		private string query = string.Empty;
		public string Query
		{
			get
			{
				return query;
			}
			set
			{
				query = value;
				OnPropertyChanged("Query");
			}
		}

		private LandevelMenuItemData report = new LandevelMenuItemData();
		public LandevelMenuItemData Report
		{
			get
			{
				return report;
			}
			set
			{
				report = value;
				OnPropertyChanged("Report");
			}
		}

		private MstType reportModule = new MstType();
		public MstType ReportModule
		{
			get
			{
				return reportModule;
			}
			set
			{
				reportModule = value;
				OnPropertyChanged("ReportModule");
			}
		}

		private MstType reportSubModule = new MstType();
		public MstType ReportSubModule
		{
			get
			{
				return reportSubModule;
			}
			set
			{
				reportSubModule = value;
				OnPropertyChanged("ReportSubModule");
			}
		}

		/// <summary>
		/// A public field, not a property, and separate from Report. Assigning it raises no
		/// notification, and OnPropertyChanged never touches it.
		/// </summary>
		public LandevelMenuItemData ReportData = new LandevelMenuItemData();

		private int useExistingReport;
		public int UseExistingReport
		{
			get
			{
				return useExistingReport;
			}
			set
			{
				useExistingReport = value;
				OnPropertyChanged("UseExistingReport");
			}
		}

		private string textReport = string.Empty;
		public string TextReport
		{
			get
			{
				return textReport;
			}
			set
			{
				textReport = value;
				OnPropertyChanged("TextReport");
			}
		}

		private string reports = string.Empty;
		public string Reports
		{
			get
			{
				return reports;
			}
			set
			{
				reports = value;
				OnPropertyChanged("Reports");

			}
		}

		private string sPName = string.Empty;
		public string SPName
		{
			get
			{
				return sPName;
			}
			set
			{
				sPName = value;

				OnPropertyChanged("SPName");
			}
		}

		/// <summary>
		/// UseSP and IsHidden, like the other flag-like members here, are ints and are not
		/// range-checked.
		/// </summary>
		int useSP;
		public int UseSP
		{
			get
			{
				return useSP;
			}
			set
			{
				useSP = value;
				OnPropertyChanged("UseSP");
			}
		}

		int isHidden;
		public int IsHidden
		{
			get
			{
				return isHidden;
			}
			set
			{
				isHidden = value;
				OnPropertyChanged("IsHidden");
			}
		}

		#region PropertyChanged methods

		/// <summary>
		/// Each branch compares the name with a literal, so a misspelled name in a setter skips
		/// both the binding update and its null replacement.
		/// </summary>
		private void OnPropertyChanged(string PropertyName)
		{
			if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
				if (PropertyName.Equals("Module"))
				{
					if (Module == null)
					{
						Module = new MstType();
					}
				}
				else if (PropertyName.Equals("SubModule"))
				{
					if (SubModule == null)
					{
						SubModule = new MstType();
					}
				}
				else if (PropertyName.Equals("ReportModule"))
				{
					if (ReportModule == null)
					{
						ReportModule = new MstType();
					}
				}
				else if (PropertyName.Equals("ReportSubModule"))
				{
					if (ReportSubModule == null)
					{
						ReportSubModule = new MstType();
					}
				}
				else if (PropertyName.Equals("Report"))
				{
					if (Report == null)
					{
						Report = new LandevelMenuItemData();
					}
				}
				else if (PropertyName.Equals("RequiredTreeView"))
				{
					if (RequiredTreeView == 0)
					{
						TreeKeyName = string.Empty;
						treeParentName = string.Empty;
					}
				}

			}
		}

		#endregion
	}

	/// <summary>
	/// Wraps one MstType for a report being edited. A null UserReport is turned back into a new
	/// empty MstType only when a handler is attached, because this event has no default handler.
	/// </summary>
	public class EditUserReportData : INotifyPropertyChanged
	{
		#region Fields

		private MstType userReport = new MstType();

		#endregion
		#region Constructor

		public EditUserReportData()
		{
		}

		#endregion

		#region Properties

		public MstType UserReport
		{
			get
			{
				return userReport;
			}
			set
			{
				userReport = value;
				OnPropertyChanged("UserReport");
			}
		}

		#endregion

		#region PropertyChanged methods

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string PropertyName)
		{
			if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
				if (PropertyName.Equals("UserReport"))
				{
					if (UserReport == null)
					{
						UserReport = new MstType();
					}
				}
			}
		}
		#endregion
	}
	/// <summary>
	/// Same shape as EditUserReportData, for the report chosen as a copy source. A null CopyReport
	/// is replaced only while a handler is attached.
	/// </summary>
	public class CopyUserReportData : INotifyPropertyChanged
	{
		#region Fields

		private MstType copyReport = new MstType();

		#endregion
		#region Constructor

		public CopyUserReportData()
		{
		}

		#endregion

		#region Properties

		public MstType CopyReport
		{
			get
			{
				return copyReport;
			}
			set
			{
				copyReport = value;
				OnPropertyChanged("CopyReport");
			}
		}

		#endregion

		#region PropertyChanged methods

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string PropertyName)
		{
			if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
				if (PropertyName.Equals("CopyReport"))
				{
					if (CopyReport == null)
					{
						CopyReport = new MstType();
					}
				}
			}
		}
		#endregion
	}

}
