namespace DalteRio.Models.Database;

/// <summary>
/// A product entry on a price list.
/// </summary>
public class pricelistproduct
{
    public int Id { get; set; }

    public pricelistproduct() { }
}
