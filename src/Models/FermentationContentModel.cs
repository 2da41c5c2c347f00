/*
 * Carries everything one fermentation page needs in a single object: the stored mashfermentation
 * record, yeast and colour dropdown options, costing rows with their totals, readings, notes, and
 * batch and loss figures. It only holds values, and nothing here computes the totals, losses or
 * ABV, so whatever fills it must keep them consistent.
 */
using DalteRio.Models.Database;

namespace DalteRio.Models
{
    public class FermentationContentModel
    {
        public mashfermentation MashFermentation { get; set; } = new mashfermentation();
        public CustomDropdownModel YeastTypes { get; set; } = new CustomDropdownModel();
        public string CurrencySymbol { get; set; }
        /// <summary>
        /// Unlike its neighbours this is a public field, which ASP.NET Core model binding does not
        /// fill; it starts as an empty list so readers can loop over it without a null check.
        /// </summary>
        public List<FermentationCostingModel> Costing = new List<FermentationCostingModel>();
        public decimal TotalCostUnitExcl { get; set; }
        public decimal TotalCostUnitIncl { get; set; }
        public decimal TotalCostProductionExcl { get; set; }
        public decimal TotalCostProductionIncl { get; set; }
        public decimal? ApparentAttenuation { get; set; }
        public decimal? CalculatedABV { get; set; }
        public string NotesFermentation { get; set; }
        public FermentationReadingsTableModel FermentationReadings { get; set; } = new FermentationReadingsTableModel();
        public string RecipeName { get; set; }
        public string RecipeUnitOfMeasure { get; set; } = "Units";
        public decimal UnitBatchRequired { get; set; } = 1;
        public decimal RecipeYieldVolume { get; set; }
        public decimal FullBatchQuantity { get; set; }
        public decimal FullBatchCostExcl { get; set; }
        public decimal FullBatchCostIncl { get; set; }
        public CustomDropdownStringModel TiltColors { get; set; } = new CustomDropdownStringModel();
        public decimal ExpectedLossPercent { get; set; }
        public decimal ExpectedLossVolume { get; set; }
        public decimal EstimatedFinalVolume { get; set; }
        public string UnitSystem { get; set; } = "Metric";
    }
}
