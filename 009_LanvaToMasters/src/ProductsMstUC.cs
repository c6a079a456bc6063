/*
 * Implements the product master screen. The constructor loads the column configuration, applies
 * role and base-master settings, builds the layout, and records whether EFRIS mode is on. Saving
 * first validates the header: base rules, code uniqueness and alternative units. It then reserves
 * a new master id and runs the EFRIS or ZRA upload step when that mode applies. Finally it joins
 * the code-generation, master-insert and module-dependent barcode and batch inserts into one SQL
 * batch and executes it once. Updating follows the same pattern with update queries, and editing
 * locks some header controls when the product already appears in transaction tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using System.Windows.Controls;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Views;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using BelveLin.Helpers;
using System.Data;
using ZenviRex.OtherViews;
using LanvaTo.Masters.MstColumns;
using TellaDex.Helpers;
using System.Data.Common;
using System.Transactions;
using LanvaTo.Masters.Helpers;
using System.Windows.Markup;
using FI_SessionLib.Helpers;
using CalroVio;
using LanvaTo.Masters.EFRISHelper;

namespace LanvaTo.Masters
{
    public class ProductsMstUC : ModifyMastersUC
    {
        /// <summary>
        /// Set only in the constructor, from ZRAHelper.EFRISValidation. In SaveProcess a true value
        /// sends saving down the EFRIS path and skips the ZRA check entirely.
        /// </summary>
        private bool _isEFRIS;
        /// <summary>
        /// Used once in the constructor to copy base-master settings into the H0 configuration.
        /// </summary>
        private FMstApplyScreenConfigHelper conHelp = new FMstApplyScreenConfigHelper();
        /// <summary>
        /// Builds the insert statement for the FMCG batch rates row in GetFMCGbarcodeMstQuery.
        /// </summary>
        private PrepareQueryHelper _pqh = new PrepareQueryHelper();

        /// <summary>
        /// The order matters here. baseMstUC must exist before ApplyBaseMastersConfigurationForH0,
        /// which reads both _configData and baseMstUC._configData. Design must run after system
        /// columns are added, because it lays out whatever _configData holds at that moment.
        /// </summary>
        public ProductsMstUC(LandevelMenuItemData fmData, bool systemDesign)
            : base(fmData, true)
        {
            MstScreenConfigData conData = new MstScreenConfigData();
            // A fresh FMstFeaturesData(0) is the starting object that GetMastersColumns fills from
            // the menu item and master type.
            FMstFeaturesData configData = conData.GetMastersColumns(fmData, new FMstFeaturesData(0), this, this.MasterTypeId);
            baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);

            FMstApplyScreenConfigHelper configHelper = new FMstApplyScreenConfigHelper();
            configHelper.ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);
            var HProperties = _fdh.GetPropertiesColsList(configData);
            // Adds the system-defined header columns to _configData, using the properties list
            // taken from configData just above.
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, HProperties, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            Design();

            // The EFRIS check runs after Design, so the flag plays no part in building the layout.
            ZRAHelper zraHelper = new ZRAHelper();
            if (zraHelper.EFRISValidation())
            {
                _isEFRIS = true;
            }
        }
        private void Design()
        {
            // The grid is built from _configData and becomes the whole content of this control,
            // inset by a 10-unit margin.
            CustomGrid MstDesign = _dh.MstDesignProcess(_configData);
            MstDesign.Margin = new System.Windows.Thickness(10);
            this.Content = MstDesign;
        }
        /// <summary>
        /// Returns a freshly built column configuration from FMData and the master type, the same
        /// call the constructor uses.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            MstScreenConfigData conData = new MstScreenConfigData();
            return conData.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }

        /// <summary>
        /// Restore rebuilds the configuration exactly as the config button does; there is no
        /// separate reset logic here.
        /// </summary>
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData conData = new MstScreenConfigData();
            return conData.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            // Only the EFRISSearch column on the General tab, with both column and row data
            // present, opens the commodity search. The base handler still runs afterwards for
            // every button, and its result is what gets returned.
            if (columnData != null && rowData != null && columnData.Address == FTabs.General.ToString() && columnData.ColumnName == "EFRISSearch")
            {
                EFRISSearchButtonProcess();
            }
            return base.HButtonProcess(sender, columnData, rowData, configData);
        }
        public override int SaveMaster()
        {
            // Returns 1 when the master was created and 0 on any validation, upload or database
            // failure.
            return SaveProcess();
        }

        private int SaveProcess()
        {
            // Without baseMstUC there is no header data to validate or save, so nothing happens.
            if (baseMstUC == null)
                return 0;
            if (!ValidateMaster(baseMstUC._configData, baseMstUC._configData._headerData))
                return 0;
            // One id is reserved before any SQL is built. It is used as MstId, BarcodeId,
            // ProductId and BatchId across every insert, so all the rows created for this product
            // share it. A value of 0 or less stops the save.
            long max_MstId = new MstListHelper().GetMasterId();
            if (max_MstId <= 0)
                return 0;

            //If EFRIS URA Mode then Save
            bool issaveProcessSuccessed = false;

            StringBuilder sb = new StringBuilder();
            try
            {
                // EFRIS and ZRA are exclusive here: in EFRIS mode the ZRA smart-invoice check is
                // never consulted.
                if (_isEFRIS)
                {
                    issaveProcessSuccessed = SaveForEFRIS(max_MstId);
                }

                else
                {
                    ZRAHelper zraHelper = new ZRAHelper();
                    if (zraHelper.ZRASmartInvoiceValidation())
                    {
                        MstCodeHelper mcodeHelper = new MstCodeHelper();

                        // .Result blocks until the async lookup of the next ZRA code id completes.
                        // Any exception it raises is caught below.
                        long max_MstCodeId = mcodeHelper.GetZRAMaxMstCodeId().Result;

                        // The last argument is 1 for creation; UpdateProcess passes 2 with a code
                        // id of 0.
                        issaveProcessSuccessed = new ZRA_MstSavingHelper().SaveForZRA(max_MstId, baseMstUC._configData, max_MstCodeId, 1);
                        if (issaveProcessSuccessed)
                        {
                            // The ZRA code counter advances only after a successful ZRA save. The
                            // upload-marker insert joins the same batch, so that row is written
                            // only if the whole batch executes.
                            mcodeHelper.UpdateZRAMaxMstCodeId(max_MstCodeId);
                            sb.AppendLine(string.Format("insert into dbo.FI_Trans_ZRA_MstUpload(MstId,IsUploaded) Values ({0},1)", max_MstId));
                        }
                    }
                    else
                    {
                        // With neither EFRIS nor ZRA active there is no external step, and the
                        // local save goes ahead directly.
                        issaveProcessSuccessed = true;
                    }
                }

                if (issaveProcessSuccessed)
                {
                    // Batch order is code auto-generation first, then the master insert, then the
                    // three barcode or batch helpers. Each helper returns an empty string when its
                    // module is off or the barcode type does not match, so it adds only a blank
                    // line.
                    sb.AppendLine(new MstCodeHelper().GetMstCodeAutoGenerationQuery(baseMstUC._configData._headerData, FMData.MenuItemId));
                    sb.AppendLine(_viewModel.GetMstSaveQuery(max_MstId, baseMstUC._configData, MasterTypeId));
                    sb.AppendLine(GetFMCGbarcodeMstQuery(max_MstId));
                    sb.AppendLine(GetERPBatchbarcodeMstQuery(max_MstId));
                    sb.AppendLine(GetCYRARELBatchbarcodeMstQuery(max_MstId));
                    // The result is 1 only when the combined batch runs without an error string.
                    return SavingProcess(sb.ToString());
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Master creation failed.");
                }

                return 0;
            }
            catch (Exception ex)
            {
                // Any exception from the upload helpers, the blocking .Result or the query
                // builders is shown to the user, and the save reports 0.
                _msgh.MessageBox(MessageType.Error, ("An error occurred: " + ex.Message));
                return 0;
            }
        }

        private bool SaveForEFRIS(long maxMstId)
        {
            // The EFRIS helper receives the reserved id and the full configuration; its boolean
            // decides whether the local insert batch is built at all.
            return new EFRIS_MstSavingHelper().MasterSavingProcessForURA(maxMstId, baseMstUC._configData);
        }

        private string GetCYRARELBatchbarcodeMstQuery(long maxMstId)
        {
            StringBuilder sb = new StringBuilder();
            //  data saving in CYRAREL
            string date = System.DateTime.Now.ToString("yyyy-MM-dd");
            // Applies only when the FMaterialsMasters module is enabled for the session.
            if (LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.FMaterialsMasters.ToString()))
            {
                // The .Id of the chosen barcode-type item, which decides whether Code is stored as
                // a barcode.
                long barCodeMstId = baseMstUC._configData._headerData.GetCMDTValue(MstColNames.BarCodeType.ToString()).Id;
                string barCode = EscapeSqlText(baseMstUC._configData._headerData.GetStringTValue(FMstCols.Code.ToString()));
                // Every type except the six listed passes. A zero id, meaning no type was chosen,
                // also passes, unlike the FMCG and ERP helpers, which require an id above 0.
                if (barCodeMstId != Convert.ToInt64(MstIdsEnum.ProductWOBarCodeMyId) &&
                    barCodeMstId != Convert.ToInt64(MstIdsEnum.Static)
                    && barCodeMstId != Convert.ToInt64(MstIdsEnum.ProductWOBarCodeAutoId)
                    && barCodeMstId != Convert.ToInt64(MstIdsEnum.AutoGenerated)
                    && barCodeMstId != Convert.ToInt64(MstIdsEnum.DynamicGTIN) &&
                    barCodeMstId != Convert.ToInt64(MstIdsEnum.Continuous))

                {
                    // Code becomes the barcode text, with quotes doubled by EscapeSqlText. Both
                    // BarcodeId and ProductId are the new master id, and the creation date carries
                    // no time part.
                    sb.AppendLine("Insert Into dbo.FBarcodeMst(BarcodeId, Barcode, ProductId,CreatedDateTime,CreatedUserId) values(" + maxMstId.ToString() + ",'" + barCode + "'," + maxMstId.ToString() + ",'" + date + "'," + LoginUserSessionForDataLib._userId.ToString() + ")");

                    // A matching rates row links the barcode to the same id.
                    sb.AppendLine("Insert Into dbo.FBRates(BarcodeId,BId) values(" + maxMstId.ToString() + "," + maxMstId.ToString() + ")");

                }
            }

            
            return sb.ToString();
        }

        private string GetERPBatchbarcodeMstQuery(long maxMstId)
        {
            StringBuilder sb = new StringBuilder();
            string date = System.DateTime.Now.ToString("yyyy-MM-dd");
            if (LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.ERPBatchesMst.ToString()))
            {
                long barCodeMstId = baseMstUC._configData._headerData.GetCMDTValue(MstColNames.BarCodeType.ToString()).Id;
                string barCode = EscapeSqlText(baseMstUC._configData._headerData.GetStringTValue(FMstCols.Code.ToString()));
                if (barCodeMstId > 0 && barCodeMstId == Convert.ToInt64(MstIdsEnum.AutoGenerated))
                {
                    // Only the barcode row is inserted here; unlike the CYRAREL path, no FBRates
                    // row is added.
                    sb.AppendLine("Insert Into dbo.FBarcodeMst(BarcodeId, Barcode, ProductId,CreatedDateTime,CreatedUserId) values(" + maxMstId.ToString() + ",'" + barCode + "'," + maxMstId.ToString() + ",'" + date + "'," + LoginUserSessionForDataLib._userId.ToString() + ")");

                }
            }


            return sb.ToString();
        }

        private string GetFMCGbarcodeMstQuery(long maxMstId)
        {
            StringBuilder sb = new StringBuilder();
            // FMCG batches apply only with the FMCGBatchesMst module on and the DynamicGTIN
            // barcode type.
            if (LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.FMCGBatchesMst.ToString()))
            {
                long barCodeMstId = baseMstUC._configData._headerData.GetCMDTValue(MstColNames.BarCodeType.ToString()).Id;
                string barCode = EscapeSqlText(baseMstUC._configData._headerData.GetStringTValue(FMstCols.Code.ToString()));
                if (barCodeMstId > 0 && barCodeMstId == Convert.ToInt64(MstIdsEnum.DynamicGTIN))
                {
                    // The batch id equals the product id, and Code is stored as the batch number.
                    sb.AppendLine("Insert Into dbo.Mst_FMCG_BatchesMst(BatchId,BatchNo) Values (" + maxMstId.ToString() + ",'" + barCode + "')");
                    // Keys are column names for PrepareInsertQuery. BatchId and ProductId both
                    // take the new master id, so the rates row points back to the same product.
                    Dictionary<string, object> insertingValues = new Dictionary<string, object>();
                    insertingValues.Add("BatchId", maxMstId);
                    insertingValues.Add("ProductId", maxMstId);
                    // Weight is read as a decimal and written with a point, as on update, so any
                    // fraction is kept at creation.
                    insertingValues.Add("CF", baseMstUC._configData._headerData.GetDecimalTValue(MstColNames.Weight.ToString()).ToString(CultureInfo.InvariantCulture));
                    sb.AppendLine(_pqh.PrepareInsertQuery("Mst_FMCG_BatchesMstRates", insertingValues));

                }

            }


            return sb.ToString();
        }

        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the text can sit inside a '...' SQL literal; for
            // example a'b becomes a''b. A null result concatenated into the query string becomes
            // empty, giving ''.
            return value == null ? null : value.Replace("'", "''");
        }

        private int SavingProcess(string query)
        {
            // The whole batch runs in one call, and an empty return string counts as success. The
            // form is then cleared for the next entry. A non-empty result returns 0 without any
            // message here.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
            {
                _msgh.MessageBox(MessageType.Success, "Master Created Successfully.");
                ClearMasterProcess();
                return 1;
            }
            return 0;
        }
        public override int UpdateMaster()
        {
            // UpdateProcess shows its own success message.
            UpdateProcess();
            return 0;
        }

        private string UpdateProcessForFMCGbarcodeMstQuery(long maxId)
        {
            StringBuilder sb = new StringBuilder();
            // Uses the same module and DynamicGTIN condition as the insert path. It only updates
            // the existing rows for this id and never inserts missing ones.
            if (LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.FMCGBatchesMst.ToString()))
            {
                long barCodeMstId = baseMstUC._configData._headerData.GetCMDTValue(MstColNames.BarCodeType.ToString()).Id;
                string barCode = EscapeSqlText(baseMstUC._configData._headerData.GetStringTValue(FMstCols.Code.ToString()));
                // Weight is read before the barcode-type check, even when no update is produced.
                decimal weight = baseMstUC._configData._headerData.GetDecimalTValue(MstColNames.Weight.ToString());
                if (barCodeMstId > 0 && barCodeMstId == Convert.ToInt64(MstIdsEnum.DynamicGTIN))
                {
                    // The batch number follows the current Code value, doubled quotes included.
                    sb.AppendLine("Update dbo.Mst_FMCG_BatchesMst set BatchNo ='" + barCode + "' where BatchId =" + maxId.ToString() + " ");
                    // The invariant culture keeps a point as the decimal separator
                    // in the SQL text.
                    sb.AppendLine("Update dbo.Mst_FMCG_BatchesMstRates set CF = " + weight.ToString(CultureInfo.InvariantCulture) + " where BatchId =" + maxId.ToString() + " ");

                }

            }


            return sb.ToString();
        }

        //Only Update Process
        private int UpdateProcess()
        {
            // An update needs an existing record (edit id above 0) and a header that passes
            // ValidateMaster; otherwise the result is 0 and nothing is written.
            if (baseMstUC != null)
            {
                if (baseMstUC._configData._editMstDetails._EditMstId > 0
                    && ValidateMaster(baseMstUC._configData, baseMstUC._configData._headerData)
                    )
                {

                    StringBuilder sb = new StringBuilder();
                    // The master update comes first, then any FMCG batch updates, all keyed by the
                    // edit id.
                    sb.AppendLine(_viewModel.GetMstUpdateQuery(baseMstUC._configData._editMstDetails._EditMstId, baseMstUC._configData, MasterTypeId));
                    sb.AppendLine(UpdateProcessForFMCGbarcodeMstQuery(baseMstUC._configData._editMstDetails._EditMstId));

                    if (!string.IsNullOrEmpty(sb.ToString()))
                    {
                        bool isSaved = false;
                        ZRAHelper zraHelper = new ZRAHelper();

                        if (zraHelper.ZRASmartInvoiceValidation())
                        {

                            // Mode 2 with a code id of 0 is the update form of the ZRA call. A
                            // failure here stops the whole local update.
                            isSaved = new ZRA_MstSavingHelper().SaveForZRA(baseMstUC._configData._editMstDetails._EditMstId, baseMstUC._configData, 0, 2);
                            if (isSaved)
                            {
                                // The IF NOT EXISTS guard keeps a single upload row per master, so
                                // repeated updates do not add duplicates.
                                sb.AppendLine(string.Format(
    @"IF Not Exists (Select MstId From dbo.FI_Trans_ZRA_MstUpload where MstId ={0} )
Begin
insert into dbo.FI_Trans_ZRA_MstUpload(MstId,IsUploaded) Values ({1},1)
End", baseMstUC._configData._editMstDetails._EditMstId, baseMstUC._configData._editMstDetails._EditMstId));

                            }
                        }

                        else
                        {
                            // Without ZRA, the update batch runs directly.
                            isSaved = true;
                        }

                        if (isSaved)
                        {
                            if (baseMstUC != null)
                            {
                                // On success the screen is refreshed and 1 is returned. A
                                // non-empty database result falls through to 0 without a message.
                                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString())))
                                {
                                    MSGHelper _msgh = new MSGHelper();
                                    _msgh.MessageBox(MessageType.Success, "Master Updated Successfully.");
                                    this.Refresh();
                                    return 1;
                                }

                            }
                        }
                    }
                }
            }
            return 0;
        }
        public override bool ValidateMaster(FMstFeaturesData baseMstUCConfigData, FMstDynamicData baseMstucheaderData)
        {
            // The checks short-circuit in order: base rules, then code uniqueness, then
            // alternative units. The first failure shows its own message and skips the rest.
            if (base.ValidateMaster(baseMstUCConfigData, baseMstucheaderData)
                && CodeValidation(baseMstUCConfigData, baseMstucheaderData)
                && ValidateAlternativeUnits(baseMstUCConfigData, baseMstucheaderData)
                )
            {
                return true;
            }
            return false;
        }
        private bool ValidateAlternativeUnits(FMstFeaturesData baseMstUCConfigData, FMstDynamicData baseMstucheaderData)
        {
            // Reads the rows of the UnitConversion tab grid. With no rows, or no data source, the
            // check passes.
            MstBFD bfd = _dexph.GetBFD(FTabs.UnitConversion.ToString(), baseMstUCConfigData);
            var dt = _dexph.GetBodyDataSource(bfd);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The base unit comes from the header selection first.
                long baseUnitId = baseMstucheaderData.GetCMDTValue(MstColNames.BaseUnitId.ToString()).Id;
                // When no base unit is selected, the stored one is looked up by the header's
                // MstId. A MstId that fails to parse skips the lookup and leaves 0.
                if (baseUnitId == 0)
                {
                    string mstId = baseMstucheaderData.GetStringTValue("MstId");
                    long parsedMstId;
                    if (long.TryParse(mstId, out parsedMstId))
                    {
                        string query = "select BaseUnitId from dbo.MstBaseUnit where MstId =" + parsedMstId.ToString();
                        string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                        if (!string.IsNullOrEmpty(result))
                        {
                            // A result that fails to parse leaves baseUnitId at 0, and the
                            // comparison below is then skipped.
                            long.TryParse(result, out baseUnitId);
                        }
                    }
                }
                if (baseUnitId > 0)
                {
                    // Compares as strings; for example base unit 5 and a row whose
                    // AlternativeUnitId is 5 fail validation. A DBNull cell becomes an empty
                    // string and never matches.
                    var r = dt.AsEnumerable().Where(x => x[MstColNames.AlternativeUnitId.ToString()].ToString().Equals(baseUnitId.ToString())).ToList();
                    if (r != null && r.Count > 0)
                    {
                        _msgh.MessageBox(MessageType.Success, "Base Unit and Alternative Unit are should not be same.");
                        return false;
                    }
                }
            }
            return true;
        }
        private bool ValidateHSNValidForProduct(FMstDynamicData headerData)
        {
            // Applies only when an HSN with an id above 0 is present and its name starts with
            // "99". In that case only the Service product class is accepted; any other HSN passes.
            if (headerData._MyDict.ContainsKey("HSN") && headerData.GetCMDTValue("HSN").Id > 0 && headerData.GetCMDTValue("HSN").Name.StartsWith("99"))
            {
                if (headerData.GetCMDTValue(MstColNames.ProductClassId.ToString()).Id == Convert.ToInt64(MstIdsEnum.Service))
                    return true;
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Given HSN Valid Only For Product Class 'Service' Products.");
                    return false;
                }
            }
            return true;
        }
        public bool CodeValidation(FMstFeaturesData baseMstUCConfigData, FMstDynamicData baseMstucheaderData)
        {
            if (
                baseMstucheaderData.GetCMDTValue(MstColNames.BarCodeType.ToString()).Id == Convert.ToInt64(MstIdsEnum.AutoGenerated)
                || baseMstucheaderData.GetCMDTValue(MstColNames.BarCodeType.ToString()).Id == Convert.ToInt64(MstIdsEnum.ProductWOBarCodeAutoId)
                )

            {
                string code = baseMstucheaderData.GetStringTValue(MstColNames.Code.ToString());
                if (!string.IsNullOrEmpty(code))
                {
                    // The current edit id is passed so a record keeps its own code without being
                    // reported as a duplicate.
                    if (CodeCheckValidationData(baseMstUCConfigData._editMstDetails._EditMstId, code))
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Please Enter the Code.");
                    return false;
                }

            }
            return true;
        }
        public bool CodeCheckValidationData(long editMstId, string code)
        {
            // The query returns 0 when no active master with this type, group 0 and code exists,
            // or when the edit id is among those holding it. It returns 1 otherwise. For example,
            // a new product (edit id 0) with an existing code gets 1, while editing record 42 that
            // already holds the code gets 0.
            string query = " if exists(select MstId from dbo.Mst where TypeId = 1119 and GroupId = 0 and Inactive = 0 and Code = '" + EscapeSqlText(code) + "') " + Environment.NewLine +
                 " begin " + Environment.NewLine +
                 " if (" + editMstId.ToString() + " > 0) " + Environment.NewLine +
                 " begin " + Environment.NewLine +
                 " if (" + editMstId.ToString() + " In(select MstId from dbo.Mst where TypeId = 1119 and GroupId = 0 and Inactive = 0 and Code = '" + EscapeSqlText(code) + "'))  " + Environment.NewLine +
                 " begin " + Environment.NewLine +
                 " select 0 " + Environment.NewLine +
                 " end " + Environment.NewLine +
                 " else " + Environment.NewLine +
                 " begin " + Environment.NewLine +
                 " select 1 " + Environment.NewLine +
                 " end " + Environment.NewLine +
                 " end " + Environment.NewLine +
                 " else " + Environment.NewLine +
                 " Begin " + Environment.NewLine +
                 " select 1 " + Environment.NewLine +
                 " End " + Environment.NewLine +
                 " End " + Environment.NewLine +
            " else " + Environment.NewLine +
            " select 0 ";

            // Only an exact "0" passes; a null or any other result is treated as a duplicate code.
            if (new GetDataBaseResultHelper().GetResultFromDB(query) == "0")
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Success, "Already Code Exists, Please Enter Another Code.");
            return false;
        }

        public override int EditMaster(long mstId)
        {
            // The base class loads the record first, so the header controls exist before they are
            // locked below.
            base.EditMaster(mstId);
            if (mstId > 0)
            {
                ProductIsTransact(mstId, FTabs.H.ToString());
            }
            MstScreenConfigData conData = new MstScreenConfigData();
            // Weight is locked only when the FMCG module check passes. An id of 0 matches no
            // transaction rows and changes nothing.
            if (conData.FMCGModuleValidation())
            {
                ProductWeightReadOnly(mstId, FTabs.H.ToString());
            }
            return 0;
        }

        private void ProductIsTransact(long productId, string address)
        {
            // Acts only on the H address; any other address leaves the controls untouched.
            if (address.Equals(FTabs.H.ToString()))
            {
                // Returns 1 when the product id appears in FProducts, the CYRAREL product
                // transactions or the FMCG product transactions, checked in that order, and 0 when
                // it appears in none.
                string query =
                " Begin " +
            "\r\n" +
            " declare @productId bigint set @productId = " + productId.ToString() + "\r\n" +
            " Declare @ProductIsTransact int\r\n" +
            " If Exists(Select ProductId From dbo.FProducts Where ProductId = @productId)\r\n" +
            " Begin\r\n" +
            " Set @ProductIsTransact = 1\r\n" +
            " End " +
            "\r\n" +
            " Else " +
            "\r\n" +
            " begin " +
            "\r\n" +
            "  If Exists(Select ProductId From dbo.FI_Trans_CYRAREL_Products Where ProductId = @productId) " +
            "\r\n" +
            "  Begin " +
            "\r\n" +
            "  Set @ProductIsTransact = 1 " +
            "\r\n" +
            "  End " +
            "\r\n" +
            "  else " +
            "\r\n" +
            "  If Exists(Select ProductId From dbo.FI_Trans_FMCG_Products Where ProductId = @productId) " +
            "\r\n" +
            "  Begin " +
            "\r\n" +
            "  Set @ProductIsTransact = 1 " +
            "\r\n" +
            "  End " +
            "\r\n" +
            "  else" +
            "\r\n" +
            "  Begin " +
            "\r\n" +
            "  Set @ProductIsTransact = 0 " +
            "\r\n" +
            "  end " +
            "\r\n" +
            "  End " +
            "\r\n" +
            " select @ProductIsTransact\r\n" +
            " End";

                string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                // A null result or anything other than "1" leaves every control editable.
                if (result != null && result == "1")
                {
                    // Base unit, non-inventory flag and barcode type are disabled once the product
                    // has transactions. Each is changed only if its column exists and its element
                    // is the expected control type.
                    var r = baseMstUC._configData.HeaderColsList.Where(x => x.ColumnName.Equals(MstColNames.BaseUnitId.ToString())).ToList();
                    if (r != null && r.Count > 0 && r[0].Element != null &&
                        r[0].Element is ComboBox)
                    {
                        (r[0].Element as ComboBox).IsEnabled = false;
                    }

                    var s = baseMstUC._configData.HeaderColsList.Where(x => x.ColumnName.Equals(MstColNames.IsNonInventory.ToString())).ToList();
                    if (s != null && s.Count > 0 && s[0].Element != null &&
                        s[0].Element is CheckBox)
                    {
                        (s[0].Element as CheckBox).IsEnabled = false;
                    }

                    var b = baseMstUC._configData.HeaderColsList.Where(x => x.ColumnName.Equals(MstColNames.BarCodeType.ToString())).ToList();
                    if (b != null && b.Count > 0 && b[0].Element != null &&
                        b[0].Element is ComboBox)
                    {
                        (b[0].Element as ComboBox).IsEnabled = false;
                    }
                }
            }
        }
        private void ProductWeightReadOnly(long productId, string address)
        {
            if (address.Equals(FTabs.H.ToString()))
            {
                string query =
                " Begin  " +
                "\r\n  Declare @ProductIsTransact int " +
                "\r\n  If Exists(Select ProductId From dbo.FI_Trans_FMCG_Products Where ProductId =  " + productId.ToString() + ") " +
                "\r\n  Begin " +
                "\r\n  Set @ProductIsTransact = 1 " +
                "\r\n  End " +
                "\r\n  Else " +
                "\r\n  begin " +
                "\r\n   Begin " +
                "\r\n   Set @ProductIsTransact = 0 " +
                "\r\n   end " +
                "\r\n   end " +
                "\r\n  select @ProductIsTransact " +
                "\r\n  End";

                string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (result != null && result == "1")
                {
                    // Weight is made read-only rather than disabled, and only if its element is a
                    // TextBox.
                    var r = baseMstUC._configData.HeaderColsList.Where(x => x.ColumnName.Equals(MstColNames.Weight.ToString())).ToList();
                    if (r != null && r.Count > 0 && r[0].Element != null &&
                        r[0].Element is TextBox)
                    {
                        (r[0].Element as TextBox).IsReadOnly = true;
                    }
                }
            }
        }

        public override void HeaderPopupOtherFunctionality(long mstId, string address)
        {
            // Popup headers get the same transaction lock as editing; ProductIsTransact ignores
            // every address except H.
            if (mstId > 0)
            {
                ProductIsTransact(mstId, address);
            }
        }

        private void EFRISSearchButtonProcess()
        {
            // The chosen commodity category code is written into Code, the same field later
            // used as barcode or batch number.
            EFRISCommodityCategorySearchWin win = new EFRISCommodityCategorySearchWin(new LandevelMenuItemData());

            // Cancelling the search window leaves Code unchanged.
            if (win._win.OKClicked)
            {
                // The selection is read from the BTab1 grid of the search window's own
                // configuration, not from this screen.
                MstBFD bfd = _dexph.GetBFD(FTabs.BTab1.ToString(), win._configData);

                DataRow row = _dexph.GetFocusedRow(bfd);

                // Nothing is assigned when there is no focused row or the grid lacks the
                // commodityCategoryCode column.
                if (row != null && row.Table.Columns.Contains("commodityCategoryCode"))
                {
                    baseMstUC._configData._headerData.AssignKeyValue(FMstCols.Code.ToString(), row["commodityCategoryCode"].ToString());
                }
            }
        }
        public override bool ImportValidations(string address, MstBFD bfd)

        {
            var dt = _dexph.GetBodyDataSource(bfd);
            // The result is whatever the base class import validation returns for this address and
            // grid.
            return base.ImportValidations(address, bfd);

        }

    }
}
