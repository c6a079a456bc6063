namespace CalroVio.Enums
{
    /// <summary>
    /// Rows of a design's layout: RCRn is row n.
    /// </summary>
    public enum RC { RCR0 = 0, RCR1 = 1, RCR2 = 2 }

    /// <summary>
    /// Row heights of a design's layout: RCn is a height of n.
    /// </summary>
    public enum RCD { RC10 = 10, RC30 = 30, RC60 = 60 }
}
