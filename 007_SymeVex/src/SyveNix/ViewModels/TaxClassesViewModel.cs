/*
 * Holds a tax class master record, an editable grid of GST rate rows and the lists used to pick
 * groups, tax types and accounts, and builds the save XML. GetTaxClassesXElementData starts from
 * the master element that MastersHelper builds from BaseData, appends a TaxType element with the
 * rates, the flags and the id of each purchase and sales account, and for tax type ids 12 or 13
 * also appends a GSTRates element built from the grid. The grid starts with one row, and the GST
 * loop skips the last row. ClearingValues resets the text, flags, rates and account choices
 * through four helper methods.
 */
using TellaDex.Helpers;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace SyveNix.ViewModels
{
    public class TaxClassesViewModel
    {
        public TaxClassMstData _taxClassMstData;
        /// <summary>
        /// The same object is added as the grid's first row, so edits through _gstData show in that
        /// row.
        /// </summary>
        public TaxClassGstData _gstData;

        public ObservableCollection<TaxClassGstData> _gstDataSource;
        public List<MstType> GroupList;
        public List<MstType> TaxTypeList;
        public List<PartyMstData> AccountList;
        /// <summary>
        /// Field initialisers run before the constructor body, so GetPartyList can use this helper
        /// during construction.
        /// </summary>
        MastersHelper lh = new MastersHelper();

        /// <summary>
        /// Create the Instance for the Class to Call If Required.
        /// </summary>
        public TaxClassesViewModel()
        {
            _taxClassMstData = new TaxClassMstData();
            _gstData = new TaxClassGstData();
            _gstDataSource = new ObservableCollection<TaxClassGstData>();
            _gstDataSource.Add(_gstData);
            GroupList = new List<MstType>();
            TaxTypeList = new List<MstType>();

            // The empty list is replaced at once by the helper's result on the next line.
            AccountList = new List<PartyMstData>();
            AccountList = GetPartyList();
        }

        public List<PartyMstData> GetPartyList()
        {
            // Asks the helper for the party list of the TaxAccountsGroup, taken from a new
            // MstTypeGroup instance.
            return lh.GetTop50PartyMstDataList(new MstTypeGroup().TaxAccountsGroup);
        }
        /// <summary>
        /// Resets the text fields, OnMRP, both posting flags, all nine rates and all sixteen
        /// account choices. TaxType and the GST grid are not touched. Because every account becomes
        /// null, each one must be chosen again before GetTaxClassesXElementData, which reads the Id
        /// of all sixteen.
        /// </summary>
        public void ClearingValues()
        {
            _taxClassMstData.BaseData.Name = string.Empty;
            _taxClassMstData.BaseData.Code = string.Empty;
            _taxClassMstData.BaseData.Description = string.Empty;
            _taxClassMstData.OnMRP = false;
            ClearingCheckBoxes();
            ClearingDecimalFields();
            PurchaseClearingAccounts();
            SalesClearingAccounts();
        }
        /// <summary>
        /// Both flags are saved as 0 or 1, so clearing them makes each attribute "0".
        /// </summary>
        public void ClearingCheckBoxes()
        {
            _taxClassMstData.DoesNotPostToPurchaseAccount = false;
            _taxClassMstData.DoesNotPostToSalesAccount = false;
        }
        public void SalesClearingAccounts()
        {
            _taxClassMstData.CustomsDutyAccountForSales = null;
            _taxClassMstData.AddlDutyAccountForSales = null;
            _taxClassMstData.BEDAccountForSales = null;
            _taxClassMstData.ServiceTaxAccountForSales = null;
            _taxClassMstData.EdCessAccountForSales = null;
            _taxClassMstData.SHEdCessAccountForSales = null;
            _taxClassMstData.VATAccountForSales = null;
            _taxClassMstData.CSTAccountForSales = null;
        }
        public void PurchaseClearingAccounts()
        {
            _taxClassMstData.CustomsDutyAccountForPurchase = null;
            _taxClassMstData.AddlDutyAccountForPurchase = null;
            _taxClassMstData.BEDAccountForPurchase = null;
            _taxClassMstData.ServiceTaxAccountForPurchase = null;
            _taxClassMstData.EdCessAccountForPurchase = null;
            _taxClassMstData.SHEdCessAccountForPurchase = null;
            _taxClassMstData.VATAccountForPurchase = null;
            _taxClassMstData.CSTAccountForPurchase = null;

        }
        /// <summary>
        /// Each of these nine rates is written into TaxTypeData, so after clearing every one is
        /// saved as 0.
        /// </summary>
        public void ClearingDecimalFields()
        {
            _taxClassMstData.CustomsDutyRate = decimal.Zero;
            _taxClassMstData.AddlDutyRate = decimal.Zero;
            _taxClassMstData.BEDRate = decimal.Zero;
            _taxClassMstData.ServiceTaxRate = decimal.Zero;
            _taxClassMstData.EdCessRate = decimal.Zero;
            _taxClassMstData.CessPer1KQty = decimal.Zero;
            _taxClassMstData.SHEdCessRate = decimal.Zero;
            _taxClassMstData.VATRate = decimal.Zero;
            _taxClassMstData.CSTRate = decimal.Zero;
        }

        public XElement GetMasterXElementData()
        {
            return lh.GetMasterDataXElement(_taxClassMstData.BaseData);
        }

        public XElement GetTaxClassesXElementData()
        {
            XElement Mst = new XElement("Mst");
            XElement MasterData = GetMasterXElementData();
            // Flags are written as 1 or 0 through Convert.ToInt32, so OnMRP true becomes
            // OnMRP="1". TaxType and all eight purchase and eight sales accounts must be non-null,
            // because the Id of each is read here.
            XElement TaxClassData = new XElement("TaxType",
                                        new XElement("TaxTypeData",
                                        new XAttribute("MenuItemId", _taxClassMstData.BaseData.TypeId),
                                        new XAttribute("TransId", _taxClassMstData.BaseData.TypeId),
                                        new XAttribute("MstId", _taxClassMstData.BaseData.Id),
                                        new XAttribute("TaxTypeId", _taxClassMstData.TaxType.Id),
                                        new XAttribute("CustomsDutyRate", _taxClassMstData.CustomsDutyRate),
                                        new XAttribute("BEDRate", _taxClassMstData.BEDRate),
                                        new XAttribute("ServiceTaxRate", _taxClassMstData.ServiceTaxRate),
                                        new XAttribute("EdCessRate", _taxClassMstData.EdCessRate),
                                        new XAttribute("CessPer1KQty", _taxClassMstData.CessPer1KQty),
                                        new XAttribute("SHEdCessRate", _taxClassMstData.SHEdCessRate),
                                        new XAttribute("VATRate", _taxClassMstData.VATRate),
                                        new XAttribute("CSTRate", _taxClassMstData.CSTRate),
                                        new XAttribute("AddlDutyRate", _taxClassMstData.AddlDutyRate),
                                        new XAttribute("DoesNotPostToPurchaseAccount", Convert.ToInt32(_taxClassMstData.DoesNotPostToPurchaseAccount)),
                                        new XAttribute("DoesNotPostToSalesAccount", Convert.ToInt32(_taxClassMstData.DoesNotPostToSalesAccount)),
                                        new XAttribute("OnMRP", Convert.ToInt32(_taxClassMstData.OnMRP)),


                                        new XAttribute("CustomsDutyAccountIdForPurchase", _taxClassMstData.CustomsDutyAccountForPurchase.BaseData.Id),
                                        new XAttribute("AddlDutyAccountIdForPurchase", _taxClassMstData.AddlDutyAccountForPurchase.BaseData.Id),
                                        new XAttribute("BEDAccountIdForPurchase", _taxClassMstData.BEDAccountForPurchase.BaseData.Id),
                                        new XAttribute("ServiceTaxAccountIdForPurchase", _taxClassMstData.ServiceTaxAccountForPurchase.BaseData.Id),
                                        new XAttribute("EdCessAccountIdForPurchase", _taxClassMstData.EdCessAccountForPurchase.BaseData.Id),
                                        new XAttribute("SHEdCessAccountIdForPurchase", _taxClassMstData.SHEdCessAccountForPurchase.BaseData.Id),
                                        new XAttribute("VATAccountIdForPurchase", _taxClassMstData.VATAccountForPurchase.BaseData.Id),
                                        new XAttribute("CSTAccountIdForPurchase", _taxClassMstData.CSTAccountForPurchase.BaseData.Id),


                                        new XAttribute("CustomsDutyAccountIdForSales", _taxClassMstData.CustomsDutyAccountForSales.BaseData.Id),
                                        new XAttribute("AddlDutyAccountIdForSales", _taxClassMstData.AddlDutyAccountForSales.BaseData.Id),
                                        new XAttribute("BEDAccountIdForSales", _taxClassMstData.BEDAccountForSales.BaseData.Id),
                                        new XAttribute("ServiceTaxAccountIdForSales", _taxClassMstData.ServiceTaxAccountForSales.BaseData.Id),
                                        new XAttribute("EdCessAccountIdForSales", _taxClassMstData.EdCessAccountForSales.BaseData.Id),
                                        new XAttribute("SHEdCessAccountIdForSales", _taxClassMstData.SHEdCessAccountForSales.BaseData.Id),
                                        new XAttribute("VATAccountIdForSales", _taxClassMstData.VATAccountForSales.BaseData.Id),
                                        new XAttribute("CSTAccountIdForSales", _taxClassMstData.CSTAccountForSales.BaseData.Id)




            ));
            MasterData.Add(TaxClassData);

            // Only tax type ids 12 and 13 get a GSTRates element. For any other id, the grid rows
            // are not written at all.
            if (_taxClassMstData.TaxType.Id == 12 || _taxClassMstData.TaxType.Id == 13)
            {
                MasterData.Add(GetGSTRatesXElementData());
            }

            Mst.Add(MasterData);
            return Mst;
        }


        /// <summary>
        /// count is a 1-based row number, and only rows with count below the grid size are written,
        /// so the trailing row is always left out. With 4 rows, RNo 1 to 3 are written; with a
        /// single row the GSTRates element stays empty.
        /// </summary>
        private XElement GetGSTRatesXElementData()
        {
            XElement GSTRatesData = new XElement("GSTRates");
            int count = 0;
            foreach (var item in _gstDataSource)
            {
                count++;

                if (count < _gstDataSource.Count)
                {
                    // FromValue is taken from the row's FromValue1, and MenuItemId and TransId
                    // both carry BaseData.TypeId, as in the TaxType element.
                    XElement trans = new XElement("GSTRatesData",
                            new XAttribute("MenuItemId", _taxClassMstData.BaseData.TypeId),
                            new XAttribute("TransId", _taxClassMstData.BaseData.TypeId),
                            new XAttribute("MstId", _taxClassMstData.BaseData.Id),
                            new XAttribute("RNo", count),
                            new XAttribute("FromValue", item.FromValue1),
                            new XAttribute("GSTRate", item.GSTRate),
                            new XAttribute("IGSTRate", item.IGSTRate),
                            new XAttribute("CGSTRate", item.CGSTRate)
                        );
                    GSTRatesData.Add(trans);
                }
            }
            return GSTRatesData;
        }

    }
}
