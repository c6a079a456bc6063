/*
 * Lists the barcode panel layouts, from one panel to four panels, numbered 0 to 3. Each member's
 * Description holds its display name.
 */
using System;
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum BarcodePanelTypeId
    {
        [Description("Single Panel")]
        SinglePanel = 0,
        [Description("Double Panel")]
        DoublePanel = 1,
        [Description("Triple Panel")]
        TriplePanel = 2,
        [Description("Four Panel")]
        FourPanel = 3
    }
}
