/*
 * Data shapes for fermentation costing, mash and fermentation readings, process tasks and the
 * data-migration page, with no behaviour of their own. Most collections and nested models start as
 * new empty instances, so views can bind to them without null checks. UploadType and
 * FieldMappingOptions are the exceptions and stay null until assigned. The two readings table
 * models pair one page of readings with paging defaults of page 1 of 10.
 */
namespace DalteRio.Models
{
    /// <summary>
    /// One raw product line in a batch costing, combining the line's lot, quantities and costs with
    /// batch-wide totals and sugar figures; the model stores these numbers and does not derive one
    /// from another.
    /// </summary>
    public class FermentationCostingModel
    {
        public int Id { get; set; }
        public string RawProductName { get; set; }
        public int RawProductId { get; set; }
        public int SupplierId { get; set; }
        public CustomDropdownStringModel LotNumbers { get; set; } = new CustomDropdownStringModel();
        public int StockLocationId { get; set; }
        public CustomDropdownModel StockLocations { get; set; } = new CustomDropdownModel();

        public string Lot { get; set; }
        public decimal Qty { get; set; }
        public decimal TotalQty { get; set; }
        public string UOMName { get; set; } // UOM Name (not ID)
        public decimal CostExcl { get; set; }
        public decimal CostIncl { get; set; }
        public string RawProductCategoryName { get; set; }
        public string CurrencySymbol { get; set; }
        public string StockLocationName { get; set; }
        public decimal CurrentStockAtLocation { get; set; }

        // Additional summary fields
        public decimal TotalBatchQty { get; set; }
        public decimal TotalBatchCostExcl { get; set; }
        public decimal TotalBatchCostIncl { get; set; }

        public decimal SugarYield { get; set; }
        public decimal EstimatedSugars { get; set; }
    }

    /// <summary>
    /// Only InitialGravity and FinalGravity are nullable, so a reading can be saved before gravity
    /// is taken; every other decimal defaults to 0 when unset, which cannot be told apart from a
    /// measured zero.
    /// </summary>
    public class MashReadingModel
    {
        public int Id { get; set; }

        public int CompanyId { get; set; }

        public int MashFermentationId { get; set; }

        public DateTime ReadingTime { get; set; }

        public decimal InitialTemp { get; set; }

        public decimal RestTemp { get; set; }

        public decimal PhLevel { get; set; }

        public decimal Density { get; set; }

        public decimal FinalTemp { get; set; }

        /// <summary>
        /// RestDurationMin and RestDurationHour are independent fields; nothing here keeps them in
        /// step, so a value of 90 minutes is not turned into 1.5 hours by the model.
        /// </summary>
        public decimal RestDurationMin { get; set; }

        public decimal RestDurationHour { get; set; }

        public decimal MashEfficiency { get; set; }

        public decimal WaterVolume { get; set; }

        public decimal? InitialGravity { get; set; }

        public decimal MashTemp { get; set; }

        public decimal? FinalGravity { get; set; }

        public string Notes { get; set; }
    }

    /// <summary>
    /// Page 1 and TotalPages 10 hold until the caller sets real values, so an unset model still
    /// reports ten pages, and UnitSystem stays "Metric" unless changed.
    /// </summary>
    public class MashReadingsTableModel
    {
        public bool HasTiltHydrometer { get; set; }
        public int MashFermentationId { get; set; }
        public List<MashReadingModel> MashReading { get; set; } = new List<MashReadingModel>();
        public string UnitSystem { get; set; } = "Metric";

        public int Page { get; set; } = 1;

        public int TotalPages { get; set; } = 10;
    }

    /// <summary>
    /// Mirrors the mash reading shape for the fermentation stage, adding ABV, ContaminantCheck as
    /// free text and CO2Level, and again leaving only the two gravities nullable.
    /// </summary>
    public class FermentationReadingModel
    {
        public int Id { get; set; }

        public int CompanyId { get; set; }

        public int MashFermentationId { get; set; }

        public DateTime ReadingTime { get; set; }

        public decimal InitialTemp { get; set; }

        public decimal? InitialGravity { get; set; }

        public decimal ABV { get; set; }

        public decimal PhLevel { get; set; }

        public decimal RestDurationMin { get; set; }

        public decimal RestDurationHour { get; set; }

        public decimal? FinalGravity { get; set; }

        public string ContaminantCheck { get; set; }

        public decimal CO2Level { get; set; }

        public string Notes { get; set; }
    }

    public class FermentationReadingsTableModel
    {
        public bool HasTiltHydrometer { get; set; }
        public int MashFermentationId { get; set; }
        public List<FermentationReadingModel> FermentationReading { get; set; } = new List<FermentationReadingModel>();
        public string UnitSystem { get; set; } = "Metric";

        public int Page { get; set; } = 1;

        public int TotalPages { get; set; } = 10;
    }

