namespace DalteRio.Models.Database;

/// <summary>
/// A hire of a product for an event.
/// </summary>
public class eventhire
{
    public int Id { get; set; }

    public eventhire() { }
}
