/*
 * Adds a body row prefilled from header values when a row-add column is triggered. Header columns
 * sharing the trigger column's address are found, and the header-to-body column pairs for its
 * column id are read from dbo.LandevelRowAddPanelMapping. The required header columns are
 * validated before the row is built. The new row is then added to the body grid source and filled,
 * the bill is recalculated, and focus returns to the first header control.
 */
using BelveLin.Helpers;
using CalroVio;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    // FI_TransDesigner.Enums hides the project-wide alias Enums (CalroVio.Enums) in this namespace
    using Enums = CalroVio.Enums;
    public struct NewRowAddToBodyProcess
    {

        FIDevExpHelper _dexph;

        public void AddNewRowToBody(FTransFeaturesData configData, TransColumnPropertiesData colData, LandevelBaseTrans baseTrans)
        {
            BFD _bfd = _dexph.GetBFD(Enums.FTabs.Body.ToString(), configData);
            // Nothing happens unless at least one header column shares the triggering column's
            // address.
            List<TransColumnPropertiesData> _headercols = configData.HeaderColsList.Where(x => x.Address.Equals(colData.Address)).ToList();
            if (_headercols != null && _headercols.Count > 0)
            {
                List<RowAddMappingColumnsData> rowaddmappingcols = new List<RowAddMappingColumnsData>();
                // Mappings are read only for a positive column id, and without any mapping no row
                // is added.
                if (colData.ColumnId > 0)
                {
                    string Query = " select HColumnName as HColumnName,BColumnName as BColumnName from dbo.LandevelRowAddPanelMapping " + 
                        "Where ColumnId =  " + colData.ColumnId.ToString();
                    DataTable _dt = new GetDataBaseResultHelper().GetDataTableByQuery(Query);
                    for (int i = 0; i < _dt.Rows.Count; i++)
                    {
                        RowAddMappingColumnsData _model = new RowAddMappingColumnsData();
                        _model.HColumnName = _dt.Rows[i]["HColumnName"].ToString();
                        _model.BColumnName = _dt.Rows[i]["BColumnName"].ToString();
                        rowaddmappingcols.Add(_model);
                    }
                }
                if(rowaddmappingcols.Count>0)
                {
                    List<TransColumnPropertiesData> _reqcols = _headercols.Where(x=>x.IsRequired==true).ToList();
                    LandevelTransValidationHelper _fth = new LandevelTransValidationHelper();
                    // A failed check on the required header columns stops the row from being
                    // added.
                    if (_fth.HeaderValidation(_reqcols, configData._headerData))
                    {
                        FTransDynamicData _newRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));

                        for (int i = 0; i < rowaddmappingcols.Count; i++)
                        {
                            // Mapped body columns missing from the default row dictionary are
                            // skipped, so a mapping to an unknown body column has no effect.
                            if (_newRow._MyDict.ContainsKey(rowaddmappingcols[i].BColumnName))
                            {
                                _newRow.AssignKeyValue(rowaddmappingcols[i].BColumnName, configData._headerData.GetTValue(rowaddmappingcols[i].HColumnName));
                            }
                        }
                        // The row joins the grid source before the filling and the bill
                        // recalculation run on it.
                        _dexph.AddItemsToSource(_bfd, _newRow);
                        baseTrans.BodyValuesFilling(_bfd, _newRow, 0, 0, Enums.TypeOfInterface.Keyboard.ToString(),new FTransFeaturesData());
                        baseTrans.BillValueCalculation(_bfd, "");

                        new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(configData, Enums.FTabs.Header.ToString());
                    }
                }
            }
        }
    }
}
