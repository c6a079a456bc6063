/*
 * A fixed-column lookup grid showing Name, Code and Description in a LookupTableView, anchored to
 * the top left. Columns are declared by hand rather than generated from the data source.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace FI_TransDesigner.CustomControls
{
    public class LookupGridControl : GridControl
    {
        public LookupGridControl()
        {
            // Turning off auto-generation means only the three columns below appear. Data fields
            // without a column stay hidden.
            AutoGenerateColumns = AutoGenerateColumnsMode.None;
            EnableSmartColumnsGeneration = true;

            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.VerticalAlignment = VerticalAlignment.Top;

            // The Name field is shown under the header "Member Ship No". Code and Description keep
            // their default headers.
            GridColumn gridColumn1 = new GridColumn();
            gridColumn1.FieldName = "Name";
            gridColumn1.Header = "Member Ship No";
            gridColumn1.Width = 200;
            Columns.Add(gridColumn1);

            GridColumn gridColumn2 = new GridColumn();
            gridColumn2.FieldName = "Code";
            gridColumn2.Width = 150;
            Columns.Add(gridColumn2);

            GridColumn gridColumn3 = new GridColumn();
            gridColumn3.FieldName = "Description";
            gridColumn3.Width = 200;
            Columns.Add(gridColumn3);

            // The view is set after the columns are added and uses the plain LookupTableView.
            View = new LookupTableView();
        }
    }
}
