/*
 * Loads master metadata rows, joined with their type names, and shows them as a two-level tree:
 * one bold node per type, with that type's captions as normal-weight child nodes. The constructor
 * must fill metaDataList before LoadTreeView runs, because both tree builders read only that
 * in-memory list and never query again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace FI_TransDesigner.General
{
    /// <summary>
    /// Interaction logic for MasterMetaData.xaml
    /// </summary>
    public partial class MasterMetaData : UserControl
    {
        List<MastersMetaDataClass> metaDataList = null;
        public MasterMetaData()
        {
            InitializeComponent();
            metaDataList = GetMastersMetaData();
            LoadTreeView();
        }
        /// <summary>
        /// Each result row becomes one MastersMetaDataClass. The inner join keeps only metadata
        /// rows whose TypeId exists in MstType.
        /// </summary>
        private List<MastersMetaDataClass> GetMastersMetaData()
        {
            List<MastersMetaDataClass> metaDataList = new List<MastersMetaDataClass>();

            string selectQry = "select a.TypeId as TypeId, b.TypeName as TypeName, a.Caption as Caption, \r\n" +
                "a.TableName as TableName,a.TableColumnName as TableColumnName from dbo.MastersMetaData a\r\n" +
                "join dbo.MstType b on a.TypeId = b.TypeId";

            DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(selectQry);


            for (int i = 0; i < dt.Rows.Count; i++)
            {
                MastersMetaDataClass mastersMetaData = new MastersMetaDataClass();
                mastersMetaData.TypeId = Convert.ToInt32(dt.Rows[i]["TypeId"]);
                mastersMetaData.TableName = dt.Rows[i]["TableName"].ToString();
                mastersMetaData.TableColumnName = dt.Rows[i]["TableColumnName"].ToString();
                mastersMetaData.TypeName = dt.Rows[i]["TypeName"].ToString();
                mastersMetaData.Caption = dt.Rows[i]["Caption"].ToString();

                metaDataList.Add(mastersMetaData);
            }


            return metaDataList;
        }
        private void LoadTreeView()
        {
            // Distinct keeps the order in which type ids are first seen, so type nodes appear in
            // the order their first row came back from the query.
            List<int> trStatLists = metaDataList.Select(x => x.TypeId).Distinct().ToList();
            if (trStatLists != null && trStatLists.Count > 0)
            {
                foreach (var typeId in trStatLists)
                {
                    TreeViewItem treeevtiitem = new TreeViewItem();

                    // The header is taken from the type's first row. Every row of a type carries
                    // the same TypeName because it comes from the MstType join.
                    var myData = metaDataList.Where(x => x.TypeId.Equals(typeId)).FirstOrDefault();
                    if (myData != null)
                    {                        
                        treeevtiitem.Header = myData.TypeName;
                    }
                    // A parent node's Tag holds the int type id, while a child's Tag holds the
                    // whole MastersMetaDataClass, so the Tag's type tells the two levels apart.
                    treeevtiitem.Tag = typeId;
                    treeevtiitem.FontWeight = FontWeights.Bold;
                    AddListToTreeView(typeId, treeevtiitem);
                    mastertreeview.Items.Add(treeevtiitem);
                }
            }

        }
        private void AddListToTreeView(int typeId, TreeViewItem parentTreeViewItem)
        {
            // Scans the whole list again for each type, adding one child per metadata row in query
            // order.
            List<MastersMetaDataClass> trStatLists = metaDataList.Where(x => x.TypeId.Equals(typeId)).ToList();
            if (trStatLists != null && trStatLists.Count > 0)
            {
                foreach (var md in trStatLists)
                {
                    TreeViewItem treeevtiitem = new TreeViewItem();
                    treeevtiitem.Header = md.Caption;
                    treeevtiitem.Tag = md;
                    treeevtiitem.FontWeight = FontWeights.Normal;

                    parentTreeViewItem.Items.Add(treeevtiitem);
                }
            }
        }
    }
}
