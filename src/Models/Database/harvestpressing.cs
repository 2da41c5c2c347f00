/*
 * Records one harvest intake and pressing run for a company: the raw crop and its weighing, then
 * the pressing, then the juice quality readings, with optional maceration and milling timings.
 * Status, recipe, crop type, master lot, container type, equipment and contact are referenced only
 * by integer ids.
 */
namespace DalteRio.Models.Database;

public class harvestpressing
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public int StatusId { get; set; }
	public int RecipeId { get; set; }
	public DateTime StartDate { get; set; }
	public DateTime ExpectedFinishDate { get; set; }
	public DateTime FinishDate { get; set; }
	public int CropTypeId { get; set; }
	public string VarietyType { get; set; }
	public bool OrganicCertified { get; set; }
	public string LotNumber { get; set; }
	public int MasterLotId { get; set; }
	public int HarvestMethodId { get; set; }
	/// <summary>
	/// Gross, tare, excluded and net weights are each stored on their own, and nothing here derives
	/// NetWeight from the others.
	/// </summary>
	public decimal GrossWeight { get; set; }
	public decimal ContainerTareWeight { get; set; }
	public decimal ExcludingRawProductWeight { get; set; }
	public decimal NetWeight { get; set; }
	public decimal ProductWeight { get; set; }
	public int NumbOfContainers { get; set; }
	public int ContainerTypeId { get; set; }
	public string TransportConditionNotes { get; set; }
	public bool CrushedPressed { get; set; }
	/// <summary>
	/// PressingStartDateTime is required, but the pressing finish and the maceration and milling
	/// times further down are nullable, so only those later stages may be left unset.
	/// </summary>
	public DateTime PressingStartDateTime { get; set; }
	/// <summary>
	/// Two equipment ids are kept: a general one and a separate one for the pressing equipment.
	/// </summary>
	public int EquipmentId { get; set; }
	public int PressingEquipmentId { get; set; }
	public decimal JuiceYield { get; set; }
	public decimal YieldEfficiency { get; set; }
	public string ResidueHandlingNotes { get; set; }
	public decimal BrixPlato { get; set; }
	public decimal pH { get; set; }
	public decimal TitratableAcidity { get; set; }
	public decimal TemperatureAIntake { get; set; }
	public decimal AlcoholPotential { get; set; }
	public string VisualQualityNotes { get; set; }
	public DateTime? MacerationStartDateTime { get; set; }
	public DateTime? MacerationFinishDateTime { get; set; }
	public DateTime? PressingFinishDateTime { get; set; }
	public DateTime? MillingStartDateTime { get; set; }
	public DateTime? MillingFinishDateTime { get; set; }
	public int ContactId { get; set; }

    public harvestpressing() { }
}
