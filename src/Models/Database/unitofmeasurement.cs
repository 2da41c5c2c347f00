namespace DalteRio.Models.Database;

/// <summary>
/// A unit of measurement; the rows are shared by all companies.
/// </summary>
public class unitofmeasurement
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    /// <summary>
    /// How many litres one of this unit holds (the litre itself, Id 4, is 1).
    /// </summary>
    public decimal LitreFactor { get; set; }

    public unitofmeasurement() { }
}
