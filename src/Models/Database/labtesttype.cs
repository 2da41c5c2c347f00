/*
 * Plain id-and-name row naming a lab test type.
 */
namespace DalteRio.Models.Database;

public class labtesttype
{
	public int Id { get; set; }
	public string Name { get; set; }

    public labtesttype() { }
}
