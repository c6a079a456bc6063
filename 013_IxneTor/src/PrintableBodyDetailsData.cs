/*
 * A plain container for one printable body section: its name, layout positions, column
 * definitions, a "Rows" XML element that starts empty, and its properties.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml.Linq;

namespace IxneTor
{
    public class PrintableBodyDetailsData
    {
        public string BodyRootName = string.Empty;
        public double nextBodyPlace;
        public double footerPlace;
        public double gapBetweenBodies;
        public List<PrintableBodyColumnPropertiesData> BodyColumnsList = new List<PrintableBodyColumnPropertiesData>();
        public XElement BodyRowsXEle = new XElement("Rows");
        public PrintableBodyPropertiesData BodyPripertiesData = new PrintableBodyPropertiesData();
    }
}
