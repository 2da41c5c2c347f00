/*
 * Links a company to an external provider and keeps all of that provider's settings in a single
 * Config string.
 */
namespace DalteRio.Models.Database;

public class integration
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Provider { get; set; } // e.g., "Xero", "QuickBooks"    
    public string Config { get; set; }

    public integration() { }
}
