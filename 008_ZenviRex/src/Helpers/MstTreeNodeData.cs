using System;
using System.Collections.Generic;
using System.Data;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// One master of the masters tree (MstTreeViewUC1) with the masters under it.
    /// </summary>
    public class MstTreeNodeData
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public List<MstTreeNodeData> Children { get; } = new List<MstTreeNodeData>();

        /// <summary>
        /// The tree of the rows (MstId, Name, ParentId), in their order: a master stands under its
        /// parent when the parent is among the rows, else at the top.
        /// </summary>
        public static List<MstTreeNodeData> BuildTree(DataTable masters)
        {
            Dictionary<long, MstTreeNodeData> nodes = new Dictionary<long, MstTreeNodeData>();
            List<KeyValuePair<MstTreeNodeData, long>> parents = new List<KeyValuePair<MstTreeNodeData, long>>();
            foreach (DataRow dr in masters.Rows)
            {
                MstTreeNodeData node = new MstTreeNodeData { Id = Convert.ToInt64(dr["MstId"]), Name = Convert.ToString(dr["Name"]) };
                nodes[node.Id] = node;
                long parentId = dr["ParentId"] == DBNull.Value ? 0 : Convert.ToInt64(dr["ParentId"]);
                parents.Add(new KeyValuePair<MstTreeNodeData, long>(node, parentId));
            }
            List<MstTreeNodeData> roots = new List<MstTreeNodeData>();
            foreach (KeyValuePair<MstTreeNodeData, long> item in parents)
            {
                MstTreeNodeData parent;
                if (item.Value != item.Key.Id && nodes.TryGetValue(item.Value, out parent))
                {
                    parent.Children.Add(item.Key);
                }
                else
                {
                    roots.Add(item.Key);
                }
            }
            return roots;
        }
    }
}
