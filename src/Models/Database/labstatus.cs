/*
 * Plain id-and-name row holding the name of a lab status.
 */
namespace DalteRio.Models.Database;

public class labstatus
{
	public int Id { get; set; }
	public string Name { get; set; }

    public labstatus() { }
}
