namespace DalteRio.Models.Database;

/// <summary>
/// A courier a company uses for deliveries.
/// </summary>
public class couriername
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; } = "";

    public couriername() { }
}
