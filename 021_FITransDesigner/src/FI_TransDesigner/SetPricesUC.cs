/*
 * Runs a screen that loads the latest stored rates for products in one price list and recomputes
 * new unit rates, MRPs and discount rates from the header modifiers. It then rounds the results
 * and saves them as new rate rows. The constructor builds the configuration, lays out the screen
 * and fills header defaults; after that, header buttons drive everything through ButtonProcess. A
 * typical order is Get Products, which clears and refills the grid, then Set Prices, then an
 * optional round-off, then Save. Each calculation step reads the rows from the grid's body source
 * and writes its results back into those rows. Header values such as modifiers and percentages are
 * read again on every click.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.SetPrices;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Windows.Input;

namespace FI_TransDesigner
{
    /// <summary>
    /// Screen control for the price-setting transaction. It overrides the base transaction hooks
    /// for combo loading, buttons, menu items and configuration, and it keeps its header and body
    /// values in the inherited _configData.
    /// </summary>
    public class SetPricesUC : LandevelBaseTrans
    {
        /// <summary>
        /// Branch helper. The constructor passes it the header data through SetBranchId, and
        /// SetBranchPreferences reads a preference table from it, so it has to be set before the
        /// constructor reaches those calls.
        /// </summary>
        public LandevelTransProcess _oth;

        private LandevelTransDesigner _dh;
        /// <summary>
        /// View model built from the menu item data. It supplies the transaction Id, the common
        /// save query, the voucher series helper and the after-save message.
        /// </summary>
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Screen-level functionality entries copied from the configuration. The list stays empty
        /// for user transactions and is passed as is to the common save query.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        private MSGHelper _msgh;
        private FIDevExpHelper _dexph;

        /// <summary>
        /// Product groups read from the Mst table when the screen is built. They feed the
        /// ProductGroup combo and the group filter in GetProductsData.
        /// </summary>
        private List<CommonMstData> _productGroupList;
        /// <summary>
        /// Brand and category lists come from the header data through an 'as' cast, so either one
        /// is null when the header value is not a List&lt;CommonMstData&gt;. GetProductsData checks
        /// for null before it reads them.
        /// </summary>
        private List<CommonMstData> _brandGrouList;
        private List<CommonMstData> _categoryGrouList;


         /// <summary>
         /// Row list shared by the rounding and discount-rate methods. Each of those methods
         /// reloads it from the body source before looping, so it never carries rows over from an
         /// earlier click.
         /// </summary>
         private List<FTransDynamicData> _bodyColumsList;
        private string vs;
        /// <summary>
        /// Voucher number assigned in GetVoucherXElement, set in the same step as the field vs.
        /// </summary>
        private int vNo;
        /// <summary>
        /// Menu item descriptor rebuilt for SetPrices before each save or XML build, so its Id is
        /// always the SetPrices menu item, whatever FMData holds.
        /// </summary>
        private LandevelMenuItemData menuItemData;

        /// <summary>
        /// Builds the screen in a fixed order. The default column definitions come first, and the
        /// saved configuration for this menu item and the user's role is then applied over them.
        /// Only after that are the lookup lists read and the layout created.
        /// </summary>
        public SetPricesUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();


            _configData = new SetPricesDesignUC(this).GetSetPricesDefinationCols();

            // Applies the stored screen configuration for this menu item and the logged-in role on
            // top of the defaults. The result replaces _configData, so every later read of a
            // header column sees the configured layout.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);

            // Product groups are queried from the database by type Id, while the brand and
            // category lists are taken from values already present in the header data.
            _productGroupList = GetMstGroupsListByTypeId(Convert.ToInt32(MstTypeId.ProductGroup));
            _brandGrouList = _configData._headerData.GetTValue(FCols.Brand.ToString()) as List<CommonMstData>;
            _categoryGrouList = _configData._headerData.GetTValue(FCols.Category.ToString()) as List<CommonMstData>;

            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // Entries are copied only when this is not a user transaction and the configuration
            // holds a list. Otherwise the list stays empty but not null.
            if (!fmData.UserTransaction && _configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            Design();
            // Order matters here: SetBranchPreferences reads the BranchId header value, so
            // SetBranchId has to run on the header data before it.
            _oth.SetBranchId(_configData._headerData);
            // Uses the WPF KeyboardNavigationMode.None setting to turn off Tab key movement inside
            // the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

            SetBranchPreferences();
        }


        /// <summary>
        /// Replaces the whole control content with the header layout built from the current
        /// _configData. Calling it again rebuilds the screen from whatever configuration is then
        /// held.
        /// </summary>
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }


        /// <summary>
        /// Looks up the preferences for the selected branch. When at least one row comes back, the
        /// first row's AccountId and AccountIdName are copied into the Account header column. A
        /// null or empty table leaves Account untouched.
        /// </summary>
        private void SetBranchPreferences()
        {
            DataTable stock = _oth.SetBranchPreferencesForOutputs(
                _configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);

            if (stock != null && stock.Rows.Count > 0)
            {
                _oth.CheckHeaderValueAndAssign(FCols.Account.ToString(),
                    stock.Rows[0]["AccountId"].ToString(), stock.Rows[0]["AccountIdName"].ToString(),
                     _configData._headerData);
            }
        }

        /// <summary>
        /// Fills header combo boxes with their item lists as they load; body columns and unlisted
        /// header columns pass through untouched. The enum-based lists are rebuilt on every load.
        /// The base method always runs last and supplies the return value.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // An address beginning with H marks a header column. A null columnData skips straight
            // to the base call.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD h = _fdh.GetBFD(FTabs.BodyTVC.ToString(), _configData);

                #region ComboBox -Drops


                switch (columnData.ColumnName)
                {
                    case nameof(SetPricesCols.UnitRateModifierId):
                        if (sender is ComboBox cuUnitRateModifierId)
                            cuUnitRateModifierId.ItemsSource = GetUnitRateModifierList();
                        break;
                    case nameof(SetPricesCols.MRPModifier):
                        if (sender is ComboBox cmuMRPModifier)
                            cmuMRPModifier.ItemsSource = GetMRPTypeModifierList();
                        break;
                    case nameof(SetPricesCols.DiscRateModifier):
                        if (sender is ComboBox cuDiscRateModifier)
                            cuDiscRateModifier.ItemsSource = GetDiscRateModifierTypeList();
                        break;
                    case nameof(SetPricesCols.RoundoffNewURate):
                        if (sender is ComboBox cuRoundoffNewURate)
                            cuRoundoffNewURate.ItemsSource = GetRoundoffTypeForSetPrices();
                        break;
                    // Both round-off combos get the same list, so a given Id means the same
                    // rounding mode in SetRoundOfProcess and in SetRoundOfProcessForMRP.
                    case nameof(SetPricesCols.RoundoffNewMRP):
                        if (sender is ComboBox cuRoundoffNewMRP)
                            cuRoundoffNewMRP.ItemsSource = GetRoundoffTypeForSetPrices();
                        break;
                    // Product groups use the list read once in the constructor; they are not
                    // queried again on each load.
                    case nameof(SetPricesCols.ProductGroup):
                        if (sender is ComboBox productGroup)
                            productGroup.ItemsSource = _productGroupList;
                        break;
                }

                #endregion
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Dispatches header buttons by column name. Body buttons and unlisted names do nothing
        /// here, and the base ButtonProcess is always called afterwards and its result returned.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD h = _fdh.GetBFD(FTabs.BodyTVC.ToString(), _configData);
                decimal newDiscRate = 0;
                #region Header btn process

                if (columnData.Address.StartsWith("H"))
                {

                    switch (columnData.ColumnName)
                    {
                        case nameof(SetPricesCols.Save):
                            SaveProcessForSetPrices();
                            break;
                        case nameof(SetPricesCols.SPGetProducts):
                            GetProductsData(h);
                            break;
                        // Set Prices first recomputes NewUnitRate and NewMRP for every row and
                        // then NewDiscRate. The discount step reads only CurrentDicRate, so new
                        // discount rates do not depend on the new unit rate.
                        case nameof(SetPricesCols.SetPricesbtn):
                            SetPricesForUnitRateTypes(h);
                            SetPricesProcessForDiscRateModifierType(h,newDiscRate);
                            break;
                        case nameof(SetPricesCols.Configuration):
                            ConfigureTransaction();
                            break;
                        // After a refresh, the column visibility helper makes the Save column
                        // visible again.
                        case nameof(SetPricesCols.Refresh):
                            RefreshTransaction();
                            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, SetPricesCols.Save.ToString());
                            break;
                        // Round-off runs on the unit rate first and then on MRP. Both passes act
                        // on every body row, not only on rowData, whose value merely seeds a
                        // parameter that each rounding method reloads per row.
                        case nameof(SetPricesCols.SetRoundOffbtn):
                            SetRoundOfProcess(h, rowData);
                            SetRoundOfProcessForMRP(h, rowData);
                            break;
                    }
                }
               

                #endregion
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Recomputes NewUnitRate and NewMRP for every body row from the header modifier combos and
        /// values. Modifier Ids are one-based: Id 1 selects case 0, and an Id of 0 or less leaves
        /// the column as it was. For example, with CurrentUnitRate 200, UnitRateValue 10 and
        /// modifier Id 1, NewUnitRate becomes 200 + 200 * 10 / 100 = 220; with Id 4 it becomes 200
        /// - 10 = 190.
        /// </summary>
        private void SetPricesForUnitRateTypes(BFD bfd)
        {
            // An empty body skips all work. Results go back to the rows through AssignKeyValue.
            List<FTransDynamicData> _items = _dexph.GetBodyDataSource(bfd).ToList();
            if (_items != null && _items.Count>0)
            {
                for (int i=0;i<_items.Count;i++)
                {
                  decimal currentUnitRate = _items[i].GetDecimalTValue(SetPricesCols.CurrentUnitRate.ToString());
                  // The header values are the same for every row. They are read inside the loop,
                  // so each row uses the header as it stands when Set Prices is clicked.
                  decimal unitRateValue =  _configData._headerData.GetDecimalTValue(SetPricesCols.UnitRateValue.ToString());
                  decimal mrpValue = _configData._headerData.GetDecimalTValue(SetPricesCols.MRPValue.ToString());
                  long mrpModifierId=_configData._headerData.GetCMDTValue(SetPricesCols.MRPModifier.ToString()).Id;
                  long  unitRateModifierId = _configData._headerData.GetCMDTValue(SetPricesCols.UnitRateModifierId.ToString()).Id;
                  decimal currentMRP = _items[i].GetDecimalTValue(SetPricesCols.CurrentMRP.ToString());
                  decimal newMRP = _items[i].GetDecimalTValue(SetPricesCols.NewMRP.ToString());
                  // A UnitRateValue of 0 or less forces NewUnitRate to 0 whatever modifier is
                  // chosen. A positive value with no modifier chosen leaves NewUnitRate as it was.
                  if(unitRateValue > 0)
                    {
                        if (unitRateModifierId > 0)
                        {
                            switch (unitRateModifierId - 1)
                            {
                                // Cases 0 to 3 start from CurrentUnitRate and apply, in order, a
                                // percentage increase, an amount increase, a percentage decrease
                                // and an amount decrease. With CurrentUnitRate 80 and value 5 they
                                // give 84, 85, 76 and 75.
                                case 0:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(), currentUnitRate + (currentUnitRate * unitRateValue / 100));
                                    break;
                                case 1:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),currentUnitRate + unitRateValue);
                                    break;
                                case 2:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),currentUnitRate - (currentUnitRate * unitRateValue / 100));
                                    break;
                                case 3:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),currentUnitRate - unitRateValue);
                                    break;
                                // Cases 4 to 6 and case 9 start from CurrentMRP instead. With
                                // CurrentMRP 120 and value 10, case 4 gives 132, case 5 gives 130,
                                // case 6 gives 108 and case 9 gives 110.
                                case 4:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),currentMRP + (currentMRP * unitRateValue / 100));
                                    break;
                                case 5:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),currentMRP + unitRateValue);
                                    break;
                                case 6:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),currentMRP - (currentMRP * unitRateValue / 100));
                                    break;
                                // Cases 7 and 8 use the NewMRP read before this row's MRP step, so
                                // they see the row's earlier NewMRP, not the one computed further
                                // down. With NewMRP 150 and value 20 they give 120.
                                case 7:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),newMRP - (newMRP * unitRateValue / 100));
                                    break;
                                case 8:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),newMRP - (newMRP * unitRateValue / 100));
                                    break;
                                case 9:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),currentMRP - unitRateValue);
                                    break;
                                // Case 10 multiplies instead of adding: CurrentUnitRate 50 with
                                // value 2 gives 100.
                                case 10:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),currentUnitRate * unitRateValue);
                                    break;
                                case 11:
                                    _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(),0m);
                                    break;
                                // Ids of 13 or more match no case and leave NewUnitRate unchanged.
                                default:
                                    break;
                            }
                        }

                    }
                  else
                    {
                        _items[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(), 0m);
                    }

                        // The MRP step runs for every row, whatever UnitRateValue is, and it has
                        // no positive-value check. An MRPValue of 0 with modifier Id 1 therefore
                        // gives a NewMRP equal to CurrentUnitRate.
                        if (mrpModifierId > 0)
                        {
                            switch (mrpModifierId - 1)
                            {
                                case 0:
                                    // The MRP cases follow the same table as the unit-rate cases
                                    // but use MRPValue, so cases 0 to 3 build NewMRP from
                                    // CurrentUnitRate. With CurrentUnitRate 100 and MRPValue 25,
                                    // case 0 gives 125.
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), currentUnitRate + (currentUnitRate * mrpValue / 100)); 
                                    break;
                                case 1:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), currentUnitRate + mrpValue);
                                    break;
                                case 2:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), currentUnitRate - (currentUnitRate * mrpValue / 100));
                                    break;
                                case 3:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), currentUnitRate - mrpValue);
                                    break;
                                case 4:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), currentMRP + (currentMRP * mrpValue / 100));
                                    break;
                                case 5:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), currentMRP + mrpValue);
                                    break;
                                case 6:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), currentMRP - (currentMRP * mrpValue / 100));
                                    break;
                                // Cases 7 and 8 reduce the NewMRP held before this click's MRP
                                // step. For example, 200 with MRPValue 10 becomes 180.
                                case 7:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), newMRP - (newMRP * mrpValue / 100));
                                    break;
                                case 8:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), newMRP - (newMRP * mrpValue / 100));
                                    break;
                                case 9:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), currentMRP - mrpValue);
                                    break;
                                case 10:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), currentUnitRate * mrpValue);
                                    break;
                                case 11:
                                    _items[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), 0m);
                                    break;
                                default:
                                    break;
                            }
                        }

                    }
                }
        }

        /// <summary>
        /// Applies the chosen unit-rate round-off to every body row. The header Id is one-based: 1
        /// rounds to the nearest whole number, 2 rounds up and 3 rounds down. An Id of 0 or less,
        /// or any other Id, does nothing.
        /// </summary>
        private void SetRoundOfProcess(BFD bfd,FTransDynamicData rowData)
        {
            long roundoffNewURateTypeID = _configData._headerData.GetCMDTValue(SetPricesCols.RoundoffNewURate.ToString()).Id;
            decimal newUnitRate = rowData.GetDecimalTValue(SetPricesCols.NewUnitRate.ToString());
            if (roundoffNewURateTypeID > 0)
            {
                switch (roundoffNewURateTypeID - 1)
                {
                    case 0:
                        NearestRupeeMethod(bfd,newUnitRate);
                        break;
                    case 1:
                        NearestNextRupeeMethod(bfd, newUnitRate);
                        break;
                    case 2:
                        LowestRupeeMethod(bfd, newUnitRate);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Same dispatch as SetRoundOfProcess but on NewMRP, driven by the RoundoffNewMRP header
        /// combo, so the unit rate and MRP can use different modes.
        /// </summary>
        private void SetRoundOfProcessForMRP(BFD bfd, FTransDynamicData rowData)
        {
            long roundoffNewMRPTypeID = _configData._headerData.GetCMDTValue(SetPricesCols.RoundoffNewMRP.ToString()).Id;
            decimal newMRP = rowData.GetDecimalTValue(SetPricesCols.NewMRP.ToString());
            if (roundoffNewMRPTypeID  > 0)
            {
                switch (roundoffNewMRPTypeID - 1)
                {
                    case 0:
                        NearestRupeeMethodForMRP(bfd, newMRP);
                        break;
                    case 1:
                        NearestNextRupeeMethodForMRP(bfd, newMRP);
                        break;
                    case 2:
                        LowestRupeeMethodForMRP(bfd, newMRP);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Rounds each row's NewUnitRate to a whole number, with midpoints going away from zero:
        /// 12.5 becomes 13 and 12.49 becomes 12.
        /// </summary>
        private void NearestRupeeMethod(BFD bfd, decimal newUnitRate)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    newUnitRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.NewUnitRate.ToString());
                    newUnitRate = decimal.Round(newUnitRate, 0, MidpointRounding.AwayFromZero);
                    // Only positive results are written back. A rate that rounds to 0, such as
                    // 0.4, or a negative rate keeps its unrounded value.
                    if (newUnitRate > 0)
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(), newUnitRate);
                }
            }
        }

        /// <summary>
        /// Rounds each row's NewUnitRate up to the next whole number: 12.01 becomes 13, and 12.00
        /// stays 12.
        /// </summary>
        private void NearestNextRupeeMethod(BFD bfd, decimal newUnitRate)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    newUnitRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.NewUnitRate.ToString());
                    newUnitRate = Math.Ceiling(newUnitRate);
                    // Results of 0 or less are not written, so -0.5, which rounds up to 0, stays
                    // -0.5.
                    if (newUnitRate > 0)
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(), newUnitRate);
                }
            }
        }

        /// <summary>
        /// Rounds each row's NewUnitRate down: 12.99 becomes 12. A rate below 1, such as 0.75,
        /// rounds down to 0 and is left at 0.75, because zero is not written.
        /// </summary>
        private void LowestRupeeMethod(BFD bfd, decimal newUnitRate)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    newUnitRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.NewUnitRate.ToString());
                    newUnitRate = Math.Floor(newUnitRate);
                    if (newUnitRate > 0)
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewUnitRate.ToString(), newUnitRate);
                }
            }
        }


        /// <summary>
        /// Rounds each row's NewMRP with midpoints going away from zero, so 99.5 becomes 100. Only
        /// positive results are written back.
        /// </summary>
        private void NearestRupeeMethodForMRP(BFD bfd, decimal newUnitRate)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    newUnitRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.NewMRP.ToString());
                    newUnitRate = decimal.Round(newUnitRate, 0, MidpointRounding.AwayFromZero);
                    if (newUnitRate > 0)
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), newUnitRate);
                }
            }
        }

        /// <summary>
        /// Rounds each row's NewMRP up, so 149.2 becomes 150. Only positive results are written
        /// back.
        /// </summary>
        private void NearestNextRupeeMethodForMRP(BFD bfd, decimal newUnitRate)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    newUnitRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.NewMRP.ToString());
                    newUnitRate = Math.Ceiling(newUnitRate);
                    if (newUnitRate > 0)
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), newUnitRate);
                }
            }
        }

        /// <summary>
        /// Rounds each row's NewMRP down, so 149.8 becomes 149. Only positive results are written
        /// back.
        /// </summary>
        private void LowestRupeeMethodForMRP(BFD bfd, decimal newUnitRate)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    newUnitRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.NewMRP.ToString());
                    newUnitRate = Math.Floor(newUnitRate);
                    if (newUnitRate > 0)
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewMRP.ToString(), newUnitRate);
                }
            }
        }


        /// <summary>
        /// Menu clicks go through MenuItemClickProcess, and its result is returned unchanged,
        /// including null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClickProcess(sender);
        }


        /// <summary>
        /// Acts only on a CustomMenuItem whose Header equals "Delete": it runs the row delete
        /// process and returns that result. Any other sender or header, or a null sender, returns
        /// null.
        /// </summary>
        private FTransDynamicData MenuItemClickProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem senderBtn = sender as CustomMenuItem;
                if (senderBtn != null)
                {
                    #region Delete

                    if (senderBtn.Header.Equals("Delete"))
                    {
                        return _dh.RowDeleteProcess(senderBtn, _configData, this);
                    }

                    #endregion
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the configuration process for this menu item with the current _configData and this
        /// screen. It reports true whatever that process does.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// Returns freshly built default column definitions, the same ones the restore action
        /// returns. Both therefore start from the design defaults, not from the configuration
        /// applied in the constructor.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            SetPricesDesignUC de = new SetPricesDesignUC(this);
           return  de.GetSetPricesDefinationCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            SetPricesDesignUC de = new SetPricesDesignUC(this);
            return de.GetSetPricesDefinationCols();
        }

        /// <summary>
        /// Reads the active masters of one type in group 1 as Id/Name pairs. The type Id is an int,
        /// so its digits are written straight into the query text. A null table or no rows gives an
        /// empty list rather than null.
        /// </summary>
        private List<CommonMstData> GetMstGroupsListByTypeId(int typeId)
        {
            List<CommonMstData> _Groups = new List<CommonMstData>();
            string sql = "select Name,MstId From dbo.Mst where TypeId = " + typeId.ToString() + " and GroupId =1 and Inactive = 0 ";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sql.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; dt.Rows.Count > i; i++)
                {
                    CommonMstData bs = new CommonMstData();
                    bs.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    bs.Name = dt.Rows[i]["Name"].ToString();
                    _Groups.Add(bs);
                }
            }
            return _Groups;
        }


        /// <summary>
        /// Builds combo items from every value of UnitRateTypeModifierList, using the enum's
        /// integer value as the Id and its description from LoginUserSession as the Name.
        /// SetPricesForUnitRateTypes subtracts one from the chosen Id, so these integer values
        /// decide which formula each entry selects.
        /// </summary>
        private List<CommonMstData> GetUnitRateModifierList()
        {
            List<CommonMstData> strRateType = new List<CommonMstData>();

            foreach (var enumItem in Enum.GetValues(typeof(UnitRateTypeModifierList)))
            {
                CommonMstData method = new CommonMstData(Convert.ToInt32(enumItem), LoginUserSession.GetEnumDescription((Enum)enumItem));
                strRateType.Add(method);
            }
            return strRateType;
        }


        /// <summary>
        /// Applies the chosen discount-rate modifier to every row. The Id is one-based: 1 is a
        /// percentage increase, 2 an amount increase, 3 a percentage decrease, 4 an amount decrease
        /// and 5 copies the current rate. Id 6, any higher Id, or an Id of 0 or less leaves
        /// NewDiscRate unchanged.
        /// </summary>
        private void SetPricesProcessForDiscRateModifierType(BFD bfd,decimal newDsicRate)
        {
            long discRateModifierId = _configData._headerData.GetCMDTValue(SetPricesCols.DiscRateModifier.ToString()).Id;
            decimal discRateValue = _configData._headerData.GetDecimalTValue(SetPricesCols.DiscRateValue.ToString());
            if (discRateModifierId > 0)
            {
                switch (discRateModifierId - 1)
                {
                    case 0:
                        MarkuponDiscRate(bfd,newDsicRate, discRateValue);
                        break;
                    case 1:
                        MarkupValueonDiscRate(bfd, newDsicRate, discRateValue);
                        break;
                    case 2:
                        MarkDownonDiscRate(bfd,newDsicRate, discRateValue);
                        break;
                    case 3:
                        MarkDownValueonDiscRate(bfd, newDsicRate, discRateValue);
                        break;
                    case 4:
                        CopyDiscRateasNewDiscRate(bfd, newDsicRate, discRateValue);
                        break;
                    case 5:
                        break;
                }
            }
        }

        /// <summary>
        /// Raises each row's CurrentDicRate by DiscRateValue percent: 8 with value 25 gives 8 + 2 =
        /// 10. A DiscRateValue of 0 or less sets NewDiscRate to 0 on every row instead.
        /// </summary>
        private void MarkuponDiscRate(BFD bfd,decimal newDiscRate, decimal discRateValue)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    decimal currentDiscRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.CurrentDicRate.ToString());
                    if (discRateValue > 0)
                    {
                        newDiscRate = currentDiscRate + (currentDiscRate * discRateValue / 100);
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), newDiscRate);
                    }
                    else
                    {
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), 0m);
                    }
                }
            }
        }
        /// <summary>
        /// Adds DiscRateValue to each row's CurrentDicRate: 8 with value 1.5 gives 9.5. A value of
        /// 0 or less sets NewDiscRate to 0.
        /// </summary>
        private void MarkupValueonDiscRate(BFD bfd,decimal newDiscRate, decimal discRateValue)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    decimal currentDiscRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.CurrentDicRate.ToString());
                    if (discRateValue > 0)
                    {
                        newDiscRate = currentDiscRate + discRateValue;
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), newDiscRate);
                    }
                    else
                    {
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), 0m);
                    }
                }
            }
        }

        /// <summary>
        /// Lowers each row's CurrentDicRate by DiscRateValue percent: 10 with value 20 gives 8. A
        /// value of 150 turns 10 into -5, since the result is written as computed.
        /// </summary>
        private void MarkDownonDiscRate(BFD bfd,decimal newDiscRate, decimal discRateValue)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    decimal currentDiscRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.CurrentDicRate.ToString());
                    if (discRateValue > 0)
                    {
                        newDiscRate = currentDiscRate - (currentDiscRate * discRateValue / 100);
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), newDiscRate);
                    }
                    else
                    {
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), 0m);
                    }
                }
            }
        }


        /// <summary>
        /// Subtracts DiscRateValue from each row's CurrentDicRate: 10 with value 3 gives 7, and 2
        /// with value 3 gives -1.
        /// </summary>
        private void MarkDownValueonDiscRate(BFD bfd,decimal newDiscRate, decimal discRateValue)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    decimal currentDiscRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.CurrentDicRate.ToString());
                    if (discRateValue > 0)
                    {
                        newDiscRate = currentDiscRate - discRateValue;
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), newDiscRate);
                    }
                    else
                    {
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), 0m);
                    }
                }
            }
        }


        /// <summary>
        /// Copies CurrentDicRate into NewDiscRate unchanged. DiscRateValue only gates the copy: it
        /// has to be above zero, or every row gets 0.
        /// </summary>
        private void CopyDiscRateasNewDiscRate(BFD bfd,decimal newDiscRate, decimal discRateValue)
        {
            _bodyColumsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (_bodyColumsList != null && _bodyColumsList.Count > 0)
            {
                for (int i = 0; i < _bodyColumsList.Count; i++)
                {
                    decimal currentDiscRate = _bodyColumsList[i].GetDecimalTValue(SetPricesCols.CurrentDicRate.ToString());
                    if (discRateValue > 0)
                    {
                        newDiscRate = currentDiscRate;
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), newDiscRate);
                    }
                    else
                    {
                        _bodyColumsList[i].AssignKeyValue(SetPricesCols.NewDiscRate.ToString(), 0m);
                    }
                }
            }
        }


        /// <summary>
        /// Clears the body and refills it with the latest stored rate per product, unit and price
        /// list that matches the chosen price list, product group, brand and category. The body is
        /// cleared before the price list check, so clicking without a price list empties the grid
        /// and shows an error.
        /// </summary>
        private void GetProductsData(BFD bfd)
        {
            BFD bed = _fdh.GetBFD(FTabs.BodyTVC.ToString(), _configData);
            _dexph.ClearBodyDataSource(bed, _configData._editTransDetails._EditTransId);
            long priceListId = _configData._headerData.GetCMDTValue(SetPricesCols.PriceListId.ToString()).Id;
           long productMstGroupId= _configData._headerData.GetCMDTValue(SetPricesCols.ProductGroup.ToString()).Id;
            long selectedBrandId = _configData._headerData.GetCMDTValue(FCols.Brand.ToString()).Id;
            long selectedCategoryId= _configData._headerData.GetCMDTValue(FCols.Category.ToString()).Id;
            if (priceListId > 0 )
            {
                if(productMstGroupId<=0 && _productGroupList != null && _productGroupList.Count > 0)
                {
                    foreach (CommonMstData item in _productGroupList)
                    {
                        productMstGroupId = item.Id;
                    }
                }
                if(selectedBrandId<=0 && _brandGrouList != null && _brandGrouList.Count > 0)
                {
                    foreach (CommonMstData item in _brandGrouList)
                    {
                        selectedBrandId = item.Id;
                    }
                }
                if(selectedCategoryId<=0 && _categoryGrouList != null && _categoryGrouList.Count > 0)
                {
                    foreach (CommonMstData item in _categoryGrouList)
                    {
                        selectedCategoryId = item.Id;
                    }
                }
                // The temp table keeps the latest EffectiveFrom for each MstId, UnitId and
                // PriceListId, and joining back on all four columns picks that single rate row.
                // Products with no attribute row count as brand 0 and category 0. Each filter
                // holds a single value, so brand, category, price list and parent group all have
                // to match. Products with Inactive = 1 are left out.
                string sql = @"  Declare @BrandId bigint, @CategoryId bigint, @PriceListId bigint, @ParentId bigint
 set @BrandId = "+ selectedBrandId + " set @CategoryId =" + selectedCategoryId + "  set @ParentId = "+productMstGroupId+" set @PriceListId = "+priceListId+@"

 Begin

Select MAX(EffectiveFrom) as EffectiveFrom,MstId as MstId,UnitId as UnitId,PriceListId as PriceListId into #temp from dbo.MstRates 
Group by MstId,UnitId,PriceListId

Select
  r.EffectiveFrom,
 m.MstId as ProductId,
 r.UnitId as Unit,
 isnull(b.BrandId,0) as BrandId,
 isnull(b.CategoryId,0) as CategoryId,
 r.Rate as CurrentUnitRate,
 r.MRP as CurrentMRP,
 r.DiscRate as CurrentDicRate
 From dbo.Mst m
 JOIN dbo.MstRates r on m.MstId = r.MstId
 JOIN #temp t on r.MstId=t.MstId and r.UnitId=t.UnitId and r.PriceListId=t.PriceListId and r.EffectiveFrom=t.EffectiveFrom
 left JOIN dbo.MstAttributes b on m.MstId = b.MstId 
 Where
 isnull(b.BrandId,0) IN (@BrandId)
 And isnull(b.CategoryId,0) IN (@CategoryId)	
 And r.PriceListId in (@PriceListId)
 and m.ParentId in (@ParentId)
 and m.Inactive !=1	 

 Drop table #temp
End";
                // A null or empty result leaves the body empty after the earlier clear.
                DataTable dtSource = new GetDataBaseResultHelper().GetDataTableByQuery(sql);
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    for (int j = 0; j < dtSource.Rows.Count; j++)
                    {
                        // Each row starts from the body's default dictionary, so columns the query
                        // does not return still hold their default values.
                        FTransDynamicData EXPData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        for (int i = 0; i < dtSource.Columns.Count; i++)
                        {
                            string colName = dtSource.Columns[i].ColumnName;
                            // Result column names are used as grid keys, the product's
                            // (ProductId) under the grid's Product. Unit and CurrentUnitRate must
                            // keep matching the body column names, or the values will not appear
                            // in their columns.
                            EXPData.AssignKeyValue(colName.Equals(FCols.ProductId.ToString()) ? FCols.Product.ToString() : colName, dtSource.Rows[j][colName]);
                        }
                        // Rows are added in the order the query returns them; the query has no
                        // ORDER BY, so that order is up to the database.
                        _dexph.AddItemsToSource(bfd, EXPData);
                    }
                }
            }
            else
            {
                // Reached when the PriceListId header value is 0 or less.
                _msgh.MessageBox(MessageType.Error, "Please Select Old PriceList.");
            }
        }


        /// <summary>
        /// Saves only when the header has a new price list and every body row passes
        /// BodyValidations. Each failure shows its own error, and nothing is written.
        /// </summary>
        private void SaveProcessForSetPrices()
        {
            if (HeaderValidations() == true)
            {
                if(BodyValidations()==true)
                {
                    SaveProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "New Unit Rate should be greater than zero.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please enter the required fields in Header.");
            }
        }


       /// <summary>
       /// Builds one batch from the common transaction query plus one MstRates insert and one
       /// EditedMst insert per row, and hands it to TransactionSaveProcess with the view model's
       /// transaction Id. A null or empty return counts as success: the after-save message is shown
       /// and the screen refreshed. Any other return, or a false CheckTransId, ends the save with
       /// no further action here.
       /// </summary>
       private void SaveProcess()
        {
            menuItemData = new FI_SessionLib.Constants.LandevelMenuItemData();
            menuItemData.MenuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.SetPrices);
            menuItemData.MenuItemName = CalroVio.Enums.MenuItemId.SetPrices.ToString();

            StringBuilder queryBuilder = new StringBuilder();

            string commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId) == true)
            {
                queryBuilder.AppendLine(commonQuery);
                queryBuilder.AppendLine(MstRatesSaveQuery(menuItemData.MenuItemId));
                queryBuilder.AppendLine(EditedMstSaveQuery());
               if(string.IsNullOrEmpty( (new GetDataBaseResultHelper()).TransactionSaveProcess(queryBuilder.ToString(),_viewModel._transId,FMData.MenuItemId,0)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, Convert.ToInt32(VoucherMethod.Save));
                    RefreshTransaction();
                }
            }
        }

        /// <summary>
        /// Produces one INSERT into MstRates per body row, numbering rows from 1 in grid order, so
        /// the third row gets RNo 3. The price list and effective date come from the header, so
        /// every row gets the same NewPriceListId and date. Rate, MRP, discount rate, unit and
        /// product come from the row itself.
        /// </summary>
        private string MstRatesSaveQuery(int menuItemId)
        {
            StringBuilder queryBuilder = new StringBuilder();
            int rNo = 0;

            BFD bfd = _fdh.GetBFD(FTabs.BodyTVC.ToString(), _configData);

            foreach (FTransDynamicData item in _dexph.GetBodyDataSource(bfd))
            {

                long mstId = item.GetCMDTValue(FCols.Product.ToString()).Id;
                long priceListId = _configData._headerData.GetLongTValue(SetPricesCols.NewPriceListId.ToString());
                string effectiveFrom = _configData._headerData.GetDateyyyyMMddTValue(SetPricesCols.EffectiveDate.ToString());
                decimal rate = item.GetDecimalTValue(SetPricesCols.NewUnitRate.ToString());
                decimal mrp = item.GetDecimalTValue(SetPricesCols.NewMRP.ToString());
                decimal discRate = item.GetDecimalTValue(SetPricesCols.NewDiscRate.ToString());
                long unitId = item.GetLongTValue(FCols.Unit.ToString());

                rNo++;
                // Numbers go into the statement text as they are; only the date is quoted.
                queryBuilder.AppendLine("Insert into dbo.MstRates (MenuItemId,TransId,RNo,MstId,PriceListId,EffectiveFrom,Rate,MRP,DiscRate, UnitId) Values ( " + menuItemId + "," + _viewModel._transId + "," + rNo + "," + mstId + "," + priceListId + ",'" +
                    effectiveFrom + "'," + rate + "," + mrp + "," + discRate + "," + unitId +")");

            }
            return queryBuilder.ToString();
        }

        /// <summary>
        /// Produces one INSERT into EditedMst per body row from the fields of the row's Product
        /// value. Text fields pass through SqlText, so a name such as Box's Tea is written as
        /// 'Box''s Tea'.
        /// </summary>
        private string EditedMstSaveQuery()
        {
            StringBuilder queryBuilder = new StringBuilder();

            BFD bfd = _fdh.GetBFD(FTabs.BodyTVC.ToString(), _configData);

            foreach (FTransDynamicData item in _dexph.GetBodyDataSource(bfd))
            {

                long id = item.GetCMDTValue(FCols.Product.ToString()).Id;
                string name = item.GetCMDTValue(FCols.Product.ToString()).Name;
                int typeId = item.GetCMDTValue(FCols.Product.ToString()).TypeId;
                long parentId = item.GetCMDTValue(FCols.Product.ToString()).ParentId;
                string code = item.GetCMDTValue(FCols.Product.ToString()).Code;
                string description = item.GetCMDTValue(FCols.Product.ToString()).Description;

                queryBuilder.AppendLine(@"Insert Into EditedMst (MstId,Name,TypeId,ParentId,Code,Description )
values (" + id + ",'" + SqlText(name) + "'," + typeId + "," + parentId + ",'" + SqlText(code) + "','" + SqlText(description) + "')");

            }
            return queryBuilder.ToString();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a T-SQL string literal. Null
        /// becomes an empty string, so this path never writes NULL.
        /// </summary>
        private string SqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

       /// <summary>
       /// Builds an EditMst element with one EditMstData child for each row whose product Id is
       /// above 0; rows without a product are skipped. Name, Code and Description are trimmed. The
       /// element and attribute names match the '/Trans/EditMst/EditMstData' path read in
       /// SaveQuery.
       /// </summary>
       private XElement GetEditMststDataXElement()
        {
            XElement allMstsDataXEle = new XElement("EditMst");
            int rNo = 0;
            BFD bfd = _fdh.GetBFD(FTabs.BodyTVC.ToString(), _configData);
            foreach (FTransDynamicData item in _dexph.GetBodyDataSource(bfd))
            {
                long id= item.GetCMDTValue(FCols.Product.ToString()).Id;
                if (id > 0)
                {
                    
                    rNo++;                    
                    XElement PackQtyDataXEle = new XElement("EditMstData", new XAttribute("MstId", id),
                     new XAttribute("Name", item.GetCMDTValue(FCols.Product.ToString()).Name.Trim()),
                     new XAttribute("TypeId", item.GetCMDTValue(FCols.Product.ToString()).TypeId),
                     new XAttribute("ParentId", item.GetCMDTValue(FCols.Product.ToString()).ParentId),
                     new XAttribute("Code",item.GetCMDTValue(FCols.Product.ToString()).Code.Trim()),
                     new XAttribute("Description", item.GetCMDTValue(FCols.Product.ToString()).Description.Trim()),
                     new XAttribute("Inactive", item.GetCMDTValue(FCols.Product.ToString()).Inactive),
                     new XAttribute("GroupId", item.GetCMDTValue(FCols.Product.ToString()).GroupId)
                    );

                    allMstsDataXEle.Add(PackQtyDataXEle);
                }
            }
            return allMstsDataXEle;
        }

        /// <summary>
        /// Builds the VoucherData element for a transaction and, as a side effect, assigns the
        /// fields vs and vNo. The date and time come from the local clock, formatted as yyyy-MM-dd
        /// and HH:mm:ss (2 pm is 14:00:00). Its attribute names match the
        /// '/Trans/Voucher/VoucherData' path in SaveQuery, which expects this element inside a
        /// Voucher element under a Trans root.
        /// </summary>
        private XElement GetVoucherXElement(long transId)
        {
            menuItemData = new FI_SessionLib.Constants.LandevelMenuItemData();
            menuItemData.MenuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.SetPrices);
            menuItemData.MenuItemName = CalroVio.Enums.MenuItemId.SetPrices.ToString();
            string newHourDate = null;
            string newDateDate = null;
            DateTime hourDateObject = DateTime.Now; ;
            newHourDate = String.Format("{0:HH:mm:ss}", hourDateObject);

            DateTime newDateObject = System.DateTime.Now;
            newDateDate = newDateObject.ToString("yyyy-MM-dd");
            
            
            // The series is looked up with the voucher text properties of the SetPrices menu item
            // and the code "SP". The number is then fetched for that series and the SetPrices menu
            // item.
            vs = _viewModel.vsd.GetAdvancedVoucherSeries(_viewModel.GetVoucherSeriesTextProperties(_configData, menuItemData), "SP");
            vNo= _viewModel.vsd.GetMaxVoucherNo(vs, Convert.ToInt32(CalroVio.Enums.MenuItemId.SetPrices));
            XElement voucherXEle = new XElement("VoucherData",
            new XAttribute("TransId", transId),
            new XAttribute("MenuItemId", menuItemData.MenuItemId),
            new XAttribute("VS", vs),
            new XAttribute("VN", vNo),
            new XAttribute("UserId", LoginUserSessionForDataLib._userId),
            new XAttribute("Status",Convert.ToInt32(VoucherMethod.Manual)),
            new XAttribute("CreatedDate", newDateDate),
            new XAttribute("CreatedTime",  newHourDate),
            new XAttribute("MachineId",  LoginUserSessionForDataLib._SysCode)
                );
            return voucherXEle;
        }

        /// <summary>
        /// Builds the Rates element with one RatesData child per body row, numbered from 1, for the
        /// '/Trans/Rates/RatesData' path in SaveQuery. Unlike MstRatesSaveQuery, it reads the price
        /// list Id from each row's NewPriceListId value rather than from the header. Disc, MinRate,
        /// MaxRate and NLC are always 0.
        /// </summary>
        public XElement GetBodyDataXElement(long transId)
        {
            menuItemData = new FI_SessionLib.Constants.LandevelMenuItemData();
            menuItemData.MenuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.SetPrices);
            menuItemData.MenuItemName = CalroVio.Enums.MenuItemId.SetPrices.ToString();
            XElement rateXEle = new XElement("Rates");
            int rNo = 0;
            BFD bfd = _fdh.GetBFD(FTabs.BodyTVC.ToString(), _configData);
            foreach (FTransDynamicData item in _dexph.GetBodyDataSource(bfd))
            {
                rNo++;
                XElement ratesDataXEle = new XElement("RatesData",
                new XAttribute("MenuItemId", menuItemData.MenuItemId),
                new XAttribute("TransId", transId),
                new XAttribute("RNo", rNo),
                new XAttribute("MstId", item.GetCMDTValue(FCols.Product.ToString()).Id),
                new XAttribute("EffectiveFrom", _configData._headerData.GetDateyyyyMMddTValue(SetPricesCols.EffectiveDate.ToString())),
                new XAttribute("PriceListId", item.GetCMDTValue(SetPricesCols.NewPriceListId.ToString()).Id),
                new XAttribute("Rate", item.GetDecimalTValue(SetPricesCols.NewUnitRate.ToString())),
                new XAttribute("MRP", item.GetDecimalTValue(SetPricesCols.NewMRP.ToString())),
                new XAttribute("DiscRate", item.GetDecimalTValue(SetPricesCols.NewDiscRate.ToString())),
                new XAttribute("Disc", 0),
                new XAttribute("UnitId", item.GetLongTValue(FCols.Unit.ToString())),
                new XAttribute("MinRate", 0),
                new XAttribute("MaxRate",0),
                new XAttribute("NLC", 0)                
                );
                rateXEle.Add(ratesDataXEle);
            }
            return rateXEle;
        }

        /// <summary>
        /// Saves a whole transaction from one XML document in a single batch. The XML is parsed
        /// with sp_xml_preparedocument, and each OPENXML path fills a table variable that is then
        /// copied into its table. The root has to be Trans, with Voucher/VoucherData,
        /// SetPricesHeader/SetPricesHeaderData, Rates/RatesData and EditMst/EditMstData children.
        /// </summary>
        private void SaveQuery(XElement XEle)
        {
            DateTime newDateObject = DateTime.Now; ;
            string newHourDate = String.Format("{0:HH:mm:ss}", newDateObject);
            string newDateDate = newDateObject.ToString("yyyy-MM-dd");
            // Voucher rows go both to Voucher and to the save history, and the same transaction
            // Ids go to both sync tables. The sync rows get this method's own date and time, not
            // the values carried in the XML.
            string savequery = " BEGIN " + @"
                        DECLARE @voucherTemp TABLE(TransId bigint, MenuItemId int,VS nvarchar(250),VN int,UserId bigint
, Status int,CreatedDate datetime,CreatedTime nvarchar(250),MachineId nvarchar(250) )   " + @"
INSERT INTO  @voucherTemp(TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId )    " + @"
Select TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId " + @"
From Openxml(@xmlCountImportingAccountWithProperties, '/Trans/Voucher/VoucherData')    " + @"
With(TransId bigint, MenuItemId int,VS nvarchar(250),VN int,UserId bigint
,Status int,CreatedDate datetime,CreatedTime nvarchar(250),MachineId nvarchar(250))" + @"
Insert Into dbo.Voucher (TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId)   "
          + @"SElect TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId from @voucherTemp " + @"
Insert Into dbo.FI_Trans_VoucherSaveHistory (TransId,MenuItemId,VS,VN,UserId,VoucherMethod,CreatedDate,CreatedTime,MachineId)   "
         + @"SElect TransId,MenuItemId,VS,VN,UserId,4,CreatedDate,CreatedTime,MachineId from @voucherTemp
" + @"
 DECLARE @SetPricesHeader TABLE(TransId bigint,MenuItemId int,RNo int  ,Date datetime ,BranchId bigint,EffectiveDate datetime, OldPriceListId bigint,
 NewPriceListId bigint,BrandId bigint ,CategoryId bigint,UnitRateModifier nvarchar(max),UnitRateValue decimal(18,6), MRPModifier nvarchar(max),MRPValue decimal(18,6),DiscRateModifier bigint
 ,DiscRateValue decimal(18,6),CurrentUnitRate decimal (18,6),CurrentDiscRate  decimal (18,6),CurrentMRP  decimal (18,6))
 Insert into @SetPricesHeader(TransId,MenuItemId,RNo ,Date,BranchId,EffectiveDate, OldPriceListId,
 NewPriceListId ,BrandId ,CategoryId,UnitRateModifier,UnitRateValue, MRPModifier,MRPValue,DiscRateModifier,DiscRateValue,CurrentUnitRate,CurrentDiscRate,CurrentMRP)
 Select TransId,MenuItemId,RNo ,Date,BranchId,EffectiveDate, OldPriceListId,
 NewPriceListId ,BrandId ,CategoryId,UnitRateModifier,UnitRateValue, MRPModifier,MRPValue,DiscRateModifier,DiscRateValue,CurrentUnitRate,CurrentDiscRate,CurrentMRP
 From Openxml (@xmlCountImportingAccountWithProperties,'/Trans/SetPricesHeader/SetPricesHeaderData' )
 With(TransId bigint,MenuItemId int,RNo int  ,Date datetime ,BranchId bigint,EffectiveDate datetime, OldPriceListId bigint,
 NewPriceListId bigint,BrandId bigint ,CategoryId bigint,UnitRateModifier nvarchar(max),UnitRateValue decimal(18,6), MRPModifier nvarchar(max),MRPValue decimal(18,6),DiscRateModifier bigint
 ,DiscRateValue decimal(18,6),CurrentUnitRate decimal (18,6),CurrentDiscRate  decimal (18,6),CurrentMRP  decimal (18,6))
 Insert into dbo.SetPricesHeader(TransId,MenuItemId,RNo ,Date,BranchId,EffectiveDate, OldPriceListId,
 NewPriceListId ,BrandId ,CategoryId,UnitRateModifier,UnitRateValue, MRPModifier,MRPValue,DiscRateModifier,DiscRateValue,CurrentUnitRate,CurrentDiscRate,CurrentMRP)
 select TransId,MenuItemId,RNo ,Date,BranchId,EffectiveDate, OldPriceListId,
 NewPriceListId ,BrandId ,CategoryId,UnitRateModifier,UnitRateValue, MRPModifier,MRPValue,DiscRateModifier,DiscRateValue,CurrentUnitRate,CurrentDiscRate,CurrentMRP from @SetPricesHeader

 DECLARE @MstRatesTemp TABLE(TransId bigint, MenuItemId int,MstId bigint,PriceListId bigint,EffectiveFrom datetime, Rate decimal(18,6), MRP decimal(18,6),
 DiscRate decimal(18,6),Disc decimal (18,6), UnitId bigint, MinRate decimal (18,6), MaxRate decimal (18,6), NLC decimal(18,6))
 Insert into @MstRatesTemp(TransId,MenuItemId,MstId ,PriceListId,EffectiveFrom,Rate, MRP ,
 DiscRate ,Disc ,UnitId,MinRate,MaxRate, NLC)
 Select TransId,MenuItemId,MstId ,PriceListId,EffectiveFrom,Rate, MRP ,
 DiscRate ,Disc ,UnitId,MinRate,MaxRate, NLC
 From Openxml (@xmlCountImportingAccountWithProperties,'/Trans/Rates/RatesData' )
 With(TransId bigint, MenuItemId int,MstId bigint,PriceListId bigint,EffectiveFrom datetime, Rate decimal(18,6), MRP decimal(18,6),
 DiscRate decimal(18,6),Disc decimal (18,6), UnitId bigint, MinRate decimal (18,6), MaxRate decimal (18,6), NLC decimal(18,6))
 Insert into dbo.MstRates(TransId,MenuItemId,MstId ,PriceListId,EffectiveFrom,Rate, MRP ,
 DiscRate ,Disc ,UnitId,MinRate,MaxRate, NLC)
 select TransId,MenuItemId,MstId ,PriceListId,EffectiveFrom,Rate, MRP ,
 DiscRate ,Disc ,UnitId,MinRate,MaxRate, NLC from @MstRatesTemp

 DECLARE @EditedMstTemp TABLE(MstId bigint ,Name nvarchar(250),TypeId int ,ParentId bigint,Code nvarchar(250), Description nvarchar(250) ,Inactive int ,GroupId bigint)
 Select MstId,Name,TypeId,ParentId,Code, Description ,Inactive,GroupId
 From Openxml (@xmlCountImportingAccountWithProperties,'/Trans/EditMst/EditMstData' )
 With(MstId bigint ,Name nvarchar(250),TypeId int ,ParentId bigint,Code nvarchar(250), Description nvarchar(250) ,Inactive int ,GroupId bigint)
 Insert into dbo.EditedMst(MstId,Name,TypeId,ParentId,Code, Description ,Inactive,GroupId)
 select MstId,Name,TypeId,ParentId,Code, Description,Inactive,GroupId from @EditedMstTemp


DECLARE @voucherSynDataTemp  TABLE(TransId bigint)   " + @"
INSERT INTO  @voucherSynDataTemp(TransId)" + @"
Select TransId" + @"
From Openxml(@xmlCountImportingAccountWithProperties, '/Trans/Voucher/VoucherData')    " + @"
With(TransId bigint)" + @"
Insert Into dbo.VoucherSynchronizationData(TransId)   "
        + @"SElect TransId  from @voucherSynDataTemp  " + @"
Insert into dbo.Sync_VoucherData (TransId,CreatedDate,CreatedTime) "
         + @"SElect TransId,'" + newDateDate + @"','" + newHourDate + @"'  from @voucherSynDataTemp  " + @"
 End ";
            // The XML text is embedded as a literal, with its quotes doubled by SqlText, and
            // parsed into a document handle before the statements run. A null XEle becomes an
            // empty literal.
            string query = " Begin " + Environment.NewLine + " Declare @input as xml set @input ='" + SqlText(XEle?.ToString()) + @"'" + Environment.NewLine + " Declare @xmlCountImportingAccountWithProperties int "
                + Environment.NewLine + " exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input " + Environment.NewLine + savequery + Environment.NewLine + " End";
            (new GetDataBaseResultHelper()).ExecuteQueryFromDB(query);
        }

        /// <summary>
        /// The header counts as valid only when a new price list with an Id above 0 is chosen; no
        /// other header field is checked.
        /// </summary>
        private bool HeaderValidations()
        {
            long newPriceListId = _configData._headerData.GetCMDTValue(SetPricesCols.NewPriceListId.ToString()).Id; 
            if (newPriceListId > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Valid only when the body has at least one row and every row has a product Id above 0 and
        /// a NewUnitRate above 0. The first failing row returns false at once, and an empty or null
        /// body is invalid. For example, rows with rates 10 and 0 fail on the second row, and the
        /// save then shows the unit-rate error.
        /// </summary>
        private bool BodyValidations()
        {
            bool isBodyValid = false;
            BFD bfd = _fdh.GetBFD(FTabs.BodyTVC.ToString(), _configData);
            ObservableCollection<FTransDynamicData> _items;
            _items = _dexph.GetBodyDataSource(bfd);
            if (_items != null && _items.Count > 0)
            {
                int rCounter = 0;
                foreach (FTransDynamicData item in _items)
                {
                    rCounter++;
                    if (rCounter <= _items.Count)
                    {
                        if (item.GetCMDTValue(FCols.Product.ToString()).Id > 0)
                        {
                            if (item.GetDecimalTValue(SetPricesCols.NewUnitRate.ToString()) > 0)
                            {
                                isBodyValid = true;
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
            return isBodyValid;          
        }

        /// <summary>
        /// Same pattern as GetUnitRateModifierList, for MRPTypeModifierList. After one is
        /// subtracted, these Ids drive the MRP switch in SetPricesForUnitRateTypes.
        /// </summary>
        private List<CommonMstData> GetMRPTypeModifierList()
        {
            List<CommonMstData> strRateType = new List<CommonMstData>();

            foreach (var enumItem in Enum.GetValues(typeof(MRPTypeModifierList)))
            {
                CommonMstData method = new CommonMstData(Convert.ToInt32(enumItem), LoginUserSession.GetEnumDescription((Enum)enumItem));
                strRateType.Add(method);
            }
            return strRateType;
        }

        /// <summary>
        /// Items for the discount-rate combo. An item's integer value minus one picks the case in
        /// SetPricesProcessForDiscRateModifierType.
        /// </summary>
        private List<CommonMstData> GetDiscRateModifierTypeList()
        {
            List<CommonMstData> strRateType = new List<CommonMstData>();

            foreach (var enumItem in Enum.GetValues(typeof(DiscRateModifierTypeList)))
            {
                CommonMstData method = new CommonMstData(Convert.ToInt32(enumItem), LoginUserSession.GetEnumDescription((Enum)enumItem));
                strRateType.Add(method);
            }
            return strRateType;
        }


        /// <summary>
        /// Items shared by both round-off combos. An item's integer value minus one picks nearest,
        /// upward or downward rounding.
        /// </summary>
        private List<CommonMstData> GetRoundoffTypeForSetPrices()
        {
            List<CommonMstData> strRateType = new List<CommonMstData>();

            foreach (var enumItem in Enum.GetValues(typeof(RoundoffTypeForSetPrices)))
            {
                CommonMstData method = new CommonMstData(Convert.ToInt32(enumItem), LoginUserSession.GetEnumDescription((Enum)enumItem));
                strRateType.Add(method);
            }
            return strRateType;
        }
    }
}
