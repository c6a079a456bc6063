/*
 * Shows a modal Ok/Cancel window listing the master properties that can be picked for one report
 * column, and writes the ticked ones back to that column. The constructor loads the rows into
 * bodySourcelist, binds the grid to it and then blocks in ShowDialog. Only the Ok handler copies
 * rows with Selected equal to 1 into rowdata.selectedMstPropertiesList, so Cancel leaves the
 * column's earlier choice untouched. Rows already in that list come back ticked, with their saved
 * width and caption.
 */
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace FI_TransDesigner.General
{
    /// <summary>
    /// Interaction logic for MastersMetaDataReportUC.xaml
    /// </summary>
    public partial class MastersMetaDataReportUC : UserControl
    {
        #region Data Members

        /// <summary>
        /// Window that hosts this control; the Ok handler closes it after saving.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow cwin;

        /// <summary>
        /// Grid rows, created afresh by GetMastersMetaData and read by the Ok handler to collect
        /// the ticked entries.
        /// </summary>
        public ObservableCollection<MastersMetaDataClass> bodySourcelist;

        #endregion Data Members

        public MastersMetaDataReportUC(ReportColumnsListData rowdata)
        {
            InitializeComponent();
            // An empty caption falls back to the column name, so a column with ColumnName "Amount"
            // and no caption gives the title "Amount Properties".
            string header = rowdata.Caption == string.Empty ? rowdata.ColumnName : rowdata.Caption;
            cwin = new FI_MessageLib.Default.CustomWindow(this, "Ok", "Cancel", header + " Properties", false);
            cwin.Height = 500;
            cwin.Width = 550;
            // Must run before the grid binding below, because it replaces bodySourcelist with a
            // new collection; binding first would leave the grid on the old value.
            GetMastersMetaData(rowdata);
            mstgridControl.ItemsSource = bodySourcelist;

            // The lambda captures rowdata so the handler writes the selection back to the object
            // the caller passed in; it is attached before ShowDialog, which does not return until
            // the window closes.
            cwin._ButtonOkClickEvent += (s, e) => { Cwin__ButtonOkClickEvent(s, e, rowdata); };
            cwin.ShowDialog();

        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e, ReportColumnsListData rowdata)
        {
            if (bodySourcelist != null)
            {
                // Replaces the column's whole list rather than merging, so rows unticked in the
                // grid drop out.
                rowdata.selectedMstPropertiesList = bodySourcelist.Where(x => x.Selected.Equals(1)).ToList();
            }
            cwin.Close();
        }

        private void GetMastersMetaData(ReportColumnsListData rowdata)
        {
            bodySourcelist = new ObservableCollection<MastersMetaDataClass>();
            // The script resolves every TypeId in the group MstTypeId, keeps one row per distinct
            // ColumnName, TableName and TableColumnName, and takes the first DataType, Caption and
            // Position found for each column name, ordered by Position; for MstTypeId 7 it starts
            // with set @mstTypeId = 7.
            string query = @"declare @mstTypeId int set @mstTypeId = " + rowdata.MstTypeId.ToString() + @"
select TypeId into #mstTypeList from dbo.MstTypeGroups where MstTypeGroupId in (@mstTypeId)
select a.ColumnName as ColumnName,a.TableName as TableName,a.TableColumnName as TableColumnName
into #mstMetaData
from dbo.MastersMetaData a where a.TypeId in(select TypeId from #mstTypeList)
group by a.ColumnName,a.TableName,a.TableColumnName
order by a.ColumnName 
 Select *,
(Select top(1) DataType from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as DataType,
(Select top(1) Caption from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as Caption,
(Select top(1) Position from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as Position
 from dbo.#mstMetaData a
 order by Position
 drop table #mstMetaData ,#mstTypeList";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MastersMetaDataClass data = new MastersMetaDataClass();
                    data.Caption = dt.Rows[i]["Caption"].ToString();
                    data.DataType = dt.Rows[i]["DataType"].ToString();
                    data.ColumnName = dt.Rows[i]["ColumnName"].ToString();
                    data.Position = Convert.ToInt32(dt.Rows[i]["Position"].ToString());
                    // Restores an earlier choice by matching on ColumnName: the row is ticked, and
                    // its saved Width and Caption override the database values.
                    if (rowdata.selectedMstPropertiesList != null)
                    {
                        var fdata = rowdata.selectedMstPropertiesList.Where(x => x.ColumnName.Equals(data.ColumnName)).FirstOrDefault();
                        if (fdata != null)
                        {
                            data.Selected = 1;
                            data.Width = fdata.Width;
                            data.Caption = fdata.Caption;
                        }
                    }
                    bodySourcelist.Add(data);
                }
            }
            else if (rowdata.MstTypeId > 0)
            {
                // group
                MastersMetaDataClass groupdata = new MastersMetaDataClass();
                // With no metadata rows and a positive MstTypeId, three fixed entries on table Mst
                // stand in: ParentId, Code and Description. A MstTypeId of 0 or less leaves the
                // grid empty.
                groupdata.TableColumnName = "ParentId";
                groupdata.TableName = "Mst";
                groupdata.Caption = "Group";
                groupdata.ColumnName = "ParentId";
                groupdata.DataType = "MstString";
                groupdata.Position = 1;
                if (rowdata.selectedMstPropertiesList != null)
                {
                    // Here a previous choice only restores the tick; unlike the query path, Width
                    // and Caption keep their fixed values.
                    var fdata = rowdata.selectedMstPropertiesList.Where(x => x.ColumnName.Equals(groupdata.ColumnName)).FirstOrDefault();
                    if (fdata != null)
                        groupdata.Selected = 1;
                }
                bodySourcelist.Add(groupdata);
                //code
                MastersMetaDataClass codedata = new MastersMetaDataClass();
                codedata.TableColumnName = "Code";
                codedata.TableName = "Mst";
                codedata.Caption = "Code";
                codedata.ColumnName = "Code";
                codedata.DataType = "String";
                codedata.Position = 1;
                if (rowdata.selectedMstPropertiesList != null)
                {
                    var fdata = rowdata.selectedMstPropertiesList.Where(x => x.ColumnName.Equals(codedata.ColumnName)).FirstOrDefault();
                    if (fdata != null)
                        codedata.Selected = 1;
                }
                bodySourcelist.Add(codedata);
                //Name
                MastersMetaDataClass descdata = new MastersMetaDataClass();
                descdata.TableColumnName = "Description";
                descdata.TableName = "Mst";
                descdata.Caption = "Description";
                descdata.ColumnName = "Description";
                descdata.DataType = "String";
                descdata.Position = 3;
                if (rowdata.selectedMstPropertiesList != null)
                {
                    var fdata = rowdata.selectedMstPropertiesList.Where(x => x.ColumnName.Equals(descdata.ColumnName)).FirstOrDefault();
                    if (fdata != null)
                        descdata.Selected = 1;
                }
                bodySourcelist.Add(descdata);
            }
        }
    }
}
