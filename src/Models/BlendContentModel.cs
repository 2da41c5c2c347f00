/*
 * Data holders for blend records. They cover a paged list container with search term and blend
 * rows, and per-raw-product costing rows with per-line and batch quantities and costs. A detail
 * container holds the blend entity, recipe yield, batch multiplier and cost totals, and output
 * lines pair quantity, ABV and LAA with product and equipment dropdowns.
 */
using DalteRio.Models.Database;

namespace DalteRio.Models
{
    public class BlendContentModel
    {
        public CustomDropdownModel Equipments { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Recipes { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Products { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Lots { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel BlendType { get; set; } = new CustomDropdownModel();
        public List<unitofmeasurement> UnitOfMeasurements { get; set; } = new List<unitofmeasurement>();
        public string? CurrencySymbol { get; set; }
        /// <summary>
        /// The unit and production totals come in excluding and including pairs and are plain
        /// stored values, so nothing here sums Costing into them.
        /// </summary>
        public decimal TotalCostUnitExcl { get; set; }
        public decimal TotalCostUnitIncl { get; set; }
        public decimal TotalCostProductionExcl { get; set; }
        public decimal TotalCostProductionIncl { get; set; }

        /// <summary>
        /// PageSettings and Costing are public fields rather than properties, and both are
        /// initialized so they are not null after construction.
        /// </summary>
        public PermissionModel PageSettings = new PermissionModel();
        public List<BlendCostingModel> Costing = new List<BlendCostingModel>();
        public CustomDropdownModel AssignedUser { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Tasks { get; set; } = new CustomDropdownModel();


        public string SearchTerm { get; set; } = "";
        /// <summary>
        /// Page starts at 1 and TotalPages at 10 until a caller sets them.
        /// </summary>
        public int Page { get; set; } = 1;
        public int TotalPages { get; set; } = 10;
        public List<BlendTableModel> Blend { get; set; } = new List<BlendTableModel>();

        public string UnitSystem { get; set; } = "Metric";
        public SettingPageModel? CompanySettings { get; set; } = new SettingPageModel();

    }			   

    /// <summary>
    /// One raw-product line of a blend's costing. Qty, TotalQty and the TotalBatch quantity and
    /// costs are independent stored numbers, so any scaling between them is done by whatever fills
    /// the row.
    /// </summary>
    public class BlendCostingModel
    {
        public int Id { get; set; }
        public string? RawProductName { get; set; }
        public int RawProductId { get; set; }
        public int SupplierId { get; set; }
        public int StockLocationId { get; set; }
        public string? Lot { get; set; }
        public decimal Qty { get; set; }
        public decimal TotalQty { get; set; }
        public string? UOMName { get; set; }
        public decimal CostExcl { get; set; }
        public decimal CostIncl { get; set; }
        public string? RawProductCategoryName { get; set; }
        public string? CurrencySymbol { get; set; }
        public string? StockLocationName { get; set; }
        public decimal CurrentStockAtLocation { get; set; }
        public decimal TotalBatchQty { get; set; }
        public decimal TotalBatchCostExcl { get; set; }
        public decimal TotalBatchCostIncl { get; set; }
        /// <summary>
        /// Lot numbers use the string-valued dropdown, matching the string Lot, while stock
        /// locations use the int-keyed CustomDropdownModel.
        /// </summary>
        public CustomDropdownStringModel LotNumbers { get; set; } = new CustomDropdownStringModel();
        public CustomDropdownModel StockLocations { get; set; } = new CustomDropdownModel();

    }

    /// <summary>
    /// One row of the blend list. HasSufficientStock defaults to false and StockShortageTooltip to
    /// an empty string, so a row that is never checked reads as short with no tooltip text.
    /// </summary>
    public class BlendTableModel
    {
        public int Id { get; set; }
        public String BlendStatus { get; set; }
        public String EquipmentName { get; set; }
        public int EquipmentId { get; set; }
        public String ProductName { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// FinishDate and ExpectedFinishDate are non-nullable, so an unset value is
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime FinishDate { get; set; }
        public DateTime ExpectedFinishDate { get; set; }
        public String RecipeName { get; set; }
        public int RecipeId { get; set; }
        public Decimal ABV { get; set; }
        public String Lot { get; set; }
        public String Blend { get; set; }
        public Decimal ProducedVol { get; set; }
        public Decimal Quantity { get; set; }
        public String Details { get; set; }
        public string UOM { get; set; }
        public int MasterLotId { get; set; }
        public string MasterLot { get; set; }
        public bool HasSufficientStock { get; set; }
        public string StockShortageTooltip { get; set; } = "";
        public int BlendTypeId { get; set; }	  
        public string BlendType { get; set; }
        public decimal LossPercentExpected { get; set; }
    }

    /// <summary>
    /// Detail container for a single blend; Lots and MasterLotId are kept alongside the Blend
    /// entity, not read from it.
    /// </summary>
    public class BlendDetailContentModel
    {
        public CustomDropdownModel Equipments { get; set; } = new CustomDropdownModel();
        /// <summary>
        /// Equipment and product dropdowns come in two pairs, Equipments/Products and
        /// BlendEquipments/BlendProducts, held as separate lists.
        /// </summary>
        public CustomDropdownModel BlendEquipments { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Recipes { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Products { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel BlendProducts { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel BlendType { get; set; } = new CustomDropdownModel();
        public List<unitofmeasurement> UnitOfMeasurements { get; set; } = new List<unitofmeasurement>();
        public string? CurrencySymbol { get; set; }
        public decimal TotalCostUnitExcl { get; set; }
        public decimal TotalCostUnitIncl { get; set; }
        public decimal TotalCostProductionExcl { get; set; }
        public decimal TotalCostProductionIncl { get; set; }
        public decimal TotalLAA { get; set; }

        public List<BlendCostingModel> Costing = new List<BlendCostingModel>();
        /// <summary>
        /// Costing and BlendCreationData are public fields initialized empty, and Blend starts as a
        /// new blend entity rather than null.
        /// </summary>
        public List<BlendCreationModel> BlendCreationData = new List<BlendCreationModel>();							  
        public blend Blend { get; set; } = new blend();
        public string UnitSystem { get; set; } = "Metric";
        public SettingPageModel? CompanySettings { get; set; } = new SettingPageModel();
        public CustomDropdownModel Lots { get; set; } = new CustomDropdownModel();
        public int MasterLotId { get; set; }
        public string RecipeName { get; set; }
        public decimal RecipeYieldVolume { get; set; }
        /// <summary>
        /// UnitBatchRequired defaults to 1. FullBatchQuantity and the FullBatchCost pair are stored
        /// beside it, not derived from it here, so setting it to 3 leaves the full-batch values as
        /// they were until a caller recomputes them.
        /// </summary>
        public decimal UnitBatchRequired { get; set; } = 1;
        public decimal FullBatchQuantity { get; set; }
        public decimal FullBatchCostExcl { get; set; }
        public decimal FullBatchCostIncl { get; set; }
        public decimal LossPercentExpected { get; set; }
        /// <summary>
        /// RecipeUnitOfMeasure falls back to "Units" when nothing else is set.
        /// </summary>
        public String RecipeUnitOfMeasure { get; set; } = "Units";
    }

    /// <summary>
    /// One output line of a blend. Quantity, ABV and LAA are separate stored numbers, so LAA is not
    /// worked out from the other two here, and Products and Equipments are public fields
    /// initialized to empty dropdowns.
    /// </summary>
    public class BlendCreationModel
    {		  
        public decimal Quantity { get; set; }
        public CustomDropdownModel Products = new CustomDropdownModel();
        public CustomDropdownModel Equipments = new CustomDropdownModel();
        public decimal ABV { get; set; }
        public decimal LAA { get; set; }
    }
}
