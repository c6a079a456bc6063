using FI_DashboardLib.Helpers;
using System.ComponentModel;

namespace FI_DashboardLib.Views
{
    /// <summary>
    /// The period the dashboard items are filtered to: one of Yearly, Monthly, Weekly and Daily
    /// holds 1 and the others 0 (Daily, the whole result, at first). Choosing another period
    /// rebuilds the dashboard through the helper that owns the options bar.
    /// </summary>
    public class DashboardOptionsData : INotifyPropertyChanged
    {
        readonly LandevelDashBoardHelper _helper;
        int yearly, monthly, weekly, daily = 1;

        public DashboardOptionsData(LandevelDashBoardHelper helper)
        {
            _helper = helper;
        }

        public int Yearly { get { return yearly; } }
        public int Monthly { get { return monthly; } }
        public int Weekly { get { return weekly; } }
        public int Daily { get { return daily; } }

        // The options bar's radio buttons bind to these.
        public bool IsYearly { get { return yearly == 1; } set { if (value) SelectPeriod(1, 0, 0, 0); } }
        public bool IsMonthly { get { return monthly == 1; } set { if (value) SelectPeriod(0, 1, 0, 0); } }
        public bool IsWeekly { get { return weekly == 1; } set { if (value) SelectPeriod(0, 0, 1, 0); } }
        public bool IsDaily { get { return daily == 1; } set { if (value) SelectPeriod(0, 0, 0, 1); } }

        void SelectPeriod(int yearlyValue, int monthlyValue, int weeklyValue, int dailyValue)
        {
            if (yearly == yearlyValue && monthly == monthlyValue && weekly == weeklyValue && daily == dailyValue)
                return;
            yearly = yearlyValue;
            monthly = monthlyValue;
            weekly = weeklyValue;
            daily = dailyValue;
            foreach (string name in new[] { "Yearly", "Monthly", "Weekly", "Daily", "IsYearly", "IsMonthly", "IsWeekly", "IsDaily" })
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (_helper != null)
                _helper.ReportOptionsClickProcess();
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
