/*
 * Holds one size master record and builds its save XML: the master element that MastersHelper
 * makes from BaseData, with a "Sequence" element carrying the record's sequence number appended,
 * all wrapped in "Mst". GetSequenceXElementData calls GetMasterXElementData, so its output always
 * contains that master element.
 */
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using RalsaZa.DataModels;
using CalveRel.Constants;

using SyveNix.Helpers;
using TellaDex.Helpers;

namespace SyveNix.ViewModels
{
    public class SizeViewModel
    {
        public SizeMstData _sizeMstData;
        public List<MstType> GroupList;
       
        /// <summary>
        /// Create the Instance for the Class to Call If Required.
        /// </summary>
        public SizeViewModel()
        {
            _sizeMstData = new SizeMstData();
            GroupList = new List<MstType>();
            
        }


        /// <summary>
        /// Resets the text fields and sets Sequence to 0, but keeps Id and TypeId, so a following
        /// save still refers to the same record.
        /// </summary>
        public void ClearingValues()
        {
            _sizeMstData.BaseData.Name = string.Empty;
            _sizeMstData.BaseData.Code = string.Empty;
            _sizeMstData.BaseData.Description = string.Empty;
            _sizeMstData.Sequence = 0;
        }

        public XElement GetMasterXElementData()
        {
            MastersHelper lh = new MastersHelper();
            return lh.GetMasterDataXElement(_sizeMstData.BaseData);
        }

        public XElement GetSequenceXElementData()
        {
            XElement Mst = new XElement("Mst");
            XElement MasterData = GetMasterXElementData();
            // TypeId and MstId come from the same BaseData used for the master element, so both
            // parts of the tree describe the same record.
            XElement SequenceData = new XElement("Sequence",
                new XElement("SequenceData",
                new XAttribute("TypeId", _sizeMstData.BaseData.TypeId),
                new XAttribute("MstId",_sizeMstData.BaseData.Id),
                new XAttribute("Sequence", _sizeMstData.Sequence)));
            MasterData.Add(SequenceData);
            Mst.Add(MasterData);
            return Mst;
        }
    }
}
