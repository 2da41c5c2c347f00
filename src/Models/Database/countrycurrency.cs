namespace DalteRio.Models.Database;

/// <summary>
/// A country with its currency; several countries can share one currency.
/// </summary>
public class countrycurrency
{
    public int Id { get; set; }
    public string CountryName { get; set; } = "";
    public string CurrencyCode { get; set; } = "";
    public string CurrencySymbol { get; set; } = "";

    public countrycurrency() { }
}
