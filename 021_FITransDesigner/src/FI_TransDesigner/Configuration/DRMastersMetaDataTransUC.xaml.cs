/*
 * Shows a dialog where the user ticks which master-data properties belong to a transaction column.
 * The dialog is hosted in a CustomWindow with Ok and Cancel buttons. The constructor reads the
 * property rows for the given type group from dbo.MastersMetaData, puts back earlier ticks and
 * captions from the passed list, and binds the rows to the grid. If the query returns no rows and
 * the type id parses to a positive number, three fixed rows (ParentId, Code, Description) are
 * offered instead. The Ok handler copies the rows whose Selected equals 1 into the column's
 * properties and closes the window.
 */
namespace FI_TransDesigner.Configuration
{
    using DevExpress.Data;
    using DevExpress.Xpf.Grid;
    using BelveLin.Helpers;
    using CalroVio.Enums;
    using FI_MessageLib.Default;
    using CalveRel.Constants;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Interaction logic for DRMastersMetaDataTransUC.xaml
    /// </summary>
    public partial class DRMastersMetaDataTransUC
    {
        /// <summary>
        /// Window that hosts this control. It is created in the constructor and closed by the Ok
        /// handler.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// Rows shown in the grid. GetMastersMetaDataForTrans replaces this collection with a new
        /// one on each call, and the Ok handler filters it.
        /// </summary>
        public ObservableCollection<DRMastersMetaDataClassTrans> bodySourcelist;

        public DRMastersMetaDataTransUC(string cap, string colName, string typeId, List<DRMastersMetaDataClassTrans> selectedMstPropertiesList)
        {
            InitializeComponent();
            // An empty caption falls back to the column name. For example, cap "" and colName
            // "Qty" give the title "Qty Properties".
            var caption = cap == string.Empty ? colName : cap;
            cwin = new CustomWindow(this, "Ok", "Cancel", $"{caption} Properties", false) { Height = 500, Width = 600 };
            // Must run before ItemsSource is set, because this call replaces bodySourcelist with a
            // new collection and the grid has to bind to that one.
            GetMastersMetaDataForTrans(typeId, selectedMstPropertiesList);
            mstgridControl.ItemsSource = bodySourcelist;
        }

        private void Cwin__TransButtonOkClickEvent(object sender, RoutedEventArgs e, TransColumnPropertiesData rowdata)
        {
            if (bodySourcelist != null)
            {
                // Replaces the whole stored list, so rows the user unticked drop out rather than
                // staying from an earlier pass.
                rowdata.selectedMstPropertiesList = bodySourcelist.Where(x => x.Selected.Equals(1)).ToList();
            }
            cwin.Close();
        }

