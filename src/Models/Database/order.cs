/*
 * Sales order header for a company, holding the status and payment state, dates, customer,
 * delivery and courier details, and ids from external systems in the Xero, Sage and Woo fields.
 * Its line items live in OrderProducts, and each orderproduct points back through OrderId and its
 * Order property.
 */
namespace DalteRio.Models.Database;

public class order
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Status { get; set; }
    public string StatusPayment { get; set; }
    public DateTime DateCreated { get; set; }
    /// <summary>
    /// Only DateCreated and the planned DateDelivery are required; the update, payment and actual
    /// delivery dates may stay null.
    /// </summary>
    public DateTime? DateUpdated { get; set; }
    public DateTime? DatePayment { get; set; }
    public DateTime? DateActualDelivery { get; set; }
    public DateTime DateDelivery { get; set; }
    public int UserCreatedId { get; set; }
    public int ContactId { get; set; }
    public int DistributionTypeId { get; set; }
    public string AdditionalInfo { get; set; }        
    public bool VAT { get; set; }
    public int SalesRepresentative { get; set; }
    public string Reference { get; set; }
    /// <summary>
    /// CourierName is an int, so it holds an id rather than a name.
    /// </summary>
    public int CourierName { get; set; }
    public string TrackingNumberCourier { get; set; }
    public decimal? DeliveryCost { get; set; }
    public string InvoiceNumber { get; set; }
    public string QuoteNumber { get; set; }
    public string XeroInvoiceId { get; set; }
    public string XeroQuoteId { get; set; }
    public string SageInvoiceId { get; set; }
    public string SageQuoteId { get; set; }
    public string SagePaymentId { get; set; }
    public string? SageSalesOrderId { get; set; }
    public int? WooOrderId { get; set; }
    public decimal? ExchangeRate { get; set; }
    /// <summary>
    /// IsExport is a string rather than a bool, and ExportCurrency is an int.
    /// </summary>
    public string IsExport { get; set; }
    public int ExportCurrency { get; set; }
    
    /// <summary>
    /// Starts empty, so lines can be added without a null check.
    /// </summary>
    public ICollection<orderproduct> OrderProducts { get; set; } = new List<orderproduct>();

    public order() {  }
}
