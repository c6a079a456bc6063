/*
 * Fills a feature-configuration object with the header columns and tab layouts of an
 * attendance-type master form. GetSystemDefinedColumns appends columns to
 * configData.HeaderColsList and two vertical tab layouts to configData.HfdList, then returns the
 * same object it was given. Each column is tied to its tab by the tab's address string and
 * numbered by its position within that tab.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System;
using System.Windows;
using System.Windows.Controls;

namespace EvnoVel.Masters
{
    public struct AttendanceTypesDesign
    {
        IFContextMenu _icontextMenu;

        public AttendanceTypesDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD dhfd = new MstHFD(0);

            dhfd.RowDefinitions = 0;
            dhfd.address = FTabs.Gen.ToString();
            dhfd.TabItemName = "General";
            dhfd.SPMargin = new Thickness(5);
            // ic is pre-incremented before each constructor call, so the six General columns
            // receive positions 1 to 6 in the order they are added.
            int ic = 0;

            dhfd.WPOrientation = Orientation.Vertical;
            configData.HeaderColsList.Add(new FIMstName(++ic, dhfd.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++ic, dhfd.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++ic, dhfd.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++ic, dhfd.address).colData);
            configData.HeaderColsList.Add(new PRMstBaseUnit(++ic, dhfd.address).colData);
            configData.HeaderColsList.Add(new PRMstPayRate(++ic, dhfd.address).colData);

            configData.HfdList.Add(dhfd);

            MstHFD attInfohfd = new MstHFD(0);

            attInfohfd.RowDefinitions = 1;
            attInfohfd.address = FTabs.Extra.ToString();
            attInfohfd.TabItemName = "Attendance Type Info";
            attInfohfd.SPMargin = new Thickness(5);
            // Resetting the counter restarts numbering for the second tab, so its four columns get
            // positions 1 to 4 rather than 7 to 10.
            ic = 0;

            attInfohfd.WPOrientation = Orientation.Vertical;

            configData.HeaderColsList.Add(new PRMstIsDefaultAttendance(++ic, attInfohfd.address).colData);
            configData.HeaderColsList.Add(new PRMstIsOverTimeAttendance(++ic, attInfohfd.address).colData);
            configData.HeaderColsList.Add(new PRMstIsHolidayAttendance(++ic, attInfohfd.address).colData);
            configData.HeaderColsList.Add(new PRMstComment(++ic, attInfohfd.address).colData);

            configData.HfdList.Add(attInfohfd);

            return configData;
        }
    }
}
