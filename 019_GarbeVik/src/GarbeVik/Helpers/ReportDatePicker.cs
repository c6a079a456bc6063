/*
 * A date picker for report filters that starts on today's date and keeps its value inside the
 * company's accounting period. Both the date-change handler and a Tab key press on typed text read
 * the binding path of SelectedDate, such as FromDate, ToDate, AsAtDate or AsAt. They ask
 * VoucherDataHelper.DateValidationForReports whether the date is allowed for that path. If it is
 * not, they replace it with the period start or end held in LoginUserSession. A cleared date is
 * put back to now, and any exception raised during validation is swallowed.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GarbeVik.Helpers
{
    public class ReportDatePicker : DatePicker
    {
        /// <summary>
        /// Formats the date as four-digit year, two-digit month and two-digit day joined by
        /// hyphens; SelectedDate.Value throws if no date is set, and the change handler replaces a
        /// cleared date with now to keep one present.
        /// </summary>
        public string SeleDateAsStr
        {
            get
            {
                return SelectedDate.Value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Resets to now rather than to null, matching the change handler, which would replace a
        /// null date with now anyway.
        /// </summary>
        public void ClearSelDate()
        {
            SelectedDate = DateTime.Now;
        }

        public ReportDatePicker()
        {
            SelectedDate = DateTime.Now;
            this.SelectedDateChanged += ReportDatePicker_SelectedDateChanged;
            this.KeyDown += ReportDatePicker_KeyDown;
            // FontSize is set to 13 here, so none of the width branches below match and Width
            // stays at 120.
            this.FontSize = 13;
            this.Margin = new Thickness(10, 0, 20, 0);
            this.Height = 25;
            this.Width = 120;
            #region "UI"
            if (this.FontSize == 10)
            {
                this.Width = 150;
            }
            else if (this.FontSize == 11)
            {
                this.Width = 160;
            }
            else if (this.FontSize == 12)
            {
                this.Width = 170;
            }
            else if (this.FontSize == 14)
            {
                this.Width = 180;
            }
            #endregion
        }

        private void ReportDatePicker_KeyDown(object sender, KeyEventArgs e)
        {
            var _dtPicker = this;
            DateTime _txtDate = DateTime.Now;
            // Only a Tab press with some text is checked; typed text that does not parse as a date
            // is left for the DatePicker itself to handle.
            if (!string.IsNullOrEmpty(Text) && e.Key == Key.Tab)
            {
                try
                {
                    if (DateTime.TryParse(Text, out _txtDate))
                    {
                        string _propPath = string.Empty;
                        //Getting the path of the datepicker seleted date property path(Lower/Upper)
                        var expression = _dtPicker.GetBindingExpression(DatePicker.SelectedDateProperty);
                        // Without a binding on SelectedDate the path stays empty and no validation
                        // runs.
                        if (expression != null)
                        {
                            _propPath = expression.ParentBinding.Path.Path;
                        }
                        //Applying validation
                        if (!string.IsNullOrEmpty(_propPath))
                        {
                            using (VoucherDataHelper vDHelper = new VoucherDataHelper())
                            {
                                //If validation fails, the previous date from the instance will be set.
                                if (!vDHelper.DateValidationForReports(_txtDate, _propPath))
                                {
                                    // After the message, FromDate falls back to the period start,
                                    // and ToDate, AsAtDate or AsAt fall back to the period end;
                                    // any other path keeps the rejected date. Each reset raises
                                    // SelectedDateChanged, which validates the new date again.
                                    MessageBox.Show("Please select the date between accounting period only.", MessageType.Info.ToString());
                                    //Setting Values From the Instance After Validation
                                    if (_propPath == "FromDate")
                                    {
                                        SelectedDate = LoginUserSession._companyFromDate;
                                    }
                                    else if (_propPath == "ToDate")
                                    {
                                        SelectedDate = LoginUserSession._companyToDate;
                                    }
                                    else if (_propPath == "AsAtDate" || _propPath == "AsAt")
                                    {
                                        SelectedDate = LoginUserSession._companyToDate;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void ReportDatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            var _dtPicker = this;
            //Date value should not be blank or empty.
            if (!SelectedDate.HasValue)
            {
                // This assignment re-enters the handler with a value, so validation then runs on
                // the new date.
                SelectedDate = DateTime.Now;
                return;
            }

            //Setting up validations on SelectedDate
            try
            {
                string _propPath = string.Empty;
                //Getting the path of the datepicker seleted date property path(Lower/Upper)
                var expression = _dtPicker.GetBindingExpression(DatePicker.SelectedDateProperty);
                if (expression != null)
                {
                    _propPath = expression.ParentBinding.Path.Path;
                }

                //Applying validation
                if (!string.IsNullOrEmpty(_propPath))
                {
                    using (VoucherDataHelper vDHelper = new VoucherDataHelper())
                    {
                        //If validation fails, the previous date from the instance will be set.
                        if (!vDHelper.DateValidationForReports(SelectedDate, _propPath))
                        {
                            // The message appears only while the calendar drop-down is open; a
                            // rejected date set any other way, such as through the binding, is
                            // reset without a message.
                            if (IsDropDownOpen == true)
                            {
                                MessageBox.Show("Please select the date between accounting period only.", MessageType.Info.ToString());
                            }
                            //Setting Values From the Instance After Validation
                            if (_propPath == "FromDate")
                            {
                                SelectedDate = LoginUserSession._companyFromDate;
                            }
                            else if (_propPath == "ToDate")
                            {
                                SelectedDate = LoginUserSession._companyToDate;
                            }
                            else if (_propPath == "AsAtDate" || _propPath == "AsAt")
                            {
                                SelectedDate = LoginUserSession._companyToDate;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
