namespace DalteRio.Models.Database;

/// <summary>
/// A yeast type.
/// </summary>
public class Yeasttype
{
    public Yeasttype() { }
}
