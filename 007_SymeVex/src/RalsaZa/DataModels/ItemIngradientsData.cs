/*
 * Bindable row model for quantity, percentage, category, unit and stage fields. Every setter
 * except Percentage raises PropertyChanged through FirePropertyChanged. While a handler is
 * attached, FirePropertyChanged replaces a null Ingradient, BOMCategory or RawUnit with an empty
 * CommonMstData. Assigning Ingradient also triggers a database lookup through
 * GetMstBaseUnitDataByGivenId, and the base unit it returns is copied into RawUnit, so the raw
 * unit follows the chosen ingredient. With no subscriber none of this follow-up runs.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class ItemIngradientsData : INotifyPropertyChanged
    {
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        private long transId;
        private long mstId;
        /// <summary>
        /// Ingredient, category and raw unit start as empty objects, so bindings have a non-null
        /// target before anything is assigned.
        /// </summary>
        private CommonMstData ingradient = new CommonMstData();
        private decimal qty;
        private decimal percentage;
        private CommonMstData bOMCategory = new CommonMstData();
        private CommonMstData rawUnit = new CommonMstData();
        private int isMasterBatch;
        private int isSWR = 0;
        public int IsSWR
        {
            get { return isSWR; }
            set
            {
                isSWR = value;
                FirePropertyChanged("IsSWR");
            }
        }
        /// <summary>
        /// BomStages has no null-replacement branch in FirePropertyChanged, so it stays null if
        /// null is assigned.
        /// </summary>
        private CommonMstData bomStages = new CommonMstData();
        public CommonMstData BomStages
        {
            get { return bomStages; }
            set
            {
                bomStages = value;
                FirePropertyChanged(nameof(BomStages));
            }
        }

       
        public CommonMstData RawUnit
        {
            get
            {
                return rawUnit;
            }
            set
            {
                rawUnit = value;
                FirePropertyChanged("RawUnit");
            }
        }
        public CommonMstData BOMCategory
        {
            get
            {
                return bOMCategory;
            }
            set
            {
                bOMCategory = value;
                FirePropertyChanged("BOMCategory");
            }
        }
        public int IsMasterBatch
        {
            get
            {
                return isMasterBatch;
            }
            set
            {
                isMasterBatch = value;
                FirePropertyChanged("IsMasterBatch");
            }
        }
        public string ErrorLabel
        {
            get
            {
                return errorLabel;
            }
            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }
        public string ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }
        public long TransId
        {
            get
            {
                return transId;
            }
            set
            {
                transId = value;
                FirePropertyChanged("TransId");
            }
        }
        public long MstId
        {
            get
            {
                return mstId;
            }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }
        public CommonMstData Ingradient
        {
            get
            {
                return ingradient;
            }
            set
            {
                ingradient = value;
                FirePropertyChanged("Ingradient");
            }
        }
        /// <summary>
        /// This setter raises no PropertyChanged, so a bound view is not told when Percentage
        /// changes in code.
        /// </summary>
        public decimal Percentage
        {
            get
            {
                return percentage;
            }
            set
            {
                percentage = value;
            }
        }
        public decimal Qty
        {
            get
            {
                return qty;
            }
            set
            {
                qty = value;
                FirePropertyChanged("Qty");
            }
        }

        /// <summary>
        /// Leaves every field at its initialiser; the three CommonMstData members are already
        /// non-null here.
        /// </summary>
        public ItemIngradientsData()
        {

        }

        /// <summary>
        /// Builds a Mst element wrapping one MstData element whose MstId attribute carries the id.
        /// It sends that element to the procedure named by OldSPNames.gspMstBaseUnit under the
        /// ProductUnitsBaseUnitsMapping trans type, then copies the attributes it finds into a new
        /// MstBaseUnitData.
        /// </summary>
        public MstBaseUnitData GetMstBaseUnitDataByGivenId(long mstId)
        {
            MstBaseUnitData lMstBaseUnitData = new MstBaseUnitData();
            // Example: an id of 0 or -1 skips the query, and the caller gets the object exactly as
            // MstBaseUnitData's constructor left it.
            if (mstId > 0)
            {
                var lXml = new System.Xml.Linq.XElement("Mst",
                                                        new System.Xml.Linq.XElement("MstData",
                                                        new System.Xml.Linq.XAttribute("MstId", mstId)));
                BelveLin.Helpers.DataConnHelper lConnHelper = new BelveLin.Helpers.DataConnHelper();
                // The call is synchronous, so setting Ingradient blocks the setting thread until
                // the database answers.
                string OUTPUT_XML = lConnHelper.GetResultFromDataBase(CalroVio.Enums.OldSPNames.gspMstBaseUnit.ToString(),
                                                                      lXml,
                                                                      CalroVio.Enums.OldTransTypes.ProductUnitsBaseUnitsMapping.ToString());

                // A null or empty result returns the default object, while a non-empty result that
                // is not well-formed XML makes XElement.Parse throw.
                if (!string.IsNullOrEmpty(OUTPUT_XML))
                {
                    System.Xml.Linq.XElement lOutput = System.Xml.Linq.XElement.Parse(OUTPUT_XML);
                    // Each child of the root is read in turn, and every attribute found overwrites
                    // the same field. With several rows the last row carrying an attribute wins,
                    // and absent attributes keep earlier values.
                    foreach (System.Xml.Linq.XElement lItem in lOutput.Elements())
                    {
                        if (lItem.Attribute("BaseUnitId") != null)
                        {
                            TellaDex.Helpers.MstListHelper lMstListHelper = new TellaDex.Helpers.MstListHelper();
                            // A new MstListHelper is built for each row that has BaseUnitId, and
                            // GetCommonMstData receives the raw attribute text.
                            lMstBaseUnitData.BaseUnit = lMstListHelper.GetCommonMstData(lItem.Attribute("BaseUnitId").Value);
                        }
                        if (lItem.Attribute("IsNonInventory") != null)
                        {
                            // The Convert calls throw FormatException on non-numeric text, and
                            // Convert.ToDecimal parses with the current culture's number format.
                            lMstBaseUnitData.IsNonInventory = Convert.ToInt32(lItem.Attribute("IsNonInventory").Value);
                        }
                        if (lItem.Attribute("Weight") != null)
                        {
                            lMstBaseUnitData.Weight = Convert.ToDecimal(lItem.Attribute("Weight").Value);
                        }
                        if (lItem.Attribute("IsSerialNoProduct") != null)
                        {
                            lMstBaseUnitData.IsSerialNoProduct = Convert.ToInt64(lItem.Attribute("IsSerialNoProduct").Value);
                        }
                        if (lItem.Attribute("EDMRate") != null)
                        {
                            lMstBaseUnitData.EDMRate = Convert.ToDecimal(lItem.Attribute("EDMRate").Value);
                        }
                        if (lItem.Attribute("HSN") != null)
                        {
                            lMstBaseUnitData.HSN = lItem.Attribute("HSN").Value;
                        }
                    }
                }
            }
            return lMstBaseUnitData;
        }

        /// <summary>
        /// Raises the event and then applies a per-name follow-up rule. The whole body is skipped
        /// when nobody subscribes or the name is null or empty.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Setting Ingradient to null re-enters this method through the setter with an
                // empty CommonMstData. Listeners therefore see two Ingradient notifications, and
                // the base-unit lookup runs once for the inner call and again for the outer one.
                if (propertyName == nameof(Ingradient))
                {
                    if (Ingradient == null)
                    {
                        Ingradient = new CommonMstData();
                    }
                    if (Ingradient != null)
                    {
                        // Ingradient.Id is passed as the master id, and a zero or negative id
                        // returns a default object without querying.
                        MstBaseUnitData lMstBaseUnitData = GetMstBaseUnitDataByGivenId(Ingradient.Id);
                        // Setting RawUnit raises its own notification. If BaseUnit came back null,
                        // the RawUnit branch below swaps in an empty CommonMstData.
                        RawUnit = lMstBaseUnitData.BaseUnit;
                    }
                }
                else if (propertyName == "BOMCategory")
                {
                    if (BOMCategory == null)
                    {
                        BOMCategory = new CommonMstData();
                    }
                }
                else if (propertyName == "RawUnit")
                {
                    if (RawUnit == null)
                    {
                        RawUnit = new CommonMstData();
                    }
                }


            }
        }

        /// <summary>
        /// Starts null; handlers run synchronously inside each setter, before any follow-up rule.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
