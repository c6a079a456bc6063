namespace FI_SessionLib.Constants
{
    /// <summary>
    /// One shortcut key of the transaction screens (dbo.FIShortcutkeys), kept for the session in
    /// LoginUserSession.fiShortcutsList; FusilShortcutsData is another name of this class (see TellaDex.csproj).
    /// </summary>
    public class LandevelShortcutsData
    {
        public string ColumnName { get; set; }
        public bool IsAltKeyDown { get; set; }
        public bool IsCtrlKeyDown { get; set; }
        public string KeyValue { get; set; }
        public string TabName { get; set; }
    }
}
