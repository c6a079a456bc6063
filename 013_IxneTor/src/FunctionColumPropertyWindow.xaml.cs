using System.Collections.Generic;
using System.Windows.Controls;

namespace IxneTor
{
    /// <summary>
    /// Edits a function field of the footer (_functionColumnData): an aggregate (Sum, Min, Max,
    /// Avg) or a condition on a body column, with the conditions the printing understands.
    /// </summary>
    public partial class FunctionColumPropertyWindow : UserControl
    {
        public PrintingCustomWindow cwin;

        public FunctionColumnData _functionColumnData;

        private static readonly List<string> Conditions = new List<string>
        {
            "Sum", "Min", "Max", "Avg", "Contains", "Doesn't Contains", "Equals", "Not Equals", "GreaterThan", "LessThan"
        };

        public FunctionColumPropertyWindow(List<string> bodyNamesList)
        {
            InitializeComponent();
            _functionColumnData = new FunctionColumnData();
            comboData.ItemsSource = bodyNamesList;
            comboCondition.ItemsSource = Conditions;
            comboSubCondition.ItemsSource = Conditions;
            spFunction.DataContext = _functionColumnData;
            cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Function");
            cwin.Width = 360;
            cwin.Height = 400;
        }
    }
}
