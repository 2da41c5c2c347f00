/*
 * Carries lot-tracing input and results. A lot dropdown, search term, page number and company
 * settings go in. The result comes back as one entity list per stage, raw-product cost rows, and
 * an organigram that ties a master lot to its linked lots, each with process type, dates, volume,
 * ABV and an optional file.
 */
using DalteRio.Models.Database;

namespace DalteRio.Models
{
    public class BatchTracingContentModel
    {
        public CustomDropdownModel Lots { get; set; } = new CustomDropdownModel();
        public string SearchTerm { get; set; } = "";
        public string UnitSystem { get; set; } = "Metric";
        /// <summary>
        /// Although the type is nullable, CompanySettings is built with a new instance, so it stays
        /// non-null unless a caller assigns null.
        /// </summary>
        public SettingPageModel? CompanySettings { get; set; } = new SettingPageModel();

        /// <summary>
        /// Organigram has no initializer and stays null until assigned, and Page defaults to 0
        /// here.
        /// </summary>
        public OrganigramModel? Organigram { get; set; }
        public int Page { get; set; }

        /// <summary>
        /// The traced stages' entity rows, one list per stage, each null until the search fills
        /// it.
        /// </summary>
        public List<distillation>? Distillations { get; set; }
        public List<blend>? Blends { get; set; }
        public List<mashfermentation>? Mashfermentations { get; set; }
        public List<containertracking>? Containertrackings { get; set; }
        public List<bottling>? Bottlings { get; set; }
        public List<harvestpressing>? HarvestPressing { get; set; }
        public List<barrel>? Barrels { get; set; }
        public List<bonded>? Bondeds { get; set; }
        public List<lab>? Labs { get; set; }
        public List<RawProductModel>? RawProducts { get; set; }
        public string? CurrencySymbol { get; set; }
        public List<unitofmeasurement>? Unitofmeasurements { get; set; }
    }

    /// <summary>
    /// One lot in an organigram with its own process type, date range, volume and ABV;
    /// AdditionalInfo, FileUrl and FileDisplayName are the only optional members.
    /// </summary>
    public class LinkedLotModel
    {
        public int Id { get; set; }
        public string Lot { get; set; }
        public string TimeInBarrel { get; set; }
        public string ProcessType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public decimal Volume { get; set; }
        public decimal ABV { get; set; }
        public string? AdditionalInfo { get; set; }
        public string Status { get; set; }
        public string? FileUrl { get; set; }
        public string? FileDisplayName { get; set; }
    }

    /// <summary>
    /// TotalCost is stored beside TotalQty and UnitCost rather than computed from them, so 10 units
    /// at 2.50 show a TotalCost of 25 only if the code that fills the row sets it to 25.
    /// </summary>
    public class RawProductModel
    {
        public string Name { get; set; }
        public string LotNumber { get; set; }
        public string Category { get; set; }
        public decimal TotalQty { get; set; }
        public decimal UnitCost { get; set; }
        public decimal TotalCost { get; set; }
        public string? CurrencySymbol { get; set; }
        public string UOM { get; set; }
    }

    /// <summary>
    /// LinkedLots starts as an empty list, so an organigram with no links enumerates to nothing
    /// instead of throwing.
    /// </summary>
    public class OrganigramModel
    {
        public int MasterLotId { get; set; }
        public List<LinkedLotModel> LinkedLots { get; set; } = new List<LinkedLotModel>();
        public string ProcessType { get; set; }
    }
}
