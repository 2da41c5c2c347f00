namespace DalteRio.Models.Database;

/// <summary>
/// A phone number of a contact.
/// </summary>
public class contactphone
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public int ContactId { get; set; }
    /// <summary>
    /// CountryCode is given without the leading "+".
    /// </summary>
    public string? CountryCode { get; set; }
    public string AreaCode { get; set; } = "";
    public string Number { get; set; } = "";

    /// <summary>
    /// The kind of number: "Default", "Mobile", "DDI" or "Fax".
    /// </summary>
    public string PhoneType { get; set; } = "";

    public contactphone() { }
}
