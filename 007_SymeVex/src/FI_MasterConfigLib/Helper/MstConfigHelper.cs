using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using RalsaZa.DataModels;
using RalsaZa.ToolModels;
using SyveNix.Configuration;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace FI_MasterConfigLib.Helper
{
    /// <summary>
    /// The configuration of the simple master screens (tax types, user roles, EAN and PLU). Per
    /// menu item and user role it is a Header of HeaderData rows, one for each field of the
    /// screen's wrap panel: a field is a stack panel named sp + ColumnName holding its label and
    /// its control. A row gives the caption, IsHidden, IsReadOnly, IsRequired, the default value
    /// and, for a combo, the groups it offers (GroupValue, comma separated ids). It is saved as
    /// the company screen's configuration is (ERP_InsUpd_ScreenConfiguration) and read back
    /// through USP_MstConfigHelper.
    /// </summary>
    public struct MstConfigHelper
    {
        public XElement GetScreenConfigurationData(int menuItemId, long userRoleId)
        {
            string result = new DataConnHelper().GetResultFromDataBase(OldSPNames.USP_MstConfigHelper.ToString(), ConfigurationXElement(menuItemId, userRoleId),
                OldTransTypes.GetTransactionConfigurationData.ToString());
            return string.IsNullOrEmpty(result) ? null : XElement.Parse(result);
        }

        /// <summary>
        /// Applies the rows to the fields of the panel; data is the object the fields are bound
        /// to, which takes the default values. A combo limited to groups keeps the configuration
        /// row in its Tag, which tells MastersHelper to take the combo's list as the screen's.
        /// </summary>
        public void GetMasterConfiguration(List<XElement> headerElements, object data, Panel panel)
        {
            foreach (StackPanel field in panel.Children.OfType<StackPanel>())
            {
                XElement config = headerElements.FirstOrDefault(x => (string)x.Attribute("ColumnName") == ColumnName(field));
                if (config == null || field.Children.Count < 2)
                    continue;
                TextBlock label = field.Children[0] as TextBlock;
                UIElement control = field.Children[1];
                string caption = (string)config.Attribute("Caption");
                if (label != null && !string.IsNullOrEmpty(label.Text) && !string.IsNullOrEmpty(caption))
                    label.Text = caption;
                if ((string)config.Attribute("IsHidden") == "1")
                    field.Visibility = Visibility.Collapsed;
                if ((string)config.Attribute("IsReadOnly") == "1")
                    control.IsEnabled = false;
                field.Tag = config;

                ComboBox combo = control as ComboBox;
                List<long> groupIds = ((string)config.Attribute("GroupValue") ?? string.Empty).Split(',').Where(x => x.Trim().Length > 0).Select(x => Convert.ToInt64(x)).ToList();
                if (combo != null && combo.ItemsSource is IList && groupIds.Count > 0)
                {
                    IList groups = (IList)Activator.CreateInstance(combo.ItemsSource.GetType());
                    foreach (object item in (IList)combo.ItemsSource)
                    {
                        if (groupIds.Contains(ItemId(item)))
                            groups.Add(item);
                    }
                    combo.ItemsSource = groups;
                    combo.Tag = config;
                }

                string defaultValue = (string)config.Attribute("DefaultValue");
                if (!string.IsNullOrEmpty(defaultValue))
                {
                    if (combo != null)
                    {
                        object item = combo.ItemsSource?.Cast<object>().FirstOrDefault(x => ItemId(x).ToString() == defaultValue);
                        if (item != null)
                            SetBoundValue(data, combo, ComboBox.SelectedItemProperty, item);
                    }
                    else if (control is TextBox)
                        SetBoundValue(data, control, TextBox.TextProperty, defaultValue);
                }
            }
        }

        /// <summary>
        /// False, with a message and the focus on the field, when a visible field that the
        /// configuration requires is empty.
        /// </summary>
        public bool DoUserRequiredHeaderValidation(object panel)
        {
            Panel fields = panel as Panel;
            if (fields == null)
                return true;
            foreach (StackPanel field in fields.Children.OfType<StackPanel>())
            {
                XElement config = field.Tag as XElement;
                if (config == null || (string)config.Attribute("IsRequired") != "1" || field.Visibility != Visibility.Visible || field.Children.Count < 2)
                    continue;
                UIElement control = field.Children[1];
                bool empty = control is ComboBox ? ((ComboBox)control).SelectedItem == null
                           : control is TextBox ? string.IsNullOrWhiteSpace(((TextBox)control).Text)
                           : control is DatePicker && ((DatePicker)control).SelectedDate == null;
                if (empty)
                {
                    string caption = (string)config.Attribute("Caption");
                    new MSGHelper().MessageBox(MessageType.Information, "Please enter " + (string.IsNullOrEmpty(caption) ? ColumnName(field) : caption) + ".");
                    control.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>Puts the focus on the first visible, enabled control of the panel's fields.</summary>
        public void ControlFocusApplying(Panel panel)
        {
            foreach (StackPanel field in panel.Children.OfType<StackPanel>().Where(x => x.Visibility == Visibility.Visible && x.Children.Count > 1))
            {
                if (field.Children[1].IsEnabled && field.Children[1].Focus())
                    return;
            }
        }

        /// <summary>Making a master inactive is for the administrator (and role 2) only.</summary>
        public void ValidationForInactiveMaster(MenuItem inactiveMenuItem)
        {
            if (inactiveMenuItem != null)
                inactiveMenuItem.Visibility = UserValidationHelper.ValidationForNonAdminUser() && LoginUserSessionForDataLib._userRoleId != 2 ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// The configuration window of a master screen: a row for each field of the screen as
        /// its configuration constructor lays it out (its Tag holds lists of its wrap panels),
        /// with the saved values of the user role; a combo's groups and default value are set in
        /// the group-value window. Saving replaces the role's configuration of the menu item.
        /// </summary>
        public void ConfigurationInMaster(int menuItemId, UserControl screen)
        {
            UserControl layout = Activator.CreateInstance(screen.GetType(), new object[] { true }) as UserControl;
            List<Panel> panels = (layout.Tag as List<object>)?.OfType<IEnumerable>().SelectMany(x => x.OfType<Panel>()).ToList();
            if (panels == null || panels.Count == 0)
                panels = new List<Panel> { layout.FindName("wpMaster") as Panel };
            XElement saved = GetScreenConfigurationData(menuItemId, LoginUserSessionForDataLib._userRoleId);
            List<XElement> savedRows = saved?.Elements("Header").Elements().ToList() ?? new List<XElement>();

            ObservableCollection<TransactionConfigurationBodyData> rows = new ObservableCollection<TransactionConfigurationBodyData>();
            foreach (StackPanel field in panels.Where(x => x != null).SelectMany(x => x.Children.OfType<StackPanel>()).Where(x => x.Children.Count > 1))
            {
                XElement config = savedRows.FirstOrDefault(x => (string)x.Attribute("ColumnName") == ColumnName(field));
                TransactionConfigurationBodyData row = new TransactionConfigurationBodyData
                {
                    ColumnName = ColumnName(field),
                    Caption = (string)config?.Attribute("Caption") ?? (field.Children[0] as TextBlock)?.Text,
                    TypeId = Math.Max(TypeId(field.Children[1]), TypeId(field.Children[0])),
                    IsHidden = (string)config?.Attribute("IsHidden") == "1",
                    IsReadOnly = (string)config?.Attribute("IsReadOnly") == "1",
                    IsRequired = (string)config?.Attribute("IsRequired") == "1",
                };
                row.HeaderSelectedAccountGroupsList = ((string)config?.Attribute("GroupValue") ?? string.Empty).Split(',').Where(x => x.Trim().Length > 0)
                    .Select(x => new SectionSelectionCommonMstData(Convert.ToInt64(x), string.Empty)).ToList();
                long defaultId;
                if (long.TryParse((string)config?.Attribute("DefaultValue"), out defaultId))
                    row.CommonMst = new CalveRel.Constants.CommonMstData { Id = defaultId };
                rows.Add(row);
            }

            DataGrid grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, ItemsSource = rows };
            grid.Columns.Add(new DataGridTextColumn { Header = "Column", Binding = new Binding("ColumnName"), IsReadOnly = true });
            grid.Columns.Add(new DataGridTextColumn { Header = "Caption", Binding = new Binding("Caption") });
            grid.Columns.Add(new DataGridCheckBoxColumn { Header = "Hidden", Binding = new Binding("IsHidden") });
            grid.Columns.Add(new DataGridCheckBoxColumn { Header = "Read Only", Binding = new Binding("IsReadOnly") });
            grid.Columns.Add(new DataGridCheckBoxColumn { Header = "Required", Binding = new Binding("IsRequired") });
            grid.MouseDoubleClick += (s, e) =>
            {
                TransactionConfigurationBodyData row = grid.SelectedItem as TransactionConfigurationBodyData;
                if (row != null && row.TypeId > 0)
                {
                    GroupAndDefValueConfigWindowUC groupWindow = new GroupAndDefValueConfigWindowUC(row);
                    groupWindow._cwin.ShowDialog();
                    if (groupWindow._cwin.OKClicked)
                        row.HeaderSelectedAccountGroupsList = groupWindow.currentCheckedGroupList;
                }
            };

            CustomWindow win = new CustomWindow(grid, "Save", "Cancel", "Configuration") { Width = 600, Height = 500 };
            win.ShowDialog();
            if (win.OKClicked)
            {
                XElement header = new XElement("Header", rows.Select((row, i) => new XElement("HeaderData",
                    new XAttribute("RNo", i + 1),
                    new XAttribute("ColumnName", row.ColumnName),
                    new XAttribute("TypeId", row.TypeId),
                    new XAttribute("Caption", row.Caption ?? string.Empty),
                    new XAttribute("DefaultValue", row.CommonMst != null && row.CommonMst.Id > 0 ? row.CommonMst.Id.ToString() : string.Empty),
                    new XAttribute("GroupValue", string.Join(",", row.HeaderSelectedAccountGroupsList.Select(x => x.Id))),
                    new XAttribute("IsHidden", Convert.ToInt32(row.IsHidden)),
                    new XAttribute("IsReadOnly", Convert.ToInt32(row.IsReadOnly)),
                    new XAttribute("IsRequired", Convert.ToInt32(row.IsRequired)))));
                XElement save = ConfigurationXElement(menuItemId, LoginUserSessionForDataLib._userRoleId);
                save.Add(header);
                if (string.IsNullOrEmpty(new DataConnHelper().GetResultFromDataBase(OldSPNames.ERP_InsUpd_ScreenConfiguration.ToString(), save, OldTransTypes.SC.ToString())))
                    new MSGHelper().MessageBox(MessageType.Save, "Configuration Saved Successfully");
            }
        }

        private static XElement ConfigurationXElement(int menuItemId, long userRoleId)
        {
            return new XElement("TransactionConfiguration", new XAttribute("MenuItemId", menuItemId), new XAttribute("UserRoleId", userRoleId));
        }

        /// <summary>The field's name: its stack panel's name without "sp" (spGroup gives Group).</summary>
        private static string ColumnName(StackPanel field)
        {
            return field.Name.StartsWith("sp") ? field.Name.Substring(2) : field.Name;
        }

        /// <summary>The master type a control or label names for its list (its TypeId), or 0.</summary>
        private static int TypeId(object control)
        {
            object value = control.GetType().GetProperty("TypeId")?.GetValue(control, null);
            return value is int ? (int)value : 0;
        }

        private static long ItemId(object item)
        {
            object value = item?.GetType().GetProperty("Id")?.GetValue(item, null);
            return value == null ? 0 : Convert.ToInt64(value);
        }

        /// <summary>Writes the value into data along the control's binding path (a plain property path).</summary>
        private static void SetBoundValue(object data, UIElement control, DependencyProperty property, object value)
        {
            string path = BindingOperations.GetBinding(control, property)?.Path?.Path;
            if (data == null || string.IsNullOrEmpty(path))
                return;
            object target = data;
            string[] parts = path.Split('.');
            for (int i = 0; i < parts.Length - 1 && target != null; i++)
                target = target.GetType().GetProperty(parts[i])?.GetValue(target, null);
            System.Reflection.PropertyInfo prop = target?.GetType().GetProperty(parts[parts.Length - 1]);
            if (prop != null && prop.CanWrite && prop.PropertyType.IsInstanceOfType(value))
                prop.SetValue(target, value, null);
        }
    }
}
