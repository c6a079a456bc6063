/*
 * Holds one short-key assignment row for a WPF view: a column name, key text, Alt and Ctrl flags,
 * a tab name and an FToolMstData button. Each setter raises PropertyChanged so bindings refresh.
 * Setting ColumnName or KeyValue to null is turned back into an empty string, but only while a
 * handler is attached.
 */
using TellaDex;
using JalveRio.Models;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
	public class LandevelAssignShortKeysData : INotifyPropertyChanged
	{

		public int EntityId;
		/// <summary>
		/// Alt and Ctrl flags are stored as int, not bool, and no range is enforced on them.
		/// </summary>
		private int isAltKeyDown = 0;
		private int isCtrlKeyDown = 0;
		public string ColumnName
		{
			get => columnName;
			set
			{
				columnName = value;
				OnPropertyChanged(nameof(ColumnName));
			}
		}
		public string KeyValue
		{
			get => keyValue;
			set
			{
				keyValue = value;
				OnPropertyChanged(nameof(KeyValue));
			}
		}
		public int IsAltKeyDown
		{
			get => isAltKeyDown;
			set
			{
				isAltKeyDown = value;
				OnPropertyChanged(nameof(IsAltKeyDown));
			}
		}
		public int IsCtrlKeyDown
		{
			get => isCtrlKeyDown;
			set
			{
				isCtrlKeyDown = value;
				OnPropertyChanged(nameof(IsCtrlKeyDown));
			}
		}

		public string TabName
		{
			get => tabName;
			set
			{
				tabName = value;
				OnPropertyChanged(nameof(TabName));
			}
		}

		public FToolMstData Button
		{
			get => buttonName;
			set
			{
				buttonName = value;
				OnPropertyChanged(nameof(Button));
			}
		}


		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				if (!string.IsNullOrEmpty(propertyName))
				{
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					// The reset runs after notifying, so listeners first see null and then a
					// second notification carrying the empty string. With no subscriber this block
					// is never reached and null stays.
					if ((propertyName.Equals("ColumnName")) && (this.ColumnName == null))
					{
						this.ColumnName = string.Empty;
					}
					if ((propertyName.Equals("KeyValue")) && (this.KeyValue == null))
					{
						this.KeyValue = string.Empty;
					}
				}
		}

		private string columnName = string.Empty;
		private string keyValue = string.Empty;
		private string tabName = string.Empty;
		private FToolMstData buttonName = new FToolMstData();
	}
}
