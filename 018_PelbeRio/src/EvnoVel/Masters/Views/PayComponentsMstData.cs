/*
 * Holds one formula string and raises PropertyChanged on every assignment, so bound views can
 * refresh.
 */
using System.ComponentModel;

namespace EvnoVel.Masters.Views
{
    public class PayComponentsMstData : INotifyPropertyChanged
    {
        private string derivedFormula = string.Empty;

        public string DerivedFormula
        {
            get => derivedFormula;
            set
            {
                derivedFormula = value;
                // Fires even when the new value equals the old one, since no comparison is made
                // first.
                FirePropertyChanged(nameof(DerivedFormula));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            // Raising is skipped when nothing has subscribed or the name is empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
