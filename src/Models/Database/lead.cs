/*
 * Sales lead for a company, with the creating and assigned users, contact dates, status, source
 * and contact. It also carries navigation objects for those rows and its notes.
 */
namespace DalteRio.Models.Database;

public class lead
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public int UserCreatedId { get; set; }
	public int UserAssignedId { get; set; }
	public DateTime? DateInitialContact { get; set; }
	public DateTime? DateLastContact { get; set; }
	public int LeadStatusId { get; set; }
	public int LeadSourceId { get; set; }
	public string Notes { get; set; }
	public int ContactId { get; set; }
	/// <summary>
	/// Value and Probability are stored as strings, not numbers.
	/// </summary>
	public string Value { get; set; }
	public string Probability { get; set; }

	// Navigation properties
	public leadstatus LeadStatus { get; set; }
	public leadsource LeadSource { get; set; }
	public contact Contact { get; set; }
	/// <summary>
	/// Starts as an empty list, so notes can be added or iterated over without a null check.
	/// </summary>
	public ICollection<leadnote> LeadNotes { get; set; } = new List<leadnote>();

    public lead() { }
}
