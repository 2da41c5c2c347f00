namespace DalteRio.Models.Database;

/// <summary>
/// A purchase order.
/// </summary>
public class purchaseorder
{
    public int Id { get; set; }

    public int CompanyId { get; set; }
    /// <summary>
    /// SupplierId is a contact id.
    /// </summary>
    public int SupplierId { get; set; }
    public DateTime DateCreated { get; set; }
    public DateTime? DateExpected { get; set; }
    /// <summary>
    /// Null until the order is received.
    /// </summary>
    public DateTime? DateReceived { get; set; }
    /// <summary>
    /// "Completed" once the order is paid, as on a sales order.
    /// </summary>
    public string StatusPayment { get; set; } = "";

    public purchaseorder() { }
}
