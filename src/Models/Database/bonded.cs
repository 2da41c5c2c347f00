namespace DalteRio.Models.Database;

/// <summary>
/// A bonded-stock record, listed in batch tracing.
/// </summary>
public class bonded
{
    public bonded() { }
}
