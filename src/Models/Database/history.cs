/*
 * Audit-style entry recording which user performed what action, on which page and when, within a
 * company.
 */
namespace DalteRio.Models.Database;

public class history
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public int UserId { get; set; }
	public DateTime ActionDate { get; set; }
	public string PageName { get; set; }
	public string Action { get; set; }
	public string Description { get; set; }

    public history() { }
}
