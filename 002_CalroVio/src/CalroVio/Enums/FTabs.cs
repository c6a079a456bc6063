namespace CalroVio.Enums
{
    /// <summary>
    /// Header tabs H0 to H15 take values zero to fifteen, and body tabs B1 to B20 take sixteen to
    /// thirty-five, so body tab Bn equals n plus fifteen.
    /// </summary>
    public enum FTabs
    {
        H0,
        H1,
        H2,
        H3,
        H4,
        H5,
        H6,
        H7,
        H8,
        H9,
        H10,
        H11,
        H12,
        H13,
        H14,
        H15,
        B1,
        B2,
        B3,
        B4,
        B5,
        B6,
        B7,
        B8,
        B9,
        B10,
        B11,
        B12,
        B13,
        B14,
        B15,
        B16,
        B17,
        B18,
        B19,
        B20
    }
}
