/*
 * Id-and-name lookup that harvestpressing refers to through HarvestMethodId.
 */
namespace DalteRio.Models.Database;

public class harvestmethod
{
	public int Id { get; set; }
	public string Name { get; set; }

    public harvestmethod() { }
}
