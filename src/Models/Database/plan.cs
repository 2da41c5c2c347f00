/*
 * Plan with a type, code and category, and a separate decimal price for each of five currencies.
 */
namespace DalteRio.Models.Database;

public class plan
{
	public int Id { get; set; }
	public string Name { get; set; }
	public string Type { get; set; }
	public decimal ZAR { get; set; }
	public decimal EUR { get; set; }
	public decimal GBP { get; set; }
	public decimal USD { get; set; }
	public decimal AUD { get; set; }
	public string PlanCode { get; set; }
	public int PlanCategory { get; set; }

    public plan() { }
}
