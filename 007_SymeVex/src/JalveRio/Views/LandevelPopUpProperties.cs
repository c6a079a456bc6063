using FI_MessageLib.Default;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace JalveRio.Views
{
    /// <summary>
    /// The body properties of a pop-up view (tab, key, condition, layout), one row each, edited
    /// in a grid that starts with the given rows; OK of the hosting window (win) accepts them.
    /// </summary>
    public class LandevelPopUpProperties : UserControl
    {
        public ObservableCollection<LandevelPopViewPropetiesDataUC> _bbodyDataSource;
        public CustomWindow win;

        public LandevelPopUpProperties(List<LandevelPopViewPropetiesDataUC> bodyPropDataSource)
        {
            _bbodyDataSource = new ObservableCollection<LandevelPopViewPropetiesDataUC>(bodyPropDataSource ?? new List<LandevelPopViewPropetiesDataUC>());
            DataGrid grid = new DataGrid { ItemsSource = _bbodyDataSource, CanUserAddRows = true, CanUserDeleteRows = true };
            grid.LoadingRow += (s, e) => e.Row.Header = (e.Row.GetIndex() + 1).ToString();
            Content = grid;
            Loaded += (s, e) =>
            {
                if (win != null)
                    win._ButtonOkClickEvent += (o, a) => { grid.CommitEdit(); win.OKClicked = true; win.Close(); };
            };
        }
    }
}
