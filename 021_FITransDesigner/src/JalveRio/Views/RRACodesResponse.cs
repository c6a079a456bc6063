/*
 * Shapes for a codes response: each class carries its own list of detail codes. The property names
 * match the Standard Codes tab column names.
 */
using System.Collections.Generic;

namespace JalveRio.Views
{
    public class CodesData
    {
        public List<ClsList> clsList { get; set; }
    }

    public class ClsList
    {
        public string cdCls { get; set; }
        public string cdClsNm { get; set; }
        public string userDfnNm1 { get; set; }
        public List<DtlList> dtlList { get; set; }
    }

    public class DtlList
    {
        public string cd { get; set; }
        public string cdNm { get; set; }
        public string userDfnCd1 { get; set; }
    }
}
