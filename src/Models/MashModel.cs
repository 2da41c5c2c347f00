/*
 * Holds the mash side of production in several models. A page model carries the mash record, grain
 * options, costing rows, totals, readings and batch figures. Small helper models hold production
 * totals and per-location stock, two request models hold quick purchase orders, and the costing
 * row model holds one costing line. Values are only carried here: sums, estimates and stock checks
 * come from whatever code fills these objects.
 */
using DalteRio.Models.Database;

namespace DalteRio.Models
{
    public class MashContentModel
    {
        public mashfermentation MashFermentation { get; set; } = new mashfermentation();
        public CustomDropdownModel GrainTypes { get; set; } = new CustomDropdownModel();
        public string CurrencySymbol { get; set; }
        /// <summary>
        /// A public field rather than a property, so ASP.NET Core model binding leaves it as the
        /// empty list it starts as.
        /// </summary>
        public List<MashCostingModel> Costing = new List<MashCostingModel>();
        public decimal TotalCostUnitExcl { get; set; }
        public decimal TotalCostUnitIncl { get; set; }
        public decimal TotalCostProductionExcl { get; set; }
        public decimal TotalCostProductionIncl { get; set; }
        public decimal TotalMashVolume { get; set; }
        public decimal EstimatedSugars { get; set; }
        public decimal EstimatedABV { get; set; }
        public decimal MashEstimatedFinalVolume { get; set; }
        /// <summary>
        /// Nullable, unlike EstimatedABV above, so an absent calculated value stays distinct from
        /// zero.
        /// </summary>
        public decimal? CalculatedABV { get; set; }
        public string NotesMash { get; set; }
        public MashReadingsTableModel MashReadings { get; set; } = new MashReadingsTableModel();
        public string RecipeName { get; set; }
        public string RecipeUnitOfMeasure { get; set; } = "Units";
        /// <summary>
        /// Defaults to 1, not 0, so it is nonzero even when no recipe value is set.
        /// </summary>
        public decimal UnitBatchRequired { get; set; } = 1;
        public decimal RecipeYieldVolume { get; set; }
        public decimal FullBatchQuantity { get; set; }
        public decimal FullBatchCostExcl { get; set; }
        public decimal FullBatchCostIncl { get; set; }
        public CustomDropdownStringModel TiltColors { get; set; } = new CustomDropdownStringModel();
        public string UnitSystem { get; set; } = "Metric";
    }

    public class TotalProductionCostModel
    {
        public decimal TotalCostProductionExcl { get; set; }
        public decimal TotalCostProductionIncl { get; set; }
    }

    public class StockLocationInfo
    {
        public int StockLocationId { get; set; }
        public string StockLocationName { get; set; }
        public decimal CurrentStockAtLocation { get; set; }
    }

    /// <summary>
    /// The two quick purchase order models carry the same fields and differ only in holding MashId
    /// or FermentationId.
    /// </summary>
    public class QuickPurchaseOrderMashModel
    {
        public int CompanyId { get; set; }
        public int MashId { get; set; }
        public int StockLocationId { get; set; }
        public int RawProductId { get; set; }
        public decimal Quantity { get; set; }
        public int UserCreatedId { get; set; }
        /// <summary>
        /// Non-nullable, so when not supplied it holds DateTime.MinValue rather than the current
        /// time.
        /// </summary>
        public DateTime DateCreated { get; set; }
        public int ContactId { get; set; }
        public string RawProductName { get; set; }
        public string UOMName { get; set; }
    }

    public class QuickPurchaseOrderFermentationModel
    {
        public int CompanyId { get; set; }
        public int FermentationId { get; set; }
        public int StockLocationId { get; set; }
        public int RawProductId { get; set; }
        public decimal Quantity { get; set; }
        public int UserCreatedId { get; set; }
        public DateTime DateCreated { get; set; }
        public int ContactId { get; set; }
        public string RawProductName { get; set; }
        public string UOMName { get; set; }
    }

    public class MashCostingModel
    {
        public int Id { get; set; }
        public string RawProductName { get; set; }
        public int RawProductId { get; set; }
        public int SupplierId { get; set; }
        public int StockLocationId { get; set; }
        public string Lot { get; set; }
        /// <summary>
        /// Each costing row owns its own lot and stock location option lists, so rows can offer
        /// different choices; both lists start empty.
        /// </summary>
        public CustomDropdownStringModel LotNumbers { get; set; } = new CustomDropdownStringModel();
        public CustomDropdownModel StockLocations { get; set; } = new CustomDropdownModel();
        public decimal Qty { get; set; }
        /// <summary>
        /// Qty, TotalQty and TotalBatchQty, like the matching cost fields, are separate stored
        /// values; nothing here derives one from another.
        /// </summary>
        public decimal TotalQty { get; set; }
        public string UOMName { get; set; }
        public decimal CostExcl { get; set; }
        public decimal CostIncl { get; set; }
        public string RawProductCategoryName { get; set; }
        public string CurrencySymbol { get; set; }
        public string StockLocationName { get; set; }
        public decimal CurrentStockAtLocation { get; set; }
        public decimal TotalBatchQty { get; set; }
        public decimal TotalBatchCostExcl { get; set; }
        public decimal TotalBatchCostIncl { get; set; }
        public decimal SugarYield { get; set; }
        public decimal EstimatedSugars { get; set; }
    }
}
