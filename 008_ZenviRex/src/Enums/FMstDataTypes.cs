/*
 * Lists the column data and control kinds, from plain values to combos, check boxes and validation
 * or warning columns; the explicit values 0 to 12 keep each member's number fixed even if members
 * are reordered.
 */
using System;
using System.ComponentModel.Design;

namespace ZenviRex.Enums
{
    public enum FMstDataTypes
    {
        Date = 0,
        Button = 1,
        Decimal = 2,
        Int = 3,
        String = 4,
        ComboString = 5,
        Combo = 6,
        CustomCombo = 7,
        ComboGroup = 8,
        CheckBox = 9,
        ValidationColumn = 10,
        WarningColumn = 11,
        ComboWithGroup = 12
    }
}
