namespace DalteRio.Models.Database;

/// <summary>
/// Online-reservation settings of a company, found by the public widget token. The token is made
/// once, at the first save of the settings.
/// </summary>
public class reservation
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Token { get; set; } = "";
    public bool Active { get; set; }

    public reservation() { }
}
