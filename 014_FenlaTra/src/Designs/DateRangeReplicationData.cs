/*
 * Holds a from/to date pair for a bound view and notifies subscribers whenever either date is set;
 * the text properties render each date as year-month-day with zero-padded month and day.
 */
using System;
using System.ComponentModel;


namespace FenlaTra.Designs
{
  public class DateRangeReplicationData : INotifyPropertyChanged
  {
    private DateTime fromDate = DateTime.Now;
    public DateTime ToDate
    {
      get { return toDate; }
      set
      {
        toDate = value;
        FirePropertyChanged("ToDate");
      }
    }
    
    private DateTime toDate = DateTime.Now;
    public DateTime FromDate
    {
      get { return fromDate; }
      set
      {
        fromDate = value;
        FirePropertyChanged("FromDate");
      }
    }

    /// <summary>
    /// Raises no change event of its own, so a binding to it does not refresh when FromDate
    /// changes.
    /// </summary>
    public string FromDateAsyyyyMMdd
    {
      get { return FromDate.ToString("yyyy-MM-dd"); }
    }

    public string ToDateAsyyyyMMdd
    {
      get { return ToDate.ToString("yyyy-MM-dd"); }
    }
    public event PropertyChangedEventHandler PropertyChanged;

    private void FirePropertyChanged(string propertyName)
    {
      // Skips raising the event when nobody has subscribed or the property name is empty.
      if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
