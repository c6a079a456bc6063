/*
 * Encodes text as a Code 128 module string. The constructor first settles the subset; Auto picks C
 * only for a non-empty, even-length all-digit text. It then appends the start symbol, one symbol
 * per character (or per digit pair in C), the check symbol and the stop pattern, each expanded
 * from its width digits by ToModules. ValueA and ValueB map a character to its symbol value. The
 * result is fixed at construction and read through Encoded_Value.
 */
using System.Text;

namespace IxneTor.Barcodes.Symbologies
{
    /// <summary>
    /// Code 128 (ISO/IEC 15417): subset A (upper case and control characters), B (printable ASCII),
    /// C (digit pairs), or Auto, which takes C for an even run of digits and B otherwise.
    /// </summary>
    internal class Code128 : BarcodeCommon, IBarcode
    {
        public enum Subset { Auto, A, B, C }

        // Bar and space widths of the symbol values 0 to 105; the stop pattern follows.
        private static readonly string[] Widths =
        {
            "212222","222122","222221","121223","121322","131222","122213","122312","132212","221213","221312","231212","112232",
            "122132","122231","113222","123122","123221","223211","221132","221231","213212","223112","312131","311222","321122",
            "321221","312212","322112","322211","212123","212321","232121","111323","131123","131321","112313","132113","132311",
            "211313","231113","231311","112133","112331","132131","113123","113321","133121","313121","211331","231131","213113",
            "213311","213131","311123","311321","331121","312113","312311","332111","314111","221411","431111","111224","111422",
            "121124","121421","141122","141221","112214","112412","122114","122411","142112","142211","241211","221114","413111",
            "241112","134111","111242","121142","121241","114212","124112","124211","411212","421112","421211","212141","214121",
            "412121","111143","111341","131141","114113","114311","411113","411311","113141","114131","311141","411131","211412",
            "211214","211232"
        };
        private const string StopWidths = "2331112";
        private const int StartA = 103, StartB = 104, StartC = 105;

        private readonly string encoded;

        public Code128(string data, Subset subset)
        {
            rawData = data;
            if (subset == Subset.Auto)
            {
                // Auto example: "1234" gives C, while "123" and "12A4" give B.
                subset = IsDigits(data) && data.Length % 2 == 0 ? Subset.C : Subset.B;
            }
            StringBuilder modules = new StringBuilder();
            int start = subset == Subset.A ? StartA : subset == Subset.B ? StartB : StartC;
            // The start value counts once, then each data symbol is added times its position, 1
            // for the first.
            int checksum = start;
            modules.Append(ToModules(Widths[start]));
            int position = 1;
            if (subset == Subset.C)
            {
                if (!IsDigits(data) || data.Length % 2 != 0)
                {
                    Error("Code 128 C needs an even number of digits.");
                }
                // One symbol per digit pair, so "1234" yields the values 12 and 34.
                for (int i = 0; i < data.Length; i += 2, position++)
                {
                    int value = int.Parse(data.Substring(i, 2));
                    checksum += value * position;
                    modules.Append(ToModules(Widths[value]));
                }
            }
            else
            {
                foreach (char c in data)
                {
                    int value = subset == Subset.B ? ValueB(c) : ValueA(c);
                    if (value < 0)
                    {
                        Error("Character '" + c + "' cannot be encoded in Code 128 " + subset + ".");
                    }
                    checksum += value * position;
                    position++;
                    modules.Append(ToModules(Widths[value]));
                }
            }
            // The check symbol is the weighted sum modulo 103. For B "AB": 104 + 33·1 + 34·2 =
            // 205, and 205 % 103 = 102. For C "1234": 105 + 12·1 + 34·2 = 185, giving 82.
            modules.Append(ToModules(Widths[checksum % 103]));
            modules.Append(ToModules(StopWidths));
            encoded = modules.ToString();
        }

        public override string Encoded_Value { get { return encoded; } }

        private static int ValueB(char c)
        {
            // Printable ASCII 32 to 127 maps to 0 to 95, e.g. 'A' to 33; anything else gives -1.
            return c >= 32 && c <= 127 ? c - 32 : -1;
        }

        private static int ValueA(char c)
        {
            if (c >= 32 && c <= 95)
            {
                return c - 32;
            }
            // Control characters below 32 follow at 64 to 95, e.g. NUL to 64; lower case letters
            // and everything above 95 give -1.
            return c < 32 ? c + 64 : -1;
        }

        private static bool IsDigits(string data)
        {
            foreach (char c in data)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return data.Length > 0;
        }

        /// <summary>
        /// "212222" (bar 2, space 1, bar 2...) becomes "11011001100".
        /// </summary>
        private static string ToModules(string widths)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < widths.Length; i++)
            {
                // Even positions are bars and odd positions are spaces, each digit giving how many
                // modules to repeat.
                sb.Append(i % 2 == 0 ? '1' : '0', widths[i] - '0');
            }
            return sb.ToString();
        }
    }
}
