/*
 * A TableView subclass with an empty constructor. LookupGridControl uses it as its view, and it
 * behaves like TableView.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    public class LookupTableView : TableView
    {
        public LookupTableView()
        {

        }

    }
}
