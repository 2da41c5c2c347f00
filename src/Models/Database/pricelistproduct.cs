namespace DalteRio.Models.Database;

/// <summary>
/// A product entry on a price list.
/// </summary>
public class pricelistproduct
{
    public int Id { get; set; }

    public int PricelistId { get; set; }
    public int ProductId { get; set; }
    public decimal SellPriceExcl { get; set; }

    public pricelistproduct() { }
}
