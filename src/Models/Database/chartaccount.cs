namespace DalteRio.Models.Database;

/// <summary>
/// An account of a company's chart of accounts, as synced from the accounting system.
/// </summary>
public class chartaccount
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Code { get; set; } = "";
    public string Name { get; set; } = "";
    /// <summary>
    /// Class and Type hold the accounting system's values, e.g. "REVENUE" and "SALES".
    /// </summary>
    public string Class { get; set; } = "";
    public string Type { get; set; } = "";
    public bool Active { get; set; }

    public chartaccount() { }
}
