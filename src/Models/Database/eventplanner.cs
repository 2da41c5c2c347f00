namespace DalteRio.Models.Database;

/// <summary>
/// A planned event.
/// </summary>
public class eventplanner
{
    public eventplanner() { }
}
