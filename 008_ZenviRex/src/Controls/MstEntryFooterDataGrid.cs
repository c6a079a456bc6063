/*
 * Sets up a footer grid's data source as an observable collection holding one MstDynamicData row
 * built over a dictionary that maps strings to objects. Unlike the fixed array in
 * FMstEntryFooterDataGrid, the collection notifies bound views when rows are added or removed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using ZenviRex.MastersData;

namespace ZenviRex.Controls
{
    public class MstEntryFooterDataGrid : EntryFooterDataGrid
    {
        public ObservableCollection<MstDynamicData> _footerDataSource;
        public MstDynamicData _footerData;
        Dictionary<string, object> _footerDict;
        public MstEntryFooterDataGrid()
        {
            _footerDataSource = new ObservableCollection<MstDynamicData>();
            this._footerDict = new Dictionary<string, object>();
            this._footerData = new MstDynamicData(this._footerDict);
            this._footerDataSource.Add(this._footerData);
        }
    }
}
