/*
 * Holds one editable row of member, operator, two values and a color as strings, for data binding
 * in a window. Each setter except DisplayColor stores the value and then raises PropertyChanged
 * with that property's name, so bound controls refresh.
 */
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using CalroVio;
using TellaDex;
using System.ComponentModel;
using System.Printing;
using System.Windows;

namespace GarbeVik.Helpers
{
	public class ReportColumnsAssigningWindowData : INotifyPropertyChanged
	{
		#region Fields

		/// <summary>
		/// All fields start as empty strings, so getters return empty rather than null until set.
		/// </summary>
		private string member = string.Empty;
		private string _operator = string.Empty;
		private string value1 = string.Empty;
		private string value2 = string.Empty;
		private string color = string.Empty;
		private string displayColor = string.Empty;

		public string Member
		{
			get { return member; }
			set
			{
				member = value;
				FirePropertyChanges("Member");
			}
		}

		public string Operator
		{
			get { return _operator; }
			set
			{
				_operator = value;
				FirePropertyChanges("Operator");
			}
		}

		public string Value1
		{
			get { return value1; }
			set
			{
				value1 = value;
				FirePropertyChanges("Value1");
			}

		}

		public string Value2
		{
			get { return value2; }
			set
			{
				value2 = value;
				FirePropertyChanges("Value2");
			}
		}

		public string Color
		{
			get { return color; }
			set
			{
				color = value;
				FirePropertyChanges("Color");
			}

		}

		public string DisplayColor
		{
			get { return displayColor; }
			set
			{
				// No change notification is raised here, so bindings see a new DisplayColor only
				// when they read it again.
				displayColor = value;
			}
		}
		#endregion

		#region Methods

		public event PropertyChangedEventHandler PropertyChanged;

		private void FirePropertyChanges(string propertyName)
		{
			// Nothing is raised when no handler is attached or the name is null or empty.
			if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
