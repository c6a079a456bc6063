namespace FI_DashboardLib.Constants
{
    #region Dashboard Data
    /// <summary>
    /// One item of the dashboard: its group and key, the query that fills it, how it is shown
    /// (ViewType, or ModifiedViewType when the user switched it; empty means not switched), its
    /// place in the layout grid and, for saved charts, the menu item, chart and whether it is
    /// shown to every user (ApplyAll 1).
    /// </summary>
    public class DashBoardConfigData
    {
        public string GroupName { get; set; } = string.Empty;
        public string Key { get; set; } = string.Empty;
        public string StrValue { get; set; } = string.Empty;
        public string Query { get; set; } = string.Empty;
        public string ViewType { get; set; } = string.Empty;
        public string ModifiedViewType { get; set; } = string.Empty;
        public int RowDefinition { get; set; }
        public int ColDefinition { get; set; }
        public int MenuItemId { get; set; }
        public int ChartId { get; set; }
        public int ApplyAll { get; set; }
    }
    #endregion
}
