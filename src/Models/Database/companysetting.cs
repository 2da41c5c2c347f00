namespace DalteRio.Models.Database;

/// <summary>
/// Settings of one company. The row Id is the company id.
/// </summary>
public class companysetting
{
    public int Id { get; set; }
    /// <summary>
    /// CurrencyId is a countrycurrency id.
    /// </summary>
    public int CurrencyId { get; set; }
    /// <summary>
    /// A percentage, e.g. 15 for 15%.
    /// </summary>
    public decimal VATPercentage { get; set; }
    /// <summary>
    /// Null is read as "Metric".
    /// </summary>
    public string? UnitSystem { get; set; }

    public companysetting() { }
}
