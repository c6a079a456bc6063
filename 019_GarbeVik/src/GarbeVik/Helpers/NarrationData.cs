/*
 * Holds two narration strings and raises PropertyChanged whenever either is set. When a listener
 * is attached, a null assignment is announced first and then replaced by an empty string.
 */
using System;
using System.ComponentModel;

namespace GarbeVik.Helpers {
    public class NarrationData : INotifyPropertyChanged {
        private string narration1 = string.Empty;
        public string Narration1 {
            get {
                return narration1;
            }
            set {
                narration1 = value;
                FirePropertyChanged("Narration1");
            }
        }
        private string narration2 = string.Empty;
        public string Narration2 {
            get {
                return narration2;
            }
            set {
                narration2 = value;
                FirePropertyChanged("Narration2");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName) {
            // With no subscribers nothing is raised, and a null value stays null.
            if(PropertyChanged != null && !string.IsNullOrEmpty(propertyName)) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if(propertyName.Equals("Narration1")) {
                    // Going through the setter raises a second notification for the empty string;
                    // the recursion stops because the value is no longer null.
                    if(Narration1 == null) Narration1 = string.Empty;
                }
                else if(propertyName.Equals("Narration2")) {
                    if(Narration2 == null) Narration2 = string.Empty;
                }
            }
        }
    }
}
