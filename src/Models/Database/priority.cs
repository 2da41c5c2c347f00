/*
 * Name lookup keyed by PriorityId rather than the Id property that the other rows use.
 */
namespace DalteRio.Models.Database;

public class priority
{
	public int PriorityId { get; set; }
	public string Name { get; set; }

    public priority() { }
}
