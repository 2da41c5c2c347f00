/*
 * Reference row for a hop variety, with alpha and beta acid percentages, type, aroma, origin and
 * notes; it is not scoped by company.
 */
namespace DalteRio.Models.Database;

public class hops
{
	public int Id { get; set; }
	public string Name { get; set; }
	public decimal AlphaAcidPercent { get; set; }
	public decimal BetaAcidPercent { get; set; }
	public string Type { get; set; }
	public string AromaProfile { get; set; }
	public string Origin { get; set; }
	public string Notes { get; set; }

    public hops() { }
}
