/*
 * One dated note on a lead, tied back through LeadId and recording the user who wrote it.
 */
namespace DalteRio.Models.Database;

public class leadnote
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public int LeadId { get; set; }
	public int UserCreatedId { get; set; }
	public DateTime DateCreated { get; set; }
	public string Note { get; set; }

    public leadnote() { }
}
