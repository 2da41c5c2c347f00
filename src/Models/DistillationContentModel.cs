/*
 * View and input models for distillation runs: a list page whose rows are DistillationTableModel,
 * an edit page with costing rows, by-product usage for one run, and a quick purchase order
 * request. The page models hold the dropdown option sets a form needs alongside the record data.
 * Both the list page and each of its rows carry their own UnitSystem, defaulting to "Metric", and
 * their own CompanySettings. A row therefore holds those values independently of its page. No
 * class contains logic, so totals, costs and stock flags arrive already computed.
 */
using DalteRio.Models.Database;

namespace DalteRio.Models {
    /// <summary>
    /// Ties one run, given by DistillationId, to its starting mash volume and to a list of
    /// by-product usage records that starts empty rather than null.
    /// </summary>
    public class DistillationByProductUsageModel {
        public int DistillationId { get; set; }
        public decimal MashVolumeStart { get; set; }

        public List<distillationbyproductusage> ByProductDistillations { get; set; } = new();
    }

    public class DistillationContentModel {
        /// <summary>
        /// A public field created for each instance, as on the dashboard index model.
        /// </summary>
        public PermissionModel PageSettings = new PermissionModel();
        public string SearchTerm { get; set; } = "";

        /// <summary>
        /// Paging starts at page 1 of 10 until the caller sets the real count. Nothing keeps Page
        /// within 1 to TotalPages.
        /// </summary>
        public int Page { get; set; } = 1;
        public int TotalPages { get; set; } = 10;
        public string UnitSystem { get; set; } = "Metric";

        public CustomDropdownModel Equipments { get; set; } = new();
        public CustomDropdownModel Recipes { get; set; } = new();
        public CustomDropdownModel Lots { get; set; } = new();
        /// <summary>
        /// RunTypes and CutTypes use the multiple-string dropdown type, while the other option sets
        /// use CustomDropdownModel.
        /// </summary>
        public CustomDropdownMultipleStringModel RunTypes { get; set; } = new();
        public CustomDropdownModel Status { get; set; } = new();
        public CustomDropdownModel AssignedUser { get; set; } = new();
        public CustomDropdownModel Tasks { get; set; } = new();
        public CustomDropdownMultipleStringModel CutTypes { get; set; } = new();
        public CustomDropdownModel DestinationTanksCut { get; set; } = new();
        public SettingPageModel CompanySettings { get; set; } = new();

        /// <summary>
        /// Starts as an empty list, so an empty result set needs no null check.
        /// </summary>
        public List<DistillationTableModel> Distillation { get; set; } = new();
    }

    public class DistillationTableModel {
        public string UnitSystem { get; set; } = "Metric";
        public SettingPageModel CompanySettings { get; set; } = new();
        /// <summary>
        /// Empty by default. Nothing here links it to HasSufficientStock, which the caller sets
        /// separately.
        /// </summary>
        public string StockShortageTooltip { get; set; } = "";

        public int Id { get; set; }
        /// <summary>
        /// String properties without an initializer, such as this one, are null until set, unlike
        /// the "" and "N/A" defaults elsewhere.
        /// </summary>
        public string RunType { get; set; }
        public string DistillationStatus { get; set; }
        public int DistillationStatusId { get; set; }
        public string EquipmentName { get; set; }
        public decimal ExpectedABV { get; set; }
        public decimal FinalABV { get; set; }
        public decimal Spillage { get; set; }
        public decimal TDiscarded { get; set; }
        public decimal TRecycled { get; set; }
        public string RecycleUse { get; set; }
        /// <summary>
        /// DateTime defaults to DateTime.MinValue, so an unset run time or cut time reads as that
        /// value rather than as null.
        /// </summary>
        public DateTime RunStart { get; set; }
        public DateTime RunFinish { get; set; }
        public decimal IndoorTemp { get; set; }
        public decimal OutdoorTemp { get; set; }
        public decimal MashVolStart { get; set; }
        public decimal MashVolFinish { get; set; }
        public decimal AlcoholYield { get; set; }
        /// <summary>
        /// A string, whereas the equipment, recipe and master lot ids are ints.
        /// </summary>
        public string HeatingSourceId { get; set; }
        public decimal PIDReading { get; set; }
        public decimal EnergyConsumption { get; set; }
        public decimal Pressure { get; set; }
        public decimal SpentLees { get; set; }
        public string RecipeName { get; set; }
        public int RecipeId { get; set; }
        public string Details { get; set; }
        public int EquipmentId { get; set; }
        public int MasterLotId { get; set; }
        public string Lot { get; set; }
        public string MasterLot { get; set; }
        public DateTime ExpectedRunFinish { get; set; }
        public decimal LowWines { get; set; }
        public decimal PotAle { get; set; }
        public decimal RecycleLowWines { get; set; }
        public decimal TForeshots { get; set; }
        public decimal THeads { get; set; }
        public decimal THearts { get; set; }
        public decimal TTails { get; set; }
        public decimal ForeshotABV { get; set; }
        public decimal HeadsABV { get; set; }
        public decimal HeartsABV { get; set; }
        public decimal TailsABV { get; set; }
        public DateTime ForeshotTime { get; set; }
        public DateTime TailsTime { get; set; }
        public DateTime HeartsTime { get; set; }
        public DateTime HeadsTime { get; set; }
        /// <summary>
        /// False unless the caller sets it, so an unfilled row reads as short of stock.
        /// </summary>
        public bool HasSufficientStock { get; set; }
    }

