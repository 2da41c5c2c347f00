/*
 * Id-and-name lookup that lead uses through LeadSourceId and its LeadSource property.
 */
namespace DalteRio.Models.Database;

public class leadsource
{
	public int Id { get; set; }
	public string Name { get; set; }

    public leadsource() { }
}
