/*
 * A window for setting up daily database sync runs at one to six times a day. For each time it
 * registers a Windows Task Scheduler task, records it in the dbo.VelleVo table, and lists those
 * rows in a grid where each one can be removed again. The count chosen in the combo box drives
 * everything: the selection handler unlocks that many hour/minute box pairs and zeroes the rest,
 * and the validators check them. TimerAddedToBody turns the active pairs into a comma-separated
 * time string, which the schedule button splits to register one task and one table row per time.
 * All steps read the shared SchedulerData instance and the session connection string captured at
 * construction.
 */
namespace VelleVo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Xml.Linq;
    using Microsoft.Win32.TaskScheduler;

    public partial class SyncSchedulerUC : Window
    {
        #region Global Declaration

        /// <summary>
        /// Backing object for the scheduling panel: it holds the chosen count in TakeBackUpDaily
        /// and the six hour/minute pairs that the handlers read and reset.
        /// </summary>
        private SchedulerData _data;
        /// <summary>
        /// Rows shown in dgBody. Because the collection is observable, the Clear and Add calls in
        /// GetSyncScheduleData refresh the grid without rebinding it.
        /// </summary>
        private ObservableCollection<TaskDetailsData> bodySource = new ObservableCollection<TaskDetailsData>();
                
        /// <summary>
        /// Connection string copied from the login session once, in the constructor. Every database
        /// call and every scheduled task's arguments use this value.
        /// </summary>
        string _cs;

        #endregion

        #region Constructor

        public SyncSchedulerUC()
        {
            this.InitializeComponent();
            // The connection string is read before anything else so that the Loaded handler's
            // query has it available.
            this._cs = this.GetConnString();
            this._data = new SchedulerData();
            this.spBackUp.DataContext = this._data;
            // Port defaults to 587 on the panel's data object. Nothing else in this class reads
            // it.
            this._data.PortNo = 587;
            // The combo offers the counts "1" to "6". These strings are compared literally against
            // TakeBackUpDaily throughout the class.
            cbTakeBackUp.ItemsSource = NumberList();

            dgBody.ItemsSource = bodySource;

            // Loading existing schedules waits for Loaded, so the grid is filled only after the
            // window's visual tree exists.
            this.Loaded += BackupSchedulerUC_Loaded;
        }

        #region Form Events

        private void BackupSchedulerUC_Loaded(object sender, RoutedEventArgs e)
        {
            this.GetSyncScheduleData();
        }

        /// <summary>
        /// Rebuilds the grid from dbo.VelleVo. The FOR XML RAW query returns one
        /// &lt;SchedulerData&gt; root with a &lt;Data&gt; element per row, and each column becomes
        /// an attribute. A NULL column yields no attribute, which is why each attribute is checked
        /// before it is read. If the query fails, the public GetDBResult swallows the error and
        /// returns an empty string, so the grid is simply left empty.
        /// </summary>
        private void GetSyncScheduleData()
        {
            bodySource.Clear();
            string sql = @"select * from dbo.VelleVo for xml raw('Data'), Root('SchedulerData')";
            // This two-argument call binds to the public overload that catches exceptions, not to
            // the private params overload.
            string result = GetDBResult(this._cs, sql);

            if (!string.IsNullOrEmpty(result))
            {
                var doc = XElement.Parse(result);
                foreach (XElement element in doc.Elements())
                {
                    var data = new TaskDetailsData();
                    if (element.Attribute("TaskName") != null)
                    {
                        data.TaskName = element.Attribute("TaskName").Value;
                    }
                    if (element.Attribute("ScheduleTime") != null)
                    {
                        data.Time = element.Attribute("ScheduleTime").Value;
                    }
                    bodySource.Add(data);
                }
            }
        }

        /// <summary>
        /// Gives each grid row a 1-based number in its header, so the first row shows "1".
        /// </summary>
        private void dgBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        #endregion

        #region Number List

        /// <summary>
        /// Supplies the allowed run counts per day as strings, matching the values the other
        /// handlers compare with.
        /// </summary>
        public List<string> NumberList()
        {
            return new List<string>() { "1", "2", "3", "4", "5", "6" };
        }
        #endregion

        #region TextBox Events

        private void textbox_GotFocus(object sender, RoutedEventArgs e)
        {
            this.TexBoxGotFocusEvent(sender);
        }

        /// <summary>
        /// Selecting all of the text on focus means typing replaces the old value instead of adding
        /// digits to it.
        /// </summary>
        private void TexBoxGotFocusEvent(object sender)
        {
            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.SelectAll();
            }
        }

        /// <summary>
        /// Unlocks the first N hour/minute box pairs for the selected count N and locks the others.
        /// It also zeroes the locked pairs, so stale values from a larger earlier selection cannot
        /// reach validation or the schedule string. For example, dropping from "4" to "2" clears
        /// Hours3 through Minutes4.
        /// </summary>
        private void cbTakeBackUp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_data.TakeBackUpDaily == "1")
            {
                tboxHour1.IsReadOnly = false;
                tboxMinute1.IsReadOnly = false;
                tboxHour2.IsReadOnly = true;
                tboxMinute2.IsReadOnly = true;
                tboxHour3.IsReadOnly = true;
                tboxMinute3.IsReadOnly = true;
                tboxHour4.IsReadOnly = true;
                tboxMinute4.IsReadOnly = true;
                tboxHour5.IsReadOnly = true;
                tboxMinute5.IsReadOnly = true;
                tboxHour6.IsReadOnly = true;
                tboxMinute6.IsReadOnly = true;

                // Only pair 1 remains editable here, so pairs 2 to 6 are reset.
                _data.Hours2 = 0; _data.Minutes2 = 0; _data.Hours3 = 0; _data.Minutes3 = 0; _data.Hours4 = 0; _data.Minutes4 = 0;
                _data.Hours5 = 0; _data.Minutes5 = 0; _data.Hours6 = 0; _data.Minutes6 = 0;
            }
            else if (_data.TakeBackUpDaily == "2")
            {
                tboxHour1.IsReadOnly = false;
                tboxMinute1.IsReadOnly = false;
                tboxHour2.IsReadOnly = false;
                tboxMinute2.IsReadOnly = false;
                tboxHour3.IsReadOnly = true;
                tboxMinute3.IsReadOnly = true;
                tboxHour4.IsReadOnly = true;
                tboxMinute4.IsReadOnly = true;
                tboxHour5.IsReadOnly = true;
                tboxMinute5.IsReadOnly = true;
                tboxHour6.IsReadOnly = true;
                tboxMinute6.IsReadOnly = true;

                _data.Hours3 = 0; _data.Minutes3 = 0; _data.Hours4 = 0; _data.Minutes4 = 0;
                _data.Hours5 = 0; _data.Minutes5 = 0; _data.Hours6 = 0; _data.Minutes6 = 0;
            }
            else if (_data.TakeBackUpDaily == "3")
            {
                tboxHour1.IsReadOnly = false;
                tboxMinute1.IsReadOnly = false;
                tboxHour2.IsReadOnly = false;
                tboxMinute2.IsReadOnly = false;
                tboxHour3.IsReadOnly = false;
                tboxMinute3.IsReadOnly = false;
                tboxHour4.IsReadOnly = true;
                tboxMinute4.IsReadOnly = true;
                tboxHour5.IsReadOnly = true;
                tboxMinute5.IsReadOnly = true;
                tboxHour6.IsReadOnly = true;
                tboxMinute6.IsReadOnly = true;

                _data.Hours4 = 0; _data.Minutes4 = 0; _data.Hours5 = 0; _data.Minutes5 = 0;
                _data.Hours6 = 0; _data.Minutes6 = 0;
            }
            else if (_data.TakeBackUpDaily == "4")
            {
                tboxHour1.IsReadOnly = false;
                tboxMinute1.IsReadOnly = false;
                tboxHour2.IsReadOnly = false;
                tboxMinute2.IsReadOnly = false;
                tboxHour3.IsReadOnly = false;
                tboxMinute3.IsReadOnly = false;
                tboxHour4.IsReadOnly = false;
                tboxMinute4.IsReadOnly = false;
                tboxHour5.IsReadOnly = true;
                tboxMinute5.IsReadOnly = true;
                tboxHour6.IsReadOnly = true;
                tboxMinute6.IsReadOnly = true;

                _data.Hours5 = 0; _data.Minutes5 = 0; _data.Hours6 = 0; _data.Minutes6 = 0;
            }
            else if (_data.TakeBackUpDaily == "5")
            {
                tboxHour1.IsReadOnly = false;
                tboxMinute1.IsReadOnly = false;
                tboxHour2.IsReadOnly = false;
                tboxMinute2.IsReadOnly = false;
                tboxHour3.IsReadOnly = false;
                tboxMinute3.IsReadOnly = false;
                tboxHour4.IsReadOnly = false;
                tboxMinute4.IsReadOnly = false;
                tboxHour5.IsReadOnly = false;
                tboxMinute5.IsReadOnly = false;
                tboxHour6.IsReadOnly = true;
                tboxMinute6.IsReadOnly = true;

                _data.Hours6 = 0; _data.Minutes6 = 0;
            }
            else if (_data.TakeBackUpDaily == "6")
            {
                tboxHour1.IsReadOnly = false;
                tboxMinute1.IsReadOnly = false;
                tboxHour2.IsReadOnly = false;
                tboxMinute2.IsReadOnly = false;
                tboxHour3.IsReadOnly = false;
                tboxMinute3.IsReadOnly = false;
                tboxHour4.IsReadOnly = false;
                tboxMinute4.IsReadOnly = false;
                tboxHour5.IsReadOnly = false;
                tboxMinute5.IsReadOnly = false;
                tboxHour6.IsReadOnly = false;
                tboxMinute6.IsReadOnly = false;
            }
            else
            {
                tboxHour1.IsReadOnly = true;
                tboxMinute1.IsReadOnly = true;
                tboxHour2.IsReadOnly = true;
                tboxMinute2.IsReadOnly = true;
                tboxHour3.IsReadOnly = true;
                tboxMinute3.IsReadOnly = true;
                tboxHour4.IsReadOnly = true;
                tboxMinute4.IsReadOnly = true;
                tboxHour5.IsReadOnly = true;
                tboxMinute5.IsReadOnly = true;
                tboxHour6.IsReadOnly = true;
                tboxMinute6.IsReadOnly = true;

                _data.Hours1 = 0; _data.Minutes1 = 0; _data.Hours2 = 0; _data.Minutes2 = 0; _data.Hours3 = 0; _data.Minutes3 = 0; _data.Hours4 = 0; _data.Minutes4 = 0;
                _data.Hours5 = 0; _data.Minutes5 = 0; _data.Hours6 = 0; _data.Minutes6 = 0;
            }
        }

        private void textbox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            this.TexBoxPreviewTextInputEvent(e);
        }

        /// <summary>
        /// Rejects typed input whose last character is not a digit, which keeps the hour and minute
        /// boxes numeric. Only the final character of the composed text is tested.
        /// </summary>
        private void TexBoxPreviewTextInputEvent(TextCompositionEventArgs e)
        {
            if (!Char.IsDigit(e.Text, e.Text.Length - 1))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Appends one TimerData per active pair to the caller's list, which is changed in place,
        /// and then formats the whole list. For count "2" with 9:05 and 18:30 the list gains two
        /// entries and the result is "9:5, 18:30". An unrecognised count adds nothing and returns
        /// an empty string.
        /// </summary>
        public string TimerAddedToBody(List<TimerData> timerList)
        {
            if (this._data.TakeBackUpDaily == "1")
            {
                TimerData data1 = new TimerData();
                data1.Hours = _data.Hours1;
                data1.Minutes = _data.Minutes1;
                timerList.Add(data1);
            }
            else if (this._data.TakeBackUpDaily == "2")
            {
                TimerData data1 = new TimerData();
                data1.Hours = _data.Hours1;
                data1.Minutes = _data.Minutes1;
                timerList.Add(data1);

                TimerData data2 = new TimerData();
                data2.Hours = _data.Hours2;
                data2.Minutes = _data.Minutes2;
                timerList.Add(data2);
            }
            else if (this._data.TakeBackUpDaily == "3")
            {
                TimerData data1 = new TimerData();
                data1.Hours = _data.Hours1;
                data1.Minutes = _data.Minutes1;
                timerList.Add(data1);

                TimerData data2 = new TimerData();
                data2.Hours = _data.Hours2;
                data2.Minutes = _data.Minutes2;
                timerList.Add(data2);

                TimerData data3 = new TimerData();
                data3.Hours = _data.Hours3;
                data3.Minutes = _data.Minutes3;
                timerList.Add(data3);
            }
            else if (this._data.TakeBackUpDaily == "4")
            {
                TimerData data1 = new TimerData();
                data1.Hours = _data.Hours1;
                data1.Minutes = _data.Minutes1;
                timerList.Add(data1);

                TimerData data2 = new TimerData();
                data2.Hours = _data.Hours2;
                data2.Minutes = _data.Minutes2;
                timerList.Add(data2);

                TimerData data3 = new TimerData();
                data3.Hours = _data.Hours3;
                data3.Minutes = _data.Minutes3;
                timerList.Add(data3);

                TimerData data4 = new TimerData();
                data4.Hours = _data.Hours4;
                data4.Minutes = _data.Minutes4;
                timerList.Add(data4);
            }
            else if (this._data.TakeBackUpDaily == "5")
            {
                TimerData data1 = new TimerData();
                data1.Hours = _data.Hours1;
                data1.Minutes = _data.Minutes1;
                timerList.Add(data1);

                TimerData data2 = new TimerData();
                data2.Hours = _data.Hours2;
                data2.Minutes = _data.Minutes2;
                timerList.Add(data2);

                TimerData data3 = new TimerData();
                data3.Hours = _data.Hours3;
                data3.Minutes = _data.Minutes3;
                timerList.Add(data3);

                TimerData data4 = new TimerData();
                data4.Hours = _data.Hours4;
                data4.Minutes = _data.Minutes4;
                timerList.Add(data4);

                TimerData data5 = new TimerData();
                data5.Hours = _data.Hours5;
                data5.Minutes = _data.Minutes5;
                timerList.Add(data5);

            }
            else if (this._data.TakeBackUpDaily == "6")
            {
                TimerData data1 = new TimerData();
                data1.Hours = _data.Hours1;
                data1.Minutes = _data.Minutes1;
                timerList.Add(data1);

                TimerData data2 = new TimerData();
                data2.Hours = _data.Hours2;
                data2.Minutes = _data.Minutes2;
                timerList.Add(data2);

                TimerData data3 = new TimerData();
                data3.Hours = _data.Hours3;
                data3.Minutes = _data.Minutes3;
                timerList.Add(data3);

                TimerData data4 = new TimerData();
                data4.Hours = _data.Hours4;
                data4.Minutes = _data.Minutes4;
                timerList.Add(data4);

                TimerData data5 = new TimerData();
                data5.Hours = _data.Hours5;
                data5.Minutes = _data.Minutes5;
                timerList.Add(data5);

                TimerData data6 = new TimerData();
                data6.Hours = _data.Hours6;
                data6.Minutes = _data.Minutes6;
                timerList.Add(data6);
            }
            return PrepareTimerString(timerList);
        }

        /// <summary>
        /// Joins the entries as "H:M" with ", " between them and no separator after the last.
        /// Numbers are not zero-padded, so 9 hours and 5 minutes gives "9:5", which TimeSpan.Parse
        /// still reads as 09:05. An empty list gives an empty string.
        /// </summary>
        public string PrepareTimerString(List<TimerData> dataList)
        {
            string result = string.Empty;
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList.Count - 1 == i)
                    result = result + dataList[i].Hours.ToString() + ":" + dataList[i].Minutes.ToString();
                else
                    result = result + dataList[i].Hours.ToString() + ":" + dataList[i].Minutes.ToString() + ", ";
            }
            return result;
        }

        /// <summary>
        /// Returns true only when every active pair has an hour above zero. Otherwise it shows a
        /// message, focuses the first offending hour box and returns false. An hour of 0 counts as
        /// not entered, and minutes are never checked. For example, with count "3", Hours1=8 and
        /// Hours2=Hours3=0, the all-empty branch does not match, so "Please enter Time2." is shown.
        /// </summary>
        public bool TimerValidation()
        {
            if (!string.IsNullOrEmpty(_data.TakeBackUpDaily))
            {
                if (_data.TakeBackUpDaily == "1")
                {
                    if (_data.Hours1 > 0) { return true; }
                    else
                    {
                        MessageBox.Show("Please enter Time1.");
                        tboxHour1.Focus();
                    }
                }
                else if (_data.TakeBackUpDaily == "2")
                {
                    if (_data.Hours1 > 0 && _data.Hours2 > 0) { return true; }
                    else if (_data.Hours1 <= 0 && _data.Hours2 <= 0)
                    {
                        MessageBox.Show("Please enter Time1 and Time2.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours1 <= 0)
                    {
                        MessageBox.Show("Please enter Time1.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours2 <= 0)
                    {
                        MessageBox.Show("Please enter Time2.");
                        tboxHour2.Focus();
                    }
                }
                else if (_data.TakeBackUpDaily == "3")
                {
                    if (_data.Hours1 > 0 && _data.Hours2 > 0 && _data.Hours3 > 0) { return true; }
                    else if (_data.Hours1 <= 0 && _data.Hours2 <= 0 && _data.Hours3 <= 0)
                    {
                        MessageBox.Show("Please enter Time1, Time2 and Time3.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours1 <= 0)
                    {
                        MessageBox.Show("Please enter Time1.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours2 <= 0)
                    {
                        MessageBox.Show("Please enter Time2.");
                        tboxHour2.Focus();
                    }
                    else if (_data.Hours3 <= 0)
                    {
                        MessageBox.Show("Please enter Time3.");
                        tboxHour3.Focus();
                    }
                }
                else if (_data.TakeBackUpDaily == "4")
                {
                    if (_data.Hours1 > 0 && _data.Hours2 > 0 && _data.Hours3 > 0 && _data.Hours4 > 0) { return true; }
                    else if (_data.Hours1 <= 0 && _data.Hours2 <= 0 && _data.Hours3 <= 0 && _data.Hours4 <= 0)
                    {
                        MessageBox.Show("Please enter Time1, Time2, Time3 and Time4.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours1 <= 0)
                    {
                        MessageBox.Show("Please enter Time1.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours2 <= 0)
                    {
                        MessageBox.Show("Please enter Time2.");
                        tboxHour2.Focus();
                    }
                    else if (_data.Hours3 <= 0)
                    {
                        MessageBox.Show("Please enter Time3.");
                        tboxHour3.Focus();
                    }
                    else if (_data.Hours4 <= 0)
                    {
                        MessageBox.Show("Please enter Time4.");
                        tboxHour4.Focus();
                    }
                }
                else if (_data.TakeBackUpDaily == "5")
                {
                    if (_data.Hours1 > 0 && _data.Hours2 > 0 && _data.Hours3 > 0 && _data.Hours4 > 0 && _data.Hours5 > 0) { return true; }
                    else if (_data.Hours1 <= 0 && _data.Hours2 <= 0 && _data.Hours3 <= 0 && _data.Hours4 <= 0 && _data.Hours5 <= 0)
                    {
                        MessageBox.Show("Please enter Time1, Time2, Time3,Time4 and Time5.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours1 <= 0)
                    {
                        MessageBox.Show("Please enter Time1.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours2 <= 0)
                    {
                        MessageBox.Show("Please enter Time2.");
                        tboxHour2.Focus();
                    }
                    else if (_data.Hours3 <= 0)
                    {
                        MessageBox.Show("Please enter Time3.");
                        tboxHour3.Focus();
                    }
                    else if (_data.Hours4 <= 0)
                    {
                        MessageBox.Show("Please enter Time4.");
                        tboxHour4.Focus();
                    }
                    else if (_data.Hours5 <= 0)
                    {
                        MessageBox.Show("Please enter Time5.");
                        tboxHour5.Focus();
                    }
                }
                else if (_data.TakeBackUpDaily == "6")
                {
                    if (_data.Hours1 > 0 && _data.Hours2 > 0 && _data.Hours3 > 0 && _data.Hours4 > 0 && _data.Hours5 > 0 && _data.Hours6 > 0) { return true; }
                    else if (_data.Hours1 <= 0 && _data.Hours2 <= 0 && _data.Hours3 <= 0 && _data.Hours4 <= 0 && _data.Hours5 <= 0 && _data.Hours6 <= 0)
                    {
                        MessageBox.Show("Please enter Time1, Time2, Time3,Time4,Time5 and Time6.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours1 <= 0)
                    {
                        MessageBox.Show("Please enter Time1.");
                        tboxHour1.Focus();
                    }
                    else if (_data.Hours2 <= 0)
                    {
                        MessageBox.Show("Please enter Time2.");
                        tboxHour2.Focus();
                    }
                    else if (_data.Hours3 <= 0)
                    {
                        MessageBox.Show("Please enter Time3.");
                        tboxHour3.Focus();
                    }
                    else if (_data.Hours4 <= 0)
                    {
                        MessageBox.Show("Please enter Time4.");
                        tboxHour4.Focus();
                    }
                    else if (_data.Hours5 <= 0)
                    {
                        MessageBox.Show("Please enter Time5.");
                        tboxHour5.Focus();
                    }
                    else if (_data.Hours6 <= 0)
                    {
                        MessageBox.Show("Please enter Time6.");
                        tboxHour6.Focus();
                    }
                }
            }
            else if (string.IsNullOrEmpty(_data.TakeBackUpDaily))
                MessageBox.Show("Please select Daily Sync.");

            return false;
        }

        /// <summary>
        /// Rejects any two active times with the same hour and minute. This also keeps the
        /// generated task names distinct, because each name embeds HHmm. int.Parse throws on an
        /// empty or non-numeric count; the catch turns that into a message and false. The schedule
        /// button calls TimerValidation first, which already rejects an empty count.
        /// </summary>
        public bool TimeAndMintsSameValidation()
        {
            try
            {
                int timeCount = int.Parse(_data.TakeBackUpDaily);

                // A single time cannot collide with anything, so it passes without building the
                // list.
                if (timeCount <= 1)
                    return true;

                List<TimeData> timeList = new List<TimeData>();

                if (timeCount >= 1) timeList.Add(new TimeData(_data.Hours1, _data.Minutes1));
                if (timeCount >= 2) timeList.Add(new TimeData(_data.Hours2, _data.Minutes2));
                if (timeCount >= 3) timeList.Add(new TimeData(_data.Hours3, _data.Minutes3));
                if (timeCount >= 4) timeList.Add(new TimeData(_data.Hours4, _data.Minutes4));
                if (timeCount >= 5) timeList.Add(new TimeData(_data.Hours5, _data.Minutes5));
                if (timeCount >= 6) timeList.Add(new TimeData(_data.Hours6, _data.Minutes6));

                // Check all pairs
                for (int i = 0; i < timeList.Count; i++)
                {
                    // Compares each pair once, with j > i. For three times it checks (1,2), (1,3)
                    // and (2,3), and reports the first match using 1-based numbers.
                    for (int j = i + 1; j < timeList.Count; j++)
                    {
                        if (timeList[i].Hour == timeList[j].Hour && timeList[i].Minute == timeList[j].Minute)
                        {
                            MessageBox.Show(string.Format(
                                "Time{0} and Time{1} should not be same.\nAll selected times must be different.", i + 1, j + 1));
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error during validation: " + ex.Message);
                return false;
            }
        }


        #endregion

        private void cbClear_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region DB Methods

        /// <summary>
        /// Public entry that turns any database exception into an empty string. Callers cannot tell
        /// a failure apart from a query that returned no rows.
        /// </summary>
        public string GetDBResult(string connectionString, string script)
        {
            try
            {
                return this.GetDBResult(connectionString, script, new SqlParameter[0]);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs the script and concatenates the first column of every row read. SQL Server can
        /// split a long FOR XML result over several rows, and joining them rebuilds the document.
        /// An empty connection string skips the database and returns an empty string. Exceptions
        /// propagate from this overload, so the remove and schedule handlers, which call it
        /// directly, report them in their own catch blocks.
        /// </summary>
        private string GetDBResult(string connectionString, string script, params SqlParameter[] parameters)
        {
            string dbResult = string.Empty;

            if (!string.IsNullOrEmpty(connectionString))
            {
                SqlConnection conn = new SqlConnection(connectionString);
                // The connection is opened before the using block, so an Open failure throws
                // before the using statement is reached.
                conn.Open();

                using (conn)
                {
                    SqlCommand query = new SqlCommand(script, conn);
                    if (parameters != null)
                        query.Parameters.AddRange(parameters);
                    using (SqlDataReader reader = query.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The null-conditional operator lets a row without a first-column
                            // object add nothing instead of throwing.
                            dbResult += reader[0]?.ToString();
                        }
                    }
                }
                conn.Close();
            }

            return dbResult;
        }

        /// <summary>
        /// Reads the connection string from the static login session. It must be set before this
        /// window is constructed.
        /// </summary>
        public string GetConnString()
        {
            return SSLoginSession.ConnectionString;
        }

        /// <summary>
        /// Get Database Result from the client authorization web service.
        /// </summary>
        /// <param name="query">Query</param>
        /// <param name="zipPath">Zip Path</param>
        public async Task<string> GetClientAuthorizationDBResult(string query, string zipPath, string backupFolder, string taskName)
        {
            // The GET request runs inside Task.Run and is awaited, so the caller's thread is not
            // blocked. The query is URL-escaped and sent as a query-string parameter. A
            // non-success status yields an empty string, and so does an exception, which is logged
            // together with zipPath and the task name. zipPath and backupFolder are used only for
            // that log entry.
            string result = string.Empty;

            try
            {
                result = await System.Threading.Tasks.Task.Run(async () =>
                {
                    string customQuery = System.Uri.EscapeDataString(query);

                    // Create an HttpClientHandler
                    HttpClientHandler handler = new HttpClientHandler();

                    using (HttpClient httpClient = new HttpClient(handler))
                    {
                        // Make an HTTP GET request using HttpClient
                        HttpResponseMessage response = await httpClient.GetAsync("https://services.example/getClientAuthdbresult?query=" + customQuery);

                        if (response.IsSuccessStatusCode)
                        {
                            // Read the response content as a string
                            return await response.Content.ReadAsStringAsync();
                        }
                        else
                        {
                            return "";
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                this.LogFileProcess(("cliendDB Insert error: " + zipPath + ex.Message), backupFolder,taskName);
            }

            return result;
        }

        #endregion

        #region Log File Process

        /// <summary>
        /// Appends a timestamp, the task name and the message to SyncSchedulerLog.txt in a LOG
        /// subfolder of backupFolder, creating the folder and file when missing. Any I/O error is
        /// swallowed, so logging can never break the caller.
        /// </summary>
        private void LogFileProcess(string message, string backupFolder, string taskName)
        {
            try
            {
                //create a folder if not already created

                string newBackupDirectory = backupFolder + "\\LOG";
                DirectoryInfo parentBackupDirectory = new DirectoryInfo(newBackupDirectory);
                if (!parentBackupDirectory.Exists)
                {
                    parentBackupDirectory.Create();
                }
                string logFilePath = newBackupDirectory + "\\SyncSchedulerLog.txt";

                // Create the file if it does not exist yet.
                if (!File.Exists(logFilePath))
                {
                    // File.Create returns an open stream, and it is closed straight away so the
                    // StreamWriter below can open the file.
                    File.Create(logFilePath).Close();
                }

                if (File.Exists(logFilePath))
                {
                    StreamWriter sw = new StreamWriter(logFilePath, true);
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine("TaskName: " + taskName);
                    sw.WriteLine("Text : " + message);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch
            {

            }
        }

        #endregion

        #region Schedule Remove

        /// <summary>
        /// The button sits in a grid row, so its DataContext is that row's TaskDetailsData. The
        /// scheduler task is deleted first and the table row afterwards. If the task no longer
        /// exists in the scheduler, the table row is kept and "No Sync Schedule Found!" is shown
        /// instead.
        /// </summary>
        private void btnRemoveSchedule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                if (btn != null && btn.DataContext != null)
                {
                    TaskDetailsData data = btn.DataContext as TaskDetailsData;
                    if (data != null && !string.IsNullOrEmpty(data.TaskName))
                    {
                        using (TaskService ts = new TaskService())
                        {
                           
                            if (ts.GetTask(data.TaskName) != null)
                            {
                                // Deletes the task from the scheduler's root folder, which is
                                // where btSyncSchedule_Click registers it.
                                ts.RootFolder.DeleteTask(data.TaskName, true);
                                
                                string sql = @"delete from dbo.VelleVo where TaskName=@TaskName";
                                GetDBResult(_cs, sql, new SqlParameter("@TaskName", data.TaskName));
                                
                                MessageBox.Show("Sync Schedule Stopped Successfully!");
                                // The grid is reloaded from the table, so the removed row
                                // disappears only if the delete succeeded.
                                this.GetSyncScheduleData();
                            }
                            else
                                MessageBox.Show("No Sync Schedule Found!");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        #endregion


        #region Schedule Ends

        /// <summary>
        /// Work start by clicking schedule syn button
        /// </summary>
        private void btSyncSchedule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                

                // Order matters: TimerValidation runs first and rejects an empty count before
                // TimeAndMintsSameValidation calls int.Parse on it. The && operator stops at the
                // first failure, so the user sees only one message.
                if (this.TimerValidation() && this.TimeAndMintsSameValidation() && !string.IsNullOrEmpty(this._data.TakeBackUpDaily))
                {
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(_cs);
                    string serverUrl = builder.DataSource;
                    string dbName =builder.InitialCatalog;

                    // Scheduling is refused when the connection's data source equals this fixed
                    // server name.
                    if (!serverUrl.Equals("clouddb.example"))
                    {
                        // Split on ',' leaves a leading space on every piece after the first,
                        // which is why each piece is trimmed before it is parsed.
                        string[] time = this.TimerAddedToBody(new List<TimerData>()).Split(',');

                        //Time count
                        if (time != null && time.Count() > 0)
                        {
                            foreach (var timeStr in time)
                            {
                                string sTime = timeStr.Trim();
                                // Parses "H:M" as a time of day and anchors it to today. For
                                // "18:30" the trigger's StartBoundary becomes today at 18:30, and
                                // the trigger repeats every day from then on.
                                DateTime runTime = DateTime.Today.Add(TimeSpan.Parse(sTime));

                                // Each task launches this same assembly, with the arguments built
                                // below.
                                string file = Assembly.GetExecutingAssembly().Location;

                                using (TaskService ts = new TaskService())
                                {
                                    TaskDefinition td = ts.NewTask();

                                    // The name is built from the database name and the zero-padded
                                    // run time. For database "Sales" at 9:05 it becomes
                                    // "Sales_0905_DB_Sync_Task". Colons, spaces, hyphens and
                                    // slashes are then removed from the whole name.
                                    string taskName = string.Format("{0}_{1:HHmm}_DB_Sync_Task", dbName, runTime).Replace(":", "").Replace(" ", "").Replace("-", "").Replace("/", "");

                                    td.RegistrationInfo.Description = " Database Sync Task";

                                    DailyTrigger dailyTrigger = new DailyTrigger(1) { StartBoundary = runTime, DaysInterval = 1 };

                                    td.Triggers.Add(dailyTrigger);
                                    // The scheduled process receives "--sync", the quoted
                                    // connection string, the quoted user name and password, the
                                    // task name and the time, in that order and separated by
                                    // spaces. The task name and time are not quoted.
                                    string arguments = "--sync" + " " + "\"" + _cs + "\"" + " " + "\"" + SSLoginSession.userName + "\"" + " " + "\"" + SSLoginSession.userPassword + "\"" + " " + taskName + " " + sTime;

                                    td.Actions.Add(new ExecAction(file, arguments, System.IO.Path.GetDirectoryName(file)));

                                    // An interactive-token task runs only while the user is logged
                                    // on. The next three settings let it start and keep running on
                                    // battery power, and allow it to be started on demand.
                                    td.Principal.LogonType = TaskLogonType.InteractiveToken;
                                    td.Settings.StopIfGoingOnBatteries = false;
                                    td.Settings.DisallowStartIfOnBatteries = false;
                                    td.Settings.AllowDemandStart = true;

                                    // Register the task                      
                                    ts.RootFolder.RegisterTaskDefinition(taskName, td);

                                    // Each registered task gets a matching row holding its name
                                    // and time. The grid lists these rows, and the remove handler
                                    // deletes by name.
                                    StringBuilder sb = new StringBuilder();
                                    sb.AppendLine(" Insert into dbo.VelleVo(TaskName,ScheduleTime) values(@TaskName,@ScheduleTime)");
                                    this.GetDBResult(_cs, sb.ToString(), new SqlParameter("@TaskName", taskName), new SqlParameter("@ScheduleTime", sTime));
                                }
                            }
                        }

                        // The grid is refreshed after all times are registered, then a success
                        // message is shown.
                        this.GetSyncScheduleData();
                        MessageBox.Show("Sync Scheduled Successfully!");
                    }
                    else
                    {
                        MessageBox.Show("you cannot schedule cloud database.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Starts a fixed executable from the application's base directory with "--sync", the
        /// quoted session user name and password, the session task name and the session time.
        /// Nothing happens if the file is missing. Unlike the scheduled task's arguments, these do
        /// not include the connection string.
        /// </summary>
        public void SyncProcessFromSchedule()
        {
            string filePath = AppDomain.CurrentDomain.BaseDirectory + "FUSILINFINITY.exe";

            if (File.Exists(filePath))
            {
                // The directory passed here is only a placeholder for FileName, which is
                // overwritten on the next line.
                ProcessStartInfo psi = new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory);
                psi.FileName = filePath;
                psi.Arguments = "--sync " + "\"" + SSLoginSession.userName + "\"" + " " + "\"" + SSLoginSession.userPassword + "\"" + " " + SSLoginSession.taskName + " " + SSLoginSession.tasktime;
                Process.Start(psi);
            }
        }

        #endregion
    }
}
