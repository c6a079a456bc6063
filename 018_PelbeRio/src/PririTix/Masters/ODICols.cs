/*
 * Declares ODICols with five members numbered 0 to 4 in order, from AccountNo to Narration.
 */
using System.Windows;
using TellaDex;
using ZenviRex;
using DevExpress.Xpf.Grid;
using GarbeVik;
using DevExpress.Xpf.Editors;
using Newtonsoft.Json;
using FI_DataLib;

namespace PririTix.Masters
{
    public enum ODICols
    {
        AccountNo, OrnamentId, GrossWeight, NetWeight, Narration
    }
}
