/*
 * Prepares a footer grid's data source as a one-element array. The single row is an
 * FMstDynamicData built over a dictionary of FMstValuesData keyed by string.
 */
using ZenviRex.MastersData;
using System.Collections.Generic;

namespace ZenviRex.Controls
{
    public class FMstEntryFooterDataGrid : EntryFooterDataGrid
    {
        public FMstDynamicData[] _footerDataSource;
        public FMstDynamicData _footerData;
        Dictionary<string, FMstValuesData> _footerDict;
        public FMstEntryFooterDataGrid()
        {
            _footerDataSource = new FMstDynamicData[1];
            this._footerDict = new Dictionary<string, FMstValuesData>();
            this._footerData = new FMstDynamicData(this._footerDict);
            this._footerDataSource[0] = this._footerData;
        }
    }
}
