namespace DalteRio.Models.Database;

/// <summary>
/// A stock location (warehouse) of a company.
/// </summary>
public class stocklocation
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string LocationName { get; set; } = "";

    public stocklocation() { }
}