    /// <summary>
    /// Carries only four of FermentationCostingModel's values (Id, Lot, TotalQty, StockLocationId),
    /// identifying the costing line by Id.
    /// </summary>
    public class ProductionCostingUpdateModel
    {
        public int Id { get; set; }
        public string Lot { get; set; }
        public decimal TotalQty { get; set; }
        public int StockLocationId { get; set; }
    }

    /// <summary>
    /// Identifies its target by the ProcessLot string rather than a numeric id; the fermentation
    /// variant below has the same two fields.
    /// </summary>
    public class UnitBatchRequiredUpdateMashModel
    {
        public string ProcessLot { get; set; }
        public decimal UnitBatchRequired { get; set; }
    }
    public class UnitBatchRequiredUpdateFermentationModel
    {
        public string ProcessLot { get; set; }
        public decimal UnitBatchRequired { get; set; }
    }


    /// <summary>
    /// Every measurement is nullable here, unlike the reading models, so a trend point can omit
    /// gravity, temperature or pH independently.
    /// </summary>
    public class MashReadingTrendModel
    {
        public DateTime ReadingTime { get; set; }
        public decimal? InitialGravity { get; set; }
        public decimal? InitialTemp { get; set; }
        public decimal? PhLevel { get; set; }
    }

    public class FermentationReadingTrendModel
    {
        public DateTime ReadingTime { get; set; }
        public decimal? InitialGravity { get; set; }
        public decimal? InitialTemp { get; set; }
        public decimal? PhLevel { get; set; }
    }

    /// <summary>
    /// StartingDate and DeadlineDate are nullable, so a task may have neither; AssignedUser and
    /// UserCreatedId are plain ints rather than user objects.
    /// </summary>
    public class MashFermentationTaskModel
    {
        public int Id { get; set; }
        public int MashFermentationId { get; set; }
        public string Task { get; set; }
        public int AssignedUser { get; set; }
        public string TaskInfo { get; set; }
        public string Other { get; set; }
        public DateTime? StartingDate { get; set; }
        public DateTime? DeadlineDate { get; set; }
        public int CompanyId { get; set; }
        public int UserCreatedId { get; set; }
    }

    /// <summary>
    /// Gathers company settings, upload types and many lookup lists for one page; the int-keyed
    /// IdNameModel lists start empty, while Probability and PhoneTypes use string-keyed variants.
    /// </summary>
    public class MigrationModel
    {
        public SettingPageModel CompanySettings { get; set; } = new SettingPageModel();
        /// <summary>
        /// A public field with no initializer, so it is null until set, unlike UploadTypes below,
        /// which starts as an empty instance.
        /// </summary>
        public CustomDropdownMultipleStringModel UploadType;
        public List<CountryCurrencyModel> CountryCurrency { get; set; } = new List<CountryCurrencyModel>();


        public List<IdNameModel> PriceList { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> BankAccountType { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> CompanyTypes { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> ProductCategories { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> RawProductCategories { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> PaymentTerms { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> LeadSource { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> LeadStatus { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> Contact { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> AssignedUsers { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> UnitofMeasure { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> Recipe { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> VATCategory { get; set; } = new List<IdNameModel>();
        public List<IdNameModel> CostingCategory { get; set; } = new List<IdNameModel>();
        public List<IdProbNameModel> Probability { get; set; } = new List<IdProbNameModel>();

        public List<IdPhoneNameModel> PhoneTypes { get; set; } = new List<IdPhoneNameModel>();
        public List<FieldMappingConfigModel> FieldMappingOptions { get; set; }

        public CustomDropdownStringModel UploadTypes { get; set; } = new CustomDropdownStringModel();
        /// <summary>
        /// Declared as a field rather than a property, so tools that read only properties will skip
        /// it.
        /// </summary>
        public PermissionModel PageSettings = new PermissionModel();

    }

    public class CountryCurrencyModel
    {
        public int Id { get; set; }
        public string CountryName { get; set; }
        public string CurrencyCode { get; set; }
    }

    public class IdNameModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
    /// <summary>
    /// Id is a string here, unlike IdNameModel's int, so keys that are not numbers fit;
    /// IdProbNameModel below has the same shape.
    /// </summary>
    public class IdPhoneNameModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class IdProbNameModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

/// <summary>
/// Describes one mappable field and the checks attached to it: a required flag, a DataType string,
/// and an optional MaxLength and RegexPattern, where null means no value is set.
/// </summary>
public class FieldMappingConfigModel
{
    public string FieldName { get; set; }      // Internal key
    public string DisplayName { get; set; }    // Shown in UI
    public string EntityName { get; set; }     // Human-readable entity name
    public bool IsRequired { get; set; }
    public string DataType { get; set; }       // e.g. "string", "int", "decimal"
    public int? MaxLength { get; set; }        // For string fields
    public string RegexPattern { get; set; }   // Optional regex validation
}

}
