namespace DalteRio.Models.Database;

/// <summary>
/// A log entry of a sync with an external system.
/// </summary>
public class synclog
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    /// <summary>
    /// SyncType names the system, e.g. "Xero".
    /// </summary>
    public string SyncType { get; set; } = "";

    public synclog() { }
}
