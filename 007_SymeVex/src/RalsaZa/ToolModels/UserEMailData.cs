/*
 * Holds one e-mail setup as a bindable model: server, port, sender, credentials, recipients,
 * subject, body, a linked report and some flags. Every setter except UserId stores the value and
 * then calls FirePropertyChanged. That method raises PropertyChanged with the property's name, but
 * only when a handler is attached. Nothing here validates or normalizes values, so null, empty and
 * out-of-range values are kept as given.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
	public class UserEMailData : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public UserEMailData()
		{
		}

		private string mailreport = string.Empty;
		public string MailReport
		{
			get
			{
				return mailreport;
			}
			set
			{
				mailreport = value;
				FirePropertyChanged("MailReport");
			}
		}

		private string smtp = string.Empty;
		public string SMTP
		{
			get
			{
				return smtp;
			}
			set
			{
				smtp = value;
				FirePropertyChanged("SMTP");
			}
		}

		private int portNo;
		public int PortNo
		{
			get
			{
				return portNo;
			}
			set
			{
				portNo = value;
				FirePropertyChanged("PortNo");
			}
		}

		private string from = string.Empty;
		public string From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
				FirePropertyChanged("From");
			}
		}

		private string password = string.Empty;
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

		private string to = string.Empty;
		public string To
		{
			get
			{
				return to;
			}
			set
			{
				to = value;
				FirePropertyChanged("To");
			}
		}

		private string cc = string.Empty;
		public string Cc
		{
			get
			{
				return cc;
			}
			set
			{
				cc = value;
				FirePropertyChanged("Cc");
			}
		}

		private string bcc = string.Empty;
		public string Bcc
		{
			get
			{
				return bcc;
			}
			set
			{
				bcc = value;
				FirePropertyChanged("Bcc");
			}
		}

		private string subject = string.Empty;
		public string Subject
		{
			get
			{
				return subject;
			}
			set
			{
				subject = value;
				FirePropertyChanged("Subject");
			}
		}

		private string body = string.Empty;
		public string Body
		{
			get
			{
				return body;
			}
			set
			{
				body = value;
				FirePropertyChanged("Body");
			}
		}

		/// <summary>
		/// Backing field for Module, whose property is declared further down, after UserId.
		/// </summary>
		private string module = string.Empty;
		/// <summary>
		/// This is an int rather than a bool, and the class does not limit it to any range.
		/// </summary>
		public int IsBulkEmail
		{
			get
			{
				return isBulkEmail;
			}
			set
			{
				isBulkEmail = value;
				FirePropertyChanged("IsBulkEmail");
			}
		}
		private int isBulkEmail;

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
				FirePropertyChanged("Report");
			}
		}

		public bool Select
		{
			get
			{
				return select;
			}
			set
			{
				select = value;
				FirePropertyChanged("Select");
			}
		}
		private bool select;

		private long userId;
		public long UserId
		{
			get
			{
				return userId;
			}
			// This setter raises no PropertyChanged, so views bound to UserId do not refresh when
			// it is assigned after binding.
			set
			{
				userId = value;
			}
		}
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

		/// <summary>
		/// Does nothing when no handler is attached or the name is null or empty. Names are passed
		/// as literals, so each must match its property name exactly for bindings to pick up the
		/// change.
		/// </summary>
		private void FirePropertyChanged(string PropertyName)
		{
			if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
			}
		}
	}
}
