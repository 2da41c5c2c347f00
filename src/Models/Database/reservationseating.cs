namespace DalteRio.Models.Database;

/// <summary>
/// A seating option (e.g. "Terrace") that a company offers for online reservations.
/// </summary>
public class reservationseating
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; } = "";
    public int Capacity { get; set; }

    public reservationseating() { }
}
