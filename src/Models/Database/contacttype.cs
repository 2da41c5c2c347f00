namespace DalteRio.Models.Database;

/// <summary>
/// A company's contact type (customer, supplier, ...); Color is a Bootstrap theme colour name.
/// </summary>
public class contacttype
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; } = "";
    public string Color { get; set; } = "";

    public contacttype() { }
}
