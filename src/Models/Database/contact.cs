namespace DalteRio.Models.Database;

/// <summary>
/// A customer or supplier company with its contact person, billing and delivery details.
/// </summary>
public class contact
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public int UserCreatedId { get; set; }
    public bool Active { get; set; }
    public string CompanyName { get; set; } = "";
    public string? ContactPersonName { get; set; }
    public string ContactPersonSurname { get; set; } = "";
    public string ContactPersonPosition { get; set; } = "";
    /// <summary>
    /// Email may hold several addresses separated by '/'.
    /// </summary>
    public string? Email { get; set; }
    /// <summary>
    /// VAT is the tax number.
    /// </summary>
    public string? VAT { get; set; }
    public int PaymentTermsId { get; set; }
    public int PriceListId { get; set; }
    public int CurrencyId { get; set; }
    /// <summary>
    /// Null means no credit limit is set.
    /// </summary>
    public decimal? CreditLimit { get; set; }
    public int DefaultStockLocationId { get; set; }
    public string? BillingAddress1 { get; set; }
    public string? BillingAddress2 { get; set; }
    public string? BillingAddress3 { get; set; }
    public string? BillingAddress4 { get; set; }
    public string? BillingAddress5 { get; set; }
    public string? BillingZipCode { get; set; }
    public string? BillingCity { get; set; }
    public string? BillingRegion { get; set; }
    /// <summary>
    /// Country ids are countrycurrency ids.
    /// </summary>
    public int BillingCountryId { get; set; }
    public string? BillingAdditionalInfo { get; set; }
    public string? BillingEmail { get; set; }
    public string? BillingPhone { get; set; }
    public bool DeliverySameAsBilling { get; set; }
    public string? DeliveryAddress1 { get; set; }
    public string? DeliveryAddress2 { get; set; }
    public string? DeliveryAddress3 { get; set; }
    public string? DeliveryAddress4 { get; set; }
    public string? DeliveryAddress5 { get; set; }
    public string? DeliveryCity { get; set; }
    public string? DeliveryRegion { get; set; }
    public int DeliveryCountryId { get; set; }
    public string DeliveryContactPerson { get; set; } = "";
    public string DeliveryEmail { get; set; } = "";
    public string DeliveryPhone { get; set; } = "";
    public string DeliveryAdditionalInfo { get; set; } = "";

    /// <summary>
    /// The contact (business) type: a contacttype id.
    /// </summary>
    public int BusinessTypeId { get; set; }

    /// <summary>
    /// The user id of the contact's sales rep; 0 when none is set.
    /// </summary>
    public int SalesRepId { get; set; }

    public contact() { }
}
