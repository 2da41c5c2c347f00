namespace DalteRio.Models.Database;

/// <summary>
/// A distribution (delivery) record.
/// </summary>
public class distribution
{
    public distribution() { }
}
