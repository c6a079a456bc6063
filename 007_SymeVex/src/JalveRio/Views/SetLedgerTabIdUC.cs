using BelveLin.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Default;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    /// <summary>
    /// Picks the ledger tab of a financial posting: the ledger tabs (dbo.FusilLedgerTabIds) in a
    /// combo, the current tab id selected, shown in a window at once; cb holds the choice and
    /// win.OKClicked whether it was confirmed.
    /// </summary>
    public class SetLedgerTabIdUC : UserControl
    {
        public ComboBox cb;
        public CustomWindow win;

        public SetLedgerTabIdUC(string currentTabId)
        {
            List<CommonMstData> tabs = new List<CommonMstData>();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(" select TabId, TabName from dbo.FusilLedgerTabIds order by TabName");
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                    tabs.Add(new CommonMstData(Convert.ToInt64(row["TabId"]), row["TabName"].ToString()));
            }
            cb = new ComboBox { ItemsSource = tabs, DisplayMemberPath = "Name", MinWidth = 250, Margin = new Thickness(10) };
            cb.SelectedItem = tabs.FirstOrDefault(x => x.Id.ToString() == currentTabId);
            Content = cb;
            win = new CustomWindow(this, "Ok", "Cancel", "Ledger TabId") { Width = 320, Height = 180 };
            win.ShowDialog();
        }
    }
}
