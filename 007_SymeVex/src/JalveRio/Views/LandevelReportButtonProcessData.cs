using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.ComponentModel;

namespace JalveRio.Views
{
    /// <summary>
    /// One button of a report (a row of FI_Report_ButtonActionData) as the report-button screen
    /// edits it: the report (picked by module and sub-module), the button's name, the function it
    /// runs and its component.
    /// </summary>
    public class LandevelReportButtonProcessData : INotifyPropertyChanged
    {
        public int EntityId { get; set; }

        private string component;
        public string Component { get { return component; } set { component = value; OnPropertyChanged("Component"); } }

        private MstType module;
        public MstType Module { get { return module; } set { module = value; OnPropertyChanged("Module"); } }

        private MstType subModule;
        public MstType SubModule { get { return subModule; } set { subModule = value; OnPropertyChanged("SubModule"); } }

        private LandevelMenuItemData report;
        public LandevelMenuItemData Report { get { return report; } set { report = value; OnPropertyChanged("Report"); } }

        private CommonMstData buttons = new CommonMstData();
        public CommonMstData Buttons { get { return buttons; } set { buttons = value; OnPropertyChanged("Buttons"); } }

        private FunctionData functions;
        public FunctionData Functions { get { return functions; } set { functions = value; OnPropertyChanged("Functions"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
