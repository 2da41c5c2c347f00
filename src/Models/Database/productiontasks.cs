/*
 * Named task with a description, grouped by a free-text production stage string.
 */
namespace DalteRio.Models.Database;

public class productiontasks
{
	public int Id { get; set; }
	public string ProductionStage { get; set; }
	public string Name { get; set; }
	public string Description { get; set; }

    public productiontasks() { }
}
