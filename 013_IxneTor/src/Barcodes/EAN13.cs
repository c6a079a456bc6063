/*
 * Encodes EAN-13 and EAN-8 numbers as strings of 95 and 67 modules. Each constructor checks the
 * digits and length, computes the check digit over the first 12 or 7 digits with CheckDigit, and
 * compares it with a given last digit. It then joins start guard, left half, centre guard, right
 * half and end guard from the LCodes patterns. EAN8 reuses EAN13's LCodes, CheckDigit, IsDigits
 * and Complement.
 */
using System.Text;

namespace IxneTor.Barcodes.Symbologies
{
    /// <summary>
    /// EAN-13 (and UPC-A, which is EAN-13 with a leading 0): 12 digits and the check digit, which is
    /// computed when only 12 digits are given and checked when 13 are.
    /// </summary>
    internal class EAN13 : BarcodeCommon, IBarcode
    {
        internal static readonly string[] LCodes = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
        /// <summary>
        /// Parity is indexed by the first digit, which gets no bars of its own; for each of the six
        /// left digits, 'L' takes the LCodes pattern and any other letter takes its reversed
        /// complement.
        /// </summary>
        private static readonly string[] Parity = { "LLLLLL", "LLGLGG", "LLGGLG", "LLGGGL", "LGLLGG", "LGGLLG", "LGGGLL", "LGLGLG", "LGLGGL", "LGGLGL" };

        private readonly string encoded;

        public EAN13(string data)
        {
            rawData = data;
            if (!IsDigits(data) || (data.Length != 12 && data.Length != 13))
            {
                Error("EAN-13 needs 12 or 13 digits.");
            }
            int check = CheckDigit(data.Substring(0, 12));
            if (data.Length == 13 && data[12] - '0' != check)
            {
                Error("EAN-13 check digit is wrong.");
            }
            // The check digit used is always the computed one, e.g. "012345678901" becomes
            // "0123456789012".
            string digits = data.Substring(0, 12) + check;
            string parity = Parity[digits[0] - '0'];
            StringBuilder sb = new StringBuilder("101");
            for (int i = 1; i <= 6; i++)
            {
                string l = LCodes[digits[i] - '0'];
                sb.Append(parity[i - 1] == 'L' ? l : Reverse(Complement(l)));
            }
            sb.Append("01010");
            for (int i = 7; i <= 12; i++)
            {
                // Right-half digits are the complement of their LCodes pattern.
                sb.Append(Complement(LCodes[digits[i] - '0']));
            }
            sb.Append("101");
            encoded = sb.ToString();
        }

        public override string Encoded_Value { get { return encoded; } }

        /// <summary>
        /// Weights 3 and 1 from the right: (10 - sum mod 10) mod 10.
        /// </summary>
        internal static int CheckDigit(string digits)
        {
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                // The rightmost digit weighs 3, so 12 digits run 1, 3, 1, 3... from the left.
                // "012345678901" sums to 98 and gives (10 - 8) % 10 = 2, and a sum divisible by 10
                // gives 0, not 10.
                int weight = (digits.Length - i) % 2 == 1 ? 3 : 1;
                sum += (digits[i] - '0') * weight;
            }
            return (10 - sum % 10) % 10;
        }

        internal static bool IsDigits(string data)
        {
            foreach (char c in data)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            // Empty input passes here; the callers' length checks reject it.
            return true;
        }

        internal static string Complement(string modules)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in modules)
            {
                sb.Append(c == '1' ? '0' : '1');
            }
            return sb.ToString();
        }

        private static string Reverse(string modules)
        {
            char[] chars = modules.ToCharArray();
            System.Array.Reverse(chars);
            return new string(chars);
        }
    }

    /// <summary>
    /// EAN-8: 7 digits and the check digit, computed or checked as for EAN-13.
    /// </summary>
    internal class EAN8 : BarcodeCommon, IBarcode
    {
        private readonly string encoded;

        public EAN8(string data)
        {
            rawData = data;
            if (!EAN13.IsDigits(data) || (data.Length != 7 && data.Length != 8))
            {
                Error("EAN-8 needs 7 or 8 digits.");
            }
            int check = EAN13.CheckDigit(data.Substring(0, 7));
            if (data.Length == 8 && data[7] - '0' != check)
            {
                Error("EAN-8 check digit is wrong.");
            }
            string digits = data.Substring(0, 7) + check;
            StringBuilder sb = new StringBuilder("101");
            // EAN-8 has no parity pattern: all four left digits use their LCodes patterns as they
            // are.
            for (int i = 0; i < 4; i++)
            {
                sb.Append(EAN13.LCodes[digits[i] - '0']);
            }
            sb.Append("01010");
            for (int i = 4; i < 8; i++)
            {
                sb.Append(EAN13.Complement(EAN13.LCodes[digits[i] - '0']));
            }
            sb.Append("101");
            encoded = sb.ToString();
        }

        public override string Encoded_Value { get { return encoded; } }
    }
}
