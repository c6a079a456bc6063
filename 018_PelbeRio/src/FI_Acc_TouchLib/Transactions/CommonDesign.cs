/*
 * Builds a touch-screen transaction layout by picking columns out of a fully populated accounting
 * transaction configuration and regrouping them. One call to GetSystemDefinedColumns fills the
 * caller's configData with row and column sizes, four header groups and one body grid, then
 * returns that same object. Columns are chosen by their address and flagged as touch columns. Body
 * columns outside a fixed set are hidden rather than removed. The context menu passed to the
 * constructor is handed to the grid's Delete entry.
 */
using SyvoDex.Transactions;
using CalroVio;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace FI_Acc_TouchLib.Transactions
{
    public class CommonDesign
    {
        #region Contructor

        /// <summary>
        /// Holds the constructor argument cast with "as", so an object that is not an IFContextMenu
        /// leaves this null instead of throwing.
        /// </summary>
        IFContextMenu _icontextMenu;
        public CommonDesign(object obj)
        {
            this._icontextMenu = obj as IFContextMenu;
        }

        #endregion

        #region Transaction Features

        /// <summary>
        /// Gets the system defined columns.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, LandevelMenuItemData fmData, object baseTrans)
        {
            // A fresh FTransFeaturesData is filled with the accounting ERP's full transaction
            // column set, from which touch groups pick their columns by address.
            FTransFeaturesData tempConfigData = new SyvoDex.Transactions.AccERPScreenConfigData().GetTransactionColumns(fmData, new FTransFeaturesData(0), baseTrans);
            // Only DefaultVS is overwritten; everything else is appended to existing lists, so
            // calling this twice on the same configData adds every design entry, column and group
            // a second time.
            configData.DefaultVS = tempConfigData.DefaultVS;
            // Rows get heights 25, 45 and 30 and columns get widths 32, 20 and 48; the three
            // widths add up to 100.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 25 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 45 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 32 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 2, ColWidth = 48 });

            HFD HFDDTO = new HFD(0);
            HFDDTO.GBName = "Products";
            HFDDTO.address = Enums.FTabs.H1.ToString();
            HFDDTO.RequiredPopup = false;
            HFDDTO.RequiredValidation = false;
            HFDDTO.GBRequired = false;
            HFDDTO.RowDefinitions = 0;
            HFDDTO.ColumnDefinitions = 0;
            HFDDTO.ColSpan = 2;
            // The Products group (H1) takes the header columns addressed "products" and keeps that
            // address, so they stay linked to this group.
            List<TransColumnPropertiesData> TempColumnInfo = tempConfigData.HeaderColsList.Where(x => x.Address.Equals(Enums.FTabs.products.ToString())).ToList();
            TempColumnInfo = TempColumnInfo.Select(x => { x.IsTouchColumn = true; return x; }).ToList();
            configData.HeaderColsList.AddRange(TempColumnInfo);

            HFD headerBtnDTO = new HFD(0);
            headerBtnDTO.address = Enums.FTabs.H0.ToString();
            headerBtnDTO.RowDefinitions = 0;
            headerBtnDTO.ColumnDefinitions = 2;
            headerBtnDTO.GBName = "Buttons";
            headerBtnDTO.GBRequired = false;
            headerBtnDTO.RequiredPopup = false;
            int itemsNo = 0;
            // The Buttons group (H0) gets two button columns; the pre-increment numbers them 1 and
            // 2.
            configData.HeaderColsList.Add(new AccERPItems(++itemsNo, headerBtnDTO.address).colData);
            configData.HeaderColsList.Add(new AccERPDelRows(++itemsNo, headerBtnDTO.address).colData);

            BFD bodyDTO = new BFD(1);
            bodyDTO.TabName = "Products";
            bodyDTO.RequiredFooter = 1;
            bodyDTO.address = Enums.FTabs.Body.ToString();
            // The grid's context menu holds a single Delete entry bound to the Body address.
            CustomMenuItem cmi = new CustomMenuItem(_icontextMenu, "Delete");
            cmi.address = bodyDTO.address;
            bodyDTO._menuItemsList = new CustomMenuItem[1] { cmi };
            bodyDTO.RowDefinitions = 1;
            bodyDTO.ColumnDefinitions = 0;
            bodyDTO.ColSpan = 2;
            // Only the first body definition addressed Details supplies columns, and the break
            // ignores any later match; if none exists, the grid starts with no columns.
            for (int i = 0; i < tempConfigData.BfdList.Count; i++)
            {
                if (tempConfigData.BfdList[i].address.Equals(Enums.FTabs.Details.ToString()))
                {
                    bodyDTO.bodyColsList.AddRange(tempConfigData.BfdList[i].bodyColsList);
                    break;
                }
            }
            // Each column whose name is none of ProductID, Qty, Rate, Details12, GrndTotal or
            // TaxType is marked hidden; the nested ifs act as one combined "not any of these"
            // test.
            for (int i = 0; i < bodyDTO.bodyColsList.Count; i++)
            {
                if (!bodyDTO.bodyColsList[i].ColumnName.Equals(Enums.FCols.ProductID.ToString()))
                    if (!bodyDTO.bodyColsList[i].ColumnName.Equals(Enums.FCols.Qty.ToString()))
                        if (!bodyDTO.bodyColsList[i].ColumnName.Equals(Enums.FCols.Rate.ToString()))
                            if (!bodyDTO.bodyColsList[i].ColumnName.Equals(Enums.FCols.Details12.ToString()))
                                if (!bodyDTO.bodyColsList[i].ColumnName.Equals(Enums.FCols.GrndTotal.ToString()))
                                    if (!bodyDTO.bodyColsList[i].ColumnName.Equals(Enums.FCols.TaxType.ToString()))
                                    {
                                        bodyDTO.bodyColsList[i].IsHidden = true;
                                    }
            }
            // The delete column is added after the hiding pass, so it stays visible; its index is
            // the count before adding, e.g. 10 copied columns give it index 10.
            bodyDTO.bodyColsList.Add(new AccERPDelt(bodyDTO.bodyColsList.Count(), bodyDTO.address).colData);
            configData.BfdList.Add(bodyDTO);

            HFD collectionDTO = new HFD(0);
            collectionDTO.RowDefinitions = 2;
            collectionDTO.ColumnDefinitions = 0;
            collectionDTO.RequiredPopup = false;
            collectionDTO.GBRequired = false;
            collectionDTO.GBName = "Collection";
            collectionDTO.address = Enums.FTabs.H2.ToString();
            // The Collection group (H2) takes the header columns addressed Payment, which keep
            // that address.
            List<TransColumnPropertiesData> collectionInfo = tempConfigData.HeaderColsList.Where(x => x.Address.Equals(Enums.FTabs.Payment.ToString())).ToList();
            collectionInfo = collectionInfo.Select(x => { x.IsTouchColumn = true; return x; }).ToList();
            configData.HeaderColsList.AddRange(collectionInfo);

            HFD AddOnsDTO = new HFD(0);
            AddOnsDTO.GBName = "Header";
            AddOnsDTO.RequiredPopup = false;
            AddOnsDTO.GBRequired = false;
            AddOnsDTO.RowDefinitions = 2;
            AddOnsDTO.ColumnDefinitions = 1;
            AddOnsDTO.ColSpan = 3;
            AddOnsDTO.address = Enums.FTabs.Header.ToString();
            List<TransColumnPropertiesData> HeaderInfo = tempConfigData.HeaderColsList.Where(x => x.Address.Equals(Enums.FTabs.Header.ToString())).ToList();
            HeaderInfo = HeaderInfo.Select(x => { x.IsTouchColumn = true; return x; }).ToList();
            configData.HeaderColsList.AddRange(HeaderInfo);
            // AddOns columns are given the Header address so they show up in the same Header group
            // as the plain header columns that were added just before.
            List<TransColumnPropertiesData> addOnsInfo = tempConfigData.HeaderColsList.Where(x => x.Address.Equals(Enums.FTabs.AddOns.ToString())).ToList();
            addOnsInfo = addOnsInfo.Select(x => { x.Address = Enums.FTabs.Header.ToString(); x.IsTouchColumn = true; return x; }).ToList();
            configData.HeaderColsList.AddRange(addOnsInfo);

            // HfdList receives the groups in the order Buttons, Products, Collection, Header,
            // after all their columns are already in HeaderColsList.
            configData.HfdList.Add(headerBtnDTO);
            configData.HfdList.Add(HFDDTO);
            configData.HfdList.Add(collectionDTO);
            configData.HfdList.Add(AddOnsDTO);

            return configData;
        }
        #endregion
    }
}
