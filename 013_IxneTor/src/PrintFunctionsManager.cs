/*
 * Turns numbers and dates into English words for printing. NumberToText handles any int in the
 * international system, with an optional UK "and". NumberToWords handles a long in the crore/lakh
 * system by recursion. GetDateInWordFormat spells out each digit of a string using
 * GetNameOfInteger. The class keeps no state, so the methods can be called in any order.
 */
using System;
using System.Linq;
using System.Text;

namespace IxneTor
{
    public class PrintFunctionsManager
    {
        public PrintFunctionsManager(){}

        /// <summary>
        /// The value is split into groups of three digits (units, thousands, millions, billions),
        /// and each non-zero group is spoken from the highest down. With isUK, 1234567 gives "One
        /// Million Two Hundred and Thirty Four Thousand Five Hundred and Sixty Seven".
        /// </summary>
        public string NumberToText(int number, bool isUK)
        {
            if (number == 0)
                return "Zero";
            string and = isUK ? "and " : ""; // deals with UK or US numbering
            // int.MinValue has no positive int, so negating it at the minus-sign step would
            // overflow; its words are returned directly.
            if (number == -2147483648)
                return "Minus Two Billion One Hundred " + and + "Forty Seven Million Four Hundred " + and + "Eighty Three Thousand Six Hundred " + and + "Forty Eight";
            int[] num = new int[4];
            int first = 0;
            int u, h, t;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (number < 0)
            {
                sb.Append("Minus ");
                number = -number;
            }
            string[] words0 = { "", "One ", "Two ", "Three ", "Four ", "Five ", "Six ", "Seven ", "Eight ", "Nine " };
            string[] words1 = { "Ten ", "Eleven ", "Twelve ", "Thirteen ", "Fourteen ", "Fifteen ", "Sixteen ", "Seventeen ", "Eighteen ", "Nineteen " };
            string[] words2 = { "Twenty ", "Thirty ", "Forty ", "Fifty ", "Sixty ", "Seventy ", "Eighty ", "Ninety " };
            string[] words3 = { "Thousand ", "Million ", "Billion " };
            num[0] = number % 1000;           // units
            num[1] = number / 1000;
            num[2] = number / 1000000;
            num[1] = num[1] - 1000 * num[2];  // thousands
            // For 1234567: num[0]=567, num[1]=1234-1000*1=234, num[2]=1, num[3]=0.
            num[3] = number / 1000000000;     // billions
            num[2] = num[2] - 1000 * num[3];  // millions
            // This finds the highest non-zero group, scanning down to index 1; if every higher
            // group is zero, first stays 0.
            for (int i = 3; i > 0; i--)
            {
                if (num[i] != 0)
                {
                    first = i;
                    break;
                }
            }
            for (int i = first; i >= 0; i--)
            {
                if (num[i] == 0) continue;
                u = num[i] % 10;              // ones
                t = num[i] / 10;
                h = num[i] / 100;             // hundreds
                t = t - 10 * h;               // tens
                if (h > 0) sb.Append(words0[h] + "Hundred ");
                if (u > 0 || t > 0)
                {
                    // "and" also goes before a lower group that has no hundreds, so in UK mode
                    // 1000005 gives "One Million and Five".
                    if (h > 0 || i < first) sb.Append(and);
                    if (t == 0)
                        sb.Append(words0[u]);
                    else if (t == 1)
                        sb.Append(words1[u]);
                    else
                        sb.Append(words2[t - 2] + words0[u]);
                }
                if (i != 0) sb.Append(words3[i - 1]);
            }
            // Each word is appended with a trailing space, and that space is trimmed from the end
            // here.
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Recurses on each quotient, so large counts of crore are spelled out too. 12345678 gives
        /// "One Crore Twenty Three Lakh Forty Five Thousand Six Hundred and Seventy Eight". Zero
        /// and the minus prefix are lowercase, unlike the other words.
        /// </summary>
        public string NumberToWords(
           long number)
        {
            if (number == 0)
                return "zero";

            if (number < 0)
                return "minus " + NumberToWords(Math.Abs(number));

            string words = "";
            if (number / 10000000L > 0)
            {
                words += NumberToWords(number / 10000000L) + " Crore ";
                number %= 10000000L;
            }
            if (number / 100000L > 0)
            {
                words += NumberToWords(number / 100000L) + " Lakh ";
                number %= 100000L;
            }
            if (number / 1000L > 0)
            {
                words += NumberToWords(number / 1000L) + " Thousand ";
                number %= 1000L;
            }
            if (number / 100L > 0)
            {
                words += NumberToWords(number / 100L) + " Hundred ";
                number %= 100L;
            }
            if (number > 0)
            {
                // "and" appears only when a higher part was already written, so 45 alone gives
                // "Forty Five".
                if (words != "")
                    words += "and ";

                var unitsMap = new[] { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
                var tensMap = new[] { "Zero", "Ten", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

                if (number < 20)
                    words += unitsMap[number];
                else
                {
                    words += tensMap[number / 10];
                    if (number % 10 > 0)
                        words += " " + unitsMap[number % 10];
                }
            }
            return words;
        }

        /// <summary>
        /// Each digit character becomes its word with no separator, and every other character is
        /// kept. So "12/05" becomes "OneTwo/ZeroFive". An exception, such as from a null date, is
        /// swallowed and returns whatever text was built so far.
        /// </summary>
        public string GetDateInWordFormat(string date)
        {
            string formattedDate = string.Empty;
            try
            {
                char[] chars;
                chars = date.ToArray();
                for (int i = 0; i < chars.Count(); i++)
                {
                    int integer = 0;
                    if (int.TryParse(chars[i].ToString(), out integer))
                        formattedDate += GetNameOfInteger(integer);
                    else
                        formattedDate += chars[i].ToString();
                }
            }
            catch
            {
            }
            return formattedDate;
        }

        /// <summary>
        /// Only 0 to 9 have names; any other value gives an empty string.
        /// </summary>
        public string GetNameOfInteger(int integer)
        {
            switch (integer)
            {
                case 0:
                    return "Zero";
                case 1:
                    return "One";
                case 2:
                    return "Two";
                case 3:
                    return "Three";
                case 4:
                    return "Four";
                case 5:
                    return "Five";
                case 6:
                    return "Six";
                case 7:
                    return "Seven";
                case 8:
                    return "Eight";
                case 9:
                    return "Nine";
                default:
                    return string.Empty;
            }
        }
    }
}
