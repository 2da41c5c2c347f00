/*
 * Records a lab sample sent for a company's recipe or product, with its size, test type, sent and
 * received dates, contact, details and lot.
 */
namespace DalteRio.Models.Database;

public class lab
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public int StatusId { get; set; }
	public int RecipeId { get; set; }
	public int ProductId { get; set; }
	public decimal SampleSize { get; set; }
	public int Type { get; set; }
	public DateTime DateSent { get; set; }
	public DateTime DateReceived { get; set; }
	public int ContactId { get; set; }
	public string Details { get; set; }
	public string Lot { get; set; }
	/// <summary>
	/// MasterLotId is nullable here, unlike the required MasterLotId on mashfermentation and
	/// harvestpressing.
	/// </summary>
	public int? MasterLotId { get; set; }
    
    public lab() { }
}
