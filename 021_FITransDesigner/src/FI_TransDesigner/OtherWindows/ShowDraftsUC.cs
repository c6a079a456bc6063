/*
 * Drives the drafts lookup window. It builds the layout from ShowDraftsDesign, renders it into a
 * CustomWindow, and fills the body grid from dbo.FI_Trans_DraftVoucher when the user searches.
 * Header buttons reach ButtonProcess, which dispatches by column name to a date range search, a
 * draft number search or a clear. Pressing Enter in the draft number box also runs the number
 * search. Both searches build a SQL string and pass it to FillBodyDataSource, which refills the
 * grid row by row. The constructor does not show the window.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace FI_TransDesigner.OtherWindows
{
    public class ShowDraftsUC : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        public LandevelTransProcess _oth;
        FIDevExpHelper _dexph;
        public long _exTransId;
        CustomGrid mainGrid;
        MSGHelper _msgh;
        public ShowDraftsUC()
        {
            _dh = new LandevelTransDesigner(this);
            ShowDraftsDesign _draftDesign = new ShowDraftsDesign();
            this._configData = _draftDesign.GetDraftDesignCols();
            mainGrid = _dh.GetHeaderDesignProcess(this._configData);
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Show Drafts", false);
            cwin.Loaded += Cwin_Loaded;
        }
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper _cffh = new FControlsFocusHelper();
            _cffh.ScreenOpenFirstControlGotFocus(_configData);
        }
        /// <summary>
        /// Only header columns are dispatched. It always returns 1 and does not call
        /// base.ButtonProcess.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "GetData":
                            DateRangeGetProcess();
                            break;
                        case "Get":
                            GetDataByDraftNo();
                            break;
                        case "Clear":                           
                            this.ClearProcess();
                            FControlsFocusHelper _cffh = new FControlsFocusHelper();
                            _cffh.ScreenOpenFirstControlGotFocus(_configData);
                            break;
                        default:
                            break;
                    }
                }
            }
            return 1;
        }
        void GetDataByDraftNo()
        {
            // The number is matched against VS + ' ' + VN with Status = 0, so series DR and number
            // 15 must be typed as "DR 15". Single quotes are doubled before the value goes into
            // the SQL literal.
            string _draftNo = _configData._headerData.GetStringTValue(DraftEnum.DraftNo.ToString());
            if (!string.IsNullOrEmpty(_draftNo))
            {
                string _gQuery = @"select DraftId as DraftId,MenuItemId as MenuItemId,
dbo.MenuItemName(MenuItemId) as MenuItemName,
CONVERT(VARCHAR(10), CreatedDate, 105) as DraftDate,
case when UserId = 1 then 'Administrator' else dbo.MstName(UserId) end as UserName,
VS as VS,VN as VN, VS + ' ' + CAST(VN as varchar) as DraftNo
from dbo.FI_Trans_DraftVoucher
Where Status = 0 and vs + ' ' + CAST(VN as varchar) = '" + _draftNo.Replace("'", "''") + @"'";
                FillBodyDataSource(_gQuery);
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please Enter Draft No.");
            }
        }

        /// <summary>
        /// Clears both the header fields and the body grid; the Clear button uses this.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(this._configData);
            _fdh.BodyClearProcess(this._configData);
        }
        void DateRangeGetProcess()
        {
            // Lists drafts with Status = 0 whose CreatedDate lies between the two header dates,
            // which are formatted as yyyy-MM-dd. Results come newest first.
            string _gQuery = @"select DraftId as DraftId,MenuItemId as MenuItemId,
dbo.MenuItemName(MenuItemId)as MenuItemName,
CONVERT(VARCHAR(10), CreatedDate, 105) as DraftDate,
case when UserId =1 then 'Administrator' else  dbo.MstName(UserId) end as UserName,
VS as VS,VN as VN, VS+' '+CAST(VN as varchar) as DraftNo
from dbo.FI_Trans_DraftVoucher  
Where Status = 0 and CreatedDate between '" + this._configData._headerData.GetDateTimeTValue(DraftEnum.FromDate.ToString()).ToString("yyyy-MM-dd") + @"'and'" + this._configData._headerData.GetDateTimeTValue(DraftEnum.ToDate.ToString()).ToString("yyyy-MM-dd") + @"' order by CreatedDate desc";
            FillBodyDataSource(_gQuery);
        }
        void FillBodyDataSource(string query)
        {
            // The grid is emptied before the query runs, so each search replaces the earlier
            // results rather than adding to them.
            BFD _xfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            _dexph.ClearBodyDataSource(_xfd, _configData._editTransDetails._EditTransId);
            DataTable _dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                // Each row starts from the body columns' default values, so a body column missing
                // from the result keeps its default.
                FTransDynamicData _ftdd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_xfd)));
                for (int j = 0; j < _dt.Columns.Count; j++)
                {
                    string _colName = _dt.Columns[j].ColumnName.ToString();
                    // Result columns that are not body columns, such as MenuItemId, VS and VN, are
                    // added as NVarChar members so they travel with the row.
                    if (_ftdd._MyDict.ContainsKey(_colName))
                    {
                        _ftdd.AssignKeyValue(_colName, _dt.Rows[i][_colName]);
                    }
                    else
                    {
                        _ftdd.AddMemberToDict(_colName, FDataTypes.NVarChar.ToString(), _dt.Rows[i][_colName]);
                    }
                }
                if (_ftdd != null)
                {
                    _dexph.AddItemsToSource(_xfd, _ftdd);
                }
            }
            // After loading, focus moves to the grid row at index 0.
            _dexph.AssignGridControlRowFocusByIndex(_xfd, 0);
        }

        /// <summary>
        /// Enter in the header DraftNo field runs the number search. Every other key and column is
        /// passed over, and the method returns 1.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                if (columnData != null)
                {
                    if (columnData.Address.StartsWith("H"))
                    {
                        if (columnData.ColumnName == "DraftNo")
                        {
                            GetDataByDraftNo();
                        }
                    }
                }
            }
            return 1;
        }
    }
}
