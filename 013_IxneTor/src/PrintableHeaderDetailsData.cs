/*
 * Groups one MyControlProperties in gbPanelProperties with a list of them for header columns; the
 * constructor creates both, so neither starts null.
 */
using System.Collections.Generic;

namespace IxneTor
{
    public class PrintableHeaderDetailsData
    {
        public MyControlProperties gbPanelProperties;
        public List<MyControlProperties> headerColumnsList;
        public PrintableHeaderDetailsData()
        {
            gbPanelProperties = new MyControlProperties();
            headerColumnsList = new List<MyControlProperties>();
        }
    }
}
