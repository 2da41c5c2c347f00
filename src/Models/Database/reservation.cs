namespace DalteRio.Models.Database;

/// <summary>
/// Reservation settings of a company, found by the public widget token.
/// </summary>
public class reservation
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Token { get; set; } = "";

    public reservation() { }
}
