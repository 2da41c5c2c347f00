namespace DalteRio.Models.Database;

/// <summary>
/// A raw-product line of a purchase order.
/// </summary>
public class purchaseorderrawproduct
{
    public int Id { get; set; }

    public purchaseorderrawproduct() { }
}
