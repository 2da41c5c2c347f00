/*
 * Plain id-and-name row naming a heating source; it carries no company id.
 */
namespace DalteRio.Models.Database;

public class heatingsource
{
    public int Id { get; set; }
    public string Name { get; set; }

    public heatingsource() { }
}
