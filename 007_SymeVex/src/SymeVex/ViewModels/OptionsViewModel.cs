/*
 * Builds one observable grid list of OptionsData for each of ten modules and turns those lists
 * into XML for saving. The option names for a module come from the OptionNames enum, taking every
 * member whose description equals the module name. If the constructor is given stored options,
 * each grid reuses a stored record when exactly one matches; otherwise it adds a new record with
 * Enable false. GetOptionsDataXElementForSave then writes one Options element per grid row,
 * numbering rows from 1 within each module. The module strings in the constructor, the XML and the
 * enum descriptions must match character for character, spaces included.
 */
using CalroVio.Enums;
using RalsaZa.ToolModels;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace SymeVex.ViewModels
{
    public class OptionsViewModel
    {
        #region Varibales

        /// <summary>
        /// One list per module, each assigned once by the constructor; being public fields, callers
        /// may change rows before GetOptionsDataXElementForSave reads them.
        /// </summary>
        public ObservableCollection<OptionsData> _dgGeneralOptionsDataSource;
        public ObservableCollection<OptionsData> _dgPurchaseOptionsDataSource;
        public ObservableCollection<OptionsData> _dgSalesOptionsDataSource;
        public ObservableCollection<OptionsData> _dgRetailOptionsDataSource;
        public ObservableCollection<OptionsData> _dgOthersOptionsDataSource;
        public ObservableCollection<OptionsData> _dgAutoOptionsDataSource;
        public ObservableCollection<OptionsData> _dgHotelOptionsDataSource;
        public ObservableCollection<OptionsData> _dgSuperMarketOptionsDataSource;
        public ObservableCollection<OptionsData> _dgEduManagementOptionsDataSource;
        public ObservableCollection<OptionsData> _dgJewelleryOptionsDataSource;

        #endregion

        /// <summary>
        /// Both branches assign all ten lists, which GetOptionsDataXElementForSave depends on
        /// because it enumerates every one of them. A null argument throws at the Count check.
        /// </summary>
        public OptionsViewModel(List<OptionsData> existingOptionsList)
        {
            // A non-empty list is matched per module and option; an empty list gives every option
            // of every module as a new disabled row.
            if (existingOptionsList.Count > 0)
            {
                _dgGeneralOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "General");
                _dgPurchaseOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "Purchase");
                _dgSalesOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "Sales");
                _dgRetailOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "Retail");
                _dgOthersOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "Others");
                _dgAutoOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "Auto");
                _dgHotelOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "Hotel");
                _dgSuperMarketOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "Super Market");
                _dgEduManagementOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "Education Management");
                _dgJewelleryOptionsDataSource = GetOptionsDataSourceByVarification(existingOptionsList, "Jewellery");
            }
            else
            {
                _dgGeneralOptionsDataSource = GetOptionsDataSourceFromEnum("General");
                _dgPurchaseOptionsDataSource = GetOptionsDataSourceFromEnum("Purchase");
                _dgSalesOptionsDataSource = GetOptionsDataSourceFromEnum("Sales");
                _dgRetailOptionsDataSource = GetOptionsDataSourceFromEnum("Retail");
                _dgOthersOptionsDataSource = GetOptionsDataSourceFromEnum("Others");
                _dgAutoOptionsDataSource = GetOptionsDataSourceFromEnum("Auto");
                _dgHotelOptionsDataSource = GetOptionsDataSourceFromEnum("Hotel");
                _dgSuperMarketOptionsDataSource = GetOptionsDataSourceFromEnum("Super Market");
                _dgEduManagementOptionsDataSource = GetOptionsDataSourceFromEnum("Education Management");
                _dgJewelleryOptionsDataSource = GetOptionsDataSourceFromEnum("Jewellery");
            }
        }

        /// <summary>
        /// Produces one row per option name returned by GetOptionsListByModuleFromEnum, in that
        /// order, each with Enable false. A module name no enum description matches yields an empty
        /// collection.
        /// </summary>
        public ObservableCollection<OptionsData> GetOptionsDataSourceFromEnum(string moduleName)
        {
            ObservableCollection<OptionsData> dgDataSource = new ObservableCollection<OptionsData>();
            foreach (string item in GetOptionsListByModuleFromEnum(moduleName))
            {
                OptionsData opData = new OptionsData();
                opData.OptionName = item;
                opData.Enable = false;
                dgDataSource.Add(opData);
            }
            return dgDataSource;
        }

        /// <summary>
        /// Row order and row set follow the enum, not the stored list, so stored records whose
        /// option name is no longer in the enum for that module are left out of the result.
        /// </summary>
        public ObservableCollection<OptionsData> GetOptionsDataSourceByVarification(List<OptionsData> existingOptionsList, string moduleName)
        {
            ObservableCollection<OptionsData> dgDataSource = new ObservableCollection<OptionsData>();
            // Filtering by module first keeps an option name stored under another module from
            // being matched here. Equals is called on each record's Module, so every stored record
            // needs a non-null Module.
            List<OptionsData> existingOptionsListFiltered = existingOptionsList.Where(x => x.Module.Equals(moduleName)).ToList();
            foreach (string optionName in GetOptionsListByModuleFromEnum(moduleName))
            {
                List<OptionsData> opDataTemp = existingOptionsListFiltered.Where(x => x.OptionName.Equals(optionName)).ToList();
                // Only a single match is reused. With zero matches, or with two stored records for
                // the same module and option, the else branch adds a fresh row with Enable false
                // instead, so duplicates fall back to disabled.
                if (opDataTemp.Count == 1)
                {
                    OptionsData opData = opDataTemp[0];
                    dgDataSource.Add(opData);
                }
                else
                {
                    OptionsData opData = new OptionsData();
                    opData.OptionName = optionName;
                    opData.Enable = false;
                    dgDataSource.Add(opData);
                }
            }
            return dgDataSource;
        }

        /// <summary>
        /// Walks every OptionNames member in the order Enum.GetValues returns them, which is
        /// ascending by underlying value, and collects the member names, not their descriptions. An
        /// unmatched module name gives an empty list.
        /// </summary>
        public List<string> GetOptionsListByModuleFromEnum(string moduleName)
        {
            List<string> optionsList = new List<string>();
            foreach (OptionNames optionNames in Enum.GetValues(typeof(OptionNames)))
            {
                // The match is exact string equality, so "Super Market" and "Education Management"
                // must equal the enum descriptions exactly.
                if (LoginUserSession.GetEnumDescription(optionNames) == moduleName)
                {
                    optionsList.Add(optionNames.ToString());
                }
            }
            return optionsList;
        }

        /// <summary>
        /// Output is an OptionsData root holding Options elements in fixed module order: General,
        /// Purchase, Sales, Retail, Others, Auto, Hotel, Super Market, Education Management,
        /// Jewellery. Every element carries the same menuItemId. TransId restarts at 1 for each
        /// module, so it identifies a row only together with Module; with three General rows and
        /// two Purchase rows the TransIds run 1, 2, 3 then 1, 2.
        /// </summary>
        public XElement GetOptionsDataXElementForSave(int menuItemId)
        {
            XElement OptionsXEle = new XElement("OptionsData");

            ///General Options
            int generalTransId = 0;
            foreach (var item in _dgGeneralOptionsDataSource)
            {
                // Incrementing before building the element makes the first row of each module get
                // TransId 1 rather than 0.
                generalTransId++;
                // Convert.ToInt32 on the bool writes Enable as 1 or 0 instead of True or False.
                XElement generalOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", generalTransId),
                                                   new XAttribute("Module", "General"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(generalOptionsXEle);
            }
            ///Purchase Options
            int purchaseTransId = 0;
            // Same pattern as the General block, with its own counter and the Purchase module
            // string.
            foreach (var item in _dgPurchaseOptionsDataSource)
            {
                purchaseTransId++;
                XElement purchaseOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", purchaseTransId),
                                                   new XAttribute("Module", "Purchase"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(purchaseOptionsXEle);
            }
            ///Sales Options
            int salesTransId = 0;
            // Sales rows; the counter starts again from zero.
            foreach (var item in _dgSalesOptionsDataSource)
            {
                salesTransId++;
                XElement purchaseOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", salesTransId),
                                                   new XAttribute("Module", "Sales"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(purchaseOptionsXEle);
            }
            ///Retail Options
            int retailTransId = 0;
            // Retail rows; the counter starts again from zero.
            foreach (var item in _dgRetailOptionsDataSource)
            {
                retailTransId++;
                XElement retailOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", retailTransId),
                                                   new XAttribute("Module", "Retail"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(retailOptionsXEle);
            }
            ///Others Options
            int othersTransId = 0;
            // Others rows; the counter starts again from zero.
            foreach (var item in _dgOthersOptionsDataSource)
            {
                othersTransId++;
                XElement othersOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", othersTransId),
                                                   new XAttribute("Module", "Others"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(othersOptionsXEle);
            }
            ///Auto Options
            int autoTransId = 0;
            // Auto rows; the counter starts again from zero.
            foreach (var item in _dgAutoOptionsDataSource)
            {
                autoTransId++;
                XElement autoOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", autoTransId),
                                                   new XAttribute("Module", "Auto"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(autoOptionsXEle);
            }
            ///Hotel Options
            int hotelTransId = 0;
            // Hotel rows; the counter starts again from zero.
            foreach (var item in _dgHotelOptionsDataSource)
            {
                hotelTransId++;
                XElement hotelOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", hotelTransId),
                                                   new XAttribute("Module", "Hotel"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(hotelOptionsXEle);
            }
            ///SuperMarket Options
            int superMarketTransId = 0;
            // Super Market rows; the Module attribute keeps the space, matching the string used
            // when the list was built.
            foreach (var item in _dgSuperMarketOptionsDataSource)
            {
                superMarketTransId++;
                XElement superMarketOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", superMarketTransId),
                                                   new XAttribute("Module", "Super Market"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(superMarketOptionsXEle);
            }
            ///EduManagement Options
            int eduManagementTransId = 0;
            // Education Management rows; the Module attribute is the full module name, the same
            // string used to filter stored options.
            foreach (var item in _dgEduManagementOptionsDataSource)
            {
                eduManagementTransId++;
                XElement eduManagementOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", eduManagementTransId),
                                                   new XAttribute("Module", "Education Management"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(eduManagementOptionsXEle);
            }
            ///Jewellery Options
            int jewelleryTransId = 0;
            // Jewellery rows; the counter starts again from zero, as in every block.
            foreach (var item in _dgJewelleryOptionsDataSource)
            {
                jewelleryTransId++;
                XElement jewelleryOptionsXEle = new XElement("Options",
                                                   new XAttribute("MenuItemId", menuItemId),
                                                   new XAttribute("TransId", jewelleryTransId),
                                                   new XAttribute("Module", "Jewellery"),
                                                   new XAttribute("OptionName", item.OptionName),
                                                   new XAttribute("Enable", Convert.ToInt32(item.Enable)));
                OptionsXEle.Add(jewelleryOptionsXEle);
            }
            
            // An empty module list adds no elements, so the root can hold fewer than ten module
            // groups.
            return OptionsXEle;
        }
    }
}
