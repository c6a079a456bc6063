/*
 * Groups a page's print mode data, created here, with header control properties, which start out
 * null.
 */
using System.Windows.Controls;

namespace IxneTor
{
    public class TotalPrintDesignData
    {
        public PrintModeData _pagePropertiesData;
        public MyControlProperties headerProperties;
        public TotalPrintDesignData()
        {
            _pagePropertiesData = new PrintModeData();
        }
    }
}
