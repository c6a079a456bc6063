/*
 * Plain data shapes that Newtonsoft.Json fills from the two return lookups. RootObject maps the
 * "EFiledlist" array of filed-return records, and RootPObject maps the "response" array onto
 * Responselist, with a preference and a quarter per entry. Every field is held as a string and
 * copied unchanged into a grid cell.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GalveFen.Transactions.Reports
{
    public class RootObject
    {
        [JsonProperty("EFiledlist")]
        public List<EFiled> EFiledlist { get; set; }
    }
    public class EFiled
    {
        public string valid { get; set; }
        public string mof { get; set; }
        public string dof { get; set; }
        public string rtntype { get; set; }
        public string ret_prd { get; set; }
        public string arn { get; set; }
        public string status { get; set; }
    }
    public class RootPObject
    {
        [JsonProperty("response")]
        public List<EPFiled> Responselist { get; set; }
    }
    public class EPFiled
    {
        public string preference { get; set; }
        public string quarter { get; set; }
    }
}
