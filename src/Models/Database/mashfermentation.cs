/*
 * Tracks one combined mash and fermentation batch for a company, linking mash and fermentation
 * status, equipment, recipe, grain and yeast rows by id. It keeps overall start, due and finish
 * dates plus a separate set for each stage, along with planned, actual and estimated volumes.
 * mashreadings and fermentationreadings point back to it through MashFermentationId.
 */
namespace DalteRio.Models.Database;

public class mashfermentation
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public int MashStatusId { get; set; }
	public int FermentationStatusId { get; set; }
	public int EquipmentId { get; set; }
    public int RecipeId { get; set; }
	public string Details { get; set; }
    /// <summary>
    /// These three overall dates sit alongside the per-stage mash and fermentation dates below, and
    /// nothing here keeps the two sets in step.
    /// </summary>
    public DateTime StartDate { get; set; }
    public DateTime ExpectedDueDate { get; set; }
    public DateTime FinishDate { get; set; }
    public decimal PlannedVol { get; set; }
    public decimal ActualVol { get; set; }
	public int MasterLotId { get; set; }
	public string Lot { get; set; }

    public int GrainTypeId { get; set; }

    public decimal GrainQty { get; set; }

    public decimal YeastQty { get; set; }

    public int YeastTypeId { get; set; }

    public DateTime StartDateMash { get; set; }

    public DateTime ExpectedDueDateMash { get; set; }

    public DateTime FinishDateMash { get; set; }

    public DateTime StartDateFermentation { get; set; }

    public DateTime ExpectedDueDateFermentation { get; set; }

    public DateTime FinishDateFermentation { get; set; }

    public decimal MashWaterQuantity { get; set; }

    public decimal SugarYield { get; set; }

    public decimal MashEstimatedFinalVolume { get; set; }

    public decimal TotalMashVolume { get; set; }

    public decimal EstimatedSugars { get; set; }

    public decimal EstimatedABV { get; set; }

    public string NotesMash { get; set; }

    public string NotesFermentation { get; set; }

    public string MashTilt { get; set; }

    public string FermentationTilt { get; set; }

    /// <summary>
    /// The loss and final-volume estimates are nullable, so a batch can be saved before they are
    /// known.
    /// </summary>
    public decimal? ExpectedLossPercent { get; set; }

    public decimal? ExpectedLossVolume { get; set; }

    public decimal? EstimatedFinalVolume { get; set; }

    public mashfermentation() { }
}
