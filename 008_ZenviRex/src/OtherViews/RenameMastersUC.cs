/*
 * Builds a two-field form in code, with a current-name field and a new-name field in one vertical
 * header section, and shows it modally. The close is accepted only when a non-blank new name was
 * entered. Nothing is saved here; the entered name stays in _configData for the caller to read
 * once the constructor returns.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Views;

namespace ZenviRex.OtherViews
{
    /// <summary>
    /// The rename dialog of ModifyGroupsUC: shows the current name and takes the new one. The
    /// constructor shows it modally; after it returns, _win.OKClicked tells whether a new name was
    /// given (in _configData._headerData's "NewName"). The caller renames the master.
    /// </summary>
    public class RenameMastersUC : IMstInterfaces
    {
        public FMstFeaturesData _configData;
        public CustomWindow _win;
        private LandevelMstDesigner _dh;

        public RenameMastersUC(string name)
        {
            _configData = new FMstFeaturesData(0);
            _dh = new LandevelMstDesigner(this);
            // The section is described to the designer as data: one column, vertical orientation
            // and address HFCF.
            MstHFD header = new MstHFD((int)FTabRowDefinitions.Zero);
            header.RowDefinitions = (int)FTabRowDefinitions.Zero;
            header.ColumnDefinitions = (int)FTabColumnDefinitions.One;
            header.address = FTabs.HFCF.ToString();
            header.TabItemName = "Rename";
            header.WPOrientation = Orientation.Vertical;
            header.SPMargin = new Thickness(5);
            // Both fields are created with header.address so the designer places them in this
            // section; their numbers 1 and 2 give their order.
            _configData.HeaderColsList.Add(new FIMstCurrentName(1, header.address).colData);
            _configData.HeaderColsList.Add(new FIMstNewName(2, header.address).colData);
            _configData.HfdList.Add(header);
            this.Content = _dh.MstDesignProcess(_configData);
            // The current name is assigned after MstDesignProcess has built the form from the
            // column list.
            _configData._headerData.AssignKeyValue("CurrentName", name);
            this.Loaded += (s, e) => new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());

            _win = new CustomWindow(this, "Rename", "Cancel", "Rename Master");
            _win.SizeToContent = SizeToContent.WidthAndHeight;
            _win._ButtonOkClickEvent += Win_ButtonOkClickEvent;
            _win.ShowDialog();
        }

        private void Win_ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            string newName = _configData._headerData.GetStringTValue("NewName");
            // A name made only of spaces is refused, e.g. "   " trims to length 0, and the dialog
            // stays open.
            if (string.IsNullOrEmpty(newName) || newName.Trim().Length == 0)
            {
                new MSGHelper().MessageBox(MessageType.Error, "Please enter New Name.");
                return;
            }
            // The name is accepted untrimmed, so the caller receives it exactly as typed.
            _win.OKClicked = true;
            _win.Close();
        }
    }
}
