/*
 * Float amount recorded for a company, optionally for a specific till, with the creating user and
 * date.
 */
namespace DalteRio.Models.Database;

public class posfloat
{
	public int Id { get; set; }
    public int CompanyId { get; set; }
    public int? TillId { get; set; }
	public decimal Amount { get; set; }
	public DateTime DateCreated { get; set; }
	public int CreatedByUserId { get; set; }

    public posfloat() { }
}
