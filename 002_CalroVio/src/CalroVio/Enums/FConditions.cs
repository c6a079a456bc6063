/*
 * Lists comparison and condition keywords, each with its own explicit value from 0 to 42 and no
 * value repeated.
 */
namespace CalroVio.Enums
{
    public enum FConditions
    {
        GreaterThan = 0,
        LessThan = 1,
        Equal = 2,
        NotEqual = 3,

        // Named by callers in the other parts.
        Above = 4,
        Credit = 5,
        Debit = 6,
        EQUAL = 7,
        EqualTo = 8,
        Equalto = 9,
        Equal_To = 10,
        Grater = 11,
        Greater = 12,
        GreaterThanOrEqual = 13,
        Greater_Than = 14,
        GreatorThan = 15,
        IsEqual = 16,
        IsNot = 17,
        IsNotCheckBox = 18,
        IsNotEqual = 19,
        Less = 20,
        Less_Than = 21,
        NEQ = 22,
        None = 23,
        NotEquals = 24,
        NotEqualTo = 25,
        NotEqualto = 26,
        NotIn = 27,
        Not_Equal = 28,
        NullOrEmpty = 29,
        SetDefaultWhenEmpty = 30,
        SetDefaultWhenNotEmpty = 31,
        _0_Equal_To = 32,
        _1_Not_Equal_To = 33,
        _3_Contains_ = 34,
        _equal_to = 35,
        _requires_MR_Qty_greater_than = 36,
        _requires_MR_Qty_greater_than_Quantity = 37,
        /// <summary>
        /// Short forms such as GT, EQ and LTE sit at 38 to 42, after every long form.
        /// </summary>
        E = 38,
        GT = 39,
        EQ = 40,
        Equals = 41,
        LTE = 42
    }
}
