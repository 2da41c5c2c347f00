namespace DalteRio.Models.Database;

/// <summary>
/// A yeast type.
/// </summary>
public class Yeasttype
{
    public int Id { get; set; }

    public Yeasttype() { }
}
