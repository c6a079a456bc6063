/*
 * Declares one public method whose body is empty, so calling it does nothing.
 */
using System.Drawing.Printing;


namespace IxneTor.Helpers
{
    public class AdvPrintProcessHelper
    {
        public void AdvPrintHelper()
        {
            
        }
    }
}
