namespace CalroVio.Enums
{
    /// <summary>
    /// Tab1 holds value zero, so a tab's number is one less than the digit in its name.
    /// </summary>
    public enum FTabItems
    {
        Tab1,
        Tab2,
        Tab3,
        Tab4,
        Tab5,
        Tab6,
        Tab7,
        Tab8,
        Tab9,
        Tab10,
        Tab11,
        Tab12,
        Tab13,
        Tab14,
        Tab15,

        // Named by callers in the other parts.
        T1,
        T2,
        T3
    }
}
