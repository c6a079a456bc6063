/*
 * A user control that builds its markup-defined UI on construction and gives callers the current
 * session's menu items whose type is Transactions.
 */
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace FI_TransDesigner.Configuration
{
    /// <summary>
    /// Interaction logic for TransSaveAsConfigurationUC.xaml
    /// </summary>
    public partial class TransSaveAsConfigurationUC : UserControl
    {
        public TransSaveAsConfigurationUC()
        {
            InitializeComponent();
        }

        public List<FusilMenuItemData> GetTransactionsList()
        {
            // The shared session list is filtered again on each call, and ToList returns a new
            // list, so adding or removing entries in the result leaves the session list unchanged.
            return LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)CalroVio.Enums.MenuItemTypeId.Transactions)).ToList();
        }
    }
}
