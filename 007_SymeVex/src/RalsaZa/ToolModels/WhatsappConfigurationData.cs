/*
 * Bindable model of one messaging setup: module name, linked transaction menu item, message text,
 * recipient number and image path. Setters store the value and call FirePropertyChanged, which
 * raises the event. When a handler is attached, it then turns a null Transaction into a new
 * LandevelMenuItemData and a null Module into an empty string by assigning again.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.ComponentModel;
namespace RalsaZa.ToolModels
{
	public class WhatsappConfigurationData : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public WhatsappConfigurationData()
		{
			
		}	
		private string module = string.Empty;
		public string Module
		{
			get
			{
				return module;
			}
			set
			{
				module = value;
				FirePropertyChanged("Module");				
			}
		}

		private LandevelMenuItemData transaction = new LandevelMenuItemData();
		public LandevelMenuItemData Transaction
		{
			get
			{
				return transaction;
			}
			set
			{
				transaction = value;
				FirePropertyChanged("Transaction");
			}
		}

		private string message = string.Empty;
		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
				FirePropertyChanged("Message");
			}
		}
		/// <summary>
		/// Starts as a fixed token rather than empty, so a new instance already has a non-empty
		/// recipient value.
		/// </summary>
		private string tomobileNo = "@@#CustMobileNo@@#";
		public string ToMobileNo
		{
			get
			{
				return tomobileNo;
			}
			set
			{
				tomobileNo = value;
				FirePropertyChanged("ToMobileNo");
			}

		}
		private string imagePath = string.Empty;
		public string ImagePath
		{
			get
			{
				return imagePath;
			}
			set
			{
				imagePath = value;
				FirePropertyChanged("ImagePath");
			}
		}
		

		private void FirePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				if (propertyName.Equals("Transaction"))
				{
					if (Transaction == null)
					{
						Transaction = new LandevelMenuItemData();
					}
				}
				else if (propertyName.Equals("Module"))
				{
					if (Module == null)
					{
						Module = string.Empty;
					}
				}
			}
		}
	}
}
