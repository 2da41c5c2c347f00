namespace DalteRio.Models.Database;

/// <summary>
/// A product line of a planned event.
/// </summary>
public class eventplannerproduct
{
    public eventplannerproduct() { }
}
