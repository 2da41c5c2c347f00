/*
 * Named lot belonging to a company, holding only an id, the company and the name.
 */
namespace DalteRio.Models.Database;

public class lot
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public string Name { get; set; }

    public lot() { }
}
