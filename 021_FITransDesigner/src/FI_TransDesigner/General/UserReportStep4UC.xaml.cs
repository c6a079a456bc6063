/*
 * Wizard step where the report's place in the menu is chosen. The constructor fills
 * _headerData.reportModulesList with menu entries under parent 3 and binds the module combo.
 * Picking a module loads its child menu entries into reportsubModuleslist for the sub-module
 * combo. Both lists live on the shared wizard data, where UserReportStep0UC uses them to match a
 * saved report's module and sub-module. Text typed into the name box is limited to letters and
 * digits.
 */
using BelveLin.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace FI_TransDesigner.General
{
    /// <summary>
    /// Interaction logic for UserReportStep4UC.xaml
    /// </summary>
    public partial class UserReportStep4UC : UserControl
    {
        #region Properties
        UserReportWizardData _headerData;
        #endregion Properties
        public UserReportStep4UC(UserReportWizardData headerData, UserReportWizardControl wizardControl)
        {
            InitializeComponent();
            wpheader.DataContext = headerData;
            comboReportModule.SelectionChanged += ComboReportModule_SelectionChanged;
            _headerData = headerData;
            _headerData.reportModulesList = GetModulesList();
            comboReportModule.ItemsSource = _headerData.reportModulesList;
        }

        private List<MstType> GetModulesList()
        {
            return GetModulesListByMenuItemParentId(3);
        }
        public List<MstType> GetModulesListByMenuItemParentId(long menuItemParentId)
        {
            List<MstType> typelist = new List<MstType>();
            var query = @" select * from dbo.Menu where  MenuItemParentId = " + menuItemParentId.ToString();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MstType descmodel = new MstType();
                    // The value is unboxed as int and then widened, so the MenuItemId column must
                    // hold an int; the two string casts likewise need non-null text.
                    descmodel.Id = (long)(int)dt.Rows[i]["MenuItemId"];
                    descmodel.Name = (string)dt.Rows[i]["MenuItemName"];
                    string module = (string)dt.Rows[i]["Module"];
                    // Entries with an Id above 35000 are always listed. Others are listed only
                    // when their Module text is in LoginUserSession._AppConfigModulesList, so Id
                    // 120 with Module "Sales" appears only if that list holds "Sales".
                    if (descmodel.Id > 35000)
                    {
                        typelist.Add(descmodel);
                    }
                    else
                    {
                        var fdata = LoginUserSession._AppConfigModulesList.Where(x => x.Equals(module)).ToList();
                        if (fdata != null && fdata.Count > 0)
                        {
                            typelist.Add(descmodel);
                        }
                    }
                }
            }
            return typelist;
        }

        private void ComboReportModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Without a chosen module the sub-module choice is cleared, while the previous
            // sub-module list stays bound.
            if (_headerData.ReportModule != null && _headerData.ReportModule.Id > 0)
            {
                _headerData.reportsubModuleslist = GetSubModulesList();
                comboReportSubModule.ItemsSource = _headerData.reportsubModuleslist;
            }
            else
                _headerData.ReportSubModule = null;
        }

        private List<MstType> GetSubModulesList()
        {
            List<MstType> menulist = new List<MstType>();
            // FOR XML RAW returns one MenuData element per child entry with MenuItemTypeId 0,
            // under a Menu root, each carrying MenuItemId and MenuItemName as attributes.
            var query = @"select * from dbo.Menu where MenuItemParentId = " + _headerData.ReportModule.Id.ToString() + "and MenuItemTypeId = 0 For xml Raw('MenuData'),Root('Menu')";
            string xmldata = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(xmldata))
            {
                XElement menuElement = XElement.Parse(xmldata);
                foreach (var item in menuElement.Elements())
                {
                    MstType mendata = GetMstTypeData(item);
                    menulist.Add(mendata);
                }
            }
            // With no children, the module itself becomes the only sub-module, so the list is
            // never empty.
            if (menulist.Count() == 0)
            {
                menulist.Add( _headerData.ReportModule);
            }
            return menulist;
        }

        private MstType GetMstTypeData(XElement dataXEle)
        {
            MstType mdata = new MstType()
            {
                Id = Convert.ToInt32(dataXEle.Attribute("MenuItemId").Value),
                Name = dataXEle.Attribute("MenuItemName").Value,
            };

            return mdata;
        }

        private void txtColumnName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text; any character that is not a letter
            // or digit rejects the whole input, so "a_" is refused while "a1" passes.
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }

        private bool AllAreValidLettersNumericValues(string text)
        {
            foreach (var ch in text)
            {
                if (!(char.IsLetterOrDigit(ch)))
                {
                    return false;
                }
            }
            return true;
        }
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
