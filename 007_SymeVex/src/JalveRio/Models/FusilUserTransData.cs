/*
 * Carries the fields of the new-transaction form as bindable properties, each setter raising
 * PropertyChanged with its own name so the form's controls follow every change. The objects it
 * holds (module types, menu item, tool master row) are replaced whole through their setters rather
 * than edited in place.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.ComponentModel;

namespace JalveRio.Models
{
    /// <summary>
    /// A new transaction made from an existing one, as the new-transaction screen edits it: the
    /// base transaction (picked by module and sub-module), its menu name, position, default
    /// voucher series, custom view and component, whether it posts (WithoutPostings 1 for none),
    /// and, when RequiredReport is 1, the module and sub-module of its report.
    /// </summary>
    public class FusilUserTransData : INotifyPropertyChanged
    {
        /// <summary>
        /// Component starts null, unlike the three string fields below, which start empty.
        /// </summary>
        private string component;
        public string Component { get { return component; } set { component = value; OnPropertyChanged("Component"); } }

        /// <summary>
        /// Module and SubModule start null. Changing them does not clear Transaction, so an earlier
        /// pick stays set until it is replaced.
        /// </summary>
        private MstType module;
        public MstType Module { get { return module; } set { module = value; OnPropertyChanged("Module"); } }

        private MstType subModule;
        public MstType SubModule { get { return subModule; } set { subModule = value; OnPropertyChanged("SubModule"); } }

        private LandevelMenuItemData transaction;
        public LandevelMenuItemData Transaction { get { return transaction; } set { transaction = value; OnPropertyChanged("Transaction"); } }

        /// <summary>
        /// The custom view reuses the tool master row type, so it carries that row's id, name,
        /// component and tool type.
        /// </summary>
        private FToolMstData customView;
        public FToolMstData CustomView { get { return customView; } set { customView = value; OnPropertyChanged("CustomView"); } }

        /// <summary>
        /// Position is a plain int that starts at 0, with no range check here.
        /// </summary>
        private int position;
        public int Position { get { return position; } set { position = value; OnPropertyChanged("Position"); } }

        private string menuItemName = string.Empty;
        public string MenuItemName { get { return menuItemName; } set { menuItemName = value; OnPropertyChanged("MenuItemName"); } }

        private string defaultVoucherSeries = string.Empty;
        public string DefaultVoucherSeries { get { return defaultVoucherSeries; } set { defaultVoucherSeries = value; OnPropertyChanged("DefaultVoucherSeries"); } }

        /// <summary>
        /// WithoutPostings and RequiredReport are ints read as flags; nothing here keeps them to 0
        /// or 1.
        /// </summary>
        private int withoutPostings;
        public int WithoutPostings { get { return withoutPostings; } set { withoutPostings = value; OnPropertyChanged("WithoutPostings"); } }

        private int requiredReport;
        public int RequiredReport { get { return requiredReport; } set { requiredReport = value; OnPropertyChanged("RequiredReport"); } }

        /// <summary>
        /// The report module fields keep their values whatever RequiredReport holds, so setting it
        /// to 0 does not clear them.
        /// </summary>
        private MstType reportModule;
        public MstType ReportModule { get { return reportModule; } set { reportModule = value; OnPropertyChanged("ReportModule"); } }

        private MstType reportSubModule;
        public MstType ReportSubModule { get { return reportSubModule; } set { reportSubModule = value; OnPropertyChanged("ReportSubModule"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property names are passed as literal strings; a rename must update the string as well,
        /// or the binding silently stops refreshing.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
