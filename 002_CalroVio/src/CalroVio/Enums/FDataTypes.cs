using System;

namespace CalroVio.Enums
{
    /// <summary>
    /// Column data kinds with explicit values from 0 to 21; the default(FDataTypes) value is Date.
    /// </summary>
    public enum FDataTypes
    {
        Date = 0,
        Unit = 1,
        Label = 2,
        Button = 3,
        Rate = 4,
        Decimal = 5,
        Int = 6,
        Qty = 7,
        Amount = 8,
        String = 9,
        ComboString = 10,
        Combo = 11,
        CustomCombo = 12,
        CheckBox = 13,
        ComboCheckBox = 14,
        Object = 15,
        ValidationColumn = 16,
        WarningColumn = 17,
        Long = 18,
        Image = 19,
        LookUpCombo = 20,
        VoucherString = 21,
    }
}
