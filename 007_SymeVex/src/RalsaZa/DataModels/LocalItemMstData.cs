using CalveRel.Constants;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// A product as the EAN and PLU generation screen edits it: the product master's data with
    /// the alias code, the short description searched by, the serial-number kind, the colours and
    /// the stages; its rates, taxes, alternative units and reorder levels are the product rows.
    /// </summary>
    public class LocalItemMstData : ItemMstData
    {
        public string Alias { get; set; } = string.Empty;
        public CommonMstData ShortDesc { get; set; } = new CommonMstData();
        public ItemMstData SerialNoType { get; set; }
        public ObservableCollection<VehicleModelColorData> ColorsDataSource { get; set; } = new ObservableCollection<VehicleModelColorData>();
        public ItemStagesData StagesData { get; set; } = new ItemStagesData();
        public new List<ProductRatesData> RatesDataSource { get; set; } = new List<ProductRatesData>();
        public new List<ProductTaxesData> TaxesDataSource { get; set; } = new List<ProductTaxesData>();
        public new List<ProductAlternativeUnitsData> AlternativeUnitsDataSource { get; set; } = new List<ProductAlternativeUnitsData>();
        public new List<ProductReorderData> ReorderDataSource { get; set; } = new List<ProductReorderData>();
        public string ExpiryDateAsyyyyMMdd => ExpiryDate.ToString("yyyy-MM-dd");
    }
}
