namespace DalteRio.Models.Database;

/// <summary>
/// A named price list.
/// </summary>
public class pricelist
{
    public int Id { get; set; }
    public string Name { get; set; } = "";

    public pricelist() { }
}
