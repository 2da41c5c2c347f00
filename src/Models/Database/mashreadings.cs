/*
 * One timestamped mash reading for a mashfermentation batch, holding temperatures, pH, density,
 * efficiency, water volume and gravity.
 */
namespace DalteRio.Models.Database;

public class mashreadings
{
    public int Id { get; set; }
    public DateTime ReadingTime { get; set; }
    public int CompanyId { get; set; }
    public int MashFermentationId { get; set; }
    public decimal InitialTemp { get; set; }
    public decimal RestTemp { get; set; }
    public decimal PhLevel { get; set; }
    public decimal Density { get; set; }
    public decimal FinalTemp { get; set; }
    /// <summary>
    /// Rest duration is held as separate minute and hour values, declared minutes first, the
    /// reverse of the order in fermentationreadings.
    /// </summary>
    public decimal RestDurationMin { get; set; }
    public decimal RestDurationHour { get; set; }
    public decimal MashEfficiency { get; set; }
    public decimal WaterVolume { get; set; }
    /// <summary>
    /// Only initial and final gravity are nullable; every other measurement is a decimal that
    /// defaults to zero.
    /// </summary>
    public decimal? InitialGravity { get; set; }
    public decimal MashTemp { get; set; }
    public decimal? FinalGravity { get; set; }
    public string Notes { get; set; }

    public mashreadings() { }
}
