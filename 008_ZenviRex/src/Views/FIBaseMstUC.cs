using ZenviRex.Controls;
using ZenviRex.Designs;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Views
{
    /// <summary>
    /// The create/edit form of one master: its configuration (sections, columns and header
    /// values) laid out under a caption ("Create Master" or "Edit Master"). The screen that owns
    /// it receives the controls' events.
    /// </summary>
    public class FIBaseMstUC : UserControl
    {
        public FMstFeaturesData _configData;
        public TextBlock createlabel = new TextBlock { Text = "Create Master", FontSize = 16, FontWeight = FontWeights.Bold, Margin = new Thickness(10, 5, 10, 5) };
        private readonly int _typeId;
        private readonly LandevelMstDesigner _dh;
        private readonly ModifyMastersUC _owner;

        /// <summary>
        /// A configuration without header columns gets the standard General tab (name, group,
        /// code, description).
        /// </summary>
        public FIBaseMstUC(int typeId, FMstFeaturesData configData, ModifyMastersUC owner)
        {
            _typeId = typeId;
            _owner = owner;
            _configData = configData ?? new FMstFeaturesData(0);
            if (_configData.HeaderColsList.Count == 0 && _configData.BfdList.Count == 0)
            {
                new FIBaseMstUCDesign().GetSystemDefinedColumns(_configData, typeId);
            }
            _dh = new LandevelMstDesigner(owner);
        }

        /// <summary>
        /// Lays the form out anew (caption above the sections) and returns its grid; the owner's
        /// loaded handler runs when it is shown.
        /// </summary>
        public CustomGrid Design()
        {
            CustomGrid form = _dh.MstDesignProcess(_configData);
            CustomGrid cg = new CustomGrid();
            cg.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            cg.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            if (createlabel.Parent is Panel)
            {
                ((Panel)createlabel.Parent).Children.Remove(createlabel);
            }
            Grid.SetRow(createlabel, 0);
            Grid.SetRow(form, 1);
            cg.Children.Add(createlabel);
            cg.Children.Add(form);
            cg.Loaded += (s, e) =>
            {
                if (_owner != null)
                {
                    _owner.BaseMstUCLoadedEventProcess(_configData, MstDesignType.MainDesign);
                }
            };
            this.Content = null;
            return cg;
        }
    }
}
