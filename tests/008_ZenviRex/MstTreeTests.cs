using System.Data;
using Xunit;
using ZenviRex.Helpers;

namespace Tests.ZenviRex
{
    /// <summary>
    /// The masters tree (MstTreeViewUC1) puts each master under its parent group.
    /// </summary>
    public class MstTreeTests
    {
        private static DataTable Masters(params (long id, string name, object parentId)[] rows)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("MstId", typeof(long));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("ParentId", typeof(long));
            foreach (var r in rows)
            {
                dt.Rows.Add(r.id, r.name, r.parentId);
            }
            return dt;
        }

        [Fact]
        public void MastersStandUnderTheirParentsAndOrphansAtTheTop()
        {
            // A child listed before its parent still lands under it; a parent outside the list
            // (another type's group) or none puts the master at the top.
            var roots = MstTreeNodeData.BuildTree(Masters(
                (3, "Cash", 1L), (1, "Assets", 0L), (2, "Bank", 1L), (4, "Petty", 3L), (5, "Loose", 99L), (6, "Null", System.DBNull.Value)));

            Assert.Equal(new[] { "Assets", "Loose", "Null" }, roots.ConvertAll(x => x.Name));
            Assert.Equal(new[] { "Cash", "Bank" }, roots[0].Children.ConvertAll(x => x.Name));
            Assert.Equal(4L, roots[0].Children[0].Children[0].Id);
        }

        [Fact]
        public void MasterNamingItselfAsParentIsATopMaster()
        {
            var roots = MstTreeNodeData.BuildTree(Masters((7, "Self", 7L)));

            Assert.Single(roots);
            Assert.Empty(roots[0].Children);
        }
    }
}
