/*
 * Plain id-and-name row naming an industry type, with no company scope.
 */
namespace DalteRio.Models.Database;

public class industrytype
{
    public int Id { get; set; }
    public string Name { get; set; }

    public industrytype() { }
}
