namespace FI_DashboardLib.Views
{
    /// <summary>
    /// How a dashboard item is shown; the names are the ViewType values the dashboard switches on.
    /// </summary>
    public enum DashboardType
    {
        Pie,
        BarChart,
        LineChart,
        Grid,
        Card
    }
}
