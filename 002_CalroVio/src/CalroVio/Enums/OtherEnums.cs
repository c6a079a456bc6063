namespace CalroVio.Enums
{
    // Small enums named as Enums.X or CalroVio.Enums.X by the other parts, with the members they
    // use; callers use their names (ToString) or compare them with each other.
    public enum FilterRowConstactRestrictions
    {
        DoNotAllowFilterRow
    }

    public enum FMessages
    {
        Delete
    }

    public enum FTransClmns
    {
        InputQty,
        IssuedDate,
        OutputQty,
        RNo,
        TransId
    }

    public enum FTransTypes
    {
        GSTR1
    }

    public enum FVS
    {
        PS,
        PV,
        SO,
        SOC,
        SP,
        SAE,
        SH,
        DL,
        LIC,
        LR
    }

    public enum GroupedMst
    {
        Group
    }

    public enum MstInActive
    {
        InActive
    }

    public enum Option
    {
        Yes
    }

    public enum PrintMode
    {
        Print
    }

    public enum TransScreenType
    {
        CreateNew,
        Edit,
        View
    }

    public enum ReportBtnNames
    {
        Save
    }

    public enum ReportSP
    {
        USP_GetReportData
    }

    public enum SysFFixedCols
    {
        Delete
    }

    public enum Conditions
    {
        Yes,
        No
    }

    public enum Design
    {
        SRB,
        SRBN
    }
}
