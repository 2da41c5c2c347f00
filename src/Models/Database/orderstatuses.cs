namespace DalteRio.Models.Database;

/// <summary>
/// An order status name.
/// </summary>
public class orderstatuses
{
    public int Id { get; set; }
    public string Key { get; set; } = "";

    public orderstatuses() { }
}
