/*
 * Holds the shift master being edited and builds the XML used to save it: the generic master
 * element from MastersHelper, with a ShiftTimings element holding the from time, to time and
 * duration appended, all wrapped in an Mst root. ClearingValues resets the text fields and times
 * for a fresh entry.
 */
using SyveNix.Helpers;
using RalsaZa.DataModels;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Controls;
using FI_MessageLib.Default;
using System.Windows;
using TeltaZa.ControlFactory;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Grid;
using TellaDex.Helpers;
using CalveRel.Constants;

namespace SyveNix.ViewModels
{
    public class ShiftsMasterViewModel
    {
        public GeneralShiftsMstData _shiftsMstData;
        public List<MstType> GroupList
        {
            get;
            set;
        }

        public ShiftsMasterViewModel()
        {
            _shiftsMstData = new GeneralShiftsMstData();
            GroupList = new List<MstType>();
        }

        public XElement ShiftsMstXElementData()
        {
            XElement ShiftsMstXElement = new XElement("Mst");
            var mstXEle = new MastersHelper().GetMasterDataXElement(_shiftsMstData.BaseData);
            var timings = ShiftTimingsXElementData();
            mstXEle.Add(timings);
            ShiftsMstXElement.Add(mstXEle);
            return ShiftsMstXElement;
        }

        /// <summary>
        /// Emits a single ShiftTimingsData row. Grace times and comments are always empty, Select
        /// is 0, and MenuItemId and TransId are both filled from the master's TypeId.
        /// </summary>
        private XElement ShiftTimingsXElementData()
        {
            var doc = new XElement(new XElement("ShiftTimings", (new XElement("ShiftTimingsData",
                new XAttribute("MenuItemId", _shiftsMstData.BaseData.TypeId),
                new XAttribute("TransId", _shiftsMstData.BaseData.TypeId),
                new XAttribute("MstId", _shiftsMstData.BaseData.Id),
                new XAttribute("FromTime", _shiftsMstData.FromTime),
                new XAttribute("GraceInTime", string.Empty),
                new XAttribute("ToTime", _shiftsMstData.ToTime),
                new XAttribute("GraceOutTime", string.Empty),
                new XAttribute("ShiftDuration", _shiftsMstData.ShiftDuration),
                new XAttribute("Select", 0),
                new XAttribute("Comments", string.Empty)
                ))));
            return doc;
        }

        public void ClearingValues()
        {
            _shiftsMstData.BaseData.Name = string.Empty;
            _shiftsMstData.BaseData.Code = string.Empty;
            _shiftsMstData.BaseData.Description = string.Empty;
            // The HH:mm format applies only to date-time values; with a string argument it is
            // ignored, so both times become the plain text "00:00". ShiftDuration and GroupList
            // are not reset here.
            _shiftsMstData.FromTime = string.Format("{0:HH:mm}", "00:00");
            _shiftsMstData.ToTime = string.Format("{0:HH:mm}", "00:00");

        }

    }
}
