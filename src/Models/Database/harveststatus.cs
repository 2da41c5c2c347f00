/*
 * Plain id-and-name row holding the name of a harvest status.
 */
namespace DalteRio.Models.Database;

public class harveststatus
{
	public int Id { get; set; }
	public string Name { get; set; }

    public harveststatus() { }
}
