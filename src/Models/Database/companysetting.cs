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
    public string CompanyName { get; set; } = "";
    /// <summary>
    /// "VAT", "GST" or the like: the name of the sales tax on the company's documents.
    /// </summary>
    public string TaxType { get; set; } = "VAT";
    /// <summary>
    /// The subscription is expired when this is unset or past. Billing lies outside this program,
    /// so nothing in it sets the date.
    /// </summary>
    public DateTime? SubscriptionEndDate { get; set; }

    public companysetting() { }
}
