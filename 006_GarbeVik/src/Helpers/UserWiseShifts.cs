/*
 * Asks the user to pick a login shift. ShiftSelect fetches shift rows from the database as XML and
 * turns them into ShiftsClass objects through GetShiftData. It keeps only the shifts whose time
 * window contains the server time and shows them in a combo box inside a modal dialog. Confirming
 * a valid choice stores its id in the login session. An invalid choice shows an error and calls
 * ShiftSelect again. Cancelling, or an empty database result, shuts the application down. The
 * dialog is held in a field so the combo box's Enter handler can close it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CalveRel.Constants;
using System.Windows.Controls;
using CalroVio.Enums;
using System.Windows;
using System.Windows.Input;

namespace GarbeVik.Helpers
{
    public class UserWiseShifts
    {
        /// <summary>
        /// Replaced each time ShiftSelect builds a dialog; cb_KeyDown reads it to confirm and close
        /// the current window.
        /// </summary>
        private FI_MessageLib.Default.CustomWindow cwin;

        private FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
        public void ShiftSelect()
        {

                try
            {
                // The request payload is a ShiftData element carrying the shift master type id as
                // an integer attribute.
                XElement xdataele = new XElement("ShiftData", new XAttribute("TypeId", Convert.ToInt32(MstTypeId.Shift)));
                string result = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(SPName.filluserwiseshift.ToString(), xdataele, TransType.Save.ToString());
                // A literal "false" result skips everything: no dialog is shown and the
                // application keeps running. An empty result goes to the shutdown branch at the
                // end.
                if (!result.Equals("false"))
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Dialog content is a horizontal row holding a "Shift" caption and the
                        // combo box, later wrapped in a Grid.
                        StackPanel sp1 = new StackPanel();
                        sp1.Orientation = Orientation.Horizontal;
                        sp1.Margin = new Thickness(10, 0, 10, 0);
                        TextBlock textblockshift = new TextBlock();
                        textblockshift.Text = "Shift";
                        textblockshift.Height = 28; textblockshift.Width = 40;
                        textblockshift.FontSize = 12;
                        textblockshift.Margin = new Thickness(10, 0, 10, 5);
                        TeltaZa.ControlFactory.CustomComboBox cb1 = new TeltaZa.ControlFactory.CustomComboBox();
                        cb1.Height = 25; cb1.Width = 180;
                        cb1.FontSize = 12;
                        cb1.Margin = new Thickness(10, 0, 10, 10);
                        List<ShiftsClass> lstshifts = new List<ShiftsClass>();
                        List<CommonMstData> cbIlist = new List<CommonMstData>();

                        if (!string.IsNullOrEmpty(result))
                        {
                            // XElement.Parse throws on malformed text. The catch at the end of the
                            // method swallows that, and no dialog appears.
                            XElement xele = XElement.Parse(result);
                            if (xele != null && xele.HasElements)
                            {
                               
                                lstshifts = GetShiftData(xele);
                            }
                            if (lstshifts != null)
                            {
                                if (lstshifts.Count() > 0)
                                {
                                    // Upper bound of the evening part of an overnight window,
                                    // parsed into totime below.
                                    string a2311 = "23:59";
                                    // Left at zero, i.e. midnight, as the lower bound of the
                                    // morning part of an overnight window.
                                    TimeSpan fromTimePreviousDayfinal = new TimeSpan();
                                    TimeSpan totime = new TimeSpan();

                                    TimeSpan.TryParse(a2311, out totime);


                                    foreach (var r in lstshifts)
                                    {

                                        // Same-day window: a shift is kept when the server time
                                        // lies between FromTime and ToTime inclusive. For example,
                                        // 09:00–17:00 keeps a server time of 10:30 but not 18:00.
                                        if (r.FromTime < r.ToTime)
                                        {
                                            if (r.FromTime <= r.Servertime && r.Servertime <= r.ToTime)
                                            {
                                                cbIlist.Add(r.Shift);
                                            }
                                        }
                                        else if ((r.FromTime <= r.Servertime && r.Servertime <= totime) || (fromTimePreviousDayfinal <= r.Servertime && r.Servertime <= r.ToTime))
                                        {
                                            // Overnight window (FromTime not below ToTime): a
                                            // shift is kept when the server time runs from
                                            // FromTime to 23:59, or from 00:00 to ToTime. For
                                            // example, 22:00–06:00 keeps 23:30 and 02:00 but not
                                            // 12:00. Equal times also land here, e.g. 08:00–08:00
                                            // keeps every server time up to 23:59.
                                            cbIlist.Add(r.Shift);
                                        }
                                    }
                                }
                            }
                        }
                        // Items are the shift master records themselves, shown by their Name.
                        cb1.ItemsSource = cbIlist;
                        cb1.DisplayMemberPath = "Name";
                        if (cbIlist != null && cbIlist.Count() > 0)
                        {
                            // Preselects the first matching shift, so pressing Enter or OK
                            // straight away logs into it.
                            cb1.SelectedValue = cbIlist[0];
                        }


                        // Loaded gives the combo box keyboard focus; Enter in it then confirms the
                        // dialog through cb_KeyDown.
                        cb1.Loaded += cb_Loaded;
                        cb1.KeyDown += cb_KeyDown;

                        sp1.Children.Add(textblockshift);
                        sp1.Children.Add(cb1);

                        Grid grid1 = new Grid();
                        grid1.Children.Add(sp1);
                        grid1.Margin = new Thickness(10);
                        // Stored in the field before it is shown, so cb_KeyDown can reach this
                        // instance while the dialog is open.
                        cwin = new FI_MessageLib.Default.CustomWindow(grid1, "Ok", "Cancel", "Shift");
                        cwin.WindowStartupLocation = WindowStartupLocation.Manual;
                        cwin.MinHeight = 150;
                        // In WPF, MinHeight and MinWidth outweigh the smaller Height and Width, so
                        // the window opens at 350 by 150 at a fixed screen position.
                        cwin.Height = 30;
                        cwin.MinWidth = 350;
                        cwin.Width = 220;
                        cwin.Left = 510;
                        cwin.Top = 360;
                        // Blocks until the window closes. OKClicked then distinguishes confirming
                        // from cancelling.
                        cwin.ShowDialog();
                        if (cwin.OKClicked)
                        {

                            if (cb1.SelectedItem != null)
                            {
                                CommonMstData selshift = cb1.SelectedItem as CommonMstData;
                                if (selshift != null)
                                {
                                    // An id of zero or below counts as no selection. The error is
                                    // shown and the dialog is rebuilt from a fresh database call
                                    // by recursing.
                                    if (selshift.Id > 0)
                                    {
                                        // A successful run's only output is this session value.
                                        FI_SessionLib.Constants.LoginUserSession._loginShiftIdGeneral = selshift.Id;
                                    }
                                    else
                                    {
                                        msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please select Shift.");
                                        ShiftSelect();
                                    }
                                }
                                else
                                {
                                    msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please select Shift.");
                                    ShiftSelect();
                                }
                            }
                            else
                            {
                                msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please select Shift.");
                                ShiftSelect();
                            }
                        }
                        else
                        {

                            // Current is checked because it is null when no Application object has
                            // been created.
                            if (System.Windows.Application.Current != null)
                            {
                                System.Windows.Application.Current.Shutdown();
                            }
                        }
                    }
                    else
                    {
                        // An empty result means no shift rows at all, so the user is told before
                        // shutdown.
                        msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Shift is not available for login.");
                        if (System.Windows.Application.Current != null)
                        {
                            // stop login.
                            System.Windows.Application.Current.Shutdown();
                        }
                    }
                }
            }
            catch
            {
                // Any exception, from the database call, parsing, attribute conversion or the
                // dialog, is swallowed, and the method returns without setting a shift.
                return;
            }
        }
        /// <summary>
        /// Builds one ShiftsClass per child element of the given root. MstId and Name are required:
        /// a missing one throws a NullReferenceException and a non-numeric MstId a FormatException,
        /// which ShiftSelect's catch swallows. Every other attribute is optional and stays at its
        /// default when absent.
        /// </summary>
        public List<ShiftsClass> GetShiftData(XElement dataXEle)
        {
            List<ShiftsClass> lstshifts = new List<ShiftsClass>();
            if (dataXEle != null && dataXEle.HasElements)
            {
                foreach (XElement xmeta in dataXEle.Elements())
                {
                    ShiftsClass cmast = new ShiftsClass();

                    cmast.Shift =
                        new CommonMstData(Convert.ToInt64(xmeta.Attribute("MstId").Value),
                            xmeta.Attribute("Name").Value);

                    if (xmeta.Attribute("TypeId") != null)
                    {
                        cmast.Shift.TypeId = Convert.ToInt32(xmeta.Attribute("TypeId").Value);
                    }
                    if (xmeta.Attribute("TypeName") != null)
                    {
                        cmast.Shift.TypeName = xmeta.Attribute("TypeName").Value;
                    }
                    if (xmeta.Attribute("ParentId") != null)
                    {
                        cmast.Shift.ParentId = Convert.ToInt64(xmeta.Attribute("ParentId").Value);
                    }
                    if (xmeta.Attribute("Code") != null)
                    {
                        cmast.Shift.Code = xmeta.Attribute("Code").Value;
                    }
                    if (xmeta.Attribute("Description") != null)
                    {
                        cmast.Shift.Description = xmeta.Attribute("Description").Value;
                    }
                    if (xmeta.Attribute("Inactive") != null)
                    {
                        cmast.Shift.Inactive = Convert.ToInt32(xmeta.Attribute("Inactive").Value);
                    }
                    if (xmeta.Attribute("GroupId") != null)
                    {
                        cmast.Shift.GroupId = Convert.ToInt32(xmeta.Attribute("GroupId").Value);
                    }
                    // A time that fails TimeSpan.TryParse is skipped and stays at zero; "08:30"
                    // gives 8h30m, while "abc" leaves 00:00. A row with all three times at zero
                    // passes the overnight check for any server time up to 23:59.
                    if (xmeta.Attribute("FromTime") != null)
                    {
                        TimeSpan ft;
                        if (TimeSpan.TryParse(xmeta.Attribute("FromTime").Value, out ft))
                        {
                            cmast.FromTime = ft;
                        }
                    }

                    if (xmeta.Attribute("ToTime") != null)
                    {
                        TimeSpan tt;
                        if (TimeSpan.TryParse(xmeta.Attribute("ToTime").Value, out tt))
                        {
                            cmast.ToTime = tt;
                        }
                    }

                    // Each row carries its own server time, and ShiftSelect compares every shift
                    // against that row's value.
                    if (xmeta.Attribute("ServerTime") != null)
                    {
                        TimeSpan st;
                        if (TimeSpan.TryParse(xmeta.Attribute("ServerTime").Value, out st))
                        {
                            cmast.Servertime = st;
                        }
                    }
                    
                    lstshifts.Add(cmast);
                }
            }

            return lstshifts;
        }
        /// <summary>
        /// Enter marks the dialog as confirmed and closes it, so ShiftSelect continues as if OK had
        /// been pressed.
        /// </summary>
        private void cb_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (this.cwin != null)
                {
                    cwin.OKClicked = true;
                    cwin.Close();
                }
            }
        }
        /// <summary>
        /// Focus is set on Loaded because a WPF control can only take focus once it is in the
        /// visual tree.
        /// </summary>
        private void cb_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            TeltaZa.ControlFactory.CustomComboBox cb = sender as TeltaZa.ControlFactory.CustomComboBox;
            if (cb != null)
            {
                cb.Focus();
            }
        }
    }
}
