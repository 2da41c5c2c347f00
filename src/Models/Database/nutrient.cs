/*
 * Reference row for a nutrient, with its type, nitrogen content, application rate, suitability and
 * notes; it carries no company id.
 */
namespace DalteRio.Models.Database;

public class nutrient
{
	public int Id { get; set; }
	public string Name { get; set; }
	public string NutrientType { get; set; }
	public decimal NitrogenContentMgL { get; set; }
	public decimal ApplicationRateGPerHL { get; set; }
	public string SuitableFor { get; set; }
	public string Notes { get; set; }

    public nutrient() { }
}