    /// <summary>
    /// Data for editing one run: recipe costing totals, option sets for each dropdown, the run
    /// itself, its readings, its cuts, costing rows and by-product inventory.
    /// </summary>
    public class DistillationUpdateContentModel {
        public string CurrencySymbol { get; set; }
        public string RecipeName { get; set; }
        public string UnitSystem { get; set; } = "Metric";
        /// <summary>
        /// Defaults to "Units" with a required batch quantity of 1 until the recipe's values are
        /// loaded.
        /// </summary>
        public string RecipeUnitOfMeasure { get; set; } = "Units";
        public decimal UnitBatchRequired { get; set; } = 1;
        /// <summary>
        /// The excl and incl cost pairs below are stored as given. None is computed from another
        /// here, for example incl from excl.
        /// </summary>
        public decimal TotalCostUnitExcl { get; set; }
        public decimal TotalCostUnitIncl { get; set; }
        public decimal TotalCostProductionExcl { get; set; }
        public decimal TotalCostProductionIncl { get; set; }
        public decimal RecipeYieldVolume { get; set; }
        public decimal FullBatchQuantity { get; set; }
        public decimal FullBatchCostExcl { get; set; }
        public decimal FullBatchCostIncl { get; set; }
        public SettingPageModel CompanySettings { get; set; } = new();

        public CustomDropdownModel Equipments { get; set; } = new();
        public CustomDropdownModel HeatingSources { get; set; } = new();
        public CustomDropdownModel Products { get; set; } = new();
        public CustomDropdownModel Recipes { get; set; } = new();
        public CustomDropdownModel Lots { get; set; } = new();

        public CustomDropdownMultipleStringModel RunType { get; set; } = new();
        public CustomDropdownMultipleStringModel CutType { get; set; } = new();

        public CustomDropdownModel DestinationTank { get; set; } = new();

        public DistillationUpdateModel Distillation { get; set; } = new();
        public DistillationReadingsTableModel DistillationReadings { get; set; } = new();

        /// <summary>
        /// Uses the database cut type directly rather than a view model.
        /// </summary>
        public List<distillationcut> DistillationCuts { get; set; } = new();

        /// <summary>
        /// A public field, not a property, initialised to an empty list.
        /// </summary>
        public List<DistillationCostingModel> Costing = new();

        public List<DistillationByProductInventoryModel> ByProductInventory { get; set; } = new();
    }

    /// <summary>
    /// One raw product line in a run's costing. It keeps the product, supplier, stock location and
    /// lot together with quantities and costs.
    /// </summary>
    public class DistillationCostingModel {
        public string RawProductName { get; set; }
        public int RawProductId { get; set; }
        public int SupplierId { get; set; }
        public int StockLocationId { get; set; }
        public string Lot { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Qty, TotalQty and TotalBatchQty are separate stored values. Nothing here multiplies or
        /// sums one into another.
        /// </summary>
        public decimal Qty { get; set; }
        public decimal TotalQty { get; set; }
        public string UOMName { get; set; }
        public decimal CostExcl { get; set; }
        public decimal CostIncl { get; set; }
        public string RawProductCategoryName { get; set; }
        public string CurrencySymbol { get; set; }
        public string StockLocationName { get; set; }
        /// <summary>
        /// Stock at the selected location as supplied. Comparing it with the needed quantity
        /// happens outside this class.
        /// </summary>
        public decimal CurrentStockAtLocation { get; set; }

        public decimal TotalBatchQty { get; set; }
        public decimal TotalBatchCostExcl { get; set; }
        public decimal TotalBatchCostIncl { get; set; }

        public CustomDropdownStringModel LotNumbers { get; set; } = new();
        public CustomDropdownModel StockLocations { get; set; } = new();
    }

    /// <summary>
    /// Input for raising a purchase order for one raw product against a run and a stock location.
    /// </summary>
    public class QuickPurchaseOrderDistillationModel {
        public int CompanyId { get; set; }
        public int DistillationId { get; set; }
        public int StockLocationId { get; set; }
        public int RawProductId { get; set; }
        public decimal Quantity { get; set; }
        public int UserCreatedId { get; set; }
        /// <summary>
        /// DateTime.MinValue unless set, because nothing assigns a creation time here.
        /// </summary>
        public DateTime DateCreated { get; set; }
        public int ContactId { get; set; }
        /// <summary>
        /// The name fields have no initializer and stay null until filled.
        /// </summary>
        public string RawProductName { get; set; }
        public string UOMName { get; set; }
    }
}
