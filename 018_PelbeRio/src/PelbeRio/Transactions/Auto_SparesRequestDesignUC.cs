/*
 * Builds the layout for a spares request screen by filling the FTransFeaturesData it is given and
 * returning that same object, then derives a pending link from that layout.
 * GetSystemDefinedColumns sets the design rows, four header groups (H0, H2, H1 and H3) and one
 * Body grid. Each group is created, given its columns by address string, and then appended to
 * HfdList or BfdList. Functionality reads the filled object and produces an entry only once
 * BfdList holds a grid, so it has to be called after GetSystemDefinedColumns on the same
 * configData. The context menu passed to the constructor is handed to the Body grid's row menu
 * items.
 */
using CalroVio;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using TellaDex.Helpers;
using ZenviRex.Helpers;
using System.Windows.Controls;

namespace PelbeRio.Transactions
{
    public class Auto_SparesRequestDesignUC
    {
        IFContextMenu _icontextMenu;

        public Auto_SparesRequestDesignUC(object obj)
        {
            // The as cast leaves _icontextMenu null instead of throwing when obj does not
            // implement IFContextMenu, and that value is passed unchecked into both CustomMenuItem
            // instances.
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // DefaultVS is the literal "SPR" here, distinct from "SPRR" on the returns screen.
            configData.DefaultVS = "SPR";
            // Four design rows are appended in order 0 to 3 with heights 40, 10, 10 and 40.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });//header 
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 10 });//footer cols
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 40 });//footer

            configData.HeaderLabelWidth = 100;
            FI_TransDesigner.TransData.HFD configHFD;
            // i numbers the H0 columns and keeps counting into the Products group, while j is a
            // separate counter used only for H2.
            int i = 0;
             
            // configHFD is reassigned to a fresh HFD for each group after the previous one has
            // gone into HfdList, so earlier groups keep their own GBName, address and row
            // settings.
            configHFD = new FI_TransDesigner.TransData.HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                address = FTabs.H0.ToString(),
            };

            // Each helper is built with its ordinal and the group's address, and only its colData
            // is kept; H0 ends up numbered 1 to 15, from the date to the remarks.
            configData.HeaderColsList.Add(new Auto_Date(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleId(++i, configHFD.address, true).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_MobileNo(++i, configHFD.address).colData);
            // Tax class, reference bill number, reference bill date and remarks are held in a
            // variable so Width can be set to 200 before the entry is added; the other columns
            // keep whatever width their helper gives.
            TransColumnPropertiesData taxClass = new TellaDex.Helpers.FITaxClass(++i, configHFD.address).colData;
            taxClass.Width = 200;
            configData.HeaderColsList.Add(taxClass);
            configData.HeaderColsList.Add(new Auto_PriceList(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceExId(++i, configHFD.address).colData);
            TransColumnPropertiesData refBillNo = new TellaDex.Helpers.FIRefBillNo(++i, configHFD.address).colData;
            refBillNo.Width = 200;
            configData.HeaderColsList.Add(refBillNo);
            TransColumnPropertiesData refBillDate = new TellaDex.Helpers.FIRefBillDate(++i, configHFD.address).colData;
            refBillDate.Width = 200;
            configData.HeaderColsList.Add(refBillDate);
            TransColumnPropertiesData remarks = new TellaDex.Helpers.FIRemarks(++i, configHFD.address).colData;
            remarks.Width = 200;
            configData.HeaderColsList.Add(remarks);

            configData.HfdList.Add(configHFD);



            // Only the address is set for H2, so GBName, RowDefinitions and validation stay at
            // whatever HFD(0) gives.
            configHFD = new FI_TransDesigner.TransData.HFD(0)
            {
                address = FTabs.H2.ToString(),
            };

            int j = 0;

            // Vehicle details, customer details, job-card search, the inclusive flag and the
            // WhatsApp option share H2 and are numbered 1 to 5.
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++j, configHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++j, configHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardNoSearch(++j, configHFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(++j, configHFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++j, configHFD.address).colData);

            configData.HfdList.Add(configHFD);



            configHFD = new FI_TransDesigner.TransData.HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 2,
                ColSpan = 2,
            };

            // i still holds 15 from H0, so product, quantity, rate and add are numbered 16, 17, 18
            // and 19.
            configData.HeaderColsList.Add(new Auto_HeaderProduct(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHQty(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderRate(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_ProductAdd(++i, configHFD.address).colData);

            configData.HfdList.Add(configHFD);

            configHFD = new FI_TransDesigner.TransData.HFD(0)
            {
                GBName = "Jobcard Details",
                address = FTabs.H3.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1,
            };

            // The reset makes the job card number and job card data in H3 number 1 and 2.
            i = 0;
            configData.HeaderColsList.Add(new Auto_JobCardNo(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardData(++i, configHFD.address).colData);
            configData.HfdList.Add(configHFD);



            //Body Cols
            FI_TransDesigner.TransData.BFD config = new FI_TransDesigner.TransData.BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.Body.ToString(),
            };
            
            //addresses
            config.address = FTabs.Body.ToString();
            // Both row menu items point at the Body grid, so they act on the product rows.
            FI_TransDesigner.Helpers.CustomMenuItem item = new FI_TransDesigner.Helpers.CustomMenuItem(this._icontextMenu, "Delete");
            item.address = FTabs.Body.ToString();

            // Delete keeps the header its CustomMenuItem constructor gives it, while this item
            // gets an explicit "Delete Invalid Rows" header.
            FI_TransDesigner.Helpers.CustomMenuItem invalidItem = new FI_TransDesigner.Helpers.CustomMenuItem(this._icontextMenu, "DeleteInvalidRows")
            {
                address = FTabs.Body.ToString(),
                Header = "Delete Invalid Rows"
            };

            // The array is sized for exactly two items, with Delete at index 0 and
            // DeleteInvalidRows at index 1.
            config._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[2];
            config._menuItemsList[0] = item;
            config._menuItemsList[1] = invalidItem;

            config.RowDefinitions = 3;
            config.ColSpan = 2;
            // Body numbering restarts, giving 25 grid columns: product is 1, quantity 5, rate 8,
            // net 24 and narration 25.
            i = 0;

            config.bodyColsList.Add(new Auto_Product(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductBaseUnit(++i, config.address).colData);

            config.bodyColsList.Add(new TellaDex.Helpers.FIProductCode(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductHSN(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductQty(++i, config.address).colData);


            config.bodyColsList.Add(new Auto_IssueTypeId(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ClaimId(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductsRate(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_Gross(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_ProductMRP(++i, config.address).colData);

            config.bodyColsList.Add(new FIMRPAmount(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_ProDiscRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_ProductDisc(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_AddlDiscRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_AddlDisc(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_GMD(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductAV(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_CGSTRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_CGST(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_SGSTRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_SGST(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_IGSTRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_IGST(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_Net(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_Narration(++i, config.address).colData);



            // The grid is appended only after all its columns and menu items are set, and its
            // presence in BfdList is what lets Functionality produce a pending entry.
            configData.BfdList.Add(config);

            // The same configData instance that was passed in is returned, now holding the added
            // rows, groups and columns.
            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            // With no Body grid the method returns an empty list, not null.
            if (configData.BfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData data = new ScreenLevelFunctionalityData(0);

                TransPendingsData tp = new TransPendingsData(0);
                // Pendings are matched by branch and keyed on the job card, and each row's product
                // quantity is counted against the pending quantity for its product in Body.
                tp.PendingBranch = FCols.BranchId.ToString();

                tp.PendingBase = AutoTransCols.JobcardId.ToString();
                tp.PendingValue = FCols.Qty.ToString();
                tp.PendingValueAddress = FTabs.Body.ToString();
                tp.PendingItem = FCols.ProductId.ToString();
                tp.PendingItemAddress = FTabs.Body.ToString();
                // The enum is stored in PendingType as its integer value.
                tp.PendingType = Convert.ToInt32(PendingType.SERVICE_ESTIMATION_PENDING);
                // The functionality entry is bound to Body, the same tab named for the pending
                // value and item.
                data.address = FTabs.Body.ToString();
                data._screenLevelPendingsList.Add(tp);
                // The list holds at most one entry.
                list.Add(data);
            }
            return list;
        }
    }
}
