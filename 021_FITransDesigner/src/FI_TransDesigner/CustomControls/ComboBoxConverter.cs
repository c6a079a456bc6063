/*
 * Builds the display text for a combo box from at least two bound values. When a third value is a
 * CommonMstData, its Name is returned; if that Name is null or empty, a name looked up by its Id
 * through GetMstListHelper is returned instead. Otherwise the first value's text is returned.
 * Fewer than two values give an empty string.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Linq;
using System.Windows.Data;

namespace FI_TransDesigner.CustomControls
{
    public class ComboBoxConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The check allows two values; values[2] is read only when a third is given.
            if (values.Count() >= 2)
            {
                var uReturn = values[0].ToString();
                if (values.Length > 2 && values[2] != null && values[2] is CommonMstData)
                {
                    var uCom = values[2] as CommonMstData;
                    if(uCom!=null)
                    {
                        if(string.IsNullOrEmpty(uCom.Name))
                        {
                            var helper = new GetMstListHelper();
                            uReturn = helper.GetMstNameById(uCom.Id.ToString());
                            return uReturn;
                        }
                        return uCom.Name;
                    }
                    
                }

                // An unresolved WPF binding value prints as "{DependencyProperty.UnsetValue}", so
                // any text containing that marker is shown as empty instead.
                if (uReturn.Contains("{DependencyProperty.UnsetValue}"))
                {
                    return string.Empty;
                }
                else
                {
                    return uReturn;
                }



            }
            else
            {
                return string.Empty;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object uValue = "", uString = "";
            return new object[] { uValue, uString };
        }
    }
}
