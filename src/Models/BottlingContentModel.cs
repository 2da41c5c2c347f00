using DalteRio.Models.Database;

namespace DalteRio.Models
{
    /// <summary>
    /// List page model for filling (bottling) runs, with the dropdowns of the create form and of
    /// the third-party bottling (TPB) job form. Page starts at 1 and TotalPages at 10 until the
    /// query sets the real count.
    /// </summary>
    public class BottlingContentModel
    {
        public PermissionModel PageSettings { get; set; } = new PermissionModel();

        public CustomDropdownModel Equipments { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Recipes { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Products { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel StockLocations { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Lots { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Tasks { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel AssignedUser { get; set; } = new CustomDropdownModel();

        public CustomDropdownModel TPBProducts { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Contact { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel LotNumber { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Bottles { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Caps { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Cartons { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Dividers { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Labels { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel StickerCarton { get; set; } = new CustomDropdownModel();
        public CustomDropdownMultipleStringModel Stickers { get; set; } = new CustomDropdownMultipleStringModel();
        public CustomDropdownMultipleStringModel Tartrate { get; set; } = new CustomDropdownMultipleStringModel();
        public CustomDropdownMultipleStringModel Filtration { get; set; } = new CustomDropdownMultipleStringModel();
        public CustomDropdownMultipleStringModel Additions { get; set; } = new CustomDropdownMultipleStringModel();
        public CustomDropdownMultipleStringModel Blending { get; set; } = new CustomDropdownMultipleStringModel();

        public string UnitSystem { get; set; } = "Metric";
        public string SearchTerm { get; set; } = "";
        public int Page { get; set; } = 1;
        public int TotalPages { get; set; } = 10;
        public List<BottlingTableModel> Bottling { get; set; } = new List<BottlingTableModel>();

        /// <summary>
        /// Free kegs that a run can be filled into.
        /// </summary>
        public List<equipment> KegContainers { get; set; } = new List<equipment>();
        public List<RawProductThirdPartyModel> RawProducts { get; set; } = new List<RawProductThirdPartyModel>();
        public List<ProductSizeModel> ProductSizes { get; set; } = new List<ProductSizeModel>();
    }

    /// <summary>
    /// One row of the filling list. DateTime.MinValue in a date means not set.
    /// </summary>
    public class BottlingTableModel
    {
        public int Id { get; set; }
        public int StatusId { get; set; }
        public string BottlingStatus { get; set; } = "";
        public int ProductId { get; set; }
        public string ProductName { get; set; } = "";
        public int RecipeId { get; set; }
        public string RecipeName { get; set; } = "";
        public int EquipmentId { get; set; }
        public string EquipmentName { get; set; } = "";
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime FinishDate { get; set; }
        public decimal Quantity { get; set; }
        public decimal Size { get; set; }
        public string Details { get; set; } = "";
        public string LotBottling { get; set; } = "";
        /// <summary>
        /// "Liters" or "Gallons".
        /// </summary>
        public string UOM { get; set; } = "";
        public int StockMovementId { get; set; }
        public int StockLocationId { get; set; }
        public int MasterLotId { get; set; }
        /// <summary>
        /// Null when the lot is not found.
        /// </summary>
        public string? MasterLot { get; set; }
        /// <summary>
        /// False when a raw material lacks stock; StockShortageTooltip then lists the shortfall.
        /// </summary>
        public bool HasSufficientStock { get; set; }
        public string StockShortageTooltip { get; set; } = "";
        public decimal TotalVolume { get; set; }
        public decimal TotalFilled { get; set; }
        public decimal LossPercentExpected { get; set; }
        public decimal LossQtyExpected { get; set; }
        public decimal LossQtyActual { get; set; }
        public bool BatchABVVerified { get; set; }
        public bool Kegging { get; set; }
        /// <summary>
        /// Net stock of the product over all locations.
        /// </summary>
        public decimal TotalStockAllLocations { get; set; }
        public bool HasThirdPartyBottlingJob { get; set; }
        /// <summary>
        /// The third-party bottling job of the run, or null when it has none.
        /// </summary>
        public BottlingJobModel? Job { get; set; }
    }

    /// <summary>
    /// A third-party bottling job sheet with its material and process lines.
    /// </summary>
    public class BottlingJobModel
    {
        public int Id { get; set; }
        public int CompanyId { get; set; }
        public int BottlingId { get; set; }
        public int ContactId { get; set; }
        public string LotNumber { get; set; } = "";
        public int ProductId { get; set; }
        public string WarehouseNumberProducer { get; set; } = "";
        public string WSBNumber { get; set; } = "";
        public string ExCellar { get; set; } = "";
        public string SealApplicationNumber { get; set; } = "";
        public DateTime? BottlingDate { get; set; }
        public string Cultivar { get; set; } = "";
        public string Vintage { get; set; } = "";
        public string LabelAlcohol { get; set; } = "";
        public string ProductionArea { get; set; } = "";
        public string LandOfExport { get; set; } = "";
        public string TransportContractor { get; set; } = "";
        public bool Process_BottlingOnly { get; set; }
        public bool Process_BottlingAndLabel { get; set; }
        public bool Process_LabelOnly { get; set; }
        public DateTime? BoardDate { get; set; }
        public DateTime? LoadDate { get; set; }
        public string SpecialInstructions { get; set; } = "";
        public string SignedName { get; set; } = "";
        public DateTime? SignedDate { get; set; }
        public List<bottlingjobmaterial> Materials { get; set; } = new List<bottlingjobmaterial>();
        public List<bottlingjobprocess> Processes { get; set; } = new List<bottlingjobprocess>();
    }

    /// <summary>
    /// The unit size of one product; UOM is null when the product has no unit of measurement.
    /// </summary>
    public class ProductSizeModel
    {
        public int ProductId { get; set; }
        public decimal Volume { get; set; }
        public string? UOM { get; set; }
    }

    /// <summary>
    /// A raw material offered on the third-party bottling form; SupplierName is null when no
    /// contact has the SupplierId.
    /// </summary>
    public class RawProductThirdPartyModel
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int SupplierId { get; set; }
        public string? SupplierName { get; set; }
        public string SupplierSKU { get; set; } = "";
    }
}
