/*
 * Lets the signed-in user choose which menu items belong in their quick menu and give each one a
 * dashboard block, then saves or clears those choices in the FQuickMenu table. On construction it
 * fills BlockNameList from FusilDBBlocks and builds bodySourcelist from the session's menu items,
 * marking the ones this user has already saved. The grid's combo box editors take BlockNameList
 * through PART_Editor_Loaded. The Add button rewrites the user's rows as a delete followed by
 * inserts for every selected entry, while Clear only deletes. Creating a block first checks
 * whether the name exists, then inserts it and reloads BlockNameList in place.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Interaction logic for QuickMenuWinUC.xaml
    /// </summary>
    public partial class QuickMenuWinUC
    {
        /// <summary>
        /// Rows shown in qmgridControl; each row's Selected flag (1 or 0) and BlockName are what
        /// QuickMenuAddProcess writes back.
        /// </summary>
        public ObservableCollection<QuickMenuData> bodySourcelist;
        /// <summary>
        /// Refilled in place rather than replaced, because each combo box editor keeps this same
        /// instance as its ItemsSource.
        /// </summary>
        public ObservableCollection<string> BlockNameList;
        MSGHelper _msgh;
        #region Constructor.
        public QuickMenuWinUC()
        {
            InitializeComponent();
            BlockNameList = new ObservableCollection<string>();
            GetBlockNameList();
            DataContext = this;
            bodySourcelist = new ObservableCollection<QuickMenuData>();
            GetQuickMenuData();
            qmgridControl.ItemsSource = bodySourcelist;
        }
        #endregion

        #region Methods
        private void GetBlockNameList()
        {
            BlockNameList.Clear();
            // The Name alias is the column read when filling the list.
            string SearchQuery = "select distinct BlockName as Name  From dbo.FusilDBBlocks";
            var PendingResult = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(SearchQuery);
            // A null result leaves the list empty.
            if (PendingResult != null)
            {
                for (int i = 0; i < PendingResult.Rows.Count; i++)
                {
                    BlockNameList.Add(PendingResult.Rows[i]["Name"].ToString());
                }
            }
        }
        private void GetQuickMenuData()
        {
            bodySourcelist.Clear();
            // Only items with a MenuItemTypeId above zero are offered; items of type zero or below
            // never reach the grid.
            List<FusilMenuItemData> menuItemList = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemTypeId > 0).ToList();
            // Reads the rows of every user; the match to the current user is made in memory for
            // each menu item below.
            string QuickMenuQry = @"Select a.MenuItemId as MenuItemId,
a.UserId as UserId,
dbo.MenuItemName(a.MenuItemId) as Menu,
dbo.MenuItemName(dbo.GetModule(a.MenuItemId)) as SubModule,BlockName as BlockName
from dbo.FQuickMenu a ";
            var getMenuItemData = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(QuickMenuQry);
            if(menuItemList != null && menuItemList.Count > 0)
            {
                for (int i = 0; i < menuItemList.Count; i++)
                {
                    QuickMenuData menuItemData = new QuickMenuData();
                    menuItemData.Module = menuItemList[i].Module;
                    menuItemData.SubModule = menuItemList[i].SubModule;
                    menuItemData.Menu = menuItemList[i].MenuItemName;
                    menuItemData.MenuItemId = menuItemList[i].MenuItemId;
                    // Type ids other than Masters, Transactions and Reports leave MenuType unset.
                    if (menuItemList[i].MenuItemTypeId == (int)MenuItemTypeId.Masters)
                    {
                        menuItemData.MenuType = "Masters";
                    }
                    else if (menuItemList[i].MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                    {
                        menuItemData.MenuType = "Transactions";
                    }
                    else if (menuItemList[i].MenuItemTypeId == (int)MenuItemTypeId.Reports)
                    {
                        menuItemData.MenuType = "Reports";
                    }
                    if(getMenuItemData != null && getMenuItemData.Rows.Count > 0)
                    {
                        // Both ids are compared as strings, and the first match wins, so duplicate
                        // rows for one user and item count once. For example, a saved row for user
                        // 5 and item 12 gives item 12 Selected = 1 and that row's BlockName.
                        var SelectedRows = getMenuItemData.AsEnumerable().Where(x => x["UserId"].ToString().Equals(CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString()) && x["MenuItemId"].ToString().Equals(menuItemList[i].MenuItemId.ToString())).FirstOrDefault();
                        if(SelectedRows != null)
                        {
                            menuItemData.Selected = 1;
                            if (SelectedRows.Table.Columns.Contains("BlockName"))
                            {
                                menuItemData.BlockName = SelectedRows["BlockName"].ToString();
                            }
                        }
                        else
                        {
                            menuItemData.Selected = 0;
                        }
                    }
                    else
                    {
                        // With no saved rows at all, every item starts unselected.
                        menuItemData.Selected = 0;
                    }
                    bodySourcelist.Add(menuItemData);
                }
            }
        }
        private void QuickMenuAddProcess()
        {
            TellaDex.Helpers.PrepareQueryHelper prepareQueryHelper = new TellaDex.Helpers.PrepareQueryHelper();
            StringBuilder QuickMenuQuery = new StringBuilder();
            
            // The delete comes first so the inserts replace the user's saved set rather than
            // adding to it; both go to the database as one batch in a single call.
            QuickMenuQuery.AppendLine(" Delete from dbo.FQuickMenu where UserId =" + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString());
            List<Dictionary<string,object>> QuickMenuColumnValueList = new List<Dictionary<string, object>>();
            if(bodySourcelist != null && bodySourcelist.Count > 0)
            {
                for (int i = 0; i < bodySourcelist.Count; i++)
                {
                    // Only rows flagged 1 are written; a row with any other Selected value is
                    // dropped from the saved set.
                    if (bodySourcelist[i].Selected.Equals(1))
                    {
                        Dictionary<string, object> columnValue = new Dictionary<string, object>
                        {
                          { "MenuItemId",bodySourcelist[i].MenuItemId },
                          { "UserId",CalroVio.Enums.LoginUserSessionForDataLib._userId },
                          { "BlockName",prepareQueryHelper.GetStringValueForPostingNew(bodySourcelist[i].BlockName)}
                        };
                        QuickMenuColumnValueList.Add(columnValue);
                    }                    
                }
                // Runs whenever the grid has rows, even when none are selected, passing an empty
                // list in that case.
                QuickMenuQuery.AppendLine(prepareQueryHelper.PrepareInsertQueryForCollection(FTables.FQuickMenu.ToString(), QuickMenuColumnValueList));
            }
            if (!string.IsNullOrEmpty(QuickMenuQuery.ToString()))
            {
                var result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(QuickMenuQuery.ToString());
                // An empty result string is taken as success; any other result shows no message.
                if(string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Info, "Quick Menu added successfully.");
                }
            }
        }
        private void ClearQuickMenuProcess()
        {
            StringBuilder QuickMenuQuery = new StringBuilder();
            // Removes all of the current user's quick menu rows; the block definitions in
            // FusilDBBlocks are left untouched.
            QuickMenuQuery.AppendLine(" Delete from dbo.FQuickMenu where UserId =" + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString());
            if (!string.IsNullOrEmpty(QuickMenuQuery.ToString()))
            {
                var result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(QuickMenuQuery.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Info, "Quick Menu cleared successfully.");
                }
            }
        }
        #endregion

        #region GridControlMethods
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            QuickMenuAddProcess();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearQuickMenuProcess();
        }


        private void btnCreateBlock_Click(object sender, RoutedEventArgs e)
        {
            BlockNameSaveProcess();
        }

        private void BlockNameSaveProcess()
        {
            // Text made only of spaces passes this check.
            if (txtcreateBlockName.Text != null && !string.IsNullOrEmpty(txtcreateBlockName.Text))
            {
                // CheckBlockExists returns true when the name is free, so the insert runs only for
                // a name not yet stored.
                if (CheckBlockExists())
                {
                    // Single quotes are doubled so the name stays inside the SQL literal, for
                    // example Sales'Q1 becomes Sales''Q1.
                    string SaveBlockNameQry = "Insert Into dbo.FusilDBBlocks(BlockName) Values ('" + txtcreateBlockName.Text.Replace("'", "''") + "')";
                    string msg = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(SaveBlockNameQry);
                    if (string.IsNullOrEmpty(msg))
                    {
                        _msgh.MessageBox(MessageType.Info, "New Dashboard Block Created Succesfully.");
                        // The text box is cleared and the list reloaded only when the insert
                        // reports no message.
                        txtcreateBlockName.Text = string.Empty;
                        GetBlockNameList();
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Info, "Please Enter Block Name.");
            }
        }

        private bool CheckBlockExists()
        {
            // The batch returns 1 when a matching block exists and 0 otherwise; because LIKE is
            // used, a % or _ in the typed name acts as a wildcard.
            string str = "if exists(select BlockName From dbo.FusilDBBlocks where BlockName like ('" + txtcreateBlockName.Text.Replace("'", "''") + "'))\r\nBegin\r\nselect 1\r\nend\r\nelse\r\nbegin\r\nselect 0\r\nend";
            string BlockExist = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(str);
            if (!string.IsNullOrEmpty(BlockExist))
            {
                // Only the exact string "1" blocks creation; an empty or any other result counts
                // as not existing.
                if (BlockExist.Equals("1"))
                {
                    _msgh.MessageBox(MessageType.Info, "Dashboard Block Already Exist.");
                    return false;
                }
            }
            return true;
        }

        private void PART_Editor_Loaded(object sender, RoutedEventArgs e)
        {
            // Editors of other types are left alone; each combo box editor that loads is pointed
            // at the shared BlockNameList.
            if (sender is DevExpress.Xpf.Editors.ComboBoxEdit comboBox)
            {

                comboBox.ItemsSource = BlockNameList;
            }

        }
        #endregion
    }
}
