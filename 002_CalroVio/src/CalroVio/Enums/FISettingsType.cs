/*
 * Defines named constants numbered implicitly from zero in declaration order, so String is 0 and
 * each following member is one more. No member sets a value, so a member's position alone fixes
 * its number, and a member inserted anywhere renumbers every one after it.
 */
using System;

namespace CalroVio.Enums
{
    public enum FISettingsType
    {
        String,
        Combo,
        CustomCombo,
        ComboString,
        CheckBox,
        ImageCheckBox,
        Qty,
        Button,
        Date,
        Amount,
        Rate,
        Int,
        ComboGroup,
        DropDownButton,
        LookUpCombo,
        DecimalWithDrCr,
        QtyFormula,
        RateFormula,
        IntFormula,
        AmountFormula,
        StringFormula,
        /// <summary>
        /// RNoColumn is 21, and the members below carry on from it: AmountGeneral is 22 and
        /// TextBox, the last, is 45.
        /// </summary>
        RNoColumn,

        // Named by callers in the other parts.
        AmountGeneral,
        ButtonEdit,
        ButtonGeneral,
        CheckBoxGeneral,
        CheckBoxImageGeneral,
        Check_Box,
        ComboBox,
        ComboBoxGroup,
        ComboGeneral,
        ComboText,
        Custom_Combo,
        DateGeneral,
        DateTime,
        DecimalBoxAmount,
        DecimalBoxQty,
        DecimalBoxRate,
        Hour,
        IntegerBox,
        JournalType,
        NoGeneral,
        None,
        QtyGeneral,
        RateGeneral,
        TextBox
    }
}