        private void GetMastersMetaDataForTrans(string typeId, List<DRMastersMetaDataClassTrans> selectedMstPropertiesList)
        {
            bodySourcelist = new ObservableCollection<DRMastersMetaDataClassTrans>();
            int mstTypeId;
            // A typeId that does not parse leaves mstTypeId at 0, and the query then runs with 0.
            int.TryParse(typeId, out mstTypeId);
            // Puts every TypeId of the group into a temp table and collects the distinct
            // ColumnName/TableName/TableColumnName triples. For each ColumnName it then takes one
            // DataType, Caption and Position using top(1) with no ordering, sorts by Position and
            // drops both temp tables.
            string query = "declare @mstTypeId int set @mstTypeId = " + mstTypeId + @"
select TypeId into #mstTypeList from dbo.MstTypeGroups where MstTypeGroupId in (@mstTypeId)
select a.ColumnName as ColumnName,a.TableName as TableName,a.TableColumnName as TableColumnName
into #mstMetaData
from dbo.MastersMetaData a where a.TypeId in(select TypeId from #mstTypeList)
group by a.ColumnName,a.TableName,a.TableColumnName
order by a.ColumnName 
 Select distinct *,
(Select top(1) DataType from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as DataType,
(Select top(1) Caption from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as Caption,
(Select top(1) Position from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as Position
 from dbo.#mstMetaData a
 order by Position
 drop table #mstMetaData ,#mstTypeList";

            var ds = (new GetDataBaseResultHelper()).GetDataTableByQuery(query);
            // A null table or zero rows sends control to the fixed-row branch below.
            if (ds != null && ds.Rows.Count > 0)
            {
                for (int i = 0; i < ds.Rows.Count; i++)
                {
                    DRMastersMetaDataClassTrans data = new DRMastersMetaDataClassTrans();
                    data.TableColumnName = ds.Rows[i]["TableColumnName"].ToString();
                    data.TableName = ds.Rows[i]["TableName"].ToString();
                    data.Caption = ds.Rows[i]["Caption"].ToString();
                    data.DataType = ds.Rows[i]["DataType"].ToString();
                    data.ColumnName = ds.Rows[i]["ColumnName"].ToString();
                    if (selectedMstPropertiesList != null)
                    {
                        // Matches on ColumnName and takes the first hit. The stored Selected and
                        // Caption then override the database values, so a caption the user edited
                        // survives a reload.
                        var column = selectedMstPropertiesList.Where(x => x.ColumnName.Equals(data.ColumnName)).FirstOrDefault();
                        if (column != null)
                        {
                            data.Selected = column.Selected;
                            data.Caption = column.Caption;
                        }
                    }
                    bodySourcelist.Add(data);
                }
            }
            else
            {
                int type;
                // Fixed rows appear only for a positive parsed id. For typeId "0" or "abc" the
                // list stays empty and the grid shows nothing.
                if (int.TryParse(typeId, out type) && type > 0)
                {
                    // All three fixed rows use TableName "Mst". Only this Group row is typed
                    // MstString, while Code and Description are String.
                    DRMastersMetaDataClassTrans groupdata = new DRMastersMetaDataClassTrans();
                    groupdata.TableColumnName = "ParentId";
                    groupdata.TableName = "Mst";
                    groupdata.Caption = "Group";
                    groupdata.ColumnName = "ParentId";
                    groupdata.DataType = FDataTypes.MstString.ToString();
                    if (selectedMstPropertiesList != null)
                    {
                        var column = selectedMstPropertiesList.Where(x => x.ColumnName.Equals(groupdata.ColumnName)).FirstOrDefault();
                        if (column != null)
                        {
                            groupdata.Selected = column.Selected;
                            groupdata.Caption = column.Caption;
                        }
                    }
                    bodySourcelist.Add(groupdata);
                    DRMastersMetaDataClassTrans codedata = new DRMastersMetaDataClassTrans();
                    codedata.TableColumnName = "Code";
                    codedata.TableName = "Mst";
                    codedata.Caption = "Code";
                    codedata.ColumnName = "Code";
                    codedata.DataType = FDataTypes.String.ToString();
                    if (selectedMstPropertiesList != null)
                    {
                        var column = selectedMstPropertiesList.Where(x => x.ColumnName.Equals(codedata.ColumnName)).FirstOrDefault();
                        if (column != null)
                        {
                            codedata.Selected = column.Selected;
                            codedata.Caption = column.Caption;
                        }
                    }
                    bodySourcelist.Add(codedata);
                    DRMastersMetaDataClassTrans descdata = new DRMastersMetaDataClassTrans();
                    descdata.TableColumnName = "Description";
                    descdata.TableName = "Mst";
                    descdata.Caption = "Description";
                    descdata.ColumnName = "Description";
                    descdata.DataType = FDataTypes.String.ToString();
                    if (selectedMstPropertiesList != null)
                    {
                        var column = selectedMstPropertiesList.Where(x => x.ColumnName.Equals(descdata.ColumnName)).FirstOrDefault();
                        if (column != null)
                        {
                            descdata.Selected = column.Selected;
                            descdata.Caption = column.Caption;
                        }
                    }
                    bodySourcelist.Add(descdata);
                }
            }
        }
    }
}
