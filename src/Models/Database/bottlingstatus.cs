namespace DalteRio.Models.Database;

/// <summary>
/// A bottling run status; the rows are shared by all companies.
/// </summary>
public class bottlingstatus
{
    public int Id { get; set; }
    public string Name { get; set; } = "";

    public bottlingstatus() { }
}
