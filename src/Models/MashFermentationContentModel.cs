/*
 * Carries the list page for mash and fermentation runs: search and paging values, one flattened
 * row per run, and the status, equipment, recipe, yeast, grain, unit, lot, user and task options
 * that the page's forms draw on. Each row repeats the unit system and company settings, so a row
 * can be rendered on its own. All collections start empty, so views can loop without null checks.
 */
using DalteRio.Models.Database;
using Newtonsoft.Json;

namespace DalteRio.Models
{
    public class MashFermentationContentModel
    {
        public string SearchTerm { get; set; } = "";
        public int Page { get; set; } = 1;
        /// <summary>
        /// Defaults to 10, not 0, so the pager has a value before the real count is set.
        /// </summary>
        public int TotalPages { get; set; } = 10;
        public List<MashFermentationTableModel> MashFermentation { get; set; } = new List<MashFermentationTableModel>();
        public CustomDropdownModel Equipments { get; set; } = new CustomDropdownModel();
        /// <summary>
        /// Statuses, yeast, grain and units come as raw entity lists, while equipment, recipes,
        /// lots, users and tasks come as ready dropdown models.
        /// </summary>
        public List<mashstatus> MashStatuses { get; set; } = new List<mashstatus>();
        public List<fermentationstatus> FermentationStatuses { get; set; } = new List<fermentationstatus>();
        public CustomDropdownModel Recipes { get; set; } = new CustomDropdownModel();
        public List<Yeasttype> YeastTypes { get; set; } = new List<Yeasttype>();
        public List<graintype> GrainTypes { get; set; } = new List<graintype>();
        public List<unitofmeasurement> UnitOfMeasurements { get; set; } = new List<unitofmeasurement>();
        public CustomDropdownModel Lots { get; set; } = new CustomDropdownModel();
        public PermissionModel PageSettings = new PermissionModel();
        public CustomDropdownModel AssignedUser { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Tasks { get; set; } = new CustomDropdownModel();
        public string UnitSystem { get; set; } = "Metric";
        public SettingPageModel CompanySettings { get; set; } = new SettingPageModel();
    }

    public class MashFermentationTableModel
    {
        public int Id { get; set; }
        public string MashStatus { get; set; }
        public string FermentationStatus { get; set; }
        public int EquipmentId { get; set; }
        public string EquipmentName { get; set; }
        public string RecipeName { get; set; }
        public int RecipeId { get; set; }
        public string Details { get; set; }
        /// <summary>
        /// The unsuffixed dates sit beside separate mash and fermentation dates. All of them are
        /// non-nullable, so any date left unset reads as DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime ExpectedDueDate { get; set; }
        public DateTime FinishDate { get; set; }
        public decimal PlannedVol { get; set; }
        public decimal ActualVol { get; set; }
        public string Lot { get; set; }
        public int MasterLotId { get; set; }
        public string MasterLot { get; set; }

        public DateTime StartDateMash { get; set; }
        public DateTime ExpectedDueDateMash { get; set; }
        public DateTime FinishDateMash { get; set; }
        public DateTime StartDateFermentation { get; set; }
        public DateTime ExpectedDueDateFermentation { get; set; }
        public DateTime FinishDateFermentation { get; set; }
        public string YeastType { get; set; }
        /// <summary>
        /// ABV and CalculatedABV are nullable, so a missing value stays distinct from zero;
        /// EstimatedABV below is a plain decimal that reads 0 when unset.
        /// </summary>
        public decimal? ABV { get; set; }
        public decimal? CalculatedABV { get; set; }
        public decimal MashEfficiency { get; set; }
        public string GrainType { get; set; }
        public decimal GrainQty { get; set; }
        public decimal YeastQty { get; set; }
        public decimal FinalGravity { get; set; }
        public decimal InitialTempFermentation { get; set; }
        public string UOMTemp { get; set; }
        public string UOMQty { get; set; }
        public string UOMhour { get; set; }
        public string UOMmin { get; set; }
        public string UOMWeight { get; set; }
        public decimal MashWaterQuantity { get; set; }
        public int GrainYieldId { get; set; }
        public decimal MashEstimatedFinalVolume { get; set; }
        public decimal TotalMashVolume { get; set; }
        public decimal EstimatedSugars { get; set; }
        public decimal EstimatedABV { get; set; }
        /// <summary>
        /// Defaults to false with an empty tooltip, so a row reads as lacking stock until code sets
        /// it.
        /// </summary>
        public bool HasSufficientStock { get; set; }
        public string StockShortageTooltip { get; set; } = "";
        public string UnitSystem { get; set; } = "Metric";
        /// <summary>
        /// Every row allocates its own settings object, so a page of rows holds that many separate
        /// instances unless they are replaced with a shared one.
        /// </summary>
        public SettingPageModel CompanySettings { get; set; } = new SettingPageModel();
    }
}
