namespace DalteRio.Models.Database;

/// <summary>
/// A cooking type that a POS order line can carry.
/// </summary>
public class cookingtype
{
    public int Id { get; set; }

    public cookingtype() { }
}
