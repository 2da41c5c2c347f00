namespace DalteRio.Models.Database;

/// <summary>
/// One stock movement of a product or raw product at a location.
/// </summary>
public class stockmovement
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    /// <summary>
    /// ProductId is a product id or a rawproduct id, as ProductType ("Product" or "RawProduct") says.
    /// </summary>
    public int ProductId { get; set; }
    public string ProductType { get; set; } = "";
    public int StockLocationId { get; set; }
    /// <summary>
    /// AddSubtract is "Add" or "Subtract"; stock is the sum of the added Qty minus the subtracted Qty.
    /// </summary>
    public string AddSubtract { get; set; } = "";
    public decimal Qty { get; set; }

    public DateTime DateCreated { get; set; }

    public stockmovement() { }
}
