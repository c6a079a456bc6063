/*
 * A report grid column that is read-only unless the bool constructor says otherwise. It also
 * carries a DataType string, empty by default, and a public IReportBtnClick field.
 */
using DevExpress.Xpf.Grid;
using GarbeVik.Models;

namespace GarbeVik.Helpers
{
    public class DXReportGridTextColumn : GridColumn
    {
        public IReportBtnClick _ireportbtnClick;
        private string dataType = string.Empty;
        public DXReportGridTextColumn()
            : base()
        {
            ReadOnly = true;
        }

        public DXReportGridTextColumn(bool value)
            : base()
        {
            ReadOnly = value;
        }

        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
    }
}
