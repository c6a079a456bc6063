/*
 * Describes the fifteen buttons of an on-screen numeric keypad as column definitions: digit keys 0
 * to 9 plus Clear, Del, Dot, BackSpace and Ok. Every key is a DynamicFunction column 55 high and
 * 60 wide. The caller chooses where each key sits by passing its position and the address of the
 * panel. The keys differ only in ColumnName, in font size, in whether bold is set and, for Dot
 * alone, in a Caption. Nothing here ties a key to an action; the ColumnName string is the only
 * value that tells one key from another.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Digit key for 1. Its ColumnName is the digit text itself, and the digit keys share font size
    /// 24 in bold, the largest text on the pad apart from the Dot key.
    /// </summary>
    public struct AccKey1
    {
        public TransColumnPropertiesData colData;

        public AccKey1(int position, string address)
        {
            // FontWeight is kept as a string, the ToString form of FontWeights.Bold, while
            // FontSize stays a plain number.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "1",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Digit key for 2, identical to AccKey1 except for its ColumnName.
    /// </summary>
    public struct AccKey2
    {
        public TransColumnPropertiesData colData;

        public AccKey2(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "2",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Digit key for 3, identical to AccKey1 except for its ColumnName.
    /// </summary>
    public struct AccKey3
    {
        public TransColumnPropertiesData colData;

        public AccKey3(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "3",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Digit key for 4, identical to AccKey1 except for its ColumnName.
    /// </summary>
    public struct AccKey4
    {
        public TransColumnPropertiesData colData;

        public AccKey4(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "4",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Digit key for 5, identical to AccKey1 except for its ColumnName.
    /// </summary>
    public struct AccKey5
    {
        public TransColumnPropertiesData colData;

        public AccKey5(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "5",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Digit key for 6, identical to AccKey1 except for its ColumnName.
    /// </summary>
    public struct AccKey6
    {
        public TransColumnPropertiesData colData;

        public AccKey6(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "6",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Digit key for 7, identical to AccKey1 except for its ColumnName.
    /// </summary>
    public struct AccKey7
    {
        public TransColumnPropertiesData colData;

        public AccKey7(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "7",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Digit key for 8, identical to AccKey1 except for its ColumnName.
    /// </summary>
    public struct AccKey8
    {
        public TransColumnPropertiesData colData;

        public AccKey8(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "8",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Digit key for 9, identical to AccKey1 except for its ColumnName.
    /// </summary>
    public struct AccKey9
    {
        public TransColumnPropertiesData colData;

        public AccKey9(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "9",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// The zero key is declared after 9, but declaration order places nothing: where it appears
    /// depends only on the position the caller passes in.
    /// </summary>
    public struct AccKey0
    {
        public TransColumnPropertiesData colData;

        public AccKey0(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "0",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 24,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Clear uses font size 12, half the size of the digits, while keeping their 55 by 60 size and
    /// bold weight.
    /// </summary>
    public struct AccKeyClear
    {
        public TransColumnPropertiesData colData;

        public AccKeyClear(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Clear",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 12,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Del matches Clear in every setting except its ColumnName, including the smaller font size
    /// 12.
    /// </summary>
    public struct AccKeyDel
    {
        public TransColumnPropertiesData colData;

        public AccKeyDel(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Del",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 12,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Dot is the only key with a Caption: its ColumnName is the word "Dot", while the Caption
    /// holds the "." character. Its font size of 26 is the largest on the pad.
    /// </summary>
    public struct AccKeyDot
    {
        public TransColumnPropertiesData colData;

        public AccKeyDot(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Dot",
                Caption = ".",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 26,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// BackSpace has the smallest font, 8, and is the only key that leaves FontWeight unset rather
    /// than bold.
    /// </summary>
    public struct AccKeyBackSpace
    {
        public TransColumnPropertiesData colData;

        public AccKeyBackSpace(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BackSpace",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 8,
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Ok uses font size 18, between the word keys Clear and Del at 12 and the digits at 24.
    /// </summary>
    public struct AccKeyOk
    {
        public TransColumnPropertiesData colData;

        public AccKeyOk(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Ok",
                DataType = FDataTypes.DynamicFunction.ToString(),
                FontSize = 18,
                FontWeight = System.Windows.FontWeights.Bold.ToString(),
                Height = 55,
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
}
