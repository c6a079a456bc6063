/*
 * Supplies the fixed option lists used by print-layout property selectors: font sizes, installed
 * font families, WPF colour names, font styles, alignments, decimal places, column formats, column
 * types and a generated set of date/time pattern strings. The methods keep no state, and each
 * list-returning call builds a new list. Several of the strings are matched exactly elsewhere, for
 * example by the body-column formatting code. The class also exposes the session company logo and
 * has private helpers that turn a hex string into bytes and bytes into a BitmapImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using CalroVio.Enums;

namespace IxneTor
{
    public class CommonPrintPropertiesLists
    {
        public CommonPrintPropertiesLists()
        {
        }

        public BitmapImage GetCompanyLogo()

        {
            return LoginUserSessionForDataLib._CompanyLogo;
        }

        /// <summary>
        /// OnLoad makes EndInit decode the whole image before the using block disposes the stream.
        /// Null or empty input returns null, and any decoding exception also returns null.
        /// </summary>
        private BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            if (byteArray == null || byteArray.Length == 0)
            {
                return null;
            }

            try
            {
                var image = new BitmapImage();
                using (var mem = new MemoryStream(byteArray))
                {
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = mem;
                    image.EndInit();
                }
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the value's text two hex characters per byte, e.g. "0AFF" gives {0x0A, 0xFF}.
        /// Null, text containing a backslash, non-hex characters or an odd length (the last
        /// Substring throws) all return null.
        /// </summary>
        private byte[] GetImageResultOfMember(object value)
        {
            try
            {
                if (value != null)
                {
                    if (!value.ToString().Contains(@"\"))
                    {
                        int numChars = value.ToString().Length;
                        byte[] bytes = new byte[numChars / 2];
                        for (int i = 0; i < numChars; i += 2)
                        {
                            bytes[i / 2] = Convert.ToByte(value.ToString().Substring(i, 2), 16);
                        }
                        return bytes;
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Sizes 7 through 30 in steps of 1, giving 24 entries.
        /// </summary>
        public List<double> GetFontSizeList()
        {
            return new List<double>
            {
                7,
                8,
                9,
                10,
                11,
                12,
                13,
                14,
                15,
                16,
                17,
                18,
                19,
                20,
                21,
                22,
                23,
                24,
                25,
                26,
                27,
                28,
                29,
                30
            };
        }

        /// <summary>
        /// Lists the family names of fonts installed on the machine, so the result varies between
        /// machines.
        /// </summary>
        public List<string> GetFontTypeList()
        {
            List<string> installedFontList = new List<string>();
            InstalledFontCollection installedFonts = new InstalledFontCollection();
            foreach (System.Drawing.FontFamily font in installedFonts.Families)
            {
                installedFontList.Add(font.Name);
            }

            return installedFontList;
        }

        /// <summary>
        /// The list starts with an empty entry, followed by the name of each public static Brushes
        /// property typed as SolidColorBrush, e.g. "Red". The order follows reflection's property
        /// order.
        /// </summary>
        public List<string> GetColorsList()
        {
            List<string> returnval = new List<string>();
            returnval.Add("");

            var i = 0;
            foreach (PropertyInfo pi in typeof(Brushes).GetProperties())
            {
                i++;
                if (pi.PropertyType.FullName == "System.Windows.Media.SolidColorBrush")
                {
                    returnval.Add(pi.Name);
                }
            }

            return returnval;
        }

        /// <summary>
        /// Only "Bold" is checked by name when building barcode label fonts. The other entries are
        /// returned as plain strings.
        /// </summary>
        public List<string> GetFontStyleList()
        {
            return new List<string>
                {
                    "Bold",
                    "Regular",
                    "Thin",
                    "ExtraLight",
                    "UltraLight",
                    "Light",
                    "Normal",
                    "Medium",
                    "DemiBold",
                    "SemiBold",
                    "ExtraBold",
                    "UltraBold",
                    "Black",
                    "Heavy",
                    "ExtraBlack",
                    "UltraBlack"
                };
        }

        public List<string> GetAlignmentList()
        {
            return new List<string>
                {
                    "Left",
                     "Center",
                     "Right"
                };
        }

        /// <summary>
        /// The leading " " entry means no fixed precision. GetDecimalPlacesValue returns the number
        /// unrounded for it, and the amount formatters trim it away so the format's default digits
        /// apply.
        /// </summary>
        public List<string> GetDecimalPlacesList()
        {
            return new List<string>
                {
                    " ",
                    "0",
                    "1",
                    "2",
                    "3",
                    "4"
                };
        }

        /// <summary>
        /// Both strings are matched exactly by SetColumnFormatForBodyColumns.
        /// </summary>
        public List<string> GetColumnFormatsList()
        {
            return new List<string>
            {
                "Amount Format US",
                "Amount Format India"
            };
        }

        /// <summary>
        /// Builds 88 base entries: a blank, "Text", two amount formats and 84 date patterns. Each
        /// of the 76 patterns containing '-' is copied once per separator (space, none, '/', ',',
        /// '.'), e.g. "dd-MM-yyyy" also yields "dd/MM/yyyy" and "ddMMyyyy", which brings the list
        /// to 468 entries. Every entry except "Text" and the amount formats then gains a twin with
        /// " Hr:Min:sec" appended, and the blank entry becomes just "Hr:Min:sec", for 933 entries
        /// in all.
        /// </summary>
        public List<string> GetDateFormatsList()
        {
            var mainformat = new List<string>();
            mainformat.Add(" ");
            mainformat.Add("Text");
            mainformat.Add("Amount Format US");
            mainformat.Add("Amount Format India");
            mainformat.Add("dd");
            mainformat.Add("ddd");
            mainformat.Add("dddd");
            mainformat.Add("MM");
            mainformat.Add("MMM");
            mainformat.Add("MMMM");
            mainformat.Add("yy");
            mainformat.Add("yyyy");
            mainformat.Add("dd-M");
            mainformat.Add("dd-MM");
            mainformat.Add("dd-MMM");
            mainformat.Add("dd-MMMM");
            mainformat.Add("ddd-M");
            mainformat.Add("ddd-MM");
            mainformat.Add("ddd-MMM");
            mainformat.Add("ddd-MMMM");
            mainformat.Add("dddd-M");
            mainformat.Add("dddd-MM");
            mainformat.Add("dddd-MMM");
            mainformat.Add("dddd-MMMM");
            mainformat.Add("M-dd");
            mainformat.Add("MM-dd");
            mainformat.Add("MMM-dd");
            mainformat.Add("MMMM-dd");
            mainformat.Add("M-ddd");
            mainformat.Add("MM-ddd");
            mainformat.Add("MMM-ddd");
            mainformat.Add("MMMM-ddd");
            mainformat.Add("M-dddd");
            mainformat.Add("MM-dddd");
            mainformat.Add("MMM-dddd");
            mainformat.Add("MMMM-dddd");
            mainformat.Add("M-yy");
            mainformat.Add("MM-yy");
            mainformat.Add("MMM-yy");
            mainformat.Add("MMMM-yy");
            mainformat.Add("M-yyyy");
            mainformat.Add("MM-yyyy");
            mainformat.Add("MMM-yyyy");
            mainformat.Add("MMMM-yyyy");
            mainformat.Add("yy-M");
            mainformat.Add("yy-MM");
            mainformat.Add("yy-MMM");
            mainformat.Add("yy-MMMM");
            mainformat.Add("yyyy-M");
            mainformat.Add("yyyy-MM");
            mainformat.Add("yyyy-MMM");
            mainformat.Add("yyyy-MMMM");
            mainformat.Add("dd-MM-yy");
            mainformat.Add("ddd-MM-yy");
            mainformat.Add("dddd-MM-yy");
            mainformat.Add("dd-MMM-yy");
            mainformat.Add("ddd-MMM-yy");
            mainformat.Add("dddd-MMM-yy");
            mainformat.Add("dd-MMMM-yy");
            mainformat.Add("ddd-MMMM-yy");
            mainformat.Add("dddd-MMMM-yy");
            mainformat.Add("dd-MM-yyyy");
            mainformat.Add("ddd-MM-yyyy");
            mainformat.Add("dddd-MM-yyyy");
            mainformat.Add("dd-MMM-yyyy");
            mainformat.Add("ddd-MMM-yyyy");
            mainformat.Add("dddd-MMM-yyyy");
            mainformat.Add("dd-MMMM-yyyy");
            mainformat.Add("ddd-MMMM-yyyy");
            mainformat.Add("dddd-MMMM-yyyy");
            mainformat.Add("yy-MM-dd");
            mainformat.Add("yy-MM-ddd");
            mainformat.Add("yy-MM-dddd");
            mainformat.Add("yy-MMM-dd");
            mainformat.Add("yy-MMM-ddd");
            mainformat.Add("yy-MMM-dddd");
            mainformat.Add("yy-MMMM-dd");
            mainformat.Add("yy-MMMM-ddd");
            mainformat.Add("yy-MMMM-dddd");
            mainformat.Add("yyyy-MM-dd");
            mainformat.Add("yyyy-MM-ddd");
            mainformat.Add("yyyy-MM-dddd");
            mainformat.Add("yyyy-MMM-dd");
            mainformat.Add("yyyy-MMM-ddd");
            mainformat.Add("yyyy-MMM-dddd");
            mainformat.Add("yyyy-MMMM-dd");
            mainformat.Add("yyyy-MMMM-ddd");
            mainformat.Add("yyyy-MMMM-dddd");

            List<string> separators = new List<string>();
            separators.Add(" ");
            separators.Add("");
            separators.Add("/");
            separators.Add(",");
            separators.Add(".");

            List<string> dateformatswithseperators = new List<string>();


            foreach (var separator in separators)
            {
                foreach (var format in mainformat)
                {
                    if (format.Contains('-'))
                    {
                        dateformatswithseperators.Add(format.Replace("-", separator));
                    }

                }
            }

            // The originals with '-' stay in the list, and the separator variants are appended
            // after them.
            mainformat.AddRange(dateformatswithseperators);

            List<string> datetimeformats = new List<string>();
            foreach (var format in mainformat)
            {
                if (!(format.Equals("Text") || format.Equals("Amount Format US") ||
                      format.Equals("Amount Format India")))
                {
                    if (!string.IsNullOrEmpty(format.Trim()))
                    {
                        datetimeformats.Add(format + " Hr:Min:sec");
                    }
                    else
                        datetimeformats.Add("Hr:Min:sec");
                }
            }

            mainformat.AddRange(datetimeformats);
            return mainformat;
        }

        /// <summary>
        /// "NumericColumn" and "NonNumericColumn" pick their branches in
        /// SetDecimalPlacesForBodyColumnValues, and "Image" falls through to that method's default
        /// branch.
        /// </summary>
        public List<string> GetColumnTypeList()
        {
            return new List<string>
            {
                "NonNumericColumn",
                "NumericColumn", "Image"
            };
        }
    }
}
