/*
 * A DatePicker for report filters that starts at today and keeps the chosen date inside the
 * company accounting period. The path name of the SelectedDate binding decides both the check and
 * the fallback: VoucherDataHelper.DateValidationForReports is called with the date and that name.
 * A rejected date is replaced by LoginUserSession._companyFromDate for FromDate, or by
 * _companyToDate for ToDate, AsAtDate and AsAt. The check runs on every date change and again when
 * Tab is pressed over typed text.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace TeltaZa.ControlFactory
{
   public class ReportDatePicker : DatePicker
    {
        MSGHelper msh;
        public string SeleDateAsStr
        {
            get { return SelectedDate.Value.ToString("yyyy-MM-dd"); }
        }

        public void ClearSelDate()
        {
            SelectedDate = DateTime.Now;
        }
        public ReportDatePicker()
        {
            SelectedDate = DateTime.Now;
            SelectedDateChanged += ReportDatePicker_SelectedDateChanged;
            KeyDown += ReportDatePicker_KeyDown;
            this.FontSize = 13;
            this.Margin = new Thickness(10, 0,20, 0);
            this.Height = 25;
            this.Width = 120;
            // FontSize is fixed at 13 just above, so none of these branches apply and Width stays
            // 120.
            if (this.FontSize == 10)
            { this.Width = 150; }
            else if (this.FontSize == 11)
            { this.Width = 160; }
            else if (this.FontSize == 12)
            { this.Width = 170; }
            else if (this.FontSize == 14)
            { this.Width = 180; }
        }

        private void ReportDatePicker_KeyDown(object sender, KeyEventArgs e)
        {
            DateTime temp = DateTime.Now;
            // Only Tab over non-empty text is checked; other keys pass through untouched.
            if (!string.IsNullOrEmpty(Text) && e.Key == Key.Tab)
            {
                try
                {
                    // Parsing follows the thread's current culture, whose short date pattern
                    // HeaderDatePicker's constructor replaces.
                    if (DateTime.TryParse(Text, out temp))
                    {
                        string bindingProperty = string.Empty;
                        BindingExpression expression = this.GetBindingExpression(SelectedDateProperty);
                        if (expression != null)
                        {
                            bindingProperty = expression.ParentBinding.Path.Path;
                        }
                        // A picker with no binding on SelectedDate, or with an empty path, is
                        // never range-checked.
                        if (!string.IsNullOrEmpty(bindingProperty))
                        {
                            VoucherDataHelper _voucherDataHelper = new VoucherDataHelper();
                            if (_voucherDataHelper.DateValidationForReports(temp, bindingProperty) == false)
                            {
                                msh.MessageBox(MessageType.Alert, "Please select the date between accounting period only.");
                                // A rejected date bound to any other path name keeps its value
                                // after the alert.
                                if (bindingProperty == "FromDate")
                                    SelectedDate = LoginUserSession._companyFromDate;
                                else if (bindingProperty == "ToDate")
                                    SelectedDate = LoginUserSession._companyToDate;
                                else if (bindingProperty == "AsAtDate" || bindingProperty == "AsAt")
                                    SelectedDate = LoginUserSession._companyToDate;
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
            if (!SelectedDate.HasValue)
            {
                // A cleared date becomes today. That assignment raises this handler again with a
                // value, which is then checked.
                SelectedDate = DateTime.Now;
                return;
            }
            try
            {
                string bindingProperty = string.Empty;
                BindingExpression expression = GetBindingExpression(SelectedDateProperty);
                if (expression != null)
                {
                    bindingProperty = expression.ParentBinding.Path.Path;
                }

                if (!string.IsNullOrEmpty(bindingProperty))
                {
                    VoucherDataHelper _voucherDataHelper = new VoucherDataHelper();
                    if (_voucherDataHelper.DateValidationForReports(SelectedDate, bindingProperty) == false)
                    {
                        // The alert is shown only while the calendar is open, so changes made from
                        // code or through the binding are corrected silently.
                        if (IsDropDownOpen)
                        {
                            msh.MessageBox(MessageType.Alert, "Please select the date between accounting period only.");
                        }
                        // Setting the fallback raises this handler again, so the replacement date
                        // goes through the same check.
                        if (bindingProperty == "FromDate")
                            SelectedDate = LoginUserSession._companyFromDate;
                        else if (bindingProperty == "ToDate")
                            SelectedDate = LoginUserSession._companyToDate;
                        else if (bindingProperty == "AsAtDate" || bindingProperty == "AsAt")
                            SelectedDate = LoginUserSession._companyToDate;
                    }
                }
            }
            catch
            {

            }
        }
    }
}
