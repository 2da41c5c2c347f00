/*
 * Holds one timestamped fermentation reading. It links to a company and to a mashfermentation
 * batch through integer ids.
 */
namespace DalteRio.Models.Database;

public class fermentationreadings
{
	public int Id { get; set; }
	public DateTime ReadingTime { get; set; }
	public int CompanyId { get; set; }
	public int MashFermentationId { get; set; }
	public decimal InitialTemp { get; set; }
	/// <summary>
	/// Initial and final gravity are the only nullable measurements, so a reading may leave them
	/// out, while the other decimals default to zero.
	/// </summary>
	public decimal? InitialGravity { get; set; }
	public decimal ABV { get; set; }
	public decimal PhLevel { get; set; }
	public decimal? FinalGravity { get; set; }
	public string ContaminantCheck { get; set; }
	/// <summary>
	/// Rest duration is split into separate hour and minute values rather than one span.
	/// </summary>
	public decimal RestDurationHour { get; set; }
	public decimal RestDurationMin { get; set; }
	public decimal CO2Level { get; set; }
	public string Notes { get; set; }

    public fermentationreadings() { }
}
