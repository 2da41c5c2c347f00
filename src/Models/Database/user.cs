namespace DalteRio.Models.Database;

/// <summary>
/// A user of a company.
/// </summary>
public class user
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; } = "";
    public string Surname { get; set; } = "";
    /// <summary>
    /// Settings holds the user's UserSettingsModel as JSON.
    /// </summary>
    public string Settings { get; set; } = "";

    public user() { }
}
