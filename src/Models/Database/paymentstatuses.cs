namespace DalteRio.Models.Database;

/// <summary>
/// A payment status name.
/// </summary>
public class paymentstatuses
{
    public int Id { get; set; }
    public string Key { get; set; } = "";

    public paymentstatuses() { }
}
