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
    /// <summary>
    /// The company's details as its documents show them.
    /// </summary>
    public string? Address { get; set; }
    public string? Telephone { get; set; }
    public string? Email { get; set; }
    public string? Website { get; set; }
    public string? VATNumber { get; set; }
    public string? RegistrationNumber { get; set; }
    public string? ExporterCode { get; set; }
    public string? LicenseNumber { get; set; }
    /// <summary>
    /// DocumentSettings holds the company's ConfigDocumentModel (what the documents show) as JSON.
    /// </summary>
    public string? DocumentSettings { get; set; }
    /// <summary>
    /// URLs of the images kept in the file store.
    /// </summary>
    public string? LogoUrl { get; set; }
    public string? BarcodeUrl { get; set; }
    public string? InvoiceBarcodeUrl { get; set; }
    /// <summary>
    /// A plan id; null until a plan is chosen.
    /// </summary>
    public int? PlanId { get; set; }
    /// <summary>
    /// Point-of-sale settings: the number of tables of the till and the text printed on receipts.
    /// </summary>
    public int? POSTables { get; set; }
    public string? POSReceiptText { get; set; }

    public companysetting() { }
}
