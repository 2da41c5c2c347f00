namespace DalteRio.Models.Database;

/// <summary>
/// A distribution type; the rows are shared by all companies.
/// </summary>
public class distributiontype
{
    public int Id { get; set; }
    public string Name { get; set; } = "";

    public distributiontype() { }
}
