namespace DalteRio.Models.Database;

/// <summary>
/// A unit of measurement; the rows are shared by all companies.
/// </summary>
public class unitofmeasurement
{
    public int Id { get; set; }
    public string Name { get; set; } = "";

    public unitofmeasurement() { }
}
