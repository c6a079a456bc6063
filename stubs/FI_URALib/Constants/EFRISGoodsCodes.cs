// Stand-in (FI_URALib): the coded values of the EFRIS goods upload (T130) that the parts send.
namespace FI_URALib.Constants
{
    /// <summary>operationType of a goods upload.</summary>
    public enum goodsoperationType
    {
        Save = 101,
        /// <summary>The same upload of new goods, as the accounting screens name it.</summary>
        Add = Save
    }

    /// <summary>haveExciseTax of a goods upload.</summary>
    public enum haveExciseTax
    {
        Yes = 101,
        No = 102
    }

    /// <summary>havePieceUnit of a goods upload.</summary>
    public enum havePieceUnit
    {
        Yes = 101,
        No = 102
    }

    /// <summary>haveOtherUnit of a goods upload.</summary>
    public enum haveOtherUnit
    {
        Yes = 101,
        No = 102
    }
}
