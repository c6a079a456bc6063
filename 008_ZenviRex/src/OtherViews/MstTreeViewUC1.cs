/*
 * Loads the active masters of one type with a parameterised query and turns the flat rows into a
 * parent/child hierarchy through MstTreeNodeData.BuildTree. It then fills a TreeView from that
 * hierarchy, with every node expanded and tagged with its master id.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;

namespace ZenviRex.OtherViews
{
    /// <summary>
    /// The masters of one type as a tree of their groups (MastersTreeViewProcess shows it in a
    /// window): each active master under its parent, by name.
    /// </summary>
    public class MstTreeViewUC1 : UserControl
    {
        private readonly TreeView _treeView = new TreeView { Margin = new Thickness(10) };

        public MstTreeViewUC1(int typeId)
        {
            this.Content = _treeView;
            DataTable masters = new DataTable();
            string query = "Select MstId, Name, ParentId From dbo.Mst Where TypeId = @TypeId and Inactive = 0 Order By Name";
            // When Run reports failure, the tree stays empty and no message is shown here.
            if (MstParameterQueryHelper.Run(query, command =>
            {
                command.Parameters.Add("@TypeId", SqlDbType.Int).Value = typeId;
                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    adapter.Fill(masters);
                }
            }))
            {
                AddNodes(_treeView.Items, MstTreeNodeData.BuildTree(masters));
            }
        }

        /// <summary>
        /// Recurses depth first: each item's children are added before the item joins its parent's
        /// collection, so the recursion goes as deep as the hierarchy.
        /// </summary>
        private void AddNodes(ItemCollection items, List<MstTreeNodeData> nodes)
        {
            foreach (MstTreeNodeData node in nodes)
            {
                // Tag keeps the master id so a selected node can be matched back to its dbo.Mst
                // row.
                TreeViewItem item = new TreeViewItem { Header = node.Name, Tag = node.Id, IsExpanded = true };
                AddNodes(item.Items, node.Children);
                items.Add(item);
            }
        }
    }
}
