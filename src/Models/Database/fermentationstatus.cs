/*
 * Plain id-and-name row naming a fermentation status, used by mashfermentation through
 * FermentationStatusId.
 */
namespace DalteRio.Models.Database;

public class fermentationstatus
{
	public int Id { get; set; }
	public string Name { get; set; }

    public fermentationstatus() { }
}
