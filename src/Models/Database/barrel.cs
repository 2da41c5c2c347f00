namespace DalteRio.Models.Database;

/// <summary>
/// A barrel record, listed in batch tracing.
/// </summary>
public class barrel
{
    public barrel() { }
}
