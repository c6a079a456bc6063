/*
 * Window that shows a grid of purchase records in which rows can be ticked. It has an editable
 * Boolean Select column followed by eight read-only string columns of supplier and receipt fields.
 * The constructor builds the design struct, stores its output in _configData, and hands that to
 * the designer to produce the window content. In GetPaymentsCols each column's position is the
 * body list count at the moment it is added, so the columns run from 0 (Select) to 8 (cfmDt).
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    public class GetPurchasesWindowUC : FusilBaseTrans
    {
        /// <summary>
        /// Designer bound to this window. It turns the feature data into the controls placed in
        /// Content.
        /// </summary>
        private FusilTransDesigner _dh;

        public GetPurchasesWindowUC()
        {
            _dh = new FusilTransDesigner(this);
            // The window itself is passed in as the possible context-menu provider.
            GetPurchasesWindowDesign design = new GetPurchasesWindowDesign(this);
            // _configData must be assigned before the next line, because the designer reads it.
            _configData = design.GetPaymentsCols();
            // The design holds only a body section, and the resulting control becomes the whole
            // window content.
            this.Content = _dh.GetHeaderDesignProcess(_configData);
        }
    }

    public struct GetPurchasesWindowDesign
    {
        public GetPurchasesWindowDesign(object iContextMenu)
        {
            // The `as` cast yields null instead of throwing when the object does not implement
            // IFContextMenu.
            _iContextMenu = iContextMenu as IFContextMenu;
        }


        private IFContextMenu _iContextMenu;

        public FTransFeaturesData GetPaymentsCols()
        {
            FTransFeaturesData Data = new FTransFeaturesData(0);
            // A single layout row with a height of 100.
            Data.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 100});
            BFD bodyData = new BFD(1);
            bodyData.address = FTabs.BodySection.ToString();
            bodyData.RowDefinitions = 0;

            // The Count is read before Add, so Select gets 0, spplrNm gets 1, and the following
            // columns go up by one to cfmDt at 8.
            bodyData.bodyColsList.Add(GetSelect(bodyData.bodyColsList.Count, bodyData.address));
            bodyData.bodyColsList.Add(GetspplrNm(bodyData.bodyColsList.Count, bodyData.address));
            bodyData.bodyColsList.Add(GetspplrTpin(bodyData.bodyColsList.Count, bodyData.address));
            bodyData.bodyColsList.Add(GetspplrBhfId(bodyData.bodyColsList.Count, bodyData.address));
            bodyData.bodyColsList.Add(GetspplrInvcNo(bodyData.bodyColsList.Count, bodyData.address));
            bodyData.bodyColsList.Add(GetrcptTyCd(bodyData.bodyColsList.Count, bodyData.address));
            bodyData.bodyColsList.Add(GetpmtTyCd(bodyData.bodyColsList.Count, bodyData.address));
            bodyData.bodyColsList.Add(GetsalesDt(bodyData.bodyColsList.Count, bodyData.address));
            bodyData.bodyColsList.Add(GetcfmDt(bodyData.bodyColsList.Count, bodyData.address));


            Data.BfdList.Add(bodyData);
            return Data;
        }

        public TransColumnPropertiesData GetSelect(int position, string address)
        {
            // Select is the only Boolean column and the only one not marked IsReadOnly, so it is
            // the one cell the user can change.
            return new TransColumnPropertiesData { ColumnName = "Select", DataType = FDataTypes.Boolean.ToString(), Position = position, Address = address };
        }

        public TransColumnPropertiesData GetspplrNm(int position, string address)
        {
            // Supplier name is the only column given an explicit width of 140. The others keep the
            // default width.
            return new TransColumnPropertiesData { ColumnName = "spplrNm", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true, Width = 140 };
        }
        public TransColumnPropertiesData GetspplrTpin(int position, string address)
        {
            return new TransColumnPropertiesData { ColumnName = "spplrTpin", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true};
        }
        public TransColumnPropertiesData GetspplrBhfId(int position, string address)
        {
            return new TransColumnPropertiesData { ColumnName = "spplrBhfId", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true};
        }
        public TransColumnPropertiesData GetspplrInvcNo(int position, string address)
        {
            return new TransColumnPropertiesData { ColumnName = "spplrInvcNo", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true};
        }
        public TransColumnPropertiesData GetrcptTyCd(int position, string address)
        {
            return new TransColumnPropertiesData { ColumnName = "rcptTyCd", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true};
        }
        public TransColumnPropertiesData GetpmtTyCd(int position, string address)
        {
            return new TransColumnPropertiesData { ColumnName = "pmtTyCd", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true};
        }
        public TransColumnPropertiesData GetsalesDt(int position, string address)
        {
            // Both the sales date and the confirmation date are typed String, so they show as text
            // and are not treated as date values.
            return new TransColumnPropertiesData { ColumnName = "salesDt", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true};
        }
        public TransColumnPropertiesData GetcfmDt(int position, string address)
        {
            return new TransColumnPropertiesData { ColumnName = "cfmDt", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true};
        }
    }

}
