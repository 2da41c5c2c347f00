namespace DalteRio.Models.Database;

/// <summary>
/// A raw-product line of a purchase order.
/// </summary>
public class purchaseorderrawproduct
{
    public int Id { get; set; }

    public int PurchaseOrderId { get; set; }
    public decimal Qty { get; set; }
    public decimal QtyReceived { get; set; }
    public decimal UnitCost { get; set; }

    public purchaseorderrawproduct() { }
}
