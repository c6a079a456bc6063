/*
 * Builds the rows of a property-selection grid for one report column and shows it in a
 * CustomWindow with Ok and Cancel buttons. The constructor creates the window, calls
 * GetMastersMetaData to fill bodySourcelist, and then binds that list to mstgridControl. For a
 * top-level column (ismasterProp false), rows come from a MastersMetaData query for the column's
 * TypeId. If that query returns nothing and TypeId is positive, three fixed rows (ParentId, Code,
 * Description) are made instead. For a nested property (ismasterProp true), the same three fixed
 * rows are always made. Each row gets back any saved Selected flag and Caption, and a parentname
 * of the form parent_child.
 */
using BelveLin.Helpers;
using FI_DataLib;
using FI_MessageLib.Default;
using CalveRel.Constants;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GarbeVik.Models
{
    /// <summary>
    /// Interaction logic for DRMastersMetaDataReportUC.xaml
    /// </summary>
    public partial class DRMastersMetaDataReportUC : UserControl
    {
       /// <summary>
       /// Window hosting this control, titled from the column's caption and sized 550 wide by 500
       /// high.
       /// </summary>
       public CustomWindow cwin;
        /// <summary>
        /// Rows bound to mstgridControl; GetMastersMetaData replaces it with a new collection on
        /// every call.
        /// </summary>
        public ObservableCollection<DRMastersMetaDataClass> bodySourcelist;
        public DRMastersMetaDataReportUC(LandevelReportColumnsData rowdata, DRMastersMetaDataClass mstpropdata,bool ismasterProp)
        {
            this.InitializeComponent();
            // The title uses Caption unless it is exactly empty, then ColumnName; e.g. Caption ""
            // and ColumnName "Vendor" give "Vendor Properties"; with a null rowdata the title is
            // just " Properties".
            string Header = string.Empty;
            if (rowdata != null)
            {
                Header = rowdata.Caption == string.Empty ? rowdata.ColumnName : rowdata.Caption;
            }
            cwin = new CustomWindow(this, "Ok", "Cancel", Header + " Properties", false);
            cwin.Height = 500;
            cwin.Width = 550;
            // Must run before the next line: ItemsSource takes the collection reference held at
            // that moment, so assigning a new list to bodySourcelist afterwards would not reach
            // the grid.
            GetMastersMetaData(rowdata, mstpropdata,ismasterProp);
            mstgridControl.ItemsSource = bodySourcelist;
        }

        /// <summary>
        /// Joins with an underscore, e.g. "Item" and "Code" give "Item_Code"; in the nested branch
        /// this string is the key for finding saved selections.
        /// </summary>
        private string GetParentColName(string rowcolName, string childname)
        {
            return rowcolName+"_"+childname;
        }

        /// <summary>
        /// Flattens the nested selection tree into newlist. Each level is appended before its
        /// children are visited, so parents A and B, where A has child A1, give the order A, B, A1.
        /// A null list at any level adds nothing, and the same newlist instance is returned.
        /// </summary>
        private List<DRMastersMetaDataClass> GetAllSelectedCols(List<DRMastersMetaDataClass> selectedMstPropList, List<DRMastersMetaDataClass> newlist)
        {
            if (selectedMstPropList != null)
            {
                newlist.AddRange(selectedMstPropList);
                foreach (var metadata in selectedMstPropList)
                {
                    GetAllSelectedCols(metadata.selectedMstPropertiesList, newlist);
                }
            }
            return newlist;
        }

        private void GetMastersMetaData(LandevelReportColumnsData rowdata, DRMastersMetaDataClass mstpropdata,bool ismasterProp)
        {
            // A fresh collection on each call drops any rows built earlier.
            bodySourcelist = new ObservableCollection<DRMastersMetaDataClass>();
            if (ismasterProp == false)
            {
                // Finds the TypeIds in MstTypeGroups whose MstTypeGroupId equals rowdata.TypeId.
                // It collects distinct ColumnName/TableName/TableColumnName triples from
                // MastersMetaData for those types, adds the first DataType, Caption and Position
                // found per ColumnName, sorts by Position and drops both temp tables.
                string query = "declare @mstTypeId int set @mstTypeId = " + rowdata.TypeId + "\r\n" +
                    "select TypeId into #mstTypeList from dbo.MstTypeGroups where MstTypeGroupId in (@mstTypeId)\r\n" +
                    "select a.ColumnName as ColumnName,a.TableName as TableName,a.TableColumnName as TableColumnName\r\n" +
                    "into #mstMetaData\r\n" +
                    "from dbo.MastersMetaData a where a.TypeId in(select TypeId from #mstTypeList)\r\n" +
                    "group by a.ColumnName,a.TableName,a.TableColumnName\r\n" +
                    "order by a.ColumnName \r\n" +
                    " Select *,\r\n" +
                    "(Select top(1) DataType from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as DataType,\r\n" +
                    "(Select top(1) Caption from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as Caption,\r\n" +
                    "(Select top(1) Position from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as Position\r\n" +
                    " from dbo.#mstMetaData a\r\n" +
                    " order by Position\r\n" +
                    " drop table #mstMetaData ,#mstTypeList";

                GetDataBaseResultHelper gdbrh = new GetDataBaseResultHelper();
                var data = gdbrh.GetDataTableByQuery(query);
                // A null or empty result moves on to the fixed rows only when TypeId is above
                // zero; otherwise the grid is left empty.
                if (data != null && data.Rows.Count > 0)
                {
                    for (int i = 0; i < data.Rows.Count; i++)
                    {
                        DRMastersMetaDataClass bodyrowdata = new DRMastersMetaDataClass();
                        bodyrowdata.TableColumnName = data.Rows[i]["TableColumnName"].ToString();
                        bodyrowdata.TableName = data.Rows[i]["TableName"].ToString();
                        bodyrowdata.Caption = data.Rows[i]["Caption"].ToString();
                        bodyrowdata.DataType = data.Rows[i]["DataType"].ToString();
                        bodyrowdata.ColumnName = data.Rows[i]["ColumnName"].ToString();
                        // At the top level, saved selections are matched by ColumnName alone. A
                        // match restores the user's Selected flag and replaces the database
                        // caption with the saved one.
                        if (rowdata.selectedMstPropertiesList != null)
                        {
                            var aligndata = rowdata.selectedMstPropertiesList.Where(x =>
                              x.ColumnName.Equals(bodyrowdata.ColumnName)).FirstOrDefault();
                            if (aligndata != null)
                            {
                                bodyrowdata.Selected = aligndata.Selected;
                                bodyrowdata.Caption = aligndata.Caption;
                            }
                        }
                        bodyrowdata.parentcolRowData = rowdata;
                        // E.g. column "Item" and property "Size" give parentname "Item_Size",
                        // which is later matched when that property is opened as a nested level.
                        bodyrowdata.parentname = GetParentColName(rowdata.ColumnName, bodyrowdata.ColumnName);
                        bodySourcelist.Add(bodyrowdata);
                    }
                }
                else if (rowdata.TypeId > 0)
                {
                    // Fallback rows for a typed column with no metadata: ParentId shown as "Group"
                    // with DataType "MstString", and Code and Description as "String". Each row is
                    // matched against saved selections by ColumnName, as in the loop above.
                    DRMastersMetaDataClass grouprowdata = new DRMastersMetaDataClass();
                    grouprowdata.TableColumnName = "ParentId";
                    grouprowdata.TableName = "Mst";
                    grouprowdata.Caption = "Group";
                    grouprowdata.ColumnName = "ParentId";
                    grouprowdata.DataType = "MstString";
                    if (rowdata.selectedMstPropertiesList != null)
                    {
                        var aligndata = rowdata.selectedMstPropertiesList.Where(x =>
                              x.ColumnName.Equals(grouprowdata.ColumnName)).FirstOrDefault();
                        if (aligndata != null)
                        {
                            grouprowdata.Selected = aligndata.Selected;
                            grouprowdata.Caption = aligndata.Caption;
                        }
                    }
                    grouprowdata.parentcolRowData = rowdata;
                    grouprowdata.parentname = GetParentColName(rowdata.ColumnName, grouprowdata.ColumnName);
                    bodySourcelist.Add(grouprowdata);

                    DRMastersMetaDataClass coderowdata = new DRMastersMetaDataClass();
                    coderowdata.TableColumnName = "Code";
                    coderowdata.TableName = "Mst";
                    coderowdata.Caption = "Code";
                    coderowdata.ColumnName = "Code";
                    coderowdata.DataType = "String";
                    if (rowdata.selectedMstPropertiesList != null)
                    {
                        var aligndata = rowdata.selectedMstPropertiesList.Where(x =>
                              x.ColumnName.Equals(coderowdata.ColumnName)).FirstOrDefault();
                        if (aligndata != null)
                        {
                            coderowdata.Selected = aligndata.Selected;
                            coderowdata.Caption = aligndata.Caption;
                        }
                    }
                    coderowdata.parentcolRowData = rowdata;
                    coderowdata.parentname = GetParentColName(rowdata.ColumnName, coderowdata.ColumnName);
                    bodySourcelist.Add(coderowdata);

                    DRMastersMetaDataClass descrowdata = new DRMastersMetaDataClass();
                    descrowdata.TableColumnName = "Description";
                    descrowdata.TableName = "Mst";
                    descrowdata.Caption = "Description";
                    descrowdata.ColumnName = "Description";
                    descrowdata.DataType = "String";
                    if (rowdata.selectedMstPropertiesList != null)
                    {
                        var aligndata = rowdata.selectedMstPropertiesList.Where(x =>
                              x.ColumnName.Equals(descrowdata.ColumnName)).FirstOrDefault();
                        if (aligndata != null)
                        {
                            descrowdata.Selected = aligndata.Selected;
                            descrowdata.Caption = aligndata.Caption;
                        }
                    }
                    descrowdata.parentcolRowData = rowdata;
                    descrowdata.parentname = GetParentColName(rowdata.ColumnName, descrowdata.ColumnName);
                    bodySourcelist.Add(descrowdata);
                }
            }
            else
            {
                // Nested level: the flattened list holds selections from every depth, where the
                // same ColumnName such as "Code" can appear under different parents. Matching
                // therefore uses the full parentname instead.
                var newlist = new List<DRMastersMetaDataClass>();

                // GetAllSelectedCols returns the same list it was given, so newlist is never null
                // below.
                newlist = GetAllSelectedCols(rowdata.selectedMstPropertiesList,newlist);

                DRMastersMetaDataClass grouprowdata = new DRMastersMetaDataClass();
                grouprowdata.TableColumnName = "ParentId";
                grouprowdata.TableName = "Mst";
                grouprowdata.Caption = "Group";
                grouprowdata.ColumnName = "ParentId";
                grouprowdata.DataType = "MstString";
                // Built from mstpropdata.parentname, not rowdata. Opening property "Item_ParentId"
                // gives child keys "Item_ParentId_ParentId", "Item_ParentId_Code" and
                // "Item_ParentId_Description".
                grouprowdata.parentname = GetParentColName(mstpropdata.parentname, grouprowdata.ColumnName);
                if (newlist != null)
                {
                    var aligndata = newlist.Where(x =>
                              x.parentname.Equals(grouprowdata.parentname)).FirstOrDefault();
                    if (aligndata != null)
                    {
                        grouprowdata.Selected = aligndata.Selected;
                        grouprowdata.Caption = aligndata.Caption;
                    }
                }
                // parentcolRowData points to the top-level column rowdata even at nested depths;
                // only parentname records the nesting path.
                grouprowdata.parentcolRowData = rowdata;
                bodySourcelist.Add(grouprowdata);

                DRMastersMetaDataClass coderowdata = new DRMastersMetaDataClass();
                coderowdata.TableColumnName = "Code";
                coderowdata.TableName = "Mst";
                coderowdata.Caption = "Code";
                coderowdata.ColumnName = "Code";
                coderowdata.DataType = "String";
                coderowdata.parentname = GetParentColName(mstpropdata.parentname, coderowdata.ColumnName);
                if (newlist != null)
                {
                    var aligndata = newlist.Where(x =>
                              x.parentname.Equals(coderowdata.parentname)).FirstOrDefault();
                    if (aligndata != null)
                    {
                        coderowdata.Selected = aligndata.Selected;
                        coderowdata.Caption = aligndata.Caption;
                    }
                }
                coderowdata.parentcolRowData = rowdata;
                bodySourcelist.Add(coderowdata);

                // Description follows the same steps as Group and Code; the three rows are added
                // in that fixed order.
                DRMastersMetaDataClass descrowdata = new DRMastersMetaDataClass();
                descrowdata.TableColumnName = "Description";
                descrowdata.TableName = "Mst";
                descrowdata.Caption = "Description";
                descrowdata.ColumnName = "Description";
                descrowdata.DataType = "String";
                descrowdata.parentname = GetParentColName(mstpropdata.parentname, descrowdata.ColumnName);
                if (newlist != null)
                {
                    var aligndata = newlist.Where(x =>
                              x.parentname.Equals(descrowdata.parentname)).FirstOrDefault();
                    if (aligndata != null)
                    {
                        descrowdata.Selected = aligndata.Selected;
                       descrowdata.Caption = aligndata.Caption;
                    }
                }
                descrowdata.parentcolRowData = rowdata;
                bodySourcelist.Add(descrowdata);
            }
        }
    }
}
