/*
 * Plain data holders: one printable column's name, type and value, and an XML print element with
 * its printed count.
 */
using System.Windows.Controls;
using System.Xml.Linq;

namespace BribeVo.BarcodePrinting
{
    public class BarcodePrintData
    {
        public string ColumnName;
        public string DataType;
        public string Value;
    }
    public class FinalBCData
    {
        public XElement printXele;
        public int printedCountList = 0;
    }
}
