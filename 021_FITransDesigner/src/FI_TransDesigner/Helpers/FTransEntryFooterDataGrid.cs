/*
 * Footer grid whose data is one FTransDynamicData row built over its own dictionary and held in a
 * one-element array. UpdateSummaryData in FTransEntryDataGrid writes column totals into that row.
 */
using FI_TransDesigner.TransData;
using System.Collections.Generic;

namespace FI_TransDesigner.Helpers
{
    public class FTransEntryFooterDataGrid : EntryFooterDataGrid
    {
        #region Variables

        public FTransDynamicData[] _footerDataSource;
        public FTransDynamicData _footerData;
        Dictionary<string, CalveRel.Constants.FTransValuesData> _footerDict;

        #endregion Variables

        public FTransEntryFooterDataGrid()
        {
            _footerDataSource = new FTransDynamicData[1];
            _footerDict = new Dictionary<string, CalveRel.Constants.FTransValuesData>();
            _footerData = new FTransDynamicData(_footerDict);
            _footerDataSource[0] = _footerData;
        }

    }
}
