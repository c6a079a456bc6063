/*
 * Holds one ad hoc cost line for an item: a component, a weight loss, a stack height, the
 * resulting cost and an int unit setting. Cost is derived in FirePropertyChanged whenever
 * WeightLoss or StackHeight is set, as weight loss divided by stack height, and falls to 0 unless
 * both are positive.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class ItemAdhocCostData : INotifyPropertyChanged
    {
        private long mstId;
        private CommonMstData component = new CommonMstData();
        private decimal weightLoss;
        private decimal stackHeight;
        /// <summary>
        /// Can also be set directly, but the next change to WeightLoss or StackHeight overwrites
        /// it.
        /// </summary>
        private decimal cost;
        private int calcOnUnit;
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;

        public long MstId
        {
            get
            {
                return mstId;
            }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        public CommonMstData Component
        {
            get
            {
                return component;
            }
            set
            {
                component = value;
                FirePropertyChanged("Component");
            }
        }

        public decimal WeightLoss
        {
            get
            {
                return weightLoss;
            }
            set
            {
                weightLoss = value;
                FirePropertyChanged("WeightLoss");
            }
        }

        public decimal StackHeight
        {
            get
            {
                return stackHeight;
            }
            set
            {
                stackHeight = value;
                FirePropertyChanged("StackHeight");
            }
        }

        public decimal Cost
        {
            get
            {
                return cost;
            }
            set
            {
                cost = value;
                FirePropertyChanged("Cost");
            }
        }

        public int CalcOnUnit
        {
            get
            {
                return calcOnUnit;
            }
            set
            {
                calcOnUnit = value;
                FirePropertyChanged("CalcOnUnit");
            }
        }

        public string ErrorLabel
        {
            get { return errorLabel; }
            set { errorLabel = value; FirePropertyChanged("ErrorLabel"); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; FirePropertyChanged("ToolTip"); }
        }

        /// <summary>
        /// Runs its body only with a handler attached, so the derived cost is refreshed only while
        /// something listens.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // A null Component is swapped for an empty CommonMstData, raising a second
                // Component event.
                if (propertyName == "Component" && Component == null)
                {
                    Component = new CommonMstData();
                }
                else if (propertyName == "WeightLoss" || propertyName == "StackHeight")
                {
                    // Both inputs must be above zero, which also keeps stackHeight from being a
                    // zero divisor. Example: WeightLoss 2.5 and StackHeight 10 give Cost 0.25;
                    // StackHeight 0 or a negative WeightLoss gives 0.
                    if (weightLoss > 0 && stackHeight > 0)
                    {
                        // Setting Cost re-enters this method with the name Cost, which matches no
                        // branch, so the recursion stops after one event.
                        Cost = (weightLoss / stackHeight);
                    }
                    else
                    {
                        Cost = 0;
                    }
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
