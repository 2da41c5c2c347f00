namespace DalteRio.Models.Database;

/// <summary>
/// A proposal item of a planned event.
/// </summary>
public class eventplannerproposal
{
    public eventplannerproposal() { }
}
