/*
 * Lays out the shifts master across five header tabs, Tab0 to Tab4: General, Shift Timings,
 * Attendance Info, Overtime Attendance Info and Holidays Pay Info. Each tab gets its own MstHFD
 * and its own position counter. Column numbering therefore restarts at 1 on each tab, and a
 * column's tab is known only from the address string it carries. Each block appends its columns to
 * the shared HeaderColsList and then its descriptor to HfdList, so both lists grow in tab order.
 * The filled configData is returned.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System.Windows;
using System.Windows.Controls;

namespace EvnoVel.Masters
{
    public struct PayRollShiftsDesign
    {
        IFContextMenu _icontextMenu;
        public PayRollShiftsDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            // Unlike the single-tab designs, no tab here sets WPOrientation, so each descriptor
            // keeps that property's default.
            var hdf = new MstHFD
            {
                RowDefinitions = 0,
                address = FTabs.Tab0.ToString(),
                TabItemName = "General",
                SPMargin = new Thickness(5)

            };
            // General tab positions are Name 1, ParentGroup 2, Code 3 and Description 4, with
            // masterTypeId used only by the parent group.
            int position = 0;
            configData.HeaderColsList.Add(new FIMstName(++position, hdf.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++position, hdf.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++position, hdf.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++position, hdf.address).colData);
            configData.HfdList.Add(hdf);

            // RowDefinitions is 1 here, against 0 on General, and the last three tabs leave it
            // unset.
            var hfd2 = new MstHFD
            {
                RowDefinitions = 1,
                address = FTabs.Tab1.ToString(),
                TabItemName = "Shift Timings",
                SPMargin = new Thickness(5)

            };
            // The counter restarts for Tab1: FromTime 1, GraceInTime 2, ToTime 3, GraceOutTime 4,
            // ShiftDuration 5, AnySpecialpayonHolidays 6, ShiftComments 7.
            int position2 = 0;
            configData.HeaderColsList.Add(new PRMstFromTime(++position2, hfd2.address).colData);
            configData.HeaderColsList.Add(new PRMstGraceInTime(++position2, hfd2.address).colData);
            configData.HeaderColsList.Add(new PRMstToTime(++position2, hfd2.address).colData);
            configData.HeaderColsList.Add(new PRMstGraceOutTime(++position2, hfd2.address).colData);
            configData.HeaderColsList.Add(new PRMstShiftDuration(++position2, hfd2.address).colData);
            configData.HeaderColsList.Add(new PRMstAnySpecialpayonHolidays(++position2, hfd2.address).colData);
            configData.HeaderColsList.Add(new PRMstShiftComments(++position2, hfd2.address).colData);
            configData.HfdList.Add(hfd2);

            // Tab2 holds five columns, numbered 1 (attendance sequence) through 5 (shift pay
            // rate).
            var hfd3 = new MstHFD
            {
                address = FTabs.Tab2.ToString(),
                TabItemName = "Attendance Info",
                SPMargin = new Thickness(5),

            };
            int position3 = 0;
            configData.HeaderColsList.Add(new PRMstAttendanceSequence(++position3, hfd3.address).colData);
            configData.HeaderColsList.Add(new PRMstAttendanceType(++position3, hfd3.address).colData);
            configData.HeaderColsList.Add(new PRMstMaxDuration(++position3, hfd3.address).colData);
            configData.HeaderColsList.Add(new PRMstShiftsDays(++position3, hfd3.address).colData);
            configData.HeaderColsList.Add(new PRMstShiftsPayRate(++position3, hfd3.address).colData);
            configData.HfdList.Add(hfd3);

            // Tab3 has four columns numbered 1 to 4. They use overtime-specific column types that
            // are distinct from the Tab2 attendance ones.
            var hfd4 = new MstHFD
            {
                address = FTabs.Tab3.ToString(),
                TabItemName = "Overtime Attendance Info",
                SPMargin = new Thickness(5),
            };
            int position4 = 0;
            configData.HeaderColsList.Add(new PRMstOvertimeAttendanceSequence(++position4, hfd4.address).colData);
            configData.HeaderColsList.Add(new PRMstOvertimeAttendanceType(++position4, hfd4.address).colData);
            configData.HeaderColsList.Add(new PRMstMaxHours(++position4, hfd4.address).colData);
            configData.HeaderColsList.Add(new PRMstPaydefinition(++position4, hfd4.address).colData);
            configData.HfdList.Add(hfd4);

            // Tab4 repeats Tab3's four-column pattern with the HPI column types, at positions 1 to
            // 4.
            var hfd5 = new MstHFD
            {
                address = FTabs.Tab4.ToString(),
                TabItemName = "Holidays Pay Info",
                SPMargin = new Thickness(5),
            };
            int position5 = 0;
            configData.HeaderColsList.Add(new PRMstHPIAttendanceSequence(++position5, hfd5.address).colData);
            configData.HeaderColsList.Add(new PRMstHPIAttendanceType(++position5, hfd5.address).colData);
            configData.HeaderColsList.Add(new PRMstHPIMaxHours(++position5, hfd5.address).colData);
            configData.HeaderColsList.Add(new PRMstHPIPaydefinition(++position5, hfd5.address).colData);
            configData.HfdList.Add(hfd5);


            // After this call, HfdList ends with Tab0 through Tab4 in order, following any
            // descriptors configData already held.
            return configData;
        }

    }
}
