/*
 * Parses an XML string into an XElement, with null standing in for failure.
 */
using System.Xml.Linq;

namespace SyveNix.Helpers
{
    public struct CommonHelper
    {
        public XElement ConvertStringToXElement(string result)
        {
            try
            {
                return XElement.Parse(result);
            }
            catch
            {
                // Any exception, including null or malformed input, yields null rather than
                // propagating.
                return null;
            }
        }
    }
}
