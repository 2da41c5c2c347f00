namespace DalteRio.Models.Database;

/// <summary>
/// A purchase order.
/// </summary>
public class purchaseorder
{
    public int Id { get; set; }

    public purchaseorder() { }
}
