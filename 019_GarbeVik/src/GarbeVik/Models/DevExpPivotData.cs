using CalveRel.Constants;
using CalroVio.Enums;
using System.ComponentModel;

namespace GarbeVik.Models
{
    /// <summary>
    /// Header of a pivot layout: the name it is saved under, the saved layout chosen to view, the
    /// role it is saved for and its display switches (1 = on). The pivot screens bind Name and
    /// Pivot, and PivotHelper writes the rest into the PivotConfiguration XML.
    /// </summary>
    public class DevExpPivotData : INotifyPropertyChanged
    {
        private string name = string.Empty;
        private CommonMstData pivot;
        private ReportCMD userRole = new ReportCMD(LoginUserSessionForDataLib._userRoleId, string.Empty);
        private int classicView;
        private int hideSubTotals;
        private int applyAll;
        private int addPivotToDirectReportMenu;
        private int pivotId;

        public string Name
        {
            get { return name; }
            set { name = value; FirePropertyChanged("Name"); }
        }

        /// <summary>
        /// The saved layout chosen in the combo box (Id = PivotId, Name = PivotName).
        /// </summary>
        public CommonMstData Pivot
        {
            get { return pivot; }
            set { pivot = value; FirePropertyChanged("Pivot"); }
        }

        /// <summary>
        /// The role the layout is saved for; the signed-in user's role unless chosen otherwise.
        /// </summary>
        public ReportCMD UserRole
        {
            get { return userRole; }
            set { userRole = value; FirePropertyChanged("UserRole"); }
        }

        public int ClassicView
        {
            get { return classicView; }
            set { classicView = value; FirePropertyChanged("ClassicView"); }
        }

        public int HideSubTotals
        {
            get { return hideSubTotals; }
            set { hideSubTotals = value; FirePropertyChanged("HideSubTotals"); }
        }

        public int ApplyAll
        {
            get { return applyAll; }
            set { applyAll = value; FirePropertyChanged("ApplyAll"); }
        }

        public int AddPivotToDirectReportMenu
        {
            get { return addPivotToDirectReportMenu; }
            set { addPivotToDirectReportMenu = value; FirePropertyChanged("AddPivotToDirectReportMenu"); }
        }

        public int PivotId
        {
            get { return pivotId; }
            set { pivotId = value; FirePropertyChanged("PivotId"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
