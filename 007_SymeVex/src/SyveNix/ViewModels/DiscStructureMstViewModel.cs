/*
 * Builds the save XML for a discount structure master, checks its grid rows and resets its state.
 * The header object and two row collections are shared by every method. Each row collection always
 * ends with one blank row: the constructor and ClearingValues both add it. Serialization skips
 * that trailing row, and validation exempts it from the empty-row check. GetXElementDataForSave
 * nests the master element, the header, the body rows and the combo rows in that order under a
 * root "Mst" element.
 */
using RalsaZa.DataModels;
using SyveNix.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace SyveNix.ViewModels
{
    public class DiscStructureMstViewModel
    {
        #region Field Declaration

        /// <summary>
        /// Header state: BaseData supplies the Id and TypeId written into every header and row
        /// element, and QtyBase selects which validation rules apply to both grids.
        /// </summary>
        public DiscStructureMstHeaderData _discStructureMstHeaderData;
        /// <summary>
        /// Rows of the main grid. The last entry is treated as the blank entry row, so it is never
        /// saved and never checked for emptiness.
        /// </summary>
        public ObservableCollection<DiscStructureMstBodyData> _discStructureMstBodyDataSource;
        /// <summary>
        /// Rows of the combo grid. It follows the same trailing-blank-row rule as the main grid,
        /// and its rows are validated against the header's QtyBase.
        /// </summary>
        public ObservableCollection<ComboMstBodyData> _comboMstBodyDataSource;

        #endregion Field Declaration

        #region ComboBox Declaration

        /// <summary>
        /// Created empty by the constructor. ClearingValues leaves it and the two lists below
        /// untouched.
        /// </summary>
        public List<MstType> GroupList;

        public List<CommonMstData> DiscStructureItemList;

        public List<CommonMstData> ComboItemList;

        #endregion ComboBox Declaration

        #region Constructor

        /// <summary>
        /// Initializing Objects
        /// </summary>
        public DiscStructureMstViewModel()
        {
            _discStructureMstHeaderData = new DiscStructureMstHeaderData();

            _discStructureMstBodyDataSource = new ObservableCollection<DiscStructureMstBodyData>();
            // Seeds the trailing blank row that the save and validation loops skip through their
            // index < Count tests.
            _discStructureMstBodyDataSource.Add(new DiscStructureMstBodyData());

            _comboMstBodyDataSource = new ObservableCollection<ComboMstBodyData>();
            _comboMstBodyDataSource.Add(new ComboMstBodyData());
            GroupList = new List<MstType>();

            DiscStructureItemList = new List<CommonMstData>();

            ComboItemList = new List<CommonMstData>();
        }
        #endregion Constructor

        #region General Methods

        /// <summary>
        /// The master element from MastersHelper becomes the parent, and the header, body and combo
        /// elements are appended to it as children. The result wraps the master element in a root
        /// "Mst" element, so callers receive Mst &gt; master &gt; [DiscStructureHeader,
        /// DiscStructureBody, ComboDiscStructureBody].
        /// </summary>
        public XElement GetXElementDataForSave()
        {
            XElement newXEle = new XElement("Mst");
            MastersHelper _master = new MastersHelper();
            XElement masterXml = _master.GetMasterDataXElement(_discStructureMstHeaderData.BaseData);
            XElement discStructureHeaderDataXml = GetDiscStructureHeaderDataXElement();
            masterXml.Add(discStructureHeaderDataXml);
            XElement discStructureBodyDataXml = GetDiscStructureBodyDataXElement();
            masterXml.Add(discStructureBodyDataXml);
            XElement comboDiscStructureBodyDataXml = GetComboBodyDataXElement();
            masterXml.Add(comboDiscStructureBodyDataXml);
            newXEle.Add(masterXml);
            return newXEle;
        }

        private XElement GetDiscStructureHeaderDataXElement()
        {
            // MenuItemId and TransId are both taken from BaseData.TypeId. MstId comes from
            // BaseData.Id.
            return new XElement("DiscStructureHeader",
                        new XElement("DiscStructureHeaderData",
                                new XAttribute("MenuItemId", _discStructureMstHeaderData.BaseData.TypeId),
                                new XAttribute("TransId", _discStructureMstHeaderData.BaseData.TypeId),
                                new XAttribute("MstId", _discStructureMstHeaderData.BaseData.Id),
                                new XAttribute("QtyBase", _discStructureMstHeaderData.QtyBase)
                                )
                            );
        }

        public XElement GetDiscStructureBodyDataXElement()
        {
            XElement discStructureBodyDataXml = new XElement("DiscStructureBody");
            // RNo is 1-based. With three rows, the counts are 1, 2 and 3, so only rows 1 and 2
            // pass the test and are written with RNo 1 and 2. The trailing blank row is dropped,
            // and a collection holding only that row produces an empty DiscStructureBody element.
            int rNo = 0;
            foreach (var bodydata in _discStructureMstBodyDataSource)
            {
                rNo++;
                if (rNo < _discStructureMstBodyDataSource.Count)
                {
                    XElement discStructureBodyXml = new XElement("DiscStructureBodyData",
                                                               new XAttribute("MenuItemId", _discStructureMstHeaderData.BaseData.TypeId),
                                                               new XAttribute("TransId", _discStructureMstHeaderData.BaseData.TypeId),
                                                               new XAttribute("RNo", rNo),
                                                               new XAttribute("MstId", _discStructureMstHeaderData.BaseData.Id),
                                                               new XAttribute("EffectiveFrom", bodydata.DateAsyyyyMMdd),
                                                               new XAttribute("ItemId", bodydata.Product.Id),
                                                               new XAttribute("Qty", bodydata.Qty),
                                                               new XAttribute("DiscRate", bodydata.DiscRate),
                                                               new XAttribute("DiscPerQty", bodydata.DiscPerQty),
                                                               new XAttribute("AddlDiscRate", bodydata.AddlDiscRate)
                                 );
                    discStructureBodyDataXml.Add(discStructureBodyXml);
                }
            }
            return discStructureBodyDataXml;
        }

        public XElement GetComboBodyDataXElement()
        {
            // Uses the same 1-based numbering and trailing-row skip as the body method. The
            // element names differ: Product.Id, Qty, DiscRate and DiscPerQty are written as
            // ChitNameId, ChitNo, Raised and ProcessingFee. BranchId, ChitName, MemberName,
            // MemberRec and Remarks always get fixed zero or empty values.
            XElement comboDiscStructureBodyDataXml = new XElement("ComboDiscStructureBody");
            int rNo = 0;
            foreach (var bodydata in _comboMstBodyDataSource)
            {
                rNo++;
                if (rNo < _comboMstBodyDataSource.Count)
                {
                    XElement comboDiscStructureBodyXml = new XElement("ComboDiscStructureBodyData",
                                                               new XAttribute("MenuItemId", _discStructureMstHeaderData.BaseData.TypeId),
                                                               new XAttribute("TransId", _discStructureMstHeaderData.BaseData.TypeId),
                                                               new XAttribute("RNo", rNo),
                                                               new XAttribute("MstId", _discStructureMstHeaderData.BaseData.Id),
                                                               new XAttribute("Date", bodydata.DateAsyyyyMMdd),
                                                               new XAttribute("ChitNameId", bodydata.Product.Id),
                                                               new XAttribute("ChitNo", bodydata.Qty),
                                                               new XAttribute("Raised", bodydata.DiscRate),
                                                               new XAttribute("ProcessingFee", bodydata.DiscPerQty),
                                                               new XAttribute("BranchId", 0),
                                                               new XAttribute("ChitName", string.Empty),
                                                               new XAttribute("MemberName", string.Empty),
                                                               new XAttribute("MemberRec", 0m),
                                                               new XAttribute("Remarks", string.Empty)
                                 );
                    comboDiscStructureBodyDataXml.Add(comboDiscStructureBodyXml);
                }
            }
            return comboDiscStructureBodyDataXml;
        }

        /// <summary>
        /// Returns false on the first failing row; otherwise it returns true only if at least one
        /// non-trailing row passed. An empty collection, or one holding only the blank row,
        /// therefore yields false. QtyBase == 0 means the rule keys on date and product, while any
        /// other value keys on date, product and Qty.
        /// </summary>
        public bool DiscStructureBodyValidation()
        {
            List<DiscStructureMstBodyData> FilteredDiscStructureMstBodyDatas = new List<DiscStructureMstBodyData>();
            bool IsBodyValid = false;
            int index = 0;
            if (_discStructureMstBodyDataSource.Count > 0)
            {
                if (_discStructureMstHeaderData.QtyBase == 0)
                {
                    foreach (var bodydata in _discStructureMstBodyDataSource)
                    {
                        index++;
                        // The filter scans the whole collection, including the current row itself,
                        // so a count above 1 means another row has the same EffectiveFrom date and
                        // product. For example, two rows for product 5 on the same day fail even
                        // if their rates differ. This check also runs for the trailing blank row.
                        FilteredDiscStructureMstBodyDatas = _discStructureMstBodyDataSource.Where(x => x.EffectiveFrom.Date.Equals(bodydata.EffectiveFrom.Date) && x.Product.Id.Equals(bodydata.Product.Id)).ToList();
                        if (FilteredDiscStructureMstBodyDatas != null && FilteredDiscStructureMstBodyDatas.Count > 1)
                        {
                            return false;
                        }
                        //Check Whether Each item is not having empty rows
                        //if row is not last row.
                        else if (index < _discStructureMstBodyDataSource.Count)
                        {
                            //discount rate with out qty base discount structure validation.
                            if (bodydata.Product.Id > 0 && bodydata.DiscRate > 0)
                            {
                                IsBodyValid = true;
                                // Without a quantity base, each accepted row has its Qty forced to
                                // 0. As a result, validation changes the data that
                                // GetDiscStructureBodyDataXElement later writes.
                                bodydata.Qty = 0;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    //Qty Base Discount Structure Validation
                    foreach (var bodydata in _discStructureMstBodyDataSource)
                    {
                        index++;
                        // Qty joins the duplicate key here, so the same product on the same day
                        // may appear more than once with different quantities. For example, qty 10
                        // and qty 20 pass, but two rows both at qty 10 fail.
                        FilteredDiscStructureMstBodyDatas = _discStructureMstBodyDataSource.Where(x => (x.EffectiveFrom.Date.Equals(bodydata.EffectiveFrom.Date) && x.Product.Id.Equals(bodydata.Product.Id) && x.Qty.Equals(bodydata.Qty))).ToList();
                        if (FilteredDiscStructureMstBodyDatas != null && FilteredDiscStructureMstBodyDatas.Count > 1)
                        {
                            return false;
                        }
                        //Check Whether Each item is not having empty rows
                        //if row is not last row.
                        else if (index < _discStructureMstBodyDataSource.Count)
                        {
                            // A quantity-based row needs a product and a positive Qty, plus at
                            // least one of DiscRate or DiscPerQty above 0. A row with Qty 5 and
                            // only DiscPerQty 2 passes; a row with Qty 5 and both values at 0
                            // fails.
                            if (bodydata.Product.Id > 0 && bodydata.Qty > 0)
                            {
                                if (bodydata.DiscRate > 0 || bodydata.DiscPerQty > 0)
                                {
                                    IsBodyValid = true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return IsBodyValid;
        }

        /// <summary>
        /// Applies the same rules as DiscStructureBodyValidation to the combo rows. It still
        /// branches on the header's QtyBase, and it also returns false when no non-trailing row
        /// exists.
        /// </summary>
        public bool ComboBodyValidation()
        {
            List<ComboMstBodyData> ComboMstBodyDatas = new List<ComboMstBodyData>();
            bool IsBodyValid = false;
            int index = 0;
            if (_comboMstBodyDataSource.Count > 0)
            {
                if (_discStructureMstHeaderData.QtyBase == 0)
                {
                    foreach (var bodydata in _comboMstBodyDataSource)
                    {
                        index++;
                        // The date and product duplicate key compares each combo row against all
                        // combo rows, itself included, so only a second match fails.
                        ComboMstBodyDatas = _comboMstBodyDataSource.Where(x => x.EffectiveFrom.Date.Equals(bodydata.EffectiveFrom.Date) && x.Product.Id.Equals(bodydata.Product.Id)).ToList();
                        if (ComboMstBodyDatas != null && ComboMstBodyDatas.Count > 1)
                        {
                            return false;
                        }
                        //Check Whether Each item is not having empty rows
                        //if row is not last row.
                        else if (index < _comboMstBodyDataSource.Count)
                        {
                            //discount rate with out qty base discount structure validation.
                            if (bodydata.Product.Id > 0 && bodydata.DiscRate > 0)
                            {
                                IsBodyValid = true;
                                // As with the main grid, accepted combo rows without a quantity
                                // base have Qty reset to 0, and that zero is later written as
                                // ChitNo.
                                bodydata.Qty = 0;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    //Qty Base Discount Structure Validation
                    foreach (var bodydata in _comboMstBodyDataSource)
                    {
                        index++;
                        // With a quantity base, Qty is part of the duplicate key, so rows that
                        // differ only in Qty are allowed.
                        ComboMstBodyDatas = _comboMstBodyDataSource.Where(x => (x.EffectiveFrom.Date.Equals(bodydata.EffectiveFrom.Date) && x.Product.Id.Equals(bodydata.Product.Id) && x.Qty.Equals(bodydata.Qty))).ToList();
                        if (ComboMstBodyDatas != null && ComboMstBodyDatas.Count > 1)
                        {
                            return false;
                        }
                        //Check Whether Each item is not having empty rows
                        //if row is not last row.
                        else if (index < _comboMstBodyDataSource.Count)
                        {
                            // A combo row must name a product, have a positive Qty, and carry a
                            // positive DiscRate or DiscPerQty.
                            if (bodydata.Product.Id > 0 && bodydata.Qty > 0)
                            {
                                if (bodydata.DiscRate > 0 || bodydata.DiscPerQty > 0)
                                {
                                    IsBodyValid = true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return IsBodyValid;
        }

        /// <summary>
        /// Resets the header's name, code, description and QtyBase, but leaves BaseData's Id and
        /// TypeId as they were. Both grids are then emptied and reseeded with one blank row each.
        /// </summary>
        public void ClearingValues()
        {
            _discStructureMstHeaderData.BaseData.Name = string.Empty;
            _discStructureMstHeaderData.BaseData.Code = string.Empty;
            _discStructureMstHeaderData.BaseData.Description = string.Empty;
            _discStructureMstHeaderData.QtyBase = 0;
            _discStructureMstBodyDataSource.Clear();
            // Re-adding the blank row restores the invariant that the save and validation loops
            // rely on. Without it, the next row the user enters would be treated as the trailing
            // row and skipped.
            _discStructureMstBodyDataSource.Add(new DiscStructureMstBodyData());
            _comboMstBodyDataSource.Clear();
            _comboMstBodyDataSource.Add(new ComboMstBodyData());
        }

        #endregion General Methods
    }
}
