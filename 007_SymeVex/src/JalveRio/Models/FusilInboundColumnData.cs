using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.ComponentModel;

namespace JalveRio.Models
{
    /// <summary>
    /// One inbound column of a transaction (a row of dbo.FusilInboundColumn) as the inbound
    /// column screen edits it: the transaction picked by module and sub-module, the column's name,
    /// its tab, the function that fills it and its component.
    /// </summary>
    public class FusilInboundColumnData : INotifyPropertyChanged
    {
        public int EntityId { get; set; }

        private MstType module;
        public MstType Module { get { return module; } set { module = value; OnPropertyChanged("Module"); } }

        private MstType subModule;
        public MstType SubModule { get { return subModule; } set { subModule = value; OnPropertyChanged("SubModule"); } }

        private LandevelMenuItemData transaction;
        public LandevelMenuItemData Transaction { get { return transaction; } set { transaction = value; OnPropertyChanged("Transaction"); } }

        private string inboundColName = string.Empty;
        public string InboundColName { get { return inboundColName; } set { inboundColName = value; OnPropertyChanged("InboundColName"); } }

        private string tabName;
        public string TabName { get { return tabName; } set { tabName = value; OnPropertyChanged("TabName"); } }

        private FunctionData function;
        public FunctionData Function { get { return function; } set { function = value; OnPropertyChanged("Function"); } }

        private string component;
        public string Component { get { return component; } set { component = value; OnPropertyChanged("Component"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
