namespace DalteRio.Models.Database;

/// <summary>
/// Automation settings of one company, keyed by CompanyId.
/// </summary>
public class companysettingsautomation
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string? PickingListEmail { get; set; }

    public companysettingsautomation() { }
}
