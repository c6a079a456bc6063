using System;
using System.Collections.Generic;

namespace CalroVio.Helpers
{
    /// <summary>A transaction picked in a bulk delete list.</summary>
    public class BulkDeleteData
    {
        public string VoucherNo { get; set; }

        public string TransId { get; set; }

        public string MenuItemId { get; set; }

        public string VS { get; set; }

        public string VN { get; set; }
    }

    /// <summary>
    /// Two picked rows are the same transaction when TransId and MenuItemId match, so a transaction
    /// listed on several rows is deleted once.
    /// </summary>
    public class BulkDeleteDataEqualityComparer : IEqualityComparer<BulkDeleteData>
    {
        public bool Equals(BulkDeleteData x, BulkDeleteData y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            return string.Equals(x.TransId, y.TransId, StringComparison.Ordinal)
                && string.Equals(x.MenuItemId, y.MenuItemId, StringComparison.Ordinal);
        }

        public int GetHashCode(BulkDeleteData obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return ((obj.TransId ?? string.Empty) + "|" + (obj.MenuItemId ?? string.Empty)).GetHashCode();
        }
    }

    /// <summary>A transaction picked in a report for printing or editing in bulk.</summary>
    public class BulkPrintData
    {
        public long TransId { get; set; }

        public int MenuItemId { get; set; }

        public string VS { get; set; }

        public string VN { get; set; }

        public string VSNo { get; set; }
    }
}
