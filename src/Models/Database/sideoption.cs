namespace DalteRio.Models.Database;

/// <summary>
/// A side option that a POS order line can carry.
/// </summary>
public class sideoption
{
    public int Id { get; set; }

    public sideoption() { }
}
