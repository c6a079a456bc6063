/*
 * Shows the charges configuration grid for the loan account held in the row passed to the
 * constructor. The constructor builds the layout through LoanChargesConfigDesignUC, turns it into
 * a grid with the trans designer and makes that grid the content. Cwin_Loaded reads the stored
 * charge rows for that loan account, adds them to the grid, focuses the body, and then fills the
 * combo sources of every row. Row validation, new-row creation and the Delete menu action are all
 * handed to the same designer instance.
 */
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio;
using CalveRel.Constants;
using System;
using System.Linq;

namespace PririTix.Masters
{
    public class LoanChargesConfigUC : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;
        FI_TransDesigner.CustomControls.CustomGrid mainGrid;
        public FI_MessageLib.Default.CustomWindow cwin;
        FTransDynamicData _rowData;
        FIDevExpHelper _dexph;

        public LoanChargesConfigUC(FTransDynamicData rowData)
        {
            _rowData = rowData;
            // The designer gets this control, and the edit-end, new-row and delete calls below all
            // go through it.
            _dh = new LandevelTransDesigner(this);
            mainGrid = new FI_TransDesigner.CustomControls.CustomGrid();

            _configData = new FTransFeaturesData(1);
            // This control is passed in so the design class can cast it to IFContextMenu for the
            // body's Delete menu item.
            var desinger = new LoanChargesConfigDesignUC(this);
            _configData = desinger.GetSystemDefinedColumns(_configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            base.Content = mainGrid;
        }

        public void Cwin_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Finds the body by the Tab23 address, which is the address the design class gave it.
            var bodyBfd = _fdh.GetBFD(Enums.FTabs.Tab23.ToString(), _configData);
            var sql = "select * from dbo.Soc_ChargesConfiguration where LoanAccId =" + _rowData.GetLongTValue(Helpers.SocERPCols.LoanAcc.ToString()).ToString();

            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Each database row becomes a new dynamic row seeded from the body's default
                // dictionary. The two stored values then overwrite their keys, and the row is
                // added to the grid source.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var row1 = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bodyBfd)));
                    // ChargesAccId is read as text and converted with Convert.ToInt64, so the
                    // stored value must be numeric or the conversion throws.
                    row1.AssignKeyValue(Helpers.SocERPCols.ChargesAccId.ToString(), Convert.ToInt64(dt.Rows[i]["ChargesAccId"].ToString()));
                    row1.AssignKeyValue(Helpers.SocERPCols.ChargesPer.ToString(), dt.Rows[i]["ChargesPer"].ToString());
                    _dexph.AddItemsToSource(bodyBfd, row1);
                }
            }
            // Focus is set only after all loaded rows are in the grid source.
            _dexph.FocusToBody(bodyBfd);

            // ToList takes a copy of the current rows, both loaded and default, so the loop works
            // on a fixed list while combo sources are assigned.
            var bodyRows = _dexph.GetBodyDataSource(bodyBfd).ToList();
            for (int i = 0; i < bodyRows.Count; i++)
            {
                _dexph.AssignValuesToComboItemSource(bodyBfd, bodyRows[i]);
            }
        }

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// For each body in an earlier configuration that still has rows, finds the body at the
        /// same address in the current configuration. Those rows are then bound to it as a new
        /// ObservableCollection.
        /// </summary>
        void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    var items = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (items.Count() > 0)
                    {
                        var bfd = _fdh.GetBFD(existConfigData.BfdList[i].address, _configData);
                        _dexph.AssignItemSourceToDataGrid(bfd, new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(items));
                    }
                }
            }
        }

        /// <summary>
        /// Runs the designer's delete process only when the sender is a CustomMenuItem whose header
        /// equals the Delete name. Any other sender, null included, returns null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem cMenu = sender as CustomMenuItem;
                if (cMenu != null && cMenu.Header.Equals(Enums.SysFFixedCols.Delete.ToString()))
                {
                    return _dh.RowDeleteProcessForSubWindows(cMenu, _configData, this, _configData._editTransDetails);
                }
            }
            return null;
        }
    }
}
