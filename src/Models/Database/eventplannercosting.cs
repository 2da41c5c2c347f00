namespace DalteRio.Models.Database;

/// <summary>
/// A costing line of a planned event.
/// </summary>
public class eventplannercosting
{
    public eventplannercosting() { }
}
