/*
 * Carries one scheme to apply: its name, type, VNo, branch and date range, plus quantity slab,
 * value based and body rule lists.
 */
using System;
using System.Collections.Generic;

namespace WelroLor.Transactions
{
    public class CYRARELApplySchemeData
    {
        public String SchemeName;
        public String SchemeType;
        public String VNo;
        public String Branch;
        public DateTime FromDate;
        public DateTime ToDate;
        public List<SchemeBuyData> _QtySlabList;
        public List<SchemeBuyData> _ValueBasedList;
        public List<SchemeBodyData> _BodyList;
    }
}
