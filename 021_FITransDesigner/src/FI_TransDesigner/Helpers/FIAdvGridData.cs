/*
 * Holds a grid's column list and body rows as observable collections, both created empty in the
 * constructor; outside code can replace only the body rows.
 */
using System.Collections.ObjectModel;

namespace FI_TransDesigner.Helpers
{
    public class FIAdvGridData
    {
        public ObservableCollection<FIGridColumn> _gridColumnsList { get; private set; }
        public ObservableCollection<TransData.FTransDynamicData> _bodyDataSource { get; set; }
        public FIAdvGridData()
        {
            this._bodyDataSource = new ObservableCollection<TransData.FTransDynamicData>();
            this._gridColumnsList = new ObservableCollection<FIGridColumn>();
        }
    }
}
