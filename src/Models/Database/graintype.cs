/*
 * Reference row for a grain, with extract, sugar yield and colour values plus free-text notes.
 */
namespace DalteRio.Models.Database;

public class graintype
{
	public int Id { get; set; }
	public string Name { get; set; }
	public decimal PotentialExtract { get; set; }
	/// <summary>
	/// mashfermentation points here through GrainTypeId but also keeps its own SugarYield field.
	/// </summary>
	public decimal SugarYield { get; set; }
	public decimal Lovibond { get; set; }
	public string Type { get; set; }
	public string Notes { get; set; }

    public graintype() { }
}
