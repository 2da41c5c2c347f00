/*
 * Id-and-name lookup that lead uses through LeadStatusId and its LeadStatus property.
 */
namespace DalteRio.Models.Database;

public class leadstatus
{
	public int Id { get; set; }
	public string Name { get; set; }

    public leadstatus() { }
}
